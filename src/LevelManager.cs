/*
 * Builds the endless stack of tile levels and recycles the oldest ones. Start resets the shared
 * static level counter, lays a flat floor of non-destructible tiles at height zero, then fills the
 * buffer with random levels; each later GenerateLevel call adds one level on top. Level roots live
 * in a ring buffer indexed by the level number modulo its length, so a new level destroys the one
 * built that many levels earlier. Each tile's kind depends on the tile below it in the previous
 * level, kept in belowLevel, and every level gets a matching pair of side walls.
 */
using UnityEngine;

public sealed class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Tiles of the most recently built level; the next level reads them to choose its own tiles.
    /// </summary>
    private Tile[] belowLevel;
    /// <summary>
    /// Types that GenerateRandomTile picks from with equal chance; EMPTY and RANDOM_PWRUP are not
    /// among them.
    /// </summary>
    private TILE_TYPE[] tileTypes;
    private GameObject[] currentLevels;

    /// <summary>
    /// Size of the currentLevels ring buffer. It is set in Start, which must run before any level
    /// is built.
    /// </summary>
    private int maxGeneratedLevelsAtTheSameTime = -1;

    /// <summary>
    /// Static, so CurrentLevel reads the same counter from any object. It holds the number of the
    /// next level to build, and Start resets it for each new run.
    /// </summary>
    private static int currentLevel = 0;

    private static void IncreaseCurrentLevel()
    {
        currentLevel++;
        // With LevelsTillCameraSpeedIncrease of 10, the camera speeds up when the counter reaches
        // 10, 20, 30 and so on.
        if (currentLevel % Constants.LevelsTillCameraSpeedIncrease == 0)
        {
            Constants.IncreaseCameraSpeed();
        }
    }

    public static int CurrentLevel
    {
        get
        {
            return currentLevel;
        }
    }

    // Use this for initialization
    void Start()
    {
        currentLevel = 0;
        tileTypes = new TILE_TYPE[] {
            TILE_TYPE.NO_DESTRUCTIBLE,
            TILE_TYPE.DESTRUCTIBLE,
            TILE_TYPE.FALLING,
            TILE_TYPE.EXPLODING,
            TILE_TYPE.PUNCTURE,
            TILE_TYPE.ICE,
            TILE_TYPE.WARP
        };
        // For example, 3 levels shown plus 2 off camera gives 5 slots: the floor plus four random
        // levels.
        maxGeneratedLevelsAtTheSameTime = Constants.LevelsDisplayedAtTheSameTime + Constants.LevelsGeneratedOffCamera;
        currentLevels = new GameObject[maxGeneratedLevelsAtTheSameTime];
        GenerateInitialLevel();
        // Starts at 1 because the floor fills the first slot.
        for (int i = 1; i < maxGeneratedLevelsAtTheSameTime; i++)
        {
            GenerateLevel();
        }
    }

    private void GenerateInitialLevel()
    {
        if (currentLevels[currentLevel % maxGeneratedLevelsAtTheSameTime] != null)
        {
            Destroy(currentLevels[currentLevel % maxGeneratedLevelsAtTheSameTime]);
        }

        GameObject levelParent = new GameObject("Level" + currentLevel);
        levelParent.transform.position = Vector3.zero;
        levelParent.AddComponent<LevelInfo>().SetLevel(currentLevel);

        // The floor becomes belowLevel, so the first random level is chosen against it.
        belowLevel = new Tile[Constants.TilesPerLevel];

        for (int i = 0; i < Constants.TilesPerLevel; i++)
        {
            Tile t = new Tile(TILE_TYPE.NO_DESTRUCTIBLE);
            // Centres the row on x = 0. With tile width 1, no gap and 4 tiles, x = i - 2 + 0.5
            // gives -1.5, -0.5, 0.5 and 1.5.
            t.SetTilePos(new Vector3(
                ((t.TileSize.x) * i)
                    + (Constants.OffsetBetweenTiles * i)
                    - ((t.TileSize.x * Constants.TilesPerLevel) / 2f)
                    - ((Constants.OffsetBetweenTiles * Constants.TilesPerLevel) / 2f)
                    + (t.TileSize.x / 2f),
                0,
                0));
            t.GameObjRef.transform.parent = levelParent.transform;
            t.GameObjRef.name = "Tile" + i;
            belowLevel[i] = t;
        }

        GenerateAndPlaceWalls(belowLevel[0], belowLevel[belowLevel.Length - 1], levelParent);
        currentLevels[currentLevel % maxGeneratedLevelsAtTheSameTime] = levelParent;
        IncreaseCurrentLevel();
    }

    public void GenerateLevel()
    {
        // With 5 slots, level 7 goes to slot 2 and destroys level 2's root together with all its
        // tiles and walls.
        if (currentLevels[currentLevel % maxGeneratedLevelsAtTheSameTime] != null)
        {
            Destroy(currentLevels[currentLevel % maxGeneratedLevelsAtTheSameTime]);
        }

        GameObject levelParent = new GameObject("Level" + currentLevel);
        // Each level sits LevelHeight above the one before, so level n is at y = n * LevelHeight.
        levelParent.transform.position = new Vector3(0, currentLevel * Constants.LevelHeight, 0);
        levelParent.AddComponent<LevelInfo>().SetLevel(currentLevel);

        Tile[] currentLevelTiles = new Tile[Constants.TilesPerLevel];
        bool destructibleTileExists = false;
        bool nonDestructiblePlatformExists = false;
        int generatingTries = 0;
        // Whole rows are retried until the row holds at least one destructible and one
        // non-destructible tile, or until MaxGeneratingTries is used up.
        while ((!destructibleTileExists || !nonDestructiblePlatformExists) && generatingTries < Constants.MaxGeneratingTries)
        {
            for (int i = 0; i < currentLevelTiles.Length; i++)
            {
                // A tile from a failed try is replaced, so it is destroyed.
                if (currentLevelTiles[i] != null)
                {
                    Destroy(currentLevelTiles[i].GameObjRef);
                }
                float rand = Random.value;
                Tile tDefinitive = null;
                // The tile below and to the right (i + 1) is used when it exists, otherwise the
                // one below and to the left, so the last column looks at its left neighbour.
                if (BelowTileExists(i, SIDE.RIGHT))
                {
                    // Above a non-destructible tile the kind is decided by rand: a value at or
                    // above ProbabilityGeneratingNonDestructibleObject gives a non-destructible
                    // tile, and a lower value gives a destructible one. Above any other tile, a
                    // type is drawn from tileTypes.
                    if (TileIsNonDestructible(belowLevel[i + 1]))
                    {
                        if (rand >= Constants.ProbabilityGeneratingNonDestructibleObject)
                        {
                            //generate non destructible tile
                            tDefinitive = GenerateNonDestructibleTile();
                            nonDestructiblePlatformExists = true;
                        }
                        else
                        {
                            //generate destructible tile
                            tDefinitive = GenerateDestructibleTile();
                            destructibleTileExists = true;
                        }
                    }
                    else
                    {
                        tDefinitive = GenerateRandomTile();
                        // A random tile counts toward whichever group its type falls in.
                        if (TileIsDestructible(tDefinitive))
                        {
                            destructibleTileExists = true;
                        }
                        else if (TileIsNonDestructible(tDefinitive))
                        {
                            nonDestructiblePlatformExists = true;
                        }
                    }
                    // Same centring as the floor, raised to this level's height.
                    tDefinitive.SetTilePos(new Vector3(
                        ((tDefinitive.TileSize.x) * i)
                        + (Constants.OffsetBetweenTiles * i)
                        - ((tDefinitive.TileSize.x * Constants.TilesPerLevel) / 2f)
                        - ((Constants.OffsetBetweenTiles * Constants.TilesPerLevel) / 2f)
                        + (tDefinitive.TileSize.x / 2f),
                        currentLevel * Constants.LevelHeight,
                        0));
                    tDefinitive.GameObjRef.transform.parent = levelParent.transform;
                    tDefinitive.GameObjRef.name = "Tile" + i;
                    currentLevelTiles[i] = tDefinitive;
                }
                else if (BelowTileExists(i, SIDE.LEFT))
                {
                    if (TileIsNonDestructible(belowLevel[i - 1]))
                    {
                        if (rand >= Constants.ProbabilityGeneratingNonDestructibleObject)
                        {
                            //generate non destructible tile
                            tDefinitive = GenerateNonDestructibleTile();
                            nonDestructiblePlatformExists = true;
                        }
                        else
                        {
                            //generate destructible tile
                            tDefinitive = GenerateDestructibleTile();
                            destructibleTileExists = true;
                        }
                    }
                    else
                    {
                        tDefinitive = GenerateRandomTile();
                        if (TileIsDestructible(tDefinitive))
                        {
                            destructibleTileExists = true;
                        }
                        else if (TileIsNonDestructible(tDefinitive))
                        {
                            nonDestructiblePlatformExists = true;
                        }
                    }
                    tDefinitive.SetTilePos(new Vector3(
                        ((tDefinitive.TileSize.x) * i)
                        + (Constants.OffsetBetweenTiles * i)
                        - ((tDefinitive.TileSize.x * Constants.TilesPerLevel) / 2f)
                        - ((Constants.OffsetBetweenTiles * Constants.TilesPerLevel) / 2f)
                        + (tDefinitive.TileSize.x / 2f),
                        currentLevel * Constants.LevelHeight,
                        0));
                    tDefinitive.GameObjRef.transform.parent = levelParent.transform;
                    tDefinitive.GameObjRef.name = "Tile" + i;
                    currentLevelTiles[i] = tDefinitive;
                }
            }
            generatingTries++;
        }

        // After the last try the row is kept even if a group is missing; only the error is logged.
        if (!destructibleTileExists || !nonDestructiblePlatformExists)
        {
            Debug.LogError("Couldnt generate level");
        }
        GenerateAndPlaceWalls(currentLevelTiles[0], currentLevelTiles[currentLevelTiles.Length - 1], levelParent);
        // Stored after the walls are placed, so the next call builds against this row.
        belowLevel = currentLevelTiles;
        currentLevels[currentLevel % maxGeneratedLevelsAtTheSameTime] = levelParent;
        IncreaseCurrentLevel();
    }

    private void GenerateAndPlaceWalls(Tile leftMostTile, Tile rightMostTile, GameObject levelParent)
    {
        // One roll decides both walls: at or above ProbabilityGeneratingSolidWall both are solid,
        // otherwise both warp, so a level never mixes wall types.
        float rand = Random.value;
        Wall wallLeft = null;
        Wall wallRight = null;
        if (rand >= Constants.ProbabilityGeneratingSolidWall)
        {
            wallLeft = new Wall(WALL_TYPE.SOLID, SIDE.LEFT);
            wallRight = new Wall(WALL_TYPE.SOLID, SIDE.RIGHT);
        }
        else
        {
            wallLeft = new Wall(WALL_TYPE.WARP, SIDE.LEFT);
            wallRight = new Wall(WALL_TYPE.WARP, SIDE.RIGHT);
        }
        // Colliders span the full level height and are centred half that height above the wall's
        // origin.
        Vector2 size = new Vector2(wallLeft.WallSize.x, Constants.LevelHeight);
        Vector2 center = new Vector2(0, size.y / 2f);
        switch (wallLeft.WallType)
        {
            case WALL_TYPE.SOLID:
                // Solid walls sit just outside the outermost tiles, half a tile plus half a wall
                // outward, raised by half a tile's height.
                wallLeft.SetWallPos(leftMostTile.GameObjRef.transform.position
                    + new Vector3(-(leftMostTile.TileSize.x / 2f) - (wallLeft.WallSize.x / 2f), leftMostTile.TileSize.y / 2f, 0));
                wallRight.SetWallPos(rightMostTile.GameObjRef.transform.position
                    + new Vector3(rightMostTile.TileSize.x / 2f + (wallRight.WallSize.x / 2f), rightMostTile.TileSize.y / 2f, 0));
                break;

            case WALL_TYPE.WARP:
                // Warp walls are spaced by half their transform scale instead of their collider
                // width.
                wallLeft.SetWallPos(leftMostTile.GameObjRef.transform.position
                    + new Vector3(-(leftMostTile.TileSize.x / 2f) - (wallLeft.GameObjRef.transform.localScale.x / 2f), leftMostTile.TileSize.y / 2f, 0));
                wallRight.SetWallPos(rightMostTile.GameObjRef.transform.position
                    + new Vector3(rightMostTile.TileSize.x / 2f + (wallRight.GameObjRef.transform.localScale.x / 2f), rightMostTile.TileSize.y / 2f, 0));
                // Each warp wall is given the other's warp position, which links the two sides.
                wallLeft.GameObjRef.GetComponent<WallWarperLogic>().OtherWarpPos = wallRight.GameObjRef.GetComponent<WallWarperLogic>().WarpPos;
                wallRight.GameObjRef.GetComponent<WallWarperLogic>().OtherWarpPos = wallLeft.GameObjRef.GetComponent<WallWarperLogic>().WarpPos;
                break;
            default:
                Debug.LogError("Unknown type of wall: " + wallLeft.WallType);
                break;
        }
        // Warp colliders are moved 0.29 outward on each side; solid ones keep the plain centre.
        wallLeft.SetWallColliderSize(center + (wallLeft.WallType == WALL_TYPE.SOLID ? Vector2.zero : new Vector2(-0.29f, 0)), size);
        wallLeft.GameObjRef.transform.parent = levelParent.transform;
        wallLeft.GameObjRef.name = "WallLeft";
        wallRight.SetWallColliderSize(center + (wallLeft.WallType == WALL_TYPE.SOLID ? Vector2.zero : new Vector2(0.29f, 0)), size);
        wallRight.GameObjRef.transform.parent = levelParent.transform;
        wallRight.GameObjRef.name = "WallRight";
    }

    private bool BelowTileExists(int index, SIDE side)
    {
        // Returns whether the neighbour at index - 1 (LEFT) or index + 1 (RIGHT) lies inside
        // belowLevel; any other side leaves -1 and gives false.
        int realIndex = -1;
        if (side == SIDE.LEFT)
        {
            realIndex = index - 1;
        }
        else if (side == SIDE.RIGHT)
        {
            realIndex = index + 1;
        }

        if (realIndex >= 0 && realIndex < belowLevel.Length)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// NO_DESTRUCTIBLE, RANDOM_PWRUP, WARP, FALLING and PUNCTURE count as non-destructible. The two
    /// checks share no type, so a tile is never in both groups.
    /// </summary>
    private bool TileIsNonDestructible(Tile t)
    {
        if (t.TileType == TILE_TYPE.NO_DESTRUCTIBLE ||
            t.TileType == TILE_TYPE.RANDOM_PWRUP ||
            t.TileType == TILE_TYPE.WARP ||
            t.TileType == TILE_TYPE.FALLING ||
            t.TileType == TILE_TYPE.PUNCTURE)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// DESTRUCTIBLE, EMPTY, EXPLODING and ICE count as destructible, so an empty gap also satisfies
    /// the destructible requirement.
    /// </summary>
    private bool TileIsDestructible(Tile t)
    {
        if (t.TileType == TILE_TYPE.DESTRUCTIBLE ||
            t.TileType == TILE_TYPE.EMPTY ||
            t.TileType == TILE_TYPE.EXPLODING ||
            t.TileType == TILE_TYPE.ICE)
        {
            return true;
        }
        return false;
    }

    private Tile GenerateDestructibleTile()
    {
        Tile t = null;
        // One random value is tested against the Utils intervals in order, so the first interval
        // that accepts it decides the type; if none does, an error is logged and null is returned.
        float rand = Random.value;

        if (Utils.DestructibleTileCanBeGenerated(rand))
        {
            t = new Tile(TILE_TYPE.DESTRUCTIBLE);
        }
        else if (Utils.EmptyTileCanBeGenerated(rand))
        {
            t = new Tile(TILE_TYPE.EMPTY);
        }
        else if (Utils.ExplosionTileCanBeGenerated(rand))
        {
            t = new Tile(TILE_TYPE.EXPLODING);
        }
        else if (Utils.IceTileCanBeGenerated(rand))
        {
            t = new Tile(TILE_TYPE.ICE);
        }
        else
        {
            Debug.LogError("Interval not matched on destructible obj!");
        }

        return t;
    }

    private Tile GenerateNonDestructibleTile()
    {
        Tile t = null;
        float rand = Random.value;

        if (Utils.NonDestructibleTileCanBeGenerated(rand))
        {
            t = new Tile(TILE_TYPE.NO_DESTRUCTIBLE);
        }
        else if (Utils.PowerUpTileCanBeGenerated(rand))
        {
            // The power-up interval draws again with a fresh random value, so this method never
            // returns a RANDOM_PWRUP tile.
            t = GenerateNonDestructibleTile();
        }
        else if (Utils.FallingTileCanBeGenerated(rand))
        {
            t = new Tile(TILE_TYPE.FALLING);
        }
        else if (Utils.PunctureTileCanBeGenerated(rand))
        {
            t = new Tile(TILE_TYPE.PUNCTURE);
        }
        else if (Utils.WarpTileCanBeGenerated(rand))
        {
            t = new Tile(TILE_TYPE.WARP);
        }
        else
        {
            Debug.LogError("Interval not matched on NON destructible obj!");
        }

        return t;
    }

    private Tile GenerateRandomTile()
    {
        // Random.Range with int bounds excludes the upper bound, so each of the seven types is
        // equally likely.
        return new Tile(tileTypes[Random.Range(0, tileTypes.Length)]);
    }

}

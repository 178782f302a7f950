/*
 * Copies the prefab for a tile or wall kind to a given position with Instantiate, which clones the
 * prefab's tree and runs Awake on the copied behaviours. Awake stores this component as Instance,
 * so callers reach the TileGenerator woken last. The prefab fields must be filled before Generate
 * or GenerateWall is called.
 */
using UnityEngine;

/// <summary>
/// Makes the objects of tiles and walls from a prefab for each kind, for Tile and Wall.
/// </summary>
public class TileGenerator : MonoBehaviour
{
    public static TileGenerator Instance { get; private set; }

    public GameObject noDestructibleTile, destructibleTile, emptyTile, fallingTile, explodingTile, punctureTile, iceTile, warpTile;
    public GameObject solidWallLeft, solidWallRight, warpWallLeft, warpWallRight;

    void Awake()
    {
        Instance = this;
    }

    public GameObject Generate(TILE_TYPE type, Vector3 pos)
    {
        // A TILE_TYPE that has no case below leaves prefab null.
        GameObject prefab = null;
        switch (type)
        {
            case TILE_TYPE.NO_DESTRUCTIBLE: prefab = noDestructibleTile; break;
            case TILE_TYPE.DESTRUCTIBLE: prefab = destructibleTile; break;
            case TILE_TYPE.EMPTY: prefab = emptyTile; break;
            case TILE_TYPE.FALLING: prefab = fallingTile; break;
            case TILE_TYPE.EXPLODING: prefab = explodingTile; break;
            case TILE_TYPE.PUNCTURE: prefab = punctureTile; break;
            case TILE_TYPE.ICE: prefab = iceTile; break;
            case TILE_TYPE.WARP: prefab = warpTile; break;
        }
        return Instantiate(prefab, pos, Quaternion.identity) as GameObject;
    }

    public GameObject GenerateWall(WALL_TYPE type, SIDE side, Vector3 pos)
    {
        GameObject prefab;
        // Any wall type other than SOLID picks the warp prefab for that side.
        if (type == WALL_TYPE.SOLID)
        {
            prefab = side == SIDE.LEFT ? solidWallLeft : solidWallRight;
        }
        else
        {
            prefab = side == SIDE.LEFT ? warpWallLeft : warpWallRight;
        }
        return Instantiate(prefab, pos, Quaternion.identity) as GameObject;
    }
}

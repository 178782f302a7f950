/*
 * Checks how the Level scene lays out its levels: the floor and six levels at load, the camera
 * climbing while building levels ahead and dropping old ones, which kinds may stand over which,
 * and the Utils rolls that pick a kind. Tiles are reached by their LevelN and TileI object names
 * and read back through Play.Kind.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests
{
    private static GameObject Tile(int level, int index)
    {
        return GameObject.Find("Level" + level).transform.Find("Tile" + index).gameObject;
    }

    [Fact]
    public void TheFloorAndSixLevelsAreBuiltAtTheStart()
    {
        Play.Load("Level");
        int last = Constants.TilesPerLevel - 1;
        for (int n = 0; n <= 6; n++)
        {
            Transform level = GameObject.Find("Level" + n).transform;
            Assert.Equal(n, level.GetComponent<LevelInfo>().Level);
            var kinds = Enumerable.Range(0, Constants.TilesPerLevel).Select(i => Play.Kind(Tile(n, i))).ToList();
            for (int i = 0; i <= last; i++)
            {
                Assert.Equal(n * Constants.LevelHeight, Tile(n, i).transform.position.y, 4);
            }
            // The row must be centred on x 0 within one gap, and neighbouring tiles stand one unit
            // plus OffsetBetweenTiles apart.
            float middle = (Tile(n, 0).transform.position.x + Tile(n, last).transform.position.x) / 2;
            Assert.InRange(middle, -Constants.OffsetBetweenTiles, Constants.OffsetBetweenTiles);
            Assert.Equal(1f + Constants.OffsetBetweenTiles, Tile(n, 1).transform.position.x - Tile(n, 0).transform.position.x, 4);
            Transform left = level.Find("WallLeft"), right = level.Find("WallRight");
            // Unity objects convert to bool as present or absent, so either both walls warp or
            // neither does.
            Assert.Equal((bool)left.GetComponent<WallWarperLogic>(), (bool)right.GetComponent<WallWarperLogic>());
            Assert.True(left.position.x < Tile(n, 0).transform.position.x && right.position.x > Tile(n, last).transform.position.x);
            if (n == 0)
            {
                Assert.All(kinds, k => Assert.Equal(TILE_TYPE.NO_DESTRUCTIBLE, k));
            }
            else
            {
                Assert.Contains(kinds, Play.IsDestructible);
                Assert.Contains(kinds, k => !Play.IsDestructible(k));
            }
        }

        // With two tiles a row, rows are often drawn again; no tile of a failed try stays.
        FieldInfo tilesPerLevel = typeof(Constants).GetField("tilesPerLevel", BindingFlags.NonPublic | BindingFlags.Static);
        // tilesPerLevel is a private static field; the finally block puts the old value back so
        // later tests see the normal row width.
        object given = tilesPerLevel.GetValue(null);
        tilesPerLevel.SetValue(null, 2);
        try
        {
            Play.Load("Level");
            for (int n = 1; n <= 6; n++)
            {
                // Counts the children named Tile of each LevelN; exactly 2 means no tile of a
                // rejected row was left behind.
                Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.parent && t.parent.name == "Level" + n && t.name.StartsWith("Tile")));
            }
        }
        finally
        {
            tilesPerLevel.SetValue(null, given);
        }
    }

    [Fact]
    public void TheCameraClimbsBuildingLevelsAheadAndSpeedsUp()
    {
        Play.Load("Level");
        float speed = Constants.CameraSpeed;
        Transform camera = Camera.main.transform;
        float y = camera.position.y;
        Engine.Step(0.1f);
        // One 0.1 second step must raise the camera by exactly speed times 0.1.
        Assert.Equal(y + speed * 0.1f, camera.position.y, 4);

        Assert.True(Play.Until(() => GameObject.Find("Level9"), 30));
        // Once Level9 exists, levels 0 to 2 are gone and 3 to 9 remain, seven at once.
        Assert.True(Enumerable.Range(0, 3).All(n => !GameObject.Find("Level" + n)));
        Assert.True(Enumerable.Range(3, 7).All(n => GameObject.Find("Level" + n)));
        // CameraSpeed must have grown by exactly one IncreaseCameraSpeedRatio, added, during that
        // climb.
        Assert.Equal(speed + Constants.IncreaseCameraSpeedRatio, Constants.CameraSpeed, 4);
    }

    [Fact]
    public void ATileAboveANonDestructibleOneMayBeOfAnyKindAndOnlyThereEmpty()
    {
        Play.Load("Level");
        int last = Constants.TilesPerLevel - 1;
        var aboveNonDestructible = new HashSet<TILE_TYPE>();
        for (int n = 1; n <= 6; n++)
        {
            for (int i = 0; i <= last; i++)
            {
                TILE_TYPE kind = Play.Kind(Tile(n, i));
                // The tile checked is one level down and one to the right, or one to the left for
                // the last tile: tile 0 of level 2 looks at tile 1 of level 1. If that one is
                // destructible, empty included, this tile may not be empty.
                if (Play.IsDestructible(Play.Kind(Tile(n - 1, i < last ? i + 1 : i - 1))))
                {
                    Assert.NotEqual(TILE_TYPE.EMPTY, kind);
                }
                else
                {
                    aboveNonDestructible.Add(kind);
                }
            }
        }
        // All four kinds must turn up over non-destructible tiles, so with seed 7 an empty tile
        // does appear there.
        Assert.Superset(new HashSet<TILE_TYPE> { TILE_TYPE.NO_DESTRUCTIBLE, TILE_TYPE.FALLING, TILE_TYPE.PUNCTURE, TILE_TYPE.EMPTY }, aboveNonDestructible);
    }

    [Fact]
    public void EachRollMatchesOneIntervalOfEachSetWithTheLowerBoundIn()
    {
        // Value, then the index of the interval it falls in among the non-destructible kinds
        // (no destructible, power-up, falling, puncture, warp) and the destructible ones
        // (destructible, empty, explosion, ice).
        float[,] cases = { { 0f, 0, 0 }, { 0.2f, 1, 0 }, { 0.35f, 1, 1 }, { 0.4f, 2, 2 }, { 0.6f, 3, 2 }, { 0.7f, 3, 3 }, { 0.85f, 4, 3 }, { 1f, 4, 3 } };
        // Reading the table, 0.2 and 0.35 share power-up but differ in the destructible set, where
        // 0.35 is already empty; 1 lands in the last interval of both sets.
        for (int c = 0; c < cases.GetLength(0); c++)
        {
            float v = cases[c, 0];
            bool[] nonDestructible = { Utils.NonDestructibleTileCanBeGenerated(v), Utils.PowerUpTileCanBeGenerated(v), Utils.FallingTileCanBeGenerated(v), Utils.PunctureTileCanBeGenerated(v), Utils.WarpTileCanBeGenerated(v) };
            bool[] destructible = { Utils.DestructibleTileCanBeGenerated(v), Utils.EmptyTileCanBeGenerated(v), Utils.ExplosionTileCanBeGenerated(v), Utils.IceTileCanBeGenerated(v) };
            // Exactly one true per set means the intervals neither overlap nor leave a gap at
            // these values.
            Assert.Single(nonDestructible, true);
            Assert.Equal(cases[c, 1], System.Array.IndexOf(nonDestructible, true));
            Assert.Single(destructible, true);
            Assert.Equal(cases[c, 2], System.Array.IndexOf(destructible, true));
        }
    }
}

using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes and plays them, as the engine would.</summary>
public static class Play
{
    public static void Load(string scene)
    {
        UnityEngine.Random.seed = 7;
        Scenes.Register();
        Application.LoadLevel(scene);
        Scenes.Run(2 * Scenes.FrameTime);
    }

    public static CharacterManager Character => GameObject.FindWithTag("Player").GetComponent<CharacterManager>();

    /// <summary>The character's form that is active.</summary>
    public static RaycastCharacterController2D Form =>
        Character.characterModes.Single(f => f.activeSelf).GetComponent<RaycastCharacterController2D>();

    /// <summary>A tile of the scene's TileGenerator at (x, y), in a level of its own.</summary>
    public static GameObject Tile(TILE_TYPE type, float x, float y, int level)
    {
        var levelParent = new GameObject("TestLevel" + level);
        levelParent.AddComponent<LevelInfo>().SetLevel(level);
        GameObject tile = TileGenerator.Instance.Generate(type, new Vector3(x, y, 0));
        tile.transform.parent = levelParent.transform;
        return tile;
    }

    /// <summary>Puts the active form at (x, y) with the given velocity.</summary>
    public static RaycastCharacterController2D Put(float x, float y, float velocityX = 0, float velocityY = 0)
    {
        RaycastCharacterController2D form = Form;
        form.transform.position = new Vector3(x, y, 0);
        form.Velocity = new Vector2(velocityX, velocityY);
        return form;
    }

    /// <summary>Runs frames until the condition holds; false when it still doesn't after the given seconds.</summary>
    public static bool Until(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds; t += Scenes.FrameTime)
        {
            Engine.Step(Scenes.FrameTime);
            if (condition())
            {
                return true;
            }
        }
        return false;
    }

    public static TILE_TYPE Kind(GameObject tile)
    {
        return tile.GetComponent<BrickPlatform>() ? TILE_TYPE.DESTRUCTIBLE
            : tile.GetComponent<ExplosionPlatform>() ? TILE_TYPE.EXPLODING
            : tile.GetComponent<IcePlatform>() ? TILE_TYPE.ICE
            : tile.GetComponent<FallPlatform>() ? TILE_TYPE.FALLING
            : tile.GetComponent<PuncturePlatform>() ? TILE_TYPE.PUNCTURE
            : tile.GetComponent<WarperPlatformBehaviour>() ? TILE_TYPE.WARP
            : tile.GetComponent<BoxCollider2D>() ? TILE_TYPE.NO_DESTRUCTIBLE
            : TILE_TYPE.EMPTY;
    }

    public static bool IsDestructible(TILE_TYPE kind)
    {
        return kind == TILE_TYPE.DESTRUCTIBLE || kind == TILE_TYPE.EMPTY || kind == TILE_TYPE.EXPLODING || kind == TILE_TYPE.ICE;
    }
}

/*
 * Builds the objects of each scene and drives the engine for the example. Register maps MainMenu
 * and Instructions to a single screen object each, and Level to BuildLevel. Click sends a button
 * name as a message to the object named Screen, and Run steps the engine in frames of FrameTime
 * seconds. Show prints the loaded scene, the main camera's AudioListener state and the labels
 * drawn in the last frame. BuildLevel sets up the camera, the player and the prefabs that
 * TileGenerator copies; most tiles come from Tile, with a 1 by 0.25 box and a renderer.
 */
using System;
using UnityEngine;

/// <summary>
/// The engine's part: the objects that each scene (MainMenu, Instructions, Level) holds, and the
/// prefabs, with blank placeholder art.
/// </summary>
public static class Scenes
{
    public const float FrameTime = 0.05f;

    public static void Register()
    {
        // Each build runs after LoadScene has marked the previous scene's objects destroyed, so
        // the new objects are the only ones that Find and FindWithTag can return.
        Engine.RegisterScene("MainMenu", () => new GameObject("Screen").AddComponent<MainMenuScreenBehaviour>());
        Engine.RegisterScene("Instructions", () => new GameObject("Screen").AddComponent<InstructionsScreenBehaviour>());
        Engine.RegisterScene("Level", BuildLevel);
    }

    /// <summary>A click of the named button on the screen shown.</summary>
    public static void Click(string button)
    {
        // Every registered scene builds one object named Screen, so Find reaches the screen on
        // show; SendMessage logs an error when none of its components has a method with the
        // button's name.
        GameObject.Find("Screen").SendMessage(button);
    }

    public static void Run(float seconds)
    {
        // Rounding makes one second give exactly 20 steps of 0.05 s, even when the float quotient
        // lands just off 20.
        for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
        {
            Engine.Step(FrameTime);
        }
    }

    public static void Show()
    {
        Console.WriteLine("Scene: " + Application.loadedLevelName);
        // The menu scenes build no camera, so Camera.main is null there and no AudioListener line
        // is printed; in Level it prints off, because BuildLevel disables the listener.
        AudioListener listener = Camera.main ? Camera.main.GetComponent<AudioListener>() : null;
        if (listener)
        {
            Console.WriteLine("  AudioListener: " + (listener.enabled ? "on" : "off"));
        }
        foreach (var label in Engine.Labels)
        {
            // The y coordinate is printed with no decimals, while x is printed in full.
            Console.WriteLine($"  label at ({label.position.x}, {label.position.y:0}): {label.text}");
        }
    }

    private static void BuildLevel()
    {
        // The camera shows LevelsDisplayedAtTheSameTime levels from level 0 up.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // With 3 levels of height 2, shownHeight is 6: the camera sits at y 2, and an
        // orthographicSize of 3 shows y from -1 to 5.
        float shownHeight = Constants.LevelsDisplayedAtTheSameTime * Constants.LevelHeight;
        camera.transform.position = new Vector3(0, (shownHeight - Constants.LevelHeight) / 2, -10);
        camera.AddComponent<Camera>().orthographicSize = shownHeight / 2;
        camera.AddComponent<AudioListener>().enabled = false;
        // CameraMovement calls GenerateLevel on this new LevelManager each time the camera climbs
        // one LevelHeight.
        camera.AddComponent<CameraMovement>().levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
        new GameObject("Screen").AddComponent<GameplayScreenBehaviour>();

        // This object is in the scene and active, so AddComponent runs TileGenerator.Awake right
        // away and sets Instance before the prefab fields below are filled.
        TileGenerator generator = new GameObject("TileGenerator").AddComponent<TileGenerator>();
        generator.noDestructibleTile = Tile("NoDestructibleTile");
        // The empty tile is a bare prefab with no collider or renderer, so nothing can collide
        // with its copies.
        generator.emptyTile = Engine.Prefab("EmptyTile");

        // Prefabs stay out of the scene, so this BrickPlatform never gets Start or Update; only
        // its copies made by Instantiate run.
        BrickPlatform brick = Tile("DestructibleTile").AddComponent<BrickPlatform>();
        brick.texturesPlatform = new[] { Texture("BrickOneHitLeft"), Texture("BrickTwoHitsLeft") };
        brick.particles = Engine.Prefab("BrickParticles");
        // These fields point at the prefab's own components. Instantiate remaps every field that
        // points inside the copied tree, so each copy gets its own collider and renderer.
        brick.myCollider = brick.GetComponent<BoxCollider2D>();
        brick.myRenderer = brick.GetComponent<MeshRenderer>();
        generator.destructibleTile = brick.gameObject;

        ExplosionPlatform explosion = Tile("ExplodingTile").AddComponent<ExplosionPlatform>();
        explosion.particles = Engine.Prefab("ExplosionParticles");
        explosion.myCollider = explosion.GetComponent<BoxCollider2D>();
        explosion.myRenderer = explosion.GetComponent<MeshRenderer>();
        generator.explodingTile = explosion.gameObject;

        IcePlatform ice = Tile("IceTile").AddComponent<IcePlatform>();
        ice.texturesPlatform = new[] { Texture("IceOneHitLeft") };
        ice.particles = Engine.Prefab("IceParticles");
        ice.myCollider = ice.GetComponent<BoxCollider2D>();
        ice.myRenderer = ice.GetComponent<MeshRenderer>();
        ice.speed = new Vector2(0.2f, 0);
        generator.iceTile = ice.gameObject;

        generator.fallingTile = Tile("FallingTile");
        generator.fallingTile.AddComponent<FallPlatform>();
        // A gravityScale of 0 keeps each falling tile in place, because Rigidbody2D.Step scales
        // gravity by it.
        generator.fallingTile.AddComponent<Rigidbody2D>().gravityScale = 0;

        PuncturePlatform puncture = Tile("PunctureTile").AddComponent<PuncturePlatform>();
        // Three spikes sit at x 0, 0.16 and -0.16 from the tile's centre, each with a 0.1 by 0.2
        // box.
        float[] spikeOffsets = { 0, 0.16f, -0.16f };
        puncture.punctures = new GameObject[spikeOffsets.Length];
        for (int i = 0; i < spikeOffsets.Length; i++)
        {
            // When the tile is copied, its spike children are copied with it, and each item of the
            // copy's punctures array is remapped to the copy's own spike.
            GameObject spike = puncture.punctures[i] = new GameObject("Spike" + i);
            spike.transform.parent = puncture.transform;
            spike.transform.localPosition = new Vector3(spikeOffsets[i], 0, 0);
            spike.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.2f);
            spike.AddComponent<Puncture>();
        }
        generator.punctureTile = puncture.gameObject;

        generator.warpTile = Tile("WarpTile");
        generator.warpTile.AddComponent<WarperPlatformBehaviour>();

        generator.solidWallLeft = Wall("SolidWallLeft");
        generator.solidWallRight = Wall("SolidWallRight");
        generator.warpWallLeft = WarpWall("WarpWallLeft", 0.8f);
        // The opposite signs put each WarpPos on the inner side of its wall: 0.8 right of the left
        // wall, 0.8 left of the right wall.
        generator.warpWallRight = WarpWall("WarpWallRight", -0.8f);

        // The character, on level 0, in four forms: baby, young, adult and old.
        var player = new GameObject("Player") { tag = "Player" };
        CharacterManager character = player.AddComponent<CharacterManager>();
        character.transformationParticle = Engine.Prefab("TransformationParticle");
        string[] forms = { "Baby", "Young", "Adult", "Old" };
        character.characterModes = new GameObject[forms.Length];
        for (int i = 0; i < forms.Length; i++)
        {
            // The index of each form in characterModes follows the order of forms, from Baby at 0
            // to Old at 3.
            GameObject form = character.characterModes[i] = new GameObject(forms[i]);
            form.transform.parent = player.transform;
            // The player sits at the origin, so this world position of y 0.35 is also each form's
            // local offset.
            form.transform.position = new Vector3(0, 0.35f, 0);
            form.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
            form.AddComponent<RaycastCharacterController2D>();
        }
    }

    private static GameObject Tile(string name)
    {
        GameObject tile = Engine.Prefab(name);
        // The box is 1 wide and 0.25 tall, centred on the tile.
        tile.AddComponent<BoxCollider2D>().size = new Vector2(1f, 0.25f);
        tile.AddComponent<MeshRenderer>();
        return tile;
    }

    private static Texture2D Texture(string name)
    {
        return new Texture2D(1, 1) { name = name };
    }

    private static GameObject Wall(string name)
    {
        GameObject wall = Engine.Prefab(name);
        // The wall's box is 0.2 wide and one full level high.
        wall.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, Constants.LevelHeight);
        return wall;
    }

    /// <summary>A warp wall, with its WarpPos just inside the level, on the given side.</summary>
    private static GameObject WarpWall(string name, float inside)
    {
        GameObject wall = Wall(name);
        GameObject warpPos = new GameObject("WarpPos");
        warpPos.transform.parent = wall.transform;
        warpPos.transform.localPosition = new Vector3(inside, 0.3f, 0);
        wall.AddComponent<WallWarperLogic>().WarpPos = warpPos;
        return wall;
    }
}

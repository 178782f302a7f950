/*
 * Exercises each platform kind against the character. A tile is placed at x 100 or 103 with
 * Play.Tile, under a level the test picks, and the active form is put with Play.Put; time then
 * runs until the platform's collider, renderer, texture or position changes. A bump starts the
 * form under a tile with upward speed 5, a landing just above one.
 */
using UnityEngine;
using Xunit;

/// <summary>The platforms of the Level scene, met by the character moving under the controller.</summary>
public class PlatformTests
{
    [Fact]
    public void BrickChangesWithTwoAndOneHitsLeftBreaksAtNoneAndReportsALanding()
    {
        Play.Load("Level");
        // The floor at y 0 holds the form at 0.35 while it jumps into the brick at y 1.
        Play.Tile(TILE_TYPE.NO_DESTRUCTIBLE, 100, 0, 1);
        BrickPlatform brick = Play.Tile(TILE_TYPE.DESTRUCTIBLE, 100, 1, 1).GetComponent<BrickPlatform>();
        Play.Put(100, 0.35f, 0, 5);
        Scenes.Run(1);
        // The texture shown is texturesPlatform at the hits left: 1 after the first hit, 0 after
        // the second, and the third hides the brick and adds particles.
        Assert.Same(brick.texturesPlatform[1], brick.renderer.material.mainTexture);
        Play.Put(100, 0.35f, 0, 5);
        Scenes.Run(1);
        Assert.Same(brick.texturesPlatform[0], brick.renderer.material.mainTexture);
        Play.Put(100, 0.35f, 0, 5);
        Scenes.Run(1);
        Assert.False(brick.myCollider.enabled || brick.myRenderer.enabled);
        Assert.NotNull(brick.transform.Find("BrickParticles(Clone)"));

        // Landing on a YOUNG_STATE brick must bring form 1, so the landing passes its level to the
        // character.
        Play.Tile(TILE_TYPE.DESTRUCTIBLE, 103, 0, Constants.YOUNG_STATE);
        Play.Put(103, 0.5f);
        Scenes.Run(0.5f);
        Assert.True(Play.Character.characterModes[1].activeSelf);
    }

    [Fact]
    public void ExplosionBreaksOnABumpKeepingTheSpeedAndOnALandingThatItReports()
    {
        Play.Load("Level");
        Play.Tile(TILE_TYPE.NO_DESTRUCTIBLE, 100, 0, 1);
        ExplosionPlatform bumped = Play.Tile(TILE_TYPE.EXPLODING, 100, 1, 1).GetComponent<ExplosionPlatform>();
        RaycastCharacterController2D form = Play.Put(100, 0.35f, 0.3f, 5);
        Assert.True(Play.Until(() => !bumped.myCollider.enabled, 1));
        // Compared as strings: x keeps the 0.3 given, while y reads 10 once the tile breaks.
        Assert.Equal(new Vector2(0.3f, 10).ToString(), form.Velocity.ToString());
        Assert.False(bumped.myRenderer.enabled);

        ExplosionPlatform landed = Play.Tile(TILE_TYPE.EXPLODING, 103, 0, Constants.YOUNG_STATE).GetComponent<ExplosionPlatform>();
        Play.Put(103, 0.5f);
        Assert.True(Play.Until(() => !landed.myCollider.enabled, 1));
        Assert.True(Play.Character.characterModes[1].activeSelf);
    }

    [Fact]
    public void FallingPlatformFallsWithTheCharacterAndComesBack()
    {
        Play.Load("Level");
        Play.Tile(TILE_TYPE.NO_DESTRUCTIBLE, 100, 0, 1);
        GameObject platform = Play.Tile(TILE_TYPE.FALLING, 100, 2, 1);
        RaycastCharacterController2D form = Play.Put(100, 2.4f);
        Scenes.Run(0.5f);
        // The fall's timeline: still at y 2 after 0.5 s, at 0.25 after 2 s with the form still its
        // child, back at 2 after 7.5 s.
        Assert.Equal(2f, platform.transform.position.y, 4);
        Assert.Same(platform.transform, form.transform.parent);
        Scenes.Run(1.5f);
        Assert.Equal(0.25f, platform.transform.position.y, 4);
        Assert.Same(platform.transform, form.transform.parent);
        Scenes.Run(5.5f);
        Assert.Equal(2f, platform.transform.position.y, 4);

        // Falling faster than velocityForFall, the character is let go with the platform's speed.
        GameObject faster = Play.Tile(TILE_TYPE.FALLING, 103, 2, 1);
        faster.GetComponent<FallPlatform>().velocityForFall = -1;
        form = Play.Put(103, 2.4f);
        // The form leaves the dropping platform, goes back under the Character object and keeps a
        // downward speed of at least 1.
        Assert.True(Play.Until(() => form.transform.parent != faster.transform && faster.transform.position.y < 2, 2));
        Assert.Same(Play.Character.transform, form.transform.parent);
        Assert.True(form.Velocity.y <= -1);
        // With nothing below, it falls until upDelay, then comes back and stays there.
        Play.Put(100, 0.5f);
        Scenes.Run(7f);
        Assert.Equal(2f, faster.transform.position.y, 4);
    }

    [Fact]
    public void IceBreaksAfterTwoBumpsThatReportTheLevelAndSlowsWhoStandsOnIt()
    {
        Play.Load("Level");
        Play.Tile(TILE_TYPE.NO_DESTRUCTIBLE, 100, 0, 1);
        IcePlatform ice = Play.Tile(TILE_TYPE.ICE, 100, 1, Constants.YOUNG_STATE).GetComponent<IcePlatform>();
        Play.Put(100, 0.35f, 0, 5);
        Scenes.Run(1);
        // A YOUNG_STATE ice tile shows texture 0 after one bump and has already set form 1.
        Assert.Same(ice.texturesPlatform[0], ice.renderer.material.mainTexture);
        Assert.True(Play.Character.characterModes[1].activeSelf);
        Play.Put(100, 0.35f, 0, 5);
        Scenes.Run(1);
        Assert.False(ice.myCollider.enabled || ice.myRenderer.enabled);

        Play.Tile(TILE_TYPE.ICE, 103, 0, 1);
        RaycastCharacterController2D form = Play.Put(103, 0.35f);
        Scenes.Run(0.3f);
        // Starting at rest on ice, the form's x speed must be between -0.7 and -0.3 after 0.3 s.
        Assert.InRange(form.Velocity.x, -0.7f, -0.3f);
    }

    [Fact]
    public void SpikesRiseAndSinkOverAndOverAndBounceTheCharacterKeepingItsSpeed()
    {
        Play.Load("Level");
        GameObject[] spikes = Play.Tile(TILE_TYPE.PUNCTURE, 100, 0, 1).GetComponent<PuncturePlatform>().punctures;
        Scenes.Run(1.5f);
        // After 1.5 s every spike is raised to y 0.25; the second sits 0.16 right of the tile.
        Assert.All(spikes, s => Assert.Equal(0.25f, s.transform.position.y, 3));
        Assert.Equal(100.16f, spikes[1].transform.position.x, 3);

        RaycastCharacterController2D form = Play.Put(100, 0.8f, 0.3f);
        // The bounce sets the y speed to exactly 5 within half a second and leaves x at 0.3.
        Assert.True(Play.Until(() => form.Velocity.y == 5, 0.5f));
        Assert.Equal(0.3f, form.Velocity.x);

        Scenes.Run(1.5f);
        Assert.All(spikes, s => Assert.Equal(0f, s.transform.position.y, 3));
        Scenes.Run(2f);
        Assert.All(spikes, s => Assert.Equal(0.25f, s.transform.position.y, 3));
    }

    [Fact]
    public void WarpsPutTheCharacterALevelUpAndThroughToTheOtherWall()
    {
        Play.Load("Level");
        GameObject warper = Play.Tile(TILE_TYPE.WARP, 100, 0, 1);
        RaycastCharacterController2D form = Play.Put(100, 0.5f);
        Assert.True(Play.Until(() => form.transform.position.y > 1, 1));
        // The warp lifts the form one LevelHeight plus 0.35 above the warper.
        Assert.Equal(warper.transform.position.y + Constants.LevelHeight + 0.35f, form.transform.position.y, 4);

        Transform level = null;
        // Walks Level1, Level2 and on until one has a LevelInfo and a warping right wall; with
        // seed 7 the search finds the same level each run.
        for (int n = 1; !level; n++)
        {
            Transform candidate = GameObject.Find("Level" + n).transform;
            level = candidate.GetComponent<LevelInfo>() && candidate.Find("WallRight").GetComponent<WallWarperLogic>() ? candidate : null;
        }
        Vector3 right = level.Find("WallRight").position;
        Vector3 target = level.Find("WallLeft").GetComponent<WallWarperLogic>().WarpPos.transform.position;
        // The form starts 0.5 left of the right wall, moving right at speed 5, and must come out
        // exactly at the left wall's WarpPos.
        form = Play.Put(right.x - 0.5f, right.y + 0.3f, 5);
        Assert.True(Play.Until(() => form.transform.position.x < 0, 1));
        Assert.Equal(target.ToString(), form.transform.position.ToString());
    }
}

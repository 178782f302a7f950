/*
 * Checks the character's forms as it lands on tiles of rising levels, the age labels drawn beside
 * each level, and the viewport camera's rect between two markers. Each test starts from Play.Load,
 * which fixes the random seed at 7, then places objects, runs time and reads the scene back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests
{
    [Fact]
    public void TheCharacterAgesByTheHighestLevelReached()
    {
        Play.Load("Level");
        GameObject[] forms = Play.Character.characterModes;
        // Paired by index with shown: landing on level 3 shows form 0, 5 shows form 1, and 4 still
        // shows form 1, so a lower level never undoes the age; 20 shows form 2 and 50 form 3.
        int[] levels = { 3, 5, 4, 20, 50 };
        int[] shown = { 0, 1, 1, 2, 3 };
        for (int k = 0; k < levels.Length; k++)
        {
            Play.Tile(TILE_TYPE.DESTRUCTIBLE, 100 + 3 * k, 0, levels[k]);
            Play.Put(100 + 3 * k, 0.5f);
            Scenes.Run(0.5f);
            Assert.Equal(new[] { shown[k] }, Enumerable.Range(0, 4).Where(i => forms[i].activeSelf));
        }
        // Form 0 is expected to stay where the second landing happened, at x 103; ToString
        // compares the vectors at printed precision.
        Assert.Equal(forms[0].transform.position.ToString(), new Vector3(103, 0.325f, 0).ToString());
        Assert.NotNull(forms[1].transform.Find("TransformationParticle(Clone)"));
    }

    [Fact]
    public void EachLevelShowsItsAgeAtItsHeightOnScreenMovingDownAsTheCameraClimbs()
    {
        Play.Load("Level");
        var label = Engine.Labels.Single(l => l.text == "Age: 1").position;
        Vector3 onScreen = Camera.main.WorldToScreenPoint(GameObject.Find("Level1").transform.position);
        Assert.Equal(10, label.x);
        // The label's y is measured from the top of the screen, so it is Screen.height minus the
        // level's screen y.
        Assert.Equal(Screen.height - onScreen.y, label.y, 3);
        Scenes.Run(2);
        Assert.True(Engine.Labels.Single(l => l.text == "Age: 1").position.y > label.y);
    }

    [Fact]
    public void TheViewportCameraTakesTheScreenBetweenItsMarkers()
    {
        Play.Load("MainMenu");
        var main = new GameObject("Main Camera") { tag = "MainCamera" };
        main.AddComponent<Camera>().orthographicSize = 300;
        UIViewport viewport = new GameObject("Viewport").AddComponent<UIViewport>();
        viewport.topLeft = new GameObject("TopLeft").transform;
        viewport.topLeft.position = new Vector3(-300, 200, 0);
        viewport.bottomRight = new GameObject("BottomRight").transform;
        viewport.bottomRight.position = new Vector3(-100, -100, 0);
        viewport.fullSize = 2;
        Engine.Step(Scenes.FrameTime);
        Rect rect = viewport.camera.rect;
        // With orthographicSize 300 the view spans y -300 to 300, so the bottom marker at -100
        // gives 200/600 ≈ 0.333 and the 300-unit span gives 0.5.
        Assert.Equal(new[] { 0.125f, 0.333f, 0.25f, 0.5f }, new[] { rect.x, rect.y, rect.width, rect.height }.Select(f => (float)System.Math.Round(f, 3)));
        Assert.Equal(1f, viewport.camera.orthographicSize, 4);
    }
}

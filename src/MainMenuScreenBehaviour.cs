/*
 * Main menu buttons: start the Level scene, open the Instructions scene, or quit the application.
 */
using UnityEngine;

public class MainMenuScreenBehaviour : BaseScreenBehaviour
{
    public void OnPlayButton()
    {
        Application.LoadLevel("Level");
    }

    public void OnTutorialButton()
    {
        Application.LoadLevel("Instructions");
    }

    public void OnExit()
    {
        Application.Quit();
    }

}

/*
 * Gameplay screen buttons: one toggles the main camera's AudioListener, the other loads the
 * MainMenu scene.
 */
using UnityEngine;

public class GameplayScreenBehaviour : BaseScreenBehaviour
{
    private bool isSound = false;

    public void OnSound()
    {
        isSound = !isSound;
        Camera.main.gameObject.GetComponent<AudioListener>().enabled = isSound;
    }

    public void OnBackMenu()
    {
        Application.LoadLevel("MainMenu");
    }
}

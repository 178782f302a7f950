/*
 * Instructions screen whose back button loads the MainMenu scene.
 */
using UnityEngine;

public class InstructionsScreenBehaviour : BaseScreenBehaviour 
{

    public void OnBack()
    {
        Application.LoadLevel("MainMenu");
    }

}

// The start: plays the engine's part. It loads the main menu, passes each argument to the screen
// shown as a button click, runs a second of frames after each, and prints the scene shown, the
// log and the labels on screen.
using System;
using UnityEngine;

Scenes.Register();
Application.LoadLevel("MainMenu");
Scenes.Run(1f);
Scenes.Show();
foreach (string button in args)
{
    Console.WriteLine("> " + button);
    Scenes.Click(button);
    if (Engine.QuitRequested)
    {
        Console.WriteLine("Exit");
        return;
    }
    Scenes.Run(1f);
    Scenes.Show();
}

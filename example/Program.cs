// Starts the game in the stand-in host, doing the engine's part: the boot object with GameState,
// the loading scene's SwitchScreenScript, frames, and the app going to the background and back.
using System;
using UnityEngine;

Host.Reset();
new GameObject("GameState").AddComponent<GameState>();
while (Application.loadedLevelName != "LoadingScene") Host.Run(0.05f);
Console.WriteLine("Loaded level: " + Application.loadedLevelName);

new GameObject("SwitchScreen").AddComponent<SwitchScreenScript>();
Host.Run(3.5f);
Console.WriteLine("Loaded level: " + Application.loadedLevelName);
Console.WriteLine("Signed in: " + PreferenceManager.HasLogIn);

Host.Run(26f - Time.realtimeSinceStartup);
for (int i = 0; i < 2; i++)
{
	Host.Pause(true);
	Host.Pause(false);
}

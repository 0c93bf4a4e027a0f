// The start: runs the game in the stand-in's player loop and plays a player through it.
using UnityEngine;

// Splash is only queued here, so no object exists until the first frame runs.
Scenes.Start();
// At 0.02 s a frame this is about 25 frames: Splash loads at the end of the first and queues
// MainScene, which loads at the end of the second.
PlayerLoop.Run(0.5f);
Debug.Log("[player] the SDK answers that the video buttons show");
Camera.main.GetComponent<Service>().GetValueOfVideoCallback("1");
PlayerLoop.Run(0.1f);

Debug.Log("[player] picks the dream mode");
Scenes.Tap("Canvas/Menus/MainMenu/ButtonDream");
PlayerLoop.Run(0.5f);
// Find sees active objects only, and the pop-ups are built inactive, so this branch runs only when
// the message has been shown.
if (GameObject.Find("Canvas/PopUps/PopUpMessage") != null)
{
    Debug.Log("[player] closes the tutorial message with Back");
    // The press counts for one frame's Update only.
    PlayerLoop.Press("Cancel");
    PlayerLoop.Run(1.5f);
}
Debug.Log("[player] completes the tutorial");
GameObject.Find("Canvas/Tutorial").GetComponent<TutorialController>().CompleteDreamTutorial();
Scenes.Tap("Canvas/Menus/MenuPreview/AnimationHolder/ButtonPlay");

Debug.Log("[player] picks the shoe's parts and compares them with the dream shoe");
Scenes.Tap("Canvas/Menus/MenuDream_1/Part0Choice0");
Scenes.Tap("Canvas/Menus/MenuDream_1/Part1Choice0");
Scenes.Tap("Canvas/Menus/MenuDream_1/Part2Choice1");
Scenes.Tap("Canvas/Menus/MenuDream_1/ButtonCompare");
Debug.Log("[player] has " + PlayerPrefs.GetInt("PlayerCoins") + " coins");
PlayerLoop.Run(0.5f);

Debug.Log("[player] goes back to the main scene with Back");
PlayerLoop.Press("Cancel");
PlayerLoop.Run(0.5f);
Debug.Log("[player] presses Back in the main scene");
PlayerLoop.Press("Cancel");
PlayerLoop.Run(0.5f);
// quit is set only by Application.Quit, and Run stops early once it is set.
Debug.Log(PlayerLoop.quit ? "[player] the game has quit" : "[player] the game is still running");

/*
 * Plays a scripted run of Level1: each step presses a button or places a tool by sending a message
 * to a named scene object, runs frames so the effect takes hold, then prints the active scene's
 * name with a readout.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine's host part: loads the first scene, runs frames and plays Level1 as a user would.
Scenes.Load("Main Menu");
Scenes.Press("Menu", "LevelSelect");
Scenes.Press("Level Select", "Level1");
Scenes.Press("Tutorial", "PressSkip");
Show("Level1 is on, tutorial skipped; pieces left: " + GameObject.Find("Canvas/Pieces").GetComponent<Text>().text);

Place("ChoosePlank", new Vector3(3, 1, 0), 0.4f);
Place("ChooseBarrel", new Vector3(6, 0, 0), 0);
// Button 1 is the right mouse button; Place only ever clicks button 0.
Input.Click(1);
Engine.Frame();
Show("placed a plank and a barrel; pieces left: " + GameObject.Find("Canvas/Pieces").GetComponent<Text>().text);

Scenes.Press("Game Manager", "StartSimulations");
var bike = GameObject.Find("Bike");
Engine.Frame(120);
Show("the bike rides for two seconds: speed " + bike.GetComponent<Rigidbody2D>().velocity.x + ", engine volume " + bike.GetComponent<AudioSource>().volume);

// The goal's scripts get the bike's BoxCollider2D, which Scenes.Body added, as the trigger
// argument.
Scenes.Contact(GameObject.Find("Goal"), bike, "OnTriggerEnter2D");
Engine.Frame(70);
Show("the bike reaches the goal; Level1 saved as " + PlayerPrefs.GetInt("Level1") + ", engine playing: " + bike.GetComponent<AudioSource>().isPlaying);

Scenes.Press("Game Manager", "NextLevel");
Show("next level");

// One frame runs between choosing the tool, moving the mouse and scrolling, and the left click, so
// the click falls in a later frame than the choice.
void Place(string tool, Vector3 at, float wheel)
{
    Scenes.Press("Game Manager", tool);
    Input.mousePosition = at;
    Input.Scroll(wheel);
    Engine.Frame();
    Input.Click(0);
    Engine.Frame();
}

void Show(string what) => System.Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] " + what);

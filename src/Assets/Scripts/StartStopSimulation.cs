/*
 * Handles the level UI and game flow. Start resets time settings, finds buttons and the bike by
 * hierarchy path, and on the main menu applies the saved music setting. StartSimulations freezes
 * the editing UI and makes the bike, any placed pieces and, on Level5, the boulders dynamic so
 * physics begins, while StopSimulations reloads the scene to reset it. Tool buttons pass the
 * chosen tool to the SpawnItems component on the Game Manager, and the remaining handlers move
 * between scenes or read and write PlayerPrefs keys for music, restarts and level completion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//SO THIS SCRIPT HANDLES THE UI PRETTY MUCH

public class StartStopSimulation : MonoBehaviour
{
    public GameObject bike;   
    public GameObject gameManager;
    public GameObject pieces;
    
    public GameObject titleCardBarrier;
    public GameObject dalvoLiaBarrier;
    public GameObject dalvoLiaLogo;
    public GameObject goal;

    public GameObject boostButton;
    public GameObject barrelButton;
    public GameObject plankButton;
    
    public GameObject noGoZone;

    public GameObject boulder1;
    public GameObject boulder2;
    public GameObject boulder3;
    public GameObject boulder4;
    public GameObject boulder5;
    public GameObject boulder6;
    public GameObject boulder7;
    public GameObject boulder8;
    public GameObject boulder9;
    public GameObject boulder10;
    public GameObject boulder11;
    public GameObject boulder12;
    public GameObject boulder13;
    public GameObject boulder14;
    public GameObject boulder15;

    public GameObject audioObject;
    public GameObject audioButtonText;

    void Start()
    {
        // Restores normal time and the 0.02 s physics step whenever a scene loads, so a changed
        // time scale never carries into the next level.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;

        // These paths must match the Canvas hierarchy, or the fields stay null and
        // StartSimulations will fail when it hides the buttons.
        boostButton = GameObject.Find("Canvas/Boost");
        plankButton = GameObject.Find("Canvas/Plank");
        barrelButton = GameObject.Find("Canvas/Barrel");
        bike = GameObject.Find("Bike");

        noGoZone = GameObject.Find("Canvas/NoGo Zone");

        audioObject = GameObject.Find("Audio(Clone)");
        audioButtonText = GameObject.Find("Canvas/music/Text");

        // The music setting is applied only on the main menu, where the audio object and its
        // button text are expected.
        if(SceneManager.GetActiveScene().name == "Main Menu")
        {
            // On the first run the key is created as 0, so music starts unmuted.
            if(!PlayerPrefs.HasKey("MusicOff"))
            {
                PlayerPrefs.SetInt("MusicOff", 0);
            }
            else if(PlayerPrefs.GetInt("MusicOff") == 0)
            {
                //nothing
            }
            else if(PlayerPrefs.GetInt("MusicOff") == 1)
            {
                // A stored 1 mutes the audio and makes the button label match.
                audioObject.GetComponent<AudioSource>().mute = true;
                audioButtonText.GetComponent<Text>().text = "menu music: off";
            }
        }
    }

    void Update()
    {
    }

    public void StartSimulations()
    {
        // On Level5 only boulder1 to boulder10 and boulder15 are released, and the other boulders
        // keep their body type.
        if(SceneManager.GetActiveScene().name == "Level5")
        {
            boulder1.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder2.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder3.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder4.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder5.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder6.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder7.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder8.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder9.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder10.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            boulder15.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }

        // Hiding the placement buttons and the no-go zone stops further editing while the run
        // plays.
        boostButton.gameObject.SetActive(false);
        plankButton.gameObject.SetActive(false);
        barrelButton.gameObject.SetActive(false);
        noGoZone.gameObject.SetActive(false);

        // The bike waits as a non-dynamic body until this switch lets gravity and collisions act
        // on it.
        bike.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

        // Reads the pieces placed through SpawnItems and makes them dynamic so they take part in
        // the run.
        GameObject[] placedTools = gameManager.GetComponent<SpawnItems>().tools;

        if(placedTools.Length > 0)
        {
            foreach(GameObject placedTool in placedTools)
            {
                // Slots past the last placed piece are empty, and this check skips them.
                if(placedTool)
                {
                    placedTool.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                }
            }
        }
    }
    
    public void StopSimulations()
    {
        Time.timeScale = 1;            
        Time.fixedDeltaTime = 0.02f;

        // Reloading the scene by build index is the only reset, putting the bike, pieces and
        // buttons back in their starting state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);   

        // LoadScene finishes on the next frame, so this counter still updates; for example, a
        // stored 3 becomes 4, and a missing key starts at 1.
        if(PlayerPrefs.HasKey("TimesRestarted"))
        {
            PlayerPrefs.SetInt("TimesRestarted", PlayerPrefs.GetInt("TimesRestarted") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("TimesRestarted", 1);
        }
    }

    public void ChoosePlank()
    {
        // Old previews are cleared before the tool changes, so the new tool's preview can appear
        // on a later Update once the old ones are gone.
        gameManager.GetComponent<SpawnItems>().CleaningUp();
        gameManager.GetComponent<SpawnItems>().currentTool = "plank";
    }

    public void ChooseBarrel()
    {
        gameManager.GetComponent<SpawnItems>().CleaningUp();
        gameManager.GetComponent<SpawnItems>().currentTool = "barrel";
    }

    public void ChooseBoost()
    {
        gameManager.GetComponent<SpawnItems>().CleaningUp();
        // This boost button selects the "sign" tool in SpawnItems.
        gameManager.GetComponent<SpawnItems>().currentTool = "sign";
    }
    
    public void NextLevel()
    {
        // Level25 goes back to level select, Level26 goes to the credits, and any other level
        // loads the next build index, so the scene order in the build settings decides what comes
        // next.
        if(SceneManager.GetActiveScene().name == "Level25")
        {
            SceneManager.LoadScene("Level Select");
        }
        else if(SceneManager.GetActiveScene().name == "Level26")
        {
            SceneManager.LoadScene("Credits");
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);   
        }
    }

    public void Credits()
    {
        titleCardBarrier.SetActive(false);
        // With the barrier gone and its body dynamic, the logo falls under physics.
        dalvoLiaLogo.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    
    public void MainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    public void LevelSelect()
    {
        SceneManager.LoadScene("Level Select");
    }

    public void MuteMusic()
    {
        // Toggles mute and saves it as MusicOff, 1 for off and 0 for on, which Start reads on the
        // main menu.
        if(audioObject.GetComponent<AudioSource>().mute == false)
        {
            audioObject.GetComponent<AudioSource>().mute = true;
            PlayerPrefs.SetInt("MusicOff", 1);   
            audioButtonText.GetComponent<Text>().text = "menu music: off";
        }
        else if(audioObject.GetComponent<AudioSource>().mute == true)
        {
            audioObject.GetComponent<AudioSource>().mute = false;
            PlayerPrefs.SetInt("MusicOff", 0);
            audioButtonText.GetComponent<Text>().text = "menu music: on";
        }
    }

    public void EraseProgress()
    {
        // This deletes every key, including levels, music and restart count, and once the main
        // menu reloads, its Start writes MusicOff as 0 again.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Main Menu");
    }

    public void OpenWebsite()
    {
        Application.OpenURL("http://www.studio-site.example");
    }

    public void OpenFacebook()
    {
        Application.OpenURL("https://www.facebook.com/studiopage/");
    }

    public void Donations()
    {
        Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
    }

    public void Complete1to25()
    {
        // Marks each level key from Level1 to Level25 with 1, the value this code stores for a
        // completed level.
        PlayerPrefs.SetInt("Level1", 1);
        PlayerPrefs.SetInt("Level2", 1);
        PlayerPrefs.SetInt("Level3", 1);
        PlayerPrefs.SetInt("Level4", 1);
        PlayerPrefs.SetInt("Level5", 1);
        PlayerPrefs.SetInt("Level6", 1);
        PlayerPrefs.SetInt("Level7", 1);
        PlayerPrefs.SetInt("Level8", 1);
        PlayerPrefs.SetInt("Level9", 1);
        PlayerPrefs.SetInt("Level10", 1);
        PlayerPrefs.SetInt("Level11", 1);
        PlayerPrefs.SetInt("Level12", 1);
        PlayerPrefs.SetInt("Level13", 1);
        PlayerPrefs.SetInt("Level14", 1);
        PlayerPrefs.SetInt("Level15", 1);
        PlayerPrefs.SetInt("Level16", 1);
        PlayerPrefs.SetInt("Level17", 1);
        PlayerPrefs.SetInt("Level18", 1);
        PlayerPrefs.SetInt("Level19", 1);
        PlayerPrefs.SetInt("Level20", 1);
        PlayerPrefs.SetInt("Level21", 1);
        PlayerPrefs.SetInt("Level22", 1);
        PlayerPrefs.SetInt("Level23", 1);
        PlayerPrefs.SetInt("Level24", 1);
        PlayerPrefs.SetInt("Level25", 1);

        print("Levels 1-25 have been completed");
    }

    public void Complete26()
    {
        // Level26 is stored apart from the first 25, so it can be marked on its own.
        PlayerPrefs.SetInt("Level26", 1);
        print("Level 26 has been completed");
    }
}

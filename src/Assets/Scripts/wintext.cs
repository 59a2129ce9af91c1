/*
 * On scene start, it replaces the winText label with a completion message when every PlayerPrefs
 * key from Level1 to Level26 equals 1. The message includes the stored TimesRestarted count.
 */
using UnityEngine;
using UnityEngine.UI;

public class wintext : MonoBehaviour
{
    public GameObject winText;
    void Start()
    {
        // GetInt returns 0 for a key that was never saved, so one unfinished level fails the whole
        // check and the label keeps its existing text.
        if(PlayerPrefs.GetInt("Level1") == 1 && PlayerPrefs.GetInt("Level2") == 1 && PlayerPrefs.GetInt("Level3") == 1 && PlayerPrefs.GetInt("Level4") == 1 && PlayerPrefs.GetInt("Level5") == 1 && PlayerPrefs.GetInt("Level6") == 1 && PlayerPrefs.GetInt("Level7") == 1 && PlayerPrefs.GetInt("Level8") == 1 && PlayerPrefs.GetInt("Level9") == 1 && PlayerPrefs.GetInt("Level10") == 1 && PlayerPrefs.GetInt("Level11") == 1 && PlayerPrefs.GetInt("Level12") == 1 && PlayerPrefs.GetInt("Level13") == 1 && PlayerPrefs.GetInt("Level14") == 1 && PlayerPrefs.GetInt("Level15") == 1 && PlayerPrefs.GetInt("Level16") == 1 && PlayerPrefs.GetInt("Level17") == 1 && PlayerPrefs.GetInt("Level18") == 1 && PlayerPrefs.GetInt("Level19") == 1 && PlayerPrefs.GetInt("Level20") == 1 && PlayerPrefs.GetInt("Level21") == 1 && PlayerPrefs.GetInt("Level22") == 1 && PlayerPrefs.GetInt("Level23") == 1 && PlayerPrefs.GetInt("Level24") == 1 && PlayerPrefs.GetInt("Level25") == 1 && PlayerPrefs.GetInt("Level26") == 1)
        {
            // If TimesRestarted was never saved, it also reads as 0, and the message then says the
            // player failed 0 times.
            winText.GetComponent<Text>().text = "You beat the game! You failed " + PlayerPrefs.GetInt("TimesRestarted") + " times to make it here!";
        }
    }
}

/*
 * Runs a five-page tutorial on first launch and shows it only while the PlayerPrefs key
 * "tutorialShown" is missing. Start shows the background and page 1, and it hides the start,
 * restart and level-select buttons. The Next methods, called by buttons, move forward one page at
 * a time. PressSkip ends the tutorial from any page: it brings back the three buttons, destroys
 * every tutorial object and stores the key.
 */
using UnityEngine;

public class TutorialButtons : MonoBehaviour
{
    public GameObject bg;
    public GameObject p1SkipButton;
    public GameObject p1ToPlankButton;
    public GameObject page1;
    public GameObject p2SkipButton;
    public GameObject p2toBarrelButton;
    public GameObject page2;
    public GameObject p3SkipButton;
    public GameObject p3toBoostButton;
    public GameObject page3;
    public GameObject p4SkipButton;
    public GameObject p4toFarewellButton;
    public GameObject page4;
    public GameObject p5SkipButton;
    public GameObject page5;
    public GameObject startButton;
    public GameObject restartButton;
    public GameObject levelSelectButton;
    
    void Start()
    {
        // HasKey checks only that the key exists, so any stored value keeps the tutorial hidden.
        if(!PlayerPrefs.HasKey("tutorialShown"))
        {
            bg.gameObject.SetActive(true);
            page1.SetActive(true);
            startButton.SetActive(false);
            restartButton.SetActive(false);
            levelSelectButton.SetActive(false);
        }
    }

    /// <summary>
    /// No method moves past page 5, so this is also the only way to close the tutorial from the
    /// last page.
    /// </summary>
    public void PressSkip()
    {
        startButton.SetActive(true);
        restartButton.SetActive(true);
        levelSelectButton.SetActive(true);

        Destroy(p1SkipButton);
        Destroy(p1ToPlankButton);
        Destroy(page1);
        
        Destroy(p2SkipButton);
        Destroy(p2toBarrelButton);
        Destroy(page2);
        
        Destroy(p3SkipButton);
        Destroy(p3toBoostButton);
        Destroy(page3);
        
        Destroy(p4SkipButton);
        Destroy(p4toFarewellButton);
        Destroy(page4);
        
        Destroy(p5SkipButton);
        Destroy(page5);
        
        Destroy(bg);

        // This is written after cleanup, so later Start calls find the key and skip the tutorial.
        PlayerPrefs.SetInt("tutorialShown", 1);
    }

    public void NextToPlank()
    {
        // Page 1 is destroyed here, while the later pages are only deactivated until PressSkip
        // destroys them.
        Destroy(page1);
        page2.SetActive(true);
    }

    public void NextToBarrel()
    {
        page2.SetActive(false);
        page3.SetActive(true);
    }

    public void NextToBoost()
    {
        page3.SetActive(false);
        page4.SetActive(true);
    }

    public void NextToFarewell()
    {
        page4.SetActive(false);
        page5.SetActive(true);
    }

}

/*
 * Tracks whether a placement preview may be placed, and toggles the red "X" markers on the preview
 * clones. The preview starts out placeable. It becomes unplaceable while it overlaps a trigger,
 * and also once the Game Manager's PiecesCount reaches its maximum. Because Update clears
 * canBePlaced again every frame at that limit, a true set by OnTriggerExit2D lasts at most until
 * the next frame.
 */
using UnityEngine;

public class ToolPreview : MonoBehaviour
{
    public bool canBePlaced = false;
    public GameObject gameManager;
    void Start()
    {
        canBePlaced = true;
        // This replaces any Game Manager assigned in the Inspector, so an object with exactly that
        // name must exist when Start runs.
        gameManager = GameObject.Find("Game Manager");
    }

    void Update()
    {
        // If piecesCount is 5 and piecesMax is 5, this forces canBePlaced to false every frame,
        // and nothing here sets it back to true.
        if (gameManager.GetComponent<PiecesCount>().piecesCount >= gameManager.GetComponent<PiecesCount>().piecesMax)
        {
            canBePlaced = false; 
        }
    }
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        canBePlaced = false;

        // A NoGoZone hides the sign preview's X on entry and shows it on exit, the reverse of
        // every other collider.
        if(collision.gameObject.tag == "NoGoZone")
        {
            GameObject.Find("signPreview(Clone)/X").GetComponent<SpriteRenderer>().enabled = false;
        }
        else
        {
            // Each X child is looked up by its clone path and changed only if that preview exists
            // in the scene.
            if(GameObject.Find("PlankPreview(Clone)/X") != null)
            {
                GameObject.Find("PlankPreview(Clone)/X").GetComponent<SpriteRenderer>().enabled = true;
            }
            if(GameObject.Find("BarrelPreview(Clone)/X") != null)
            {
                GameObject.Find("BarrelPreview(Clone)/X").GetComponent<SpriteRenderer>().enabled = true;
            }
            if(GameObject.Find("signPreview(Clone)/X") != null)
            {
                GameObject.Find("signPreview(Clone)/X").GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving any one trigger makes the preview placeable, even if it still overlaps another
        // trigger.
        canBePlaced = true;

        if(collision.gameObject.tag == "NoGoZone")
        {
            GameObject.Find("signPreview(Clone)/X").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            if(GameObject.Find("PlankPreview(Clone)/X") != null)
            {
                GameObject.Find("PlankPreview(Clone)/X").GetComponent<SpriteRenderer>().enabled = false;
            }
            if(GameObject.Find("BarrelPreview(Clone)/X") != null)
            {
                GameObject.Find("BarrelPreview(Clone)/X").GetComponent<SpriteRenderer>().enabled = false;
            }
            if(GameObject.Find("signPreview(Clone)/X") != null)
            {
                GameObject.Find("signPreview(Clone)/X").GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }
}

/*
 * Lets the player place planks, barrels and signs in a 2D level. Each frame, Update turns the
 * mouse position into a world point, keeps a preview of the chosen tool under the cursor, turns
 * that preview with the scroll wheel, and spawns the real piece on a left click if the preview's
 * ToolPreview reports canBePlaced. Spawned pieces go into the tools array, which the simulation
 * starter later reads to make them dynamic. The tool choice lives in currentTool, which UI buttons
 * set and a right click clears. A click at or over the piece limit plays a short UI animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnItems : MonoBehaviour
{
    //Tool Objects
    public GameObject plank;
    public GameObject plankPreview;
    /// <summary>
    /// The live preview instance for each tool is kept here so Update can move and rotate it, and
    /// so a click can read its ToolPreview.
    /// </summary>
    public GameObject thisPlankPreview;
    public GameObject barrel;
    public GameObject barrelPreview;
    public GameObject thisBarrelPreview;
    public GameObject sign;
    public GameObject signPreview;
    public GameObject thisSignPreview;
    
    //Other Variables
    public Vector3 pz;
    public GameObject[] tools;
    /// <summary>
    /// Index of the next free slot in tools; the array length set in the inspector bounds how many
    /// pieces can be placed.
    /// </summary>
    private int toolCount;
    public Vector3 plankPreviewRot;
    public Vector3 barrelPreviewRot;
    public Vector3 signPreviewRot;
    /// <summary>
    /// Holds "plank", "barrel", "sign" or "" for no tool, and these exact strings are compared
    /// throughout Update.
    /// </summary>
    public string currentTool = "";

    public GameObject gameManager;
    public GameObject piecesUI;
    
    void Start()
    {
        gameManager = GameObject.Find("Game Manager");
    }

    void Update()
    {
        // An axis reading of 0.1 becomes 2.5 degrees of rotation.
        var wheel = Input.GetAxis ("Mouse ScrollWheel") * 25f;
        pz = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Flattening z keeps previews and spawned pieces on the 2D plane.
        pz.z = 0;

        if(thisPlankPreview)
        {
            thisPlankPreview.transform.position = pz;
        }

        if(thisBarrelPreview)
        {
            thisBarrelPreview.transform.position = pz;
        }
        
        if(thisSignPreview)
        {
            thisSignPreview.transform.position = pz;
        }

         // Instantiate names copies "<prefab>(Clone)", so this name lookup allows only one preview
         // per tool; a new one is made only when none exists.
         if(currentTool == "plank" && GameObject.Find("PlankPreview(Clone)") == null)
        {
            thisPlankPreview = Instantiate(plankPreview, pz, Quaternion.identity);
        }
        else if (currentTool == "plank" && GameObject.Find("PlankPreview(Clone)") != null && wheel != 0)
        {
            // The wheel delta builds up in plankPreviewRot, so the same angle is reused when
            // SpawnPlank spawns the real piece.
            plankPreviewRot = new Vector3(plankPreviewRot.x, plankPreviewRot.y, plankPreviewRot.z + wheel);
            thisPlankPreview.transform.eulerAngles = plankPreviewRot;
        }
        
        // A right click clears currentTool at the end of Update, and the previews are removed here
        // on the next frame.
        if(currentTool == "")
        {
            CleaningUp();
        }

        if(currentTool == "sign" && GameObject.Find("signPreview(Clone)") == null)
        {
            thisSignPreview = Instantiate(signPreview, pz, Quaternion.identity);
        }
        else if (currentTool == "sign" && GameObject.Find("signPreview(Clone)") != null && wheel != 0)
        {
            signPreviewRot = new Vector3(signPreviewRot.x, signPreviewRot.y, signPreviewRot.z);
            thisSignPreview.transform.eulerAngles = signPreviewRot;
        }

        if(currentTool == "barrel" && GameObject.Find("BarrelPreview(Clone)") == null)
        {
            thisBarrelPreview = Instantiate(barrelPreview, pz, Quaternion.identity);
        }
        else if (currentTool == "barrel" && GameObject.Find("BarrelPreview(Clone)") != null && wheel != 0)
        {
            barrelPreviewRot = new Vector3(barrelPreviewRot.x, barrelPreviewRot.y, barrelPreviewRot.z + wheel);
            thisBarrelPreview.transform.eulerAngles = barrelPreviewRot;
        }

        // The preview's canBePlaced flag is the only placement check made here; the piece limit is
        // checked separately below.
        if(Input.GetMouseButtonDown(0) && currentTool == "plank" && thisPlankPreview.GetComponent<ToolPreview>().canBePlaced == true)
        {
            SpawnPlank();
            print("SpawnPlank() called");
        }

        if(Input.GetMouseButtonDown(0) && currentTool == "barrel" && thisBarrelPreview.GetComponent<ToolPreview>().canBePlaced == true)
        {
            SpawnBarrel();
            print("SpawnBarrel() called");
        }

        if(Input.GetMouseButtonDown(0) && currentTool == "sign" && thisSignPreview.GetComponent<ToolPreview>().canBePlaced == true)
        {
            SpawnSign();
            print("SpawnSign() called");
        }

        // This runs after the spawn checks in the same frame, so it plays the animation whenever
        // the count read from the Game Manager has reached piecesMax.
        if(Input.GetMouseButtonDown(0) && currentTool != "" && gameManager.GetComponent<PiecesCount>().piecesCount >= gameManager.GetComponent<PiecesCount>().piecesMax)
        {
            print("starting CR");
            StartCoroutine(Burst());
        }

        if(Input.GetMouseButtonDown(1))
        {
            currentTool = "";
        }
    }
    
    //Code for spawning each tool
    public void SpawnPlank()
    {
        // The piece takes the preview's accumulated rotation, so it lands exactly as shown, and it
        // is counted on this object's PiecesCount.
        tools[toolCount] = Instantiate(plank, pz, Quaternion.Euler(plankPreviewRot));
        toolCount = toolCount + 1;
        transform.GetComponent<PiecesCount>().piecesCount = transform.GetComponent<PiecesCount>().piecesCount + 1;
    }

    public void SpawnBarrel()
    {
        tools[toolCount] = Instantiate(barrel, pz, Quaternion.Euler(barrelPreviewRot));
        toolCount = toolCount + 1;
        transform.GetComponent<PiecesCount>().piecesCount = transform.GetComponent<PiecesCount>().piecesCount + 1;
    }

    public void SpawnSign()
    {
        tools[toolCount] = Instantiate(sign, pz, Quaternion.Euler(signPreviewRot));
        toolCount = toolCount + 1;
        transform.GetComponent<PiecesCount>().piecesCount = transform.GetComponent<PiecesCount>().piecesCount + 1;
    }
    
    /// <summary>
    /// Removes whatever previews exist by their clone names, whichever tool is active.
    /// </summary>
    public void CleaningUp()
    {
        Destroy(GameObject.Find("BarrelPreview(Clone)"));
        Destroy(GameObject.Find("PlankPreview(Clone)"));
        Destroy(GameObject.Find("signPreview(Clone)"));
    }

    /// <summary>
    /// Sets CanPlay for one tenth of a second, just long enough for the Animator to start its
    /// transition before the flag goes back to false.
    /// </summary>
    IEnumerator Burst()
    {
        print("Play Animation");
        piecesUI.GetComponent<Animator>().SetBool("CanPlay",true);
        yield return new WaitForSeconds(0.1f);
        piecesUI.GetComponent<Animator>().SetBool("CanPlay",false);
    }
}

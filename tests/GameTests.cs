using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes on the engine's stand-in, as the host does.
public class GameTests
{
    static GameObject Find(string name) => GameObject.Find(name);

    static string PiecesLeft => Find("Canvas/Pieces").GetComponent<Text>().text;

    // A fresh start: no progress saved and no menu music left from before.
    static void Play(string scene)
    {
        PlayerPrefs.DeleteAll();
        Object.Destroy(Find("Audio(Clone)"));
        Scenes.Load(scene);
    }

    static void MouseAt(float x, float y, int button = -1)
    {
        Input.mousePosition = new Vector3(x, y, 5);
        if (button >= 0)
        {
            Input.Click(button);
        }
        Engine.Frame();
    }

    [Fact]
    public void ChoosingAToolShowsItsPreviewAndAClickPlacesIt()
    {
        Play("Level1");
        Scenes.Press("Game Manager", "ChoosePlank");
        MouseAt(2, 3);
        Assert.Equal(2, Find("PlankPreview(Clone)").transform.position.x);
        Input.Scroll(0.4f);
        MouseAt(4, 1, 0);
        var plank = Find("Plank(Clone)");
        Assert.Equal((4f, 1f, 0f, 10f), (plank.transform.position.x, plank.transform.position.y, plank.transform.position.z, plank.transform.eulerAngles.z));
        Assert.Equal("4", PiecesLeft);

        Scenes.Press("Game Manager", "ChooseBarrel");
        Assert.Null(Find("PlankPreview(Clone)"));
        Assert.NotNull(Find("BarrelPreview(Clone)"));
        MouseAt(0, 0, 1);
        Engine.Frame();
        Assert.Null(Find("BarrelPreview(Clone)"));
    }
}

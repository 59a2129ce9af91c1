// Stand-in for the Unity engine: the UI parts that the scripts read and set, without drawing. Not Unity's code.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }
}

// Stand-in for the Unity engine: scenes in build order, loaded at the end of the frame. The host builds
// a scene's objects when it is loaded. Not Unity's code.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static int? pending;

        // The build settings, set by the host.
        public static string[] buildOrder = new string[0];

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            var index = Array.IndexOf(buildOrder, sceneName);
            if (index < 0)
            {
                Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            LoadScene(index);
        }

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            GameObject.all.Where(o => !o.kept && o.transform.parent == null).ToList().ForEach(o => o.Remove());
            active = new Scene { name = buildOrder[pending.Value], buildIndex = pending.Value };
            pending = null;
            sceneLoaded?.Invoke(active);
        }
    }
}

// Stand-in for Unity's scene management: a load is deferred to the end of the frame, destroys every
// object not kept by DontDestroyOnLoad, and asks the host to build the scene from the build list.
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
        private static Scene active = new Scene { name = "", buildIndex = -1 };
        private static int pending = -1;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Host.scenes.Length)
                Debug.LogError("Cannot load scene: build index " + sceneBuildIndex + " is not in the build list");
            else
                pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            int index = System.Array.IndexOf(Host.scenes, sceneName);
            if (index < 0)
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it is not in the build list");
            else
                pending = index;
        }

        internal static void FinishLoad()
        {
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            foreach (GameObject go in Host.objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToList()) Object.Destroy(go);
            active = new Scene { name = Host.scenes[index], buildIndex = index };
            Host.buildScene(active);
        }

        internal static void Unload()
        {
            pending = -1;
            active = new Scene { name = "", buildIndex = -1 };
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>The scripts import this namespace and use nothing from it.</summary>
    internal static class NamespacePlaceholder { }
}

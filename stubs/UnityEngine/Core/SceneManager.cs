// Stand-in for Unity's UnityEngine.SceneManagement (Scene, SceneManager, LoadSceneMode): one scene; loading a
// scene destroys every root object not kept with DontDestroyOnLoad (see README).
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal string sceneName;
        internal int index;
    }

    public static class SceneManager
    {
        static Scene active = new Scene { sceneName = "StartScene", index = 0 };

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // Unity switches scenes at the end of the frame.
            StandIn.Post(() => Switch(sceneName, mode));
        }

        static void Switch(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (GameObject root in SceneGraph.roots.ToArray())
                    if (!root.dontDestroyOnLoad) SceneGraph.DestroyNow(root);
            active = new Scene { sceneName = sceneName, index = active.index + 1 };
            Debug.Log("SceneManager: loaded scene " + sceneName);
            if (sceneLoaded != null) sceneLoaded(active, mode);
        }
    }
}

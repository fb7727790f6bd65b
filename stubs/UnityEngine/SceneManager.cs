// Stand-in for the Unity engine (UnityEngine.SceneManagement): not the engine; written from the calls
// the game makes. LoadScene/LoadSceneAsync take effect at the start of the next frame: the objects not
// kept by DontDestroyOnLoad are destroyed and StreamingAssets/scenes/<name>.scene (a view, see
// ViewReader) is built if it exists, else the scene is empty.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string _name;

        public string name { get { return _name; } }
        public bool isLoaded { get { return _name != null; } }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in EngineHost.Roots())
                if (!go._keepOnLoad) list.Add(go);
            return list.ToArray();
        }
    }

    public static class SceneManager
    {
        static string _active = string.Empty;
        static bool _additive;

        public static Scene GetActiveScene() { return new Scene { _name = _active }; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            EngineHost._pendingScene = sceneName;
            EngineHost._pendingSceneOp = new AsyncOperation();
            _additive = mode == LoadSceneMode.Additive;
            return EngineHost._pendingSceneOp;
        }

        internal static void LoadNow()
        {
            string sceneName = EngineHost._pendingScene;
            AsyncOperation op = EngineHost._pendingSceneOp;
            if (!op.allowSceneActivation) { op._progress = 0.9f; return; }
            EngineHost._pendingScene = null;
            if (!_additive)
            {
                foreach (GameObject go in EngineHost.Roots())
                    if (!go._keepOnLoad) Object.DestroyImmediate(go);
                _active = sceneName;
                EngineHost._levelLoadTime = Time.time;
            }
            string file = Path.Combine(Application.streamingAssetsPath, "scenes", sceneName + ".scene");
            if (File.Exists(file))
                foreach (GameObject root in ViewReader.Read(File.ReadAllText(file), file)) EngineHost.Enter(root);
            op.Finish();
        }
    }
}

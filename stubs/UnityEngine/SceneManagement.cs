// Stand-in for Unity's scene management (not Unity's code): the start registers a builder for each
// scene; loading one, at the end of the frame, destroys the objects of the scene before it and runs
// the builder, then the new objects get their messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects() => Engine.objects.FindAll(g => g.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static Scene active;
        static int pending = -1, loadingIndex;
        static AsyncOperation loading;

        // Stands for the scene at that index in the build settings.
        public static void Register(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static void LoadScene(string sceneName) => pending = scenes.First(s => s.Value.name == sceneName).Key;

        // The progress climbs to 0.9 over three frames; the scene loads on the next.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            loadingIndex = sceneBuildIndex;
            return loading = new AsyncOperation();
        }

        public static Scene GetActiveScene() => active;

        internal static void EndOfFrame()
        {
            if (loading != null && loading.progress < 0.9f)
            {
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            }
            else if (loading != null)
            {
                AsyncOperation done = loading;
                loading = null;
                Load(loadingIndex);
                done.progress = 1;
                done.isDone = true;
            }
            if (pending >= 0)
            {
                int index = pending;
                pending = -1;
                Load(index);
            }
        }

        static void Load(int index)
        {
            Engine.Unload();
            active = new Scene { name = scenes[index].name, buildIndex = index };
            Console.WriteLine("Scene loaded: " + active.name);
            Engine.building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                Engine.building = false;
            }
            foreach (GameObject root in active.GetRootGameObjects()) Engine.Sync(root);
        }
    }
}

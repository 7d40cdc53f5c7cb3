// Stand-in for UnityEngine.SceneManagement: scenes by name and build index. The build order is the
// project's scenes.txt (one scene name a line); Host does the load after the frame.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        static string[] order;
        static string[] Order => order ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "scenes.txt"))
            .Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
        internal static int BuildIndex(string name) => Array.IndexOf(Order, name);
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = Order[sceneBuildIndex];
    }
}

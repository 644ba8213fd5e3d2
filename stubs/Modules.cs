// Stand-in for the Unity engine's UI, scene and advert modules that the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class Button : Component {
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string loaded;

        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            loaded = sceneName;
            scenes[sceneName]();
        }
    }
}

namespace UnityEngine.Advertisements {
    // The ad service's plain stand-in: ready unless a test's own call says otherwise.
    public static class Advertisement {
        public static bool ready = true;

        public static bool IsReady() { return ready; }
        public static void Show() { Console.WriteLine("advert shown"); }
    }
}

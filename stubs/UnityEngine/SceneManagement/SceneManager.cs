// Stand-in for UnityEngine.SceneManagement.SceneManager: LoadScene destroys the scene's objects (except DontDestroyOnLoad ones)
// at the end of the frame and raises sceneLoaded with the name, for the start to build that scene.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static event Action<string> sceneLoaded;

        public static void LoadScene(string sceneName) => EngineLoop.AtEndOfFrame(() =>
        {
            foreach (var g in EngineLoop.objects.ToArray())
                if (!g.destroyed && (object)g.transform.parent == null && !g.keep) EngineLoop.DestroyNow(g);
            EngineLoop.objects.RemoveAll(g => g.destroyed);
            sceneLoaded?.Invoke(sceneName);
        });
    }
}

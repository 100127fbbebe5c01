// Stand-in for Unity's SceneManager: a load at the frame's end clears the scene and raises sceneLoaded.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        static Scene active = new Scene(0);

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Any index gives the active scene in this stub, unlike Unity, which returns the loaded
        /// scene at that index.
        /// </summary>
        public static Scene GetSceneAt(int index)
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.RequestLoad(new Scene(sceneBuildIndex));
        }

        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(new Scene(Engine.buildScenes.IndexOf(sceneName), sceneName));
        }

        internal static void Activate(Scene scene)
        {
            active = scene;
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }
    }
}

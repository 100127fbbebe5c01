// Stand-in for Unity's Scene: a build index and a name from the host's build list.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly string sceneName;

        internal Scene(int buildIndex, string name = null)
        {
            this.buildIndex = buildIndex;
            sceneName = name;
        }

        public int buildIndex { get; }

        public string name
        {
            get
            {
                if (sceneName != null)
                    return sceneName;
                return buildIndex >= 0 && buildIndex < Engine.buildScenes.Count ? Engine.buildScenes[buildIndex] : "Scene" + buildIndex;
            }
        }
    }
}

// Stand-in for Unity's ScriptableObject: a data asset, made with CreateInstance.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(System.Type type)
        {
            ScriptableObject instance = (ScriptableObject)System.Activator.CreateInstance(type, true);
            return instance;
        }
    }
}

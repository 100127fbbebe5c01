// Stand-in for Unity's Shader: only a name; Find makes one with the name asked for.
namespace UnityEngine
{
    public class Shader : Object
    {
        public Shader()
        {
        }

        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }
}

// Stand-in for Unity's Camera: targetTexture and a plain screen/world mapping (orthographic, 100 px a unit).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>Screen pixels per world unit in the screen/world mapping.</summary>
        public const float PixelsPerUnit = 100f;

        public RenderTexture targetTexture { get; set; }

        /// <summary>x, y: pixels from the screen's bottom left, the centre being the camera's axis, 100 px a
        /// unit along its right and up; z: distance along its forward. The inverse of ScreenToWorldPoint.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 offset = position - t.position;
            return new Vector3(
                Vector3.Dot(offset, t.right) * PixelsPerUnit + Screen.width * 0.5f,
                Vector3.Dot(offset, t.up) * PixelsPerUnit + Screen.height * 0.5f,
                Vector3.Dot(offset, t.forward));
        }

        /// <summary>The inverse of WorldToScreenPoint: position.z is the depth along the camera's forward.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            return t.position
                + t.right * ((position.x - Screen.width * 0.5f) / PixelsPerUnit)
                + t.up * ((position.y - Screen.height * 0.5f) / PixelsPerUnit)
                + t.forward * position.z;
        }
    }
}

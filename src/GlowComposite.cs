/*
 * Renders the attached camera into a half-resolution temporary texture each frame, then draws that
 * texture to the screen through the composite material. OnPreRender must run before OnPostRender,
 * which puts the camera back on the screen and releases the texture.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class GlowComposite : MonoBehaviour
{
    [Range(0.0f, 10)]
    public float Intensity = 2.0f;

    Material _compositeMat;
    private RenderTexture myRenderTexture;

    void OnEnable()
    {
        if (_compositeMat == null)
            _compositeMat = new Material(Shader.Find("GamerBox/GlowComposite"));
    }

    void OnPreRender()
    {
        // Shifting right by one halves each side, so a 1920x1080 screen gives 960x540, with a
        // 24-bit depth buffer.
        myRenderTexture = RenderTexture.GetTemporary(Screen.width >> 1, Screen.height >> 1, 24);
        GetComponent<Camera>().targetTexture = myRenderTexture;
    }

    void OnPostRender()
    {
        GetComponent<Camera>().targetTexture = null;

        // A null destination draws to the screen, using pass 0 of the composite shader.
        Graphics.Blit(myRenderTexture, null, _compositeMat, 0);

        RenderTexture.ReleaseTemporary(myRenderTexture);
    }
}

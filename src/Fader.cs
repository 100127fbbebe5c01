/*
 * Eases an Image's alpha toward a target each frame while isFading is set, closing a 10 ×
 * deltaTime share of the gap, about 0.17 at 60 fps.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fader : MonoBehaviour {
    private Image image;
    private float targetAlpha = 1;
    public bool isFading;
	void Start () {
        image = GetComponent<Image>();
	}
	
	void Update () {
		if(isFading)
        {
            Color c = image.color;
            float deltaC = Mathf.Abs(c.a - targetAlpha);
            c.a = Mathf.Lerp(c.a, targetAlpha, 10 * Time.deltaTime);
            image.color = c;
            // A fade started toward opaque turns toward transparent once it gets within 0.001 of
            // the target, then stops near zero with the target reset to opaque.
            if (deltaC < 0.001f)
            {
                if(image.color.a <= 0.1)
                {
                    isFading = false;
                    FadeIn();
                    return;
                }
                FadeOut();
            }  
        }
	}

    public void FadeOut()
    {
        targetAlpha = 0f;
    }

    public void FadeIn()
    {
        targetAlpha = 1;
    }
}

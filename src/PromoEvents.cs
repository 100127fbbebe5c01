using UnityEngine;

/// <summary>
/// Animation events of the promo. It pauses for Rose's lines and RoseAnimationHandler resumes it
/// when they end.
/// </summary>
public class PromoEvents : MonoBehaviour
{
    public void Pause()
    {
        GetComponent<Animator>().speed = 0;
    }

    public void ResumeAnimation()
    {
        GetComponent<Animator>().speed = 1;
    }
}

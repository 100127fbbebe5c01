using UnityEngine;
using UnityEngine.UI;
public class WaterDogScene : MonoBehaviour
{
    public ParticleSystem shampoo;
    public Image manshafaButton;
    int maxParticlesOri;
    float drain;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        maxParticlesOri = shampoo.main.maxParticles;
        AudioManager.Instance.PlayLoopedEffect(FindObjectOfType<DogCleanScript>().waterEffect);
    }

    /// <summary>
    /// Each frame drains deltaTime × original / 4 particles, the part below a whole particle carried
    /// to the next frame, which is a quarter of the original count per second.
    /// </summary>
    private void Update()
    {
        drain += Time.deltaTime * maxParticlesOri / 4;
        shampoo.maxParticles -= (int)drain;
        drain -= (int)drain;
        // At zero the manshafa button accepts clicks again, the shampoo is destroyed and this
        // object is hidden.
        if (shampoo.maxParticles <= 0)
        {
            manshafaButton.raycastTarget = true;
            FindObjectOfType<DogCleanScript>().CleanShampoo();
            AudioManager.Instance.StopLoopedEffect();
            Destroy(shampoo.gameObject);
            gameObject.SetActive(false);
            FindObjectOfType<DogCleanScript>().hasSoapOn = false;
        }
    }
}

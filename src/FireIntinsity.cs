/*
 * Represents one fire that fades each time the extinguisher calls DecreaseIntinsity. Each call
 * lowers the light by factor times the starting intensity, lowers the start alpha of the flame,
 * base and spark particles by factor, and lowers smoke alpha by factor/1.5. Once smoke alpha
 * reaches zero, the fire disables its renderer and decrements the shared static firesOn count.
 * Awake resets that count to 4 and starts the fire loop sound.
 */
using UnityEngine;

public class FireIntinsity : MonoBehaviour
{

    [SerializeField] private float factor = 0.01f;
    [SerializeField] private AudioClip fireEffect;
    [SerializeField] private Light light;
    [SerializeField] private ParticleSystem fireFlames, smoke, basePS, sparks;
    [SerializeField] private GameObject guide01, guide02;
    private float lightInt;
    public Transform[] fireExtings;
    /// <summary>
    /// Shared by all fires; every fire's Awake sets it back to 4, however many fires exist.
    /// </summary>
    static public int firesOn = 4;

    void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }
        
        lightInt = light.intensity;
        firesOn = 4;
        AudioManager.Instance.PlayLoopedEffect(fireEffect);
    }

    public void DecreaseIntinsity()
    {
        light.intensity -= (factor * lightInt);
        // With factor 0.01 and a smoke alpha of 1, each call removes about 0.0067, so a fire goes
        // out after about 150 drag frames aimed at it.
        smoke.startColor = new Color(smoke.startColor.r, smoke.startColor.g, smoke.startColor.b, smoke.startColor.a - factor / 1.5f);
        basePS.startColor = new Color(basePS.startColor.r, basePS.startColor.g, basePS.startColor.b, basePS.startColor.a - factor);
        sparks.startColor = new Color(sparks.startColor.r, sparks.startColor.g, sparks.startColor.b, sparks.startColor.a - factor);
        fireFlames.startColor = new Color(fireFlames.startColor.r, fireFlames.startColor.g, fireFlames.startColor.b, fireFlames.startColor.a - factor);

        // A fire that is already out counts once.
        if (smoke.startColor.a <= 0 && GetComponent<Renderer>().enabled)
        {
            GetComponent<Renderer>().enabled = false;
            firesOn--;
            // The count goes 4, 3, 2, 1, 0, so the camera path advances when the count reaches 1
            // and again when it reaches 0. At 0 the diamonds are charged, the first extinguisher
            // is destroyed, both guides are shown and the game moves to the replace state.
            if (firesOn <= 1)
            {
                CameraOnPath.Instance.SetNextPoint();
            }

            if (firesOn <= 0)
            {
                DiamondsManager.Instance.SubPoints(FireExtinguisher.diamondsNeeded);
                Destroy(fireExtings[0].gameObject);
                guide01.SetActive(true);
                guide02.SetActive(true);
                AudioManager.Instance.StopLoopedEffect();
                GameManager.Instance.CurrentGameState = GameManager.GameState.replace;
            }
        }
    }
}

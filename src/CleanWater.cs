/*
 * Lets the player wipe away a water patch by moving the pointer over it with the wiper tool. Each
 * move of more than one pixel lowers the material's alpha by 1/factor of its current value. Below
 * 0.05 the patch is destroyed, bathroom diamonds are deducted, the camera moves on and
 * CleanGameManager checks for completion. Without enough diamonds, entering the patch shows a
 * guide and hovering does nothing.
 */
using UnityEngine;

public class CleanWater : MonoBehaviour
{
    [SerializeField]
    AudioClip effect;
    CleanGameManager manager;
    Material mat;
    [SerializeField]
    float factor = 20;
    [SerializeField]
    float showFactor = 20;
    Vector3 mousePos, initMousePos;
    public GameObject lam3a;
    // Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }
        manager = CleanGameManager.Instance;
        mat = GetComponent<Renderer>().material;
        mousePos = Vector3.zero;
    }

    void OnMouseEnter()
    {
        if (CleanGameManager.currentTool == Tool.wiper)
        {
            if (DiamondsManager.Instance.diamonds < CleanSmoke.diamondsNeededForBathroom)
            {
                DiamondsManager.Instance.ShowGuideToPlay(CleanSmoke.diamondsNeededForBathroom);
            }
        }
    }

    void OnMouseOver()
    {
        if (CleanGameManager.currentTool == Tool.wiper)
        {
            if (DiamondsManager.Instance.diamonds < CleanSmoke.diamondsNeededForBathroom)
            {
                return;
            }
            // Comparing with the last recorded position means holding the pointer still doesn't
            // fade the patch.
            if (Vector3.Distance(mousePos, Input.mousePosition) > 1)
            {
                mousePos = Input.mousePosition;
                mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, mat.color.a - mat.color.a / factor);
            }

            if (mat.color.a < 0.05f)
            {
                AudioManager.Instance.PlayEffect(effect);
                print(AudioManager.Instance + "" + effect);
                // Unity destroys the object at the end of the frame, so the calls after this line
                // still run.
                Destroy(gameObject);
                DiamondsManager.Instance.SubPoints(CleanSmoke.diamondsNeededForBathroom);
                CameraOnPath.Instance.SetNextPointAfter2Seconds();
                CleanGameManager.Instance.CheckIfFinished();
            }
        }

    }

}

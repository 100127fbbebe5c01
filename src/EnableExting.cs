/*
 * A click spends 100 diamonds to activate exting, remove this trigger and advance the camera path;
 * with fewer diamonds it only shows a guide with the cost.
 */
using UnityEngine;

public class EnableExting : MonoBehaviour
{
    public GameObject exting;
    private int diamondsNeeded = 100;
    private void OnMouseDown()
    {
        if (DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
            return;
        }
        DiamondsManager.Instance.SubPoints(diamondsNeeded);
        exting.SetActive(true);
        Destroy(gameObject);
        CameraOnPath.Instance.SetNextPoint();
    }
}

/*
 * Shows one guide at a time, chosen from this transform's children. Start collects the children in
 * hierarchy order and hides them all. SetGuideOnIndex shows a guide at once, and
 * SetGuideToShowAfterTime stores the index and shows it after a delay, so the guide shown is the
 * last index set before the delay ends. Nothing runs unless the didWatchPromo preference is 1.
 */
using UnityEngine;

public class GuidesManager : MonoBehaviour
{
    public static GuidesManager Instance;
    public GameObject[] guides;
    private int guidesIndex = 0;
    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo") != 1) {
            this.enabled = false;
            return;
        }
        Instance = this;
    }
    void Start()
    {
        if (PlayerPrefs.GetInt("didWatchPromo") != 1) {
            this.enabled = false;
            return;
        }
        guides = new GameObject[transform.childCount];
        for(int i = 0;i<transform.childCount;i++)
        {
            guides[i] = transform.GetChild(i).gameObject;
        }

        DisableAllGuides();
    }

    public void SetGuideOnIndex(int index)
    {
        guidesIndex = index;
        SetCurrentGuide();   
    }

    public void SetGuideToShowAfterTime(int index, float time)
    {
        guidesIndex = index;
        // Invoke finds the method by its name string, so that string must match SetCurrentGuide.
        Invoke("SetCurrentGuide", time);
    }

    public void SetCurrentGuide()
    {
        DisableAllGuides();
        guides[guidesIndex].SetActive(true);
    }

    public void DisableAllGuides()
    {
        foreach (GameObject guide in guides)
        {
            guide.SetActive(false);
        }
    }
    
    public bool isGuideOn()
    {
        foreach (GameObject guide in guides)
        {
            if (guide.activeInHierarchy == true)
            {
                return true;
            }
        }
        return false;
    }
}

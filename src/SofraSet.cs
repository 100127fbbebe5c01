/*
 * Makes each tile a purchase button that shows its diamond price; Start hides the normal and
 * disabled tints and wires OnClick. A click plays a sound, then either asks the player to earn
 * more or spends the price. After a purchase it hides the label, disables the button, half-fades
 * the first child's image and activates the linked items. Finally it lets the parent SofraCheck
 * test whether all tiles are bought.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;

using TMPro;

public class SofraSet : MonoBehaviour
{
    [SerializeField]
    private int diamondsNeeded = 333;
    [SerializeField]
    private AudioClip effect;
    [SerializeField]
    private GameObject[] items;

    private static int sofraItems;
    private void Start()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        sofraItems = FindObjectsOfType<SofraSet>().Length;
        GetComponentInChildren<TextMeshProUGUI>().text = diamondsNeeded + "";
        Color c = new Color(1f, 1f, 1f, 0f);
        Button b = GetComponent<Button>();
        ColorBlock cb = GetComponent<Button>().colors;
        cb.normalColor = c;
        cb.disabledColor = c;
        cb.pressedColor = Color.white;
        b.colors = cb;
        b.onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        AudioManager.Instance.PlayEffect(effect);
        if (DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
            return;
        }
        DiamondsManager.Instance.SubPoints(diamondsNeeded);
        GetComponentInChildren<TextMeshProUGUI>().color = new Color(0f, 0f, 0f, 0f);
        // A non-interactable button is what SofraCheck counts as bought.
        GetComponent<Button>().interactable = false;
        transform.GetChild(0).GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 0.5f);
        foreach (GameObject item in items)
        {
            item.SetActive(true);
        }

        GetComponentInParent<SofraCheck>().Check();

    }
}

/*
 * Holds the diamond balance, saved in PlayerPrefs under "Diamonds", and shows it in a text field
 * with a particle burst. Awake publishes the shared Instance and loads the balance, defaulting to
 * 5000. AddPoints and SubPoints clamp, save and redisplay the balance. ShowGuideToPlay spawns a
 * "Not Enough" message, and ClickOnButton then opens the play-or-buy panel. Awake and Start both
 * disable the component unless didWatchPromo is 1.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DiamondsManager : MonoBehaviour {


  public static DiamondsManager Instance;

  public bool canShowGuide = true;
  [SerializeField] GameObject dialogEmptyDiamonds;
  [SerializeField] private Button topLeftButton;
  [SerializeField] private GameObject exitButton;
  [SerializeField] GameObject playOrBuyPanel;
  [SerializeField] AudioClip effect;
  [HideInInspector] public ParticleSystem ps;
  [HideInInspector] public int diamonds;
  [HideInInspector] public Text pointsText;

  [SerializeField] private GameObject guideToPlay;

  [SerializeField] GameObject neededPointsTextPrefab;

  private void Awake() {
    if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1) {
      enabled = false;
      return;
    }
    Instance = this;
    Debug.Log("Preparing Diamonds Manager");
    ps = GameObject.Find("Particle System-crystals blue").GetComponent<ParticleSystem>();
    pointsText = GameObject.Find("PointsText").GetComponent<Text>();
    diamonds = PlayerPrefs.GetInt("Diamonds", 5000);
    pointsText.text = "" + diamonds;
  }

  void Start() {
    if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1) {
      enabled = false;
      return;
    }
    // On that device name, or once isQorL is 1, the balance is raised to exactly int.MaxValue and
    // the flag is saved.
    if (SystemInfo.deviceName.Equals("TestDevice0001") || PlayerPrefs.GetInt("isQorL", 0) == 1) {
      AddPoints(int.MaxValue - Instance.diamonds);
      PlayerPrefs.SetInt("isQorL", 1);
    } else {
      // AddPoints(0) still plays the sound, emits particles and refreshes the text.
      AddPoints(0);
    }
  }
  public void CanShowGuide(bool canShowGuide) {
    this.canShowGuide = canShowGuide;
  }
  public void AddPoints(int points) {
    canShowGuide = true;
    // Summing as long catches overflow: 2,147,483,000 plus 1,000 exceeds int.MaxValue, so the call
    // returns with nothing changed.
    if ((long) diamonds + points > int.MaxValue) {
      return;
    }
    AudioManager.Instance.PlayEffect(effect);
    diamonds += points;
    diamonds = Mathf.Clamp(diamonds, 0, int.MaxValue);
    PlayerPrefs.SetInt("Diamonds", diamonds);
    ps.Emit(30);
    pointsText.text = "" + diamonds;
  }

  public void SubPoints(int points) {
    canShowGuide = true;
    diamonds -= points;
    diamonds = Mathf.Clamp(diamonds, 0, int.MaxValue);
    PlayerPrefs.SetInt("Diamonds", diamonds);
    pointsText.text = "" + diamonds;
  }
  public void ShowGuideToPlay(int neededPoints) {
    // canShowGuide turns true again on any AddPoints or SubPoints call.
    if (!canShowGuide) {
      return;
    }
    canShowGuide = false;
    guideToPlay.SetActive(true);
    int activeChild = 0;
    for (int i = 0; i < transform.childCount; i++) {
      if (transform.GetChild(i).name.Equals("ButtonsCanvas")) {
        activeChild = i;
        break;
      }
    }
    // No new message is spawned while any DestroyAfter object exists in the scene.
    if (FindObjectsOfType<DestroyAfter>().Length < 1) {
      GameObject neededPointsText = Instantiate(neededPointsTextPrefab, transform.GetChild(activeChild));
      neededPointsText.GetComponent<TextMeshProUGUI>().text = "<color=red>Not Enough</color> Diamonds!!";
      dialogEmptyDiamonds.SetActive(true);
      // The delay equals the length of the spawned text's NeededPointsAnimation clip.
      Invoke("ClickOnButton", neededPointsText.GetComponent<Animation>()["NeededPointsAnimation"].length);
    }
  }
  public void ClickOnButton() {
    canShowGuide = false;
    playOrBuyPanel.SetActive(true);
    topLeftButton.interactable = false;
    exitButton.SetActive(true);
    // Cancels every pending Invoke on this component.
    CancelInvoke();
  }
}

/*
 * Runs the dog-washing sequence while the pointer is over the dog, gated on the DiamondsManager
 * balance. The brill tool turns dirt into shampoo, and soap strokes grow a child particle system
 * until water is allowed. Enough menshafa movement then restores a diffuse material, opens the
 * texture panel and deducts diamondsNeeded. The static CleanGameManager.currentTool holds the
 * stage, and this script resets it to noTool. Awake needs AudioManager, LevelsSelectionScript and
 * QuitAppManager instances to exist already.
 */
using UnityEngine;
using UnityEngine.UI;

public class DogCleanScript : MonoBehaviour {
  public static int animDogCounter = 0;

  public static DogCleanScript Instance;
  /// <summary>
  /// This is the minimum balance for any interaction and the amount charged when the menshafa stage
  /// completes.
  /// </summary>
  public static int diamondsNeeded = 5000;
  [SerializeField] GameObject texturesPanel;
  [SerializeField] GameObject cleanTools;

  [Space]
  [Header("Sound Effects")]
  public AudioClip shampooEffect;
  public AudioClip waterEffect;
  public AudioClip cleanEffect;
  [Header("Diffuse Materials")]
  public Material CartoonTalkingDog_Diffuse;
  public Material CartoonTalkingDog_Diffuse2;
  public Material CartoonTalkingDog_Diffuse3;
  [Header("Dirt Materials")]
  public Material CartoonTalkingDog_Dirt;
  public Material CartoonTalkingDog_Dirt2;
  public Material CartoonTalkingDog_Dirt3;

  [Header("Shampoo Materials")]
  public Material CartoonTalkingDog_Shampoo;
  public Material CartoonTalkingDog_Shampoo2;
  public Material CartoonTalkingDog_Shampoo3;
  [Header("Water Materials")]
  public Material CartoonTalkingDog_Water;
  public Material CartoonTalkingDog_Water2;
  public Material CartoonTalkingDog_Water3;

  bool hasBrillOn = false;
  Vector3 initialPoint = Vector3.zero;
  #region Monobehaviour functions
  void Awake() {
    // When didWatchPromo is not 1, all setup is skipped and Instance stays unset.
    if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1) {
      enabled = false;
      return;
    }
    Instance = this;
    animDogCounter = 0;
    PlayerPrefs.SetInt("LastUnlockedLeve", 20);
    AudioManager.Instance.ChangeBackGroundMusic(LevelsSelectionScript.Instance.dogClip);
    QuitAppManager.Instance.SetPlayOrWatch(true);
  }
  void OnMouseEnter() {
    // With too few diamonds the guide is shown; otherwise the first child, if there is one, is
    // shown.
    if (DiamondsManager.Instance.diamonds < diamondsNeeded) {
      DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
    } else {
      if (transform.childCount > 0) {
        transform.GetChild(0).gameObject.SetActive(true);
      }
    }
  }
  [HideInInspector] public bool hasSoapOn = false;

  [Space]
  public GameObject shampooTool;
  public Image showerBtn;
  public GameObject rightPanel;
  public GameObject leftPanel;
  public GameObject nextButton;
  float menshafaTime;

  void OnMouseOver() {

    // Nothing below responds until the balance reaches diamondsNeeded.
    if (DiamondsManager.Instance.diamonds < diamondsNeeded) {
      return;
    }

    if (CleanGameManager.currentTool == Tool.soap && hasBrillOn) {
      // Devices reporting over 3000 MB get a 400-particle target with steps of 40, others 100 with
      // steps of 10; from 0 that takes ten strokes.
      int targetMaxParticles = 100;
      if (SystemInfo.systemMemorySize > 3000) {
        targetMaxParticles = 400;
      }
      // A stroke counts only after the pointer moves more than 30 px from the last counted point.
      if (Mathf.Abs(Vector3.Distance(Input.mousePosition, initialPoint)) > 30 && GetComponentInChildren<ParticleSystem>().maxParticles <= targetMaxParticles + 1) {
        initialPoint = Input.mousePosition;
        GetComponentInChildren<ParticleSystem>().maxParticles += targetMaxParticles / 10;
        // Reaching the target ends the soap stage: water becomes usable and the shower button
        // accepts clicks.
        if (GetComponentInChildren<ParticleSystem>().maxParticles >= targetMaxParticles) {
          WaterOff.CanUseWater = true;
          hasSoapOn = true;
          AudioManager.Instance.PlayEffect(cleanEffect);
          CleanGameManager.currentTool = Tool.noTool;
          showerBtn.raycastTarget = true;
        }
      }
    } else if (CleanGameManager.currentTool == Tool.brill) {
      Debug.Log("Brill Tool");
      // The first brill contact applies shampoo and clears the tool after 0.5 s; later contacts
      // clear it after 1 s.
      if (!hasBrillOn) {
        CleanDirt();
        AudioManager.Instance.PlayEffect(shampooEffect);
        Debug.Log("HERE");
        hasBrillOn = true;
        Invoke("RemoveTool", 0.5f);
      } else {
        Invoke("RemoveTool", 1f);
      }
    }

    if (CleanGameManager.currentTool == Tool.menshafa && !hasSoapOn) {
      // Time accumulates only on frames where the pointer is more than 10 px from initialPoint,
      // which this branch does not update.
      if (Mathf.Abs(Vector3.Distance(Input.mousePosition, initialPoint)) > 10) {
        menshafaTime += Time.deltaTime;
        // After more than 3 s in total, the dog is washed and diamondsNeeded is subtracted.
        if (menshafaTime > 3) {
          AudioManager.Instance.PlayEffect(cleanEffect);
          leftPanel.SetActive(true);
          rightPanel.SetActive(true);
          if (PlayerPrefs.GetInt("LastLevel", 0) != 5) {
            PlayerPrefs.SetInt("LastLevel", 5);
          }
          CleanWater();
          texturesPanel.SetActive(true);
          cleanTools.SetActive(false);
          CleanGameManager.currentTool = Tool.noTool;
          DiamondsManager.Instance.SubPoints(diamondsNeeded);
        }
      }
    }

    Debug.Log("OnMouseOver");
  }
  void RemoveTool() {
    CleanGameManager.currentTool = Tool.noTool;
  }
  #endregion

  public void ShowNextButton() {
    nextButton.SetActive(true);
  }
  public void CleanDirt() {
    shampooTool.GetComponent<Animation>().Play();
    // Contains still matches after Unity appends " (Instance)" to a material reached through
    // .material.
    if (GetComponent<SkinnedMeshRenderer>().material.name.Contains("Dirt2")) {
      GetComponent<SkinnedMeshRenderer>().material = CartoonTalkingDog_Shampoo2;
    }
    else if (GetComponent<SkinnedMeshRenderer>().material.name.Contains("Dirt3")) {
      GetComponent<SkinnedMeshRenderer>().material = CartoonTalkingDog_Shampoo3;
    }
    else {
      GetComponent<SkinnedMeshRenderer>().material = CartoonTalkingDog_Shampoo;
    }

  }
  /// <summary>
  /// Picks a water material from the current shampoo material's name.
  /// </summary>
  public void CleanShampoo() {
    showerBtn.raycastTarget = false;
    if (GetComponent<SkinnedMeshRenderer>().material.name.Contains("Shampoo1")) {
      GetComponent<SkinnedMeshRenderer>().material = CartoonTalkingDog_Water2;
    } else if (GetComponent<SkinnedMeshRenderer>().material.name.Contains("Shampoo2")) {
      GetComponent<SkinnedMeshRenderer>().material = CartoonTalkingDog_Water3;
    }
    else {
      GetComponent<SkinnedMeshRenderer>().material = CartoonTalkingDog_Water;
    }
  }

  public void CleanWater() {
    // Sets the shared isClean flag, then picks a diffuse material from the current water
    // material's name.
    CleanGameManager.Instance.isClean = true;
    if (GetComponent<SkinnedMeshRenderer>().material.name.Contains("Water1")) {
      GetComponent<SkinnedMeshRenderer>().material = CartoonTalkingDog_Diffuse2;
    }
    else if (GetComponent<SkinnedMeshRenderer>().material.name.Contains("Water2")) {
      GetComponent<SkinnedMeshRenderer>().material = CartoonTalkingDog_Diffuse3;
    }
    else {
      GetComponent<SkinnedMeshRenderer>().material = CartoonTalkingDog_Diffuse;
    }
  }
}

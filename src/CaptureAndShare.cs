/*
 * Takes a screenshot and opens the native share sheet. The button click hides every banner, sets
 * the time scale to zero and plays a camera sound. LateUpdate then starts a coroutine that waits
 * for the end of the frame, so the rendered frame is captured without banners. When sharing
 * finishes, the banner for the current level is shown again and time resumes.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using System.Collections;

public class CaptureAndShare : MonoBehaviour
{
    bool isSharing;
    [SerializeField]
    AudioClip camEffect;

    public void RateMyApp()
    {
        if (Application.platform == RuntimePlatform.Android)
            NPBinding.Utility.OpenStoreLink("com.example.househelper");
    }

    public void ShareSocialMedia()//button click
    {
        isSharing = true;
        AdsManager.Instance.HideAllBanners();
        // Setting the time scale to zero pauses time-based play while the share view is open;
        // FinishSharing sets it back to 1.
        Time.timeScale = 0;
        AudioManager.Instance.PlayEffect(camEffect);
    }

    void LateUpdate()
    {
        if (isSharing)
        {
            // The flag is cleared before the coroutine starts, so each click produces one capture.
            isSharing = false;
            StartCoroutine(CaptureScreenShoot());
        }
    }

    IEnumerator CaptureScreenShoot()
    {
        yield return new WaitForEndOfFrame();
        var texture = ScreenCapture.CaptureScreenshotAsTexture();
        ShareSheet(texture);
        Destroy(texture);
    }

    void ShareSheet(Texture2D texture)
    {
        ShareSheet _shareSheet = new ShareSheet();
        // The share text follows LanguageManager.isEnglish: English when it is true, Arabic
        // otherwise.
        _shareSheet.Text = LanguageManager.isEnglish ? "look how I made Rose's Big House look!" : "انظر كيف جعلت منزل روز الكبير!";
        _shareSheet.AttachImage(texture);
        _shareSheet.URL = "https://play.google.com/store/apps/details?id=com.example.househelper";

        NPBinding.Sharing.ShowView(_shareSheet, FinishSharing);
    }

    void FinishSharing(eShareResult _result)
    {
        Debug.Log(_result);
        // Room1's and Room2's tidy state get the top banner and everything else gets the bottom one.
        if(LevelsManager.levelsName.Equals("Room1") || LevelsManager.levelsName.Equals("Room2"))
        {
            if(GameManager.Instance.CurrentGameState == GameManager.GameState.tidy)
                AdsManager.Instance.ShowTopBanner();
            else
                AdsManager.Instance.ShowBotBanner();
        }
        else
            AdsManager.Instance.ShowBotBanner();
        Time.timeScale = 1;
    }
}

/*
 * Handles the game's UI buttons. Pausing and resuming set Time.timeScale, and the play-again and
 * menu buttons reload or leave the scene. Ads are shown and hidden through GoogleAd.Instance. A
 * screenshot is shared to Facebook through the native plugin, and when that is unavailable the
 * game pauses and shows an error dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.Sharing;
using VoxelBusters.NativePlugins.Internal;

public class ButtonManager : MonoBehaviour {

    public GameObject gameOverScreen;
    public GameObject pausedScreen;
    public GameObject errorDialogBox_FBShare;

    void Start () {
		
	}
	
	void Update () {
		
	}
    //GAME OVER SCENE
    public void PlayAgain_Btn () {
        // Restore timeScale before reloading, because it is global and survives scene loads, so a
        // game restarted from pause would otherwise stay frozen.
        Time.timeScale = 1f;

        //Reloads the current game scene
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        GoogleAd.Instance.BannerHide();
    }
    public void Menu_Btn ()
    {
        Time.timeScale = 1f;
        // Loads Main Menu Scene
        SceneManager.LoadScene(0);
        GoogleAd.Instance.BannerHide();
    }

    // GAME SCENE
    public void Paused_Btn ()
    {
        // Zero timeScale freezes scaled time and physics while the UI buttons still respond.
        Time.timeScale = 0f;
        pausedScreen.SetActive(true);
        // Show the interstitial that is already loaded, then request the next one for a later
        // pause.
        GoogleAd.Instance.showInterstitial();
        GoogleAd.Instance.RequestInterstitial();
        GoogleAd.Instance.BannerShow();
    }
    public void Resume_Btn ()
    {
        Time.timeScale = 1f;
        pausedScreen.SetActive(false);
        GoogleAd.Instance.BannerHide();
    }

    //Error Dialog Box
    public void Close_Dialog_Btn ()
    {
        errorDialogBox_FBShare.SetActive(false);
    }

    //FACEBOOK SHARE
    public void ShareScreenshotOnFB()
    {
        if (NPBinding.Sharing.IsFBShareServiceAvailable())
        {
            FBShareComposer _shareComposer = new FBShareComposer();

            //Attach Screenshot
           _shareComposer.AttachScreenShot();

            // Show share view
            NPBinding.Sharing.ShowView(_shareComposer, FinishedSharing);
        } else {
            Debug.LogError("Device has not facebook compatibility");
            // Pause first so the error dialog appears over a frozen game, with the banner and
            // interstitial shown.
            Paused_Btn();
            errorDialogBox_FBShare.SetActive(true);
        }
    }

    //Finished Sharing Notification
    private void FinishedSharing (eShareResult _result) {

    }
}

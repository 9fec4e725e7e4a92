/*
 * Runs the death screen. On load, a stored revive is spent to return straight to the saved Home
 * scene, and a revives value below -5 also skips the screen. Otherwise the player can pay a price
 * that grows with each death, or watch a rewarded ad. Either way all four needs are reset and the
 * Home scene is loaded. Ad requests are polled frame by frame in Update, with a timeout message if
 * no ad becomes ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Death : MonoBehaviour {
    public Button Pay;
    public Text PayText;
    public Button WatchAd;
    public Canvas Died;
    public Canvas NoAd;
    int counter;
    bool adRequested;
    public Button ShopButton;
   /// <summary>
   /// Only a finished ad revives the player, and unlike paying it leaves Deaths unchanged; a
   /// skipped or failed ad only logs and the death screen stays.
   /// </summary>
   void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                PlayerPrefs.SetFloat("Sick", 0);
                PlayerPrefs.SetFloat("Sad",0);
                PlayerPrefs.SetFloat("Thirsty",0);
                PlayerPrefs.SetFloat("Hungry",0);
                Application.LoadLevel(PlayerPrefs.GetInt("Home"));
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
    }
    }
    void Start () {
        ShopButton.onClick.AddListener(delegate
            { 
                // Saves the current scene index under loadedlevel before opening scene 9.
                PlayerPrefs.SetInt("loadedlevel", Application.loadedLevel);
                Application.LoadLevel(9); 
            });
        if (PlayerPrefs.GetInt("revives") < -5) {
            Application.LoadLevel(PlayerPrefs.GetInt("Home"));
        }
        // One revive is used up per visit, so revives 2 lets the player skip this screen twice.
        if (PlayerPrefs.GetInt("revives") > 0.5f) {
            PlayerPrefs.SetInt("revives", PlayerPrefs.GetInt("revives")-1);
            Application.LoadLevel(PlayerPrefs.GetInt("Home"));
        }
        Died.enabled = true;
        // The price is 75 times 1.2 to the power of Deaths, rounded: with Deaths 3 it is 75 ×
        // 1.728 = 129.6, shown as $130.
        PayText.text = "Pay $"+System.Convert.ToInt32(75f*Mathf.Pow(1.2f,PlayerPrefs.GetInt("Deaths"))).ToString();
        Pay.onClick.AddListener(delegate{
        // The price is rounded as in the label; Money can go negative.
        PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-System.Convert.ToInt32
        (75f*Mathf.Pow(1.2f,PlayerPrefs.GetInt("Deaths"))));
        PlayerPrefs.SetInt("Deaths",PlayerPrefs.GetInt("Deaths")+1);
        PlayerPrefs.SetFloat("Sick",0);
        PlayerPrefs.SetFloat("Sad",0);
        PlayerPrefs.SetFloat("Thirsty",0);
        PlayerPrefs.SetFloat("Hungry",0);
        Application.LoadLevel(PlayerPrefs.GetInt("Home"));
        });
        WatchAd.onClick.AddListener(delegate { 
            adRequested = true;
            counter = 0;
        });
    }
    void Update () {
       counter++;
       // adRequested stays true until the ad starts or times out, so a late-ready ad still plays.
       if (Advertisement.IsReady("rewardedVideo") && adRequested) {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            adRequested = false;
        }
        // WatchAd resets counter to 0, so the no-ad panel appears 180 frames after the click if no
        // ad has started.
        if (counter == 180 && adRequested) {
            NoAd.enabled=true;
            adRequested = false;
        }
        // Hides the no-ad panel 120 frames after it appears; counter also wraps here when no
        // request is pending.
        if (counter == 300) {
            NoAd.enabled=false;
            counter=0;
        }
    }
}

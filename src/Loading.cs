/*
 * Shows a loading screen that starts several ad networks, clears native banners left by other
 * screens, then loads a chosen scene after a countdown. Start does all setup once, and Update
 * counts the timer down each frame.
 */
using System.Net.Mail;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;

public class Loading : MonoBehaviour
{
    public float timer = 5f;
    /// <summary>
    /// Static, so it outlives scene loads and other scripts can set it before this scene opens.
    /// </summary>
    public static int LeveltoLoad = 1;
    void Start()
    {
        // Update counts with scaled deltaTime, so a paused time scale would freeze the countdown.
        Time.timeScale = 1;
     
		StartApp.StartAppWrapper.showSplash();
		admob.Admob.Instance().showNativeBannerRelative(
		new admob.AdSize(580,300), admob.AdPosition.TOP_CENTER, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID","Loading_Large");
		// Overrides the inspector value, so the wait is four seconds.
		timer = 4;

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_AD_UNIT_ID","YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");

		admob.Admob.Instance().loadInterstitial();
		admob.Admob.Instance().showInterstitial();

		admob.Admob.Instance().removeNativeBanner("Main_Large");
		admob.Admob.Instance().removeNativeBanner("Main_Small");
		admob.Admob.Instance().removeNativeBanner("GamePlay_Small");
		admob.Admob.Instance().removeNativeBanner("GameManager_Large");
		
		//Heyzap
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch();

		//AppLovin
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();

		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();



    }

    private void Update()
    {
      
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                Application.LoadLevel(LeveltoLoad);
            }
      
    }


}

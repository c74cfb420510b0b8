/*
 * Runs the in-level play state for the player object it sits on. It covers tutorial hints, the
 * mount and unmount buttons, horse unlocks, distance tracking, a repeating 120-second round timer
 * with a countdown, interstitial ads at round end and on pause, and the pause menu. It shares
 * statics with PlayerTrigger: it reads PlayerTrigger.triggered for the mount button and consumes
 * h1unlock and h2unlock, which PlayerTrigger's Unlock and Unlock2 set. Distance persists in the
 * PlayerPrefs key "distanceTravelled1" and is mirrored, divided by 100, into distanceTravelled,
 * which PlayerTrigger checks before unlocking. Most UI state is recomputed from these flags in
 * every Update.
 */
using UnityEngine;
using UnityEngine.UI;
using TouchControlsKit;
public class Manager : MonoBehaviour {

	//Anim
	public GameObject[] Toggleanim;

	//control
	public bool IsPause;
	public GameObject PausePanel;

    //mounts
    public bool ismount;
    public GameObject h1mount;
    public static bool h1unlock;
    public GameObject h2mount;
    public GameObject h3mount;
    public static bool h2unlock;

	//timer
	public GameObject three;
	public GameObject two;
	public GameObject one;
	public GameObject text;
	public float timer;
	public float timer1 = 6f;
	public float timer5;
	public float second;
	public float minutes;
	//nextlevel
	public GameObject unmount;
	public GameObject mount;
	public GameObject states;
	public GameObject hand;
	//result/score
	public bool complete;
	public bool fail;
    public static bool fall;

	public GameObject cameratext;
	public GameObject guidepanel;
	public GameObject mounttext;
	public GameObject rightlefttext;
	public GameObject statestext;
	public GameObject fwdbktext;
	public GameObject jumptext;
	public GameObject maincam;
	/// <summary>
	/// Holds the stored distance divided by 100, shown as km. The starting value of 50 stays until
	/// the first Update in which the horse is not standing.
	/// </summary>
	public static float distanceTravelled = 50;
	public static float distanceTravelled1 = 0;
	public Text distance;
	public Text distancetext;
	public static float distanceNew;
	public float distance_player;
	private Vector3 lastPosition = new Vector3();

	public bool Switch;
	public bool once;
	public bool off;

	public GameObject PS1;
	public GameObject PS2;

	/// <summary>
	/// Chooses which one of the three Toggleanim objects is visible. toggleanim increments it, and
	/// Update wraps any value above 2 back to 0.
	/// </summary>
	public int Index;
	public bool horse1;
	public bool horse2;
	public bool horse3;
	public bool start;
	public bool mounts;
	public bool notmount;
	public bool rightL;
	public bool showRL;

	// Use this for initialization
	void Start () {
		admob.Admob.Instance().showBannerRelative (admob.AdSize.Banner,admob.AdPosition.TOP_RIGHT,0, "defaultBanner");
		off = false;
		mounts = false;
		admob.Admob.Instance().removeNativeBanner ("Loading_Large");
		Time.timeScale = 1;
		PS1.SetActive (true);
		PS2.SetActive (false);

		// timer is the round length in seconds. timer5 is the 8-second countdown that only runs
		// once timer has reached zero.
		timer = 120;
		timer5 = 8;

		three.SetActive (false);
		two.SetActive (false);
		one.SetActive (false);
		text.SetActive (false);

		unmount.SetActive (false);
		states.SetActive (false);
		hand.SetActive (true);

		cameratext.SetActive (true);
		guidepanel.SetActive (false);
		mounttext.SetActive (true);
		rightlefttext.SetActive (false);
		statestext.SetActive (false);
		guidepanel.SetActive (false);
		fwdbktext.SetActive (false);
		jumptext.SetActive (false);
        states.SetActive(true);
        fall = false;
        horse1 = false;
		horse2 = false;
		horse3 = false;
		ismount = false;
		start = false;
		showRL = false;
        h2mount.SetActive(false);

		PausePanel.SetActive(false);

		Toggleanim[0].SetActive(true);
		Toggleanim[1].SetActive(false);
		Toggleanim[2].SetActive(false);

		// Sets the baseline for the per-frame distance delta, so the first frame does not count
		// the distance from the world origin.
		lastPosition = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		if (!notmount) {
			// Once the camera passes x = 15, the hints switch to the mount prompt. After mountings
			// sets notmount, this check stops running and mounts stays false.
			if (maincam.transform.position.x > 15){
				cameratext.SetActive (false);
				hand.SetActive (false);
				mounts = true;
			}
		}

		//Mount Text/Anim
		if (mounts) {
			mounttext.SetActive(true);
		}
		else if (!mounts) {
			mounttext.SetActive(false);
		}

		if (showRL) {
			rightlefttext.SetActive(true);
		}
		else if (!showRL) {
			rightlefttext.SetActive (false);
		}

		//Mount Button
		if (PlayerTrigger.triggered) {
			mount.SetActive(true);
		}
		else if (!PlayerTrigger.triggered) {
			mount.SetActive (false);
		}

        //Unmount Button
        if(ismount==false)
        {
			// While no horse is mounted, the mount button follows PlayerTrigger.triggered,
			// matching the block above; once mounted, only unmount is shown.
			mount.SetActive (PlayerTrigger.triggered);
            unmount.SetActive(false);
        }
        else if (mount)
        {
            unmount.SetActive(true);
			mount.SetActive (false);
        }



        //Unlock Mounts
        if (h1unlock)
        {
            // Each unlock flag is handled once and then cleared: 1400 stored units (14 km shown)
            // are spent and the horse key is set to 1. Example: a stored 1500 gives
            // distanceTravelled 15, which passes PlayerTrigger's check, and leaves 100, shown as
            // 1.00 km.
            PlayerPrefs.SetFloat("distanceTravelled1", PlayerPrefs.GetFloat("distanceTravelled1") - 1400f);
            PlayerPrefs.SetInt("horse2", 1);
            Debug.Log(PlayerPrefs.GetInt("horse2"));
            h1unlock = false;
        }
        if (h2unlock)
        {
            // Same deduction and flag reset as above, for the third horse.
            PlayerPrefs.SetFloat("distanceTravelled1", PlayerPrefs.GetFloat("distanceTravelled1") - 1400f);
            PlayerPrefs.SetInt("horse3", 1);
            Debug.Log(PlayerPrefs.GetInt("horse3"));
            h2unlock = false;
        }

        //On Start
        if (PlayerPrefs.GetInt("horse2") == 1)
       {
        // Ownership is read back from PlayerPrefs every frame, so an unlock shows its mount on the
        // next Update and survives reloads. PS1 or PS2 is hidden once its horse is owned.
        h2mount.SetActive(true);
            PS1.SetActive(false);
        }
        else
       {
            h2mount.SetActive(false);
            PS1.SetActive(true);
            }

        if (PlayerPrefs.GetInt("horse3") == 1)
       {
        h3mount.SetActive(true);
			PS2.SetActive(false);
        }
        else
       {
		    h3mount.SetActive(false);
		    PS2.SetActive(true);
        }

			// lastPosition advances every frame, so movement while Stand is true never counts.
			if (!this.gameObject.GetComponent<HorseController>().Stand) {
				// The same per-frame delta goes into both the persistent total and the in-memory
				// distanceTravelled1, and each is shown divided by 100. For example, 250 units
				// displays as "2.50 km".
				distanceNew = Vector3.Distance (this.transform.position, lastPosition);
				PlayerPrefs.SetFloat ("distanceTravelled1", PlayerPrefs.GetFloat ("distanceTravelled1") + distanceNew);
				distanceTravelled1 += Vector3.Distance (this.transform.position, lastPosition);
				distance.text = string.Format ("{0:0.00} km", (distanceTravelled1 / 100));
				distancetext.text = string.Format ("{0:0.00} km ", PlayerPrefs.GetFloat ("distanceTravelled1") / 100);
				distanceTravelled = PlayerPrefs.GetFloat ("distanceTravelled1") / 100;
			}
			lastPosition = this.transform.position;

        if (Index > 2)
        {
            
            // Example: with Index at 2, toggleanim makes it 3, and this resets it to 0 before the
            // objects below are chosen.
            Index = 0;
        }

        if (Index == 0)
		{
			Toggleanim[0].SetActive(true);
            Toggleanim[1].SetActive(false);
			Toggleanim[2].SetActive(false);
		}

		if (Index == 1)
		{
			Toggleanim[0].SetActive(false);
			Toggleanim[1].SetActive(true);
			Toggleanim[2].SetActive(false);
		}

		if (Index == 2)
		{
			Toggleanim[0].SetActive(false);
			Toggleanim[1].SetActive(false);
			Toggleanim[2].SetActive(true);
		}

		timer -= Time.deltaTime;
		// Example: a timer of 75.4 gives minutes 1 and second 15.4. The clamp keeps second at 59
		// or below, so a timer of 119.5 shows 59.
		minutes = Mathf.Floor (timer / 60);
		second = timer % 60;
		
		if (second>59){
			second = 59;
		}
		
		if (timer <= 0.0f)
		{
			// timer5 counts down from 8. "three" shows while it is between 8 and 6, "two" between
			// 6 and 4, and "one" between 4 and 1, and text stays up until timer5 reaches 0.
			// Meanwhile timer keeps falling below zero.
			timer5 -= Time.deltaTime;
			text.SetActive(true);
			
			if (timer5 <8 && timer5 > 6){
				three.SetActive (true);
				text.SetActive (true);
				
			}
			else{
				three.SetActive(false);
				text.SetActive (true);
			}
			
			if (timer5 < 6 && timer5 > 4){
				two.SetActive (true);
			}
			else{
				two.SetActive (false);
			}
			
			if (timer5 < 4 && timer5 > 1){
				one.SetActive (true);
			}
			else{
				one.SetActive (false);
			}
			
			// The round's outcome alternates through Switch. When Switch is false the round fails
			// and Switch becomes true, so the next expiry completes. Both branches restart timer
			// at 120 and timer5 at 8.
			if (timer5 <= 0) {
				text.SetActive (false);
				
				if(Switch){
					fail = false;
					complete = true;
					Switch = false;
					timer = 120;
					timer5 = 8;
					
					
				}
				else if(!Switch){
					complete = false;
					fail = true;
					Switch = true;
					timer = 120;
					timer5 = 8;
					
				}
			}
		}
		
		if (complete) {
			// complete and fail are cleared after one attempt, so each round end tries just one
			// interstitial. It uses the first ready provider in the order written, and the last
			// fallback is shown and reloaded without a readiness check.
			if(UnityEngine.Advertisements.Advertisement.IsReady())
			{
				UnityEngine.Advertisements.Advertisement.Show();
			}
			else if(Heyzap.HZInterstitialAd.isAvailable())
			{
				Heyzap.HZInterstitialAd.show();
			}
			else if(admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().showInterstitial();
			}
			else{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
			}
			
			complete = false;
		}
		
		if (fail) {
			
			//Game Over/Restart
			if(Heyzap.HZInterstitialAd.isAvailable())
			{
				Heyzap.HZInterstitialAd.show();
			}
			else if(UnityEngine.Advertisements.Advertisement.IsReady())
			{
				UnityEngine.Advertisements.Advertisement.Show();
			}
			else if(admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().showInterstitial();
			}
			else if(AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
				AppLovin.PreloadInterstitial();
			}
			else{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
			}
			
			fail = false;
			
		}
        

    }

	public void toggleanim()
	{
		Index++;
	}


	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.horseoffroad");
	}
	//Home/Pause Panel Buttons
	public void Menu()
	{
		admob.Admob.Instance().removeNativeBanner("GameManager_Large");
		// Like MainMenu.Play, this goes through scene 0 with Loading.LeveltoLoad set, here to 1.
		Loading.LeveltoLoad = 1;
		Application.LoadLevel(0);
	}
	public void Restart()
	{
		admob.Admob.Instance().removeNativeBanner("GameManager_Large");
		// Reloads the current scene index. Start then resets the timers, flags and panels, while
		// static fields such as distanceTravelled1 keep their values.
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Resume() {
		admob.Admob.Instance().showBannerRelative (admob.AdSize.Banner,admob.AdPosition.TOP_RIGHT,0, "defaultBanner");
		// Flips IsPause back, hides the pause panel, and restores timeScale 1 and the top banner.
		IsPause = !IsPause;
		PausePanel.SetActive(false);
		Time.timeScale = 1;
		admob.Admob.Instance().removeNativeBanner("GameManager_Large");
	}
	public void Pause(){
		admob.Admob.Instance().removeBanner ("defaultBanner");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 260), admob.AdPosition.MIDDLE_LEFT, 0,"YOUR_ADMOB_AD_UNIT_ID", "GameManager_Large");
		// The time scale goes to 0 on every call, whichever way IsPause flips, and only Resume
		// sets it back to 1. The interstitial below appears on at most one pause per Manager
		// instance, because nothing here resets once.
		Time.timeScale = 0f;
		admob.Admob.Instance ().removeNativeBanner ("GamePlay_Small");
		AudioListener.pause=false;
		IsPause = !IsPause;
		if (IsPause)
		{
			PausePanel.SetActive(true);
			Time.timeScale = 0;
			AudioListener.pause=true;
			
			if (!once){
				if(UnityEngine.Advertisements.Advertisement.IsReady())
				{
					UnityEngine.Advertisements.Advertisement.Show();
					once = true;
				}
				else if(Heyzap.HZInterstitialAd.isAvailable())
				{
					Heyzap.HZInterstitialAd.show();
					once = true;
				}
				else if(admob.Admob.Instance().isInterstitialReady())
				{
					admob.Admob.Instance().showInterstitial();
					once = true;
				}
				else{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					once = true;
				}
				
				
			}
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		if(col.tag=="fall")
		{
            // This sets Manager.fall, which is a separate static from PlayerTrigger.fall, even
            // though both are set by the same tag.
            fall = true;
			
		}
	}

	public void mountings() {
		// Toggling ismount swaps the mount and unmount buttons in Update. notmount also stops the
		// camera-position hint check for the rest of the scene.
		ismount = !ismount;
		mounts = false;
		notmount = true;
	}
	public void joyRL() {
		rightL = false;
	}
}

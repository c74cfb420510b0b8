/*
 * Drives the main menu scene. Start resets the time scale, swaps the loading banner for the menu
 * banner, and hides the settings panel and the quality highlights. Update then works out a quality
 * recommendation from memory sizes every frame and applies the sound toggle. The button handlers
 * open and close the settings, sound and graphics panels, flip SoundToggle, and set the quality
 * level. Other handlers open store or policy pages, or start play by storing a level number in
 * Loading.LeveltoLoad and loading scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public GameObject SettingsPanel;
	public bool SoundToggle;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject GraphicsPanel;
	public GameObject SoundPanel;
	public GameObject LowHighlight;
	public GameObject MediumHighlight;
	public GameObject HighHighlight;
	public Text RecomendedSettings;
	public GameObject LButton;
	public GameObject MButton;
	public GameObject HButton;
    // Use this for initialization
    void Start () {
		Time.timeScale = 1;
		// Shows the menu's native banner and removes the loading screen's one; the "Main_Large"
		// tag is the key that Play later passes to removeNativeBanner.
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 260), admob.AdPosition.TOP_LEFT, 0,"YOUR_ADMOB_AD_UNIT_ID", "Main_Large");
		admob.Admob.Instance().removeNativeBanner ("Loading_Large");
		Time.timeScale = 1;
		SettingsPanel.SetActive (false);
		HighHighlight.SetActive (false);
		LowHighlight.SetActive (false);
		MediumHighlight.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
            // The first matching band wins, and && binds tighter than ||. For example, 2048 MB of
            // graphics memory with 1024 MB of system memory still lands in Low, because the
            // system-memory test alone satisfies the condition.
            if (SystemInfo.graphicsMemorySize >= 0 &&SystemInfo.graphicsMemorySize <= 256 || SystemInfo.systemMemorySize >=0 && SystemInfo.systemMemorySize <= 1024) {
            RecomendedSettings.text = string.Format("Recomended: Low Quality ");
            LButton.GetComponent<Image>().color = Color.red;
        }
           else if (SystemInfo.graphicsMemorySize > 256 && SystemInfo.graphicsMemorySize <= 512 || SystemInfo.systemMemorySize > 1024 && SystemInfo.systemMemorySize <= 2048) {
            RecomendedSettings.text = string.Format("Recomended: Medium Quality");
            MButton.GetComponent<Image>().color = Color.red;
        }
            else if (SystemInfo.graphicsMemorySize > 512 || SystemInfo.systemMemorySize > 2048) {
            RecomendedSettings.text = string.Format("Recomended: High Quality");
        }

        // When SoundToggle is true, the global AudioListener is paused and soundOn is shown; when
        // it is false, audio resumes and soundOff is shown. Because this runs in Update, the state
        // is reapplied every frame after SoundButton flips it.
        if (SoundToggle == false) {
			AudioListener.pause = false;
			soundOff.SetActive(true);
			soundOn.SetActive (false);
		}

		
		if (SoundToggle == true) {
			AudioListener.pause = true;
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
    }
    public void Play()
    {
		// Stores 2 in the static Loading.LeveltoLoad before scene index 0 is loaded.
		// Application.LoadLevel completes after the current frame, so the banner removal below
		// still runs.
		Loading.LeveltoLoad =2;
        Application.LoadLevel(0);
		admob.Admob.Instance().removeNativeBanner("Main_Large");
    }
    public void Settings()
    {
        SettingsPanel.SetActive(true);
    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.horseoffroad");
    }
    public void MorebyUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }
    public void PrivacyPolicy()
    {
		Application.OpenURL ("https://privacy.example/");
    }
    public void back()
    {
        SettingsPanel.SetActive(false);
    }

    public void CloseSettingPanel() {
		
		SettingsPanel.SetActive (false);

    }

	public void SoundButton () {
		
		SoundToggle = !SoundToggle;
	}

	public void Sounds () {
        
		SoundPanel.SetActive(true);
	}

	public void Graphics () {
        
		GraphicsPanel.SetActive(true);
	}

	public void Soundback () {
        
		SoundPanel.SetActive(false);
	}

	public void Graphicsback () {
        
		GraphicsPanel.SetActive(false);
	}

	public void LowGraphics() {
		// The arguments are indices into the project's quality level list (0, 3 and 5). Each of
		// the three handlers lights exactly one of the three highlights.
		QualitySettings.SetQualityLevel (0);
		LowHighlight.SetActive (true);
		MediumHighlight.SetActive (false);
		HighHighlight.SetActive (false);
	}

	public void MediumGraphics() {
		QualitySettings.SetQualityLevel (3);
		LowHighlight.SetActive (false);
		MediumHighlight.SetActive (true);
		HighHighlight.SetActive (false);
	}

	public void HighGraphics() {
		QualitySettings.SetQualityLevel (5);
		LowHighlight.SetActive (false);
		MediumHighlight.SetActive (false);
		HighHighlight.SetActive (true);
	}
}

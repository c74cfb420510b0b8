/*
 * Handles the player's trigger contacts with horse and fall colliders, and the unlock dialogs.
 * OnTriggerStay and OnTriggerExit keep the static triggered flag that Manager reads for the mount
 * button. Entering a locked horse's trigger opens its unlock panel, whose buttons call Unlock or
 * Unlock2. Those check Manager.distanceTravelled and either set Manager's unlock flag or start a
 * 4-second "sorry" panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlayerTrigger : MonoBehaviour {

    //mounts
    public static bool horse1;
    public static bool horse2;
    public static bool horse3;
	public GameObject UnlockPanel;
	public GameObject UnlockPanel2;
	public GameObject sorryPanel;
	public static bool triggered;
	public float timer;
	public bool sorry;
    public static bool fall;

    // Use this for initialization
    void Start () {
		triggered = false;
		Time.timeScale = 1;
		timer = 4;
		sorry = false;
		sorryPanel.SetActive (false);
		UnlockPanel.SetActive (false);
		horse1 = false;
		horse2 = false;
		horse3 = false;
        fall = false;
    }

	// Update is called once per frame
	void Update () {
		if(sorry){
			// While sorry is set, the panel stays visible and timer counts down from 4 seconds. At
			// zero both reset, so the next failed unlock gets a full 4 seconds.
			timer -= Time.deltaTime;
			sorryPanel.SetActive(true);
		}
		if (timer <= 0)
		{
			sorryPanel.SetActive (false);
			sorry = false;
			timer = 4;
		}
	}
    public void OnTriggerEnter(Collider col)
    {
        if (col.tag == "horse1")
        {
            horse1 = true;
        }
        else if (col.tag == "horse2")
        {
            if (PlayerPrefs.GetInt("horse2") != 1)
            {
                UnlockPanel.SetActive(true);
            }
        }
        else if (col.tag == "horse3")
        {
            if (PlayerPrefs.GetInt("horse3") != 1)
            {
                UnlockPanel2.SetActive(true);
            }
        }
        else if (col.tag == "fall")
        {
            fall = true;
        }
    }
    public void Unlock()
    {
        // The threshold of 14 is compared against the stored distance divided by 100, so it means
        // 1400 stored units, the same amount Manager deducts when it consumes the flag. Both
        // outcomes close the panel.
        if(Manager.distanceTravelled>=14)
        {
            UnlockPanel.SetActive(false);
            Manager.h1unlock = true;
        }
        else
        {
            sorry = true;
            UnlockPanel.SetActive(false);
        }
    }

    public void Unlock2()
    {
        if (Manager.distanceTravelled >= 14)
        {
            UnlockPanel2.SetActive(false);
            Manager.h2unlock = true;
        }
        else
        {
            sorry = true;
            UnlockPanel2.SetActive(false);
        }
    }

    public void OnTriggerStay(Collider col)
    {
        if (col.tag == "horse1"||col.tag == "horse2"|| col.tag == "horse3")
        {
			// Using Stay keeps triggered true on every physics step inside any horse trigger;
			// leaving any one of them clears it.
			triggered = true;
        }

		
    }

	public void OnTriggerExit(Collider col)
    {
		if (col.tag == "horse1" || col.tag == "horse2" || col.tag == "horse3")
        {
			triggered = false;
        }
    }
}

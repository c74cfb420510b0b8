/*
 * Reveals a UI Text one letter at a time. Start saves and clears the text, then a coroutine
 * appends each character, plays the clip if one is set, and waits one frame plus letterPause
 * seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TextScript : MonoBehaviour {

	public AudioClip sound;
	public float letterPause = 0.01f;

	string message;

	// Use this for initialization
	void Start () {
		message = GetComponent <Text>().text;
		GetComponent <Text>().text = string.Empty;
		StartCoroutine(TypeText());
	}
	
	// Update is called once per frame
	void Update () {
	}


	IEnumerator TypeText () {
		foreach (char letter in message.ToCharArray()) {
			GetComponent <Text>().text += letter;
			if (sound)
			{
				GetComponent <AudioSource>().PlayOneShot(sound);
			}
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
	}
}

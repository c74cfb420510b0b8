using UnityEngine;

/// <summary>
/// Keeps a single music object across scene loads.
/// </summary>
public class Music : MonoBehaviour {
	
	//define manager object type
	private static Music musicIns;
	// Use this for initialization
	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
		// Later copies, such as one created when the menu scene reloads, are destroyed so only the
		// first track keeps playing.
		if (musicIns == null)
		{
			musicIns = this;
		}
		else
		{
			DestroyObject(gameObject);
		}
	}
}

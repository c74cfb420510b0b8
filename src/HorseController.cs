using UnityEngine;

/// <summary>
/// The horse's controller. Manager leaves distance uncounted while Stand is true.
/// </summary>
public class HorseController : MonoBehaviour {
	public bool Stand;
}

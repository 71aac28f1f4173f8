using UnityEngine;

/// <summary>
/// Holds the level pages' lock images, one per level: locksimg[0] locks level 1. A level button
/// calls levelbtn with its number.
/// </summary>
public class levelSelectionis : MonoBehaviour
{
	public GameObject[] locksimg;

	/// <summary>
	/// A locked level does nothing. An unlocked one is stored as levelConditions, which
	/// gamecntroler.Start reads, and the gameplay scene (build index 3) loads.
	/// </summary>
	public void levelbtn(int level)
	{
		if (locksimg [level - 1].activeSelf) {
			return;
		}
		PlayerPrefs.SetInt ("levelConditions", level);
		Application.LoadLevel (3);
	}
}

using UnityEngine;

/// <summary>
/// Holds the level pages' lock images, one per level: locksimg[0] locks level 1.
/// </summary>
public class levelSelectionis : MonoBehaviour
{
	public GameObject[] locksimg;
}

/*
 * Counts elapsed level time upward each frame while pause is false, shows it as mm:ss and rates it
 * from three stars down to zero against three thresholds. The rating and the 200 second limit are
 * checked only while the gamecntroler on the object named gamecontroller has timeoverchk set. Past
 * that limit, timeoverfun shows the time-over dialog, clears the flag and freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class timeManager : MonoBehaviour {
	public Text timer;
	public float settime;

	public int  star=3;

	public float ThirdStarTime;
	public float SecondStarTime;
	public float firstStarTime;
	public float fourthStarTimef;
	 public float LevelTime=100;

	public bool pause=true;
   public timeManager(float levelT)
    {
        LevelTime = levelT;
    }
    // Use this for initialization
    void init (float levelT)
    {
        LevelTime = levelT;
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	

		
			// star restarts at 3 each frame and the checks lower it. With thresholds 30, 60 and
			// 90, a LevelTime of 45 gives 2, 75 gives 1 and 95 gives 0. This needs firstStarTime <
			// SecondStarTime < ThirdStarTime.
			if (pause != true) {
			star = 3;

			if (LevelTime > firstStarTime && LevelTime < SecondStarTime &&  GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverchk==true) {
				star = 2;
			}
			if (LevelTime > SecondStarTime && LevelTime < ThirdStarTime &&  GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverchk==true) {
				star = 1;
			}
			if (LevelTime > ThirdStarTime &&  GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverchk==true) {
				star = 0;
			}
			// Once timeoverfun clears timeoverchk, this check and the star checks stop firing.
			if (LevelTime > 200 &&  GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverchk==true) {
				timeoverfun ();
			}
			LevelTime += Time.deltaTime;
				// For a LevelTime of 125.7 this gives 2 minutes and 5 seconds, shown as 02:05.
				// When timeScale is 0, deltaTime is 0 and the shown time stops.
				float minuts=Mathf.FloorToInt(LevelTime/60);
				float seconds=Mathf.FloorToInt(LevelTime%60);

			timer.text =string.Format("{0:00}:{1:00}",minuts,seconds);
			
			
		}
	
	}
		
	/// <summary>
	/// Freezes the run: audio pauses, four gamecntroler flags are cleared, the player's Rigidbody
	/// becomes kinematic, the time-over dialog appears and timeScale drops to 0.
	/// </summary>
	void timeoverfun()
	{
		AdsManager.Instance.showUnityApplovinAdmob();
		AdsManager.Instance.showBanner ();
		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().ScaleChangetoZero ();
		AudioListener.pause = true;

		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().levelcompltchk=false;
		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().timeoverchk=false;
		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().gameoverchk=false;
		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().pausechk=false;




		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().Main_player.GetComponent<Rigidbody>().isKinematic = true;

		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().ScaleChangetoZero ();
		
		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().timeoverdialog.SetActive (true);

		Time.timeScale = 0f;
	}

	/// <summary>
	/// Does the dialog part of timeoverfun after a delay counted in scaled time, so the wait does
	/// not advance while timeScale is 0.
	/// </summary>
	IEnumerator timeoverdely(float duration)
	{

		yield return new WaitForSeconds (duration);
		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().ScaleChangetoZero ();
		GameObject.Find ("gamecontroller").GetComponent<gamecntroler> ().timeoverdialog.SetActive (true);

		Time.timeScale = 0f;
	}

}

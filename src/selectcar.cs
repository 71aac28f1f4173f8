/*
 * Runs a three-car selection screen. Players step through the cars with next and back, and each
 * step updates the stat sliders and which car model is shown. Cars 2 and 3 sit behind a lock panel
 * until a rewarded ad sets their PlayerPrefs flags. adButton1 starts the HasConnection coroutine,
 * which on success calls giveReward, which calls adbutton and then Advertisement.Show. The car
 * that is picked is written to GameManager.instance.carsno.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class selectcar : MonoBehaviour
{
	const string CAR2_UNLOCKED = "CAR2_asd1333";
	const string CAR3_UNLOCKED = "CAR3_1233331";
	const string ONCE = "ONCE";

	public GameObject FirstCar;
	public GameObject SecondCar;
	public GameObject ThirdCar;
	public GameObject lock_main;
	public GameObject select1;
	public GameObject next1;
	public GameObject back1;
	public GameObject adbutt;
	int carindex;
	int a;
	public GameObject adimage;
	public Slider speed1;
	public Slider stering1;
	public Slider break1is;
	void Start ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so this runs only on first launch;
		// PERMENANT_VAR stores 100 so later launches skip it.
		if(PlayerPrefs.GetInt(ONCE) == 0)
		{
			PERMENANT_VAR();
		}

		back1.SetActive(false);
		// carindex is the index of the car shown, from 0 to 2.
		carindex = 0; a = 0; SelectedCarIndex = 0;
		lock_main.SetActive(false);
		adbutt.SetActive(false);
		// These are the first car's stats; back restores the same 60/50/40 when returning to index
		// 0.
		speed1.value = 60;
		stering1.value = 50;
		break1is.value = 40;
		select1.SetActive (true);
	}

	public void adButton1()
	{
		Debug.Log ("ok2");
		StartCoroutine (HasConnection());
	}
/// <summary>
/// Static, so it keeps its value across scene loads; Start resets it to 0.
/// </summary>
public static int SelectedCarIndex=0;
	void here()
	{
		adbutt.SetActive(false);
	}



	public void giveReward()
	{     
		// When no ad is ready, nothing happens and no message appears.
		if (Advertisement.IsReady())
		{
			// The unlock is recorded before Advertisement.Show is called.
			adbutton();
			Advertisement.Show();
		}
	}

		
	IEnumerator HasConnection()
	{
		WWW www = new WWW("http://www.google.com");
		yield return www;
		// Any downloaded bytes count as being online.
		if (www.isDone && www.bytesDownloaded > 0)
		{
			adimage.SetActive(false);
			giveReward();
		} else
		{
			adNotReady();
		}

		if (www.isDone && www.bytesDownloaded == 0)
		{
			print("no connection");
			adNotReady();
		}
	}


	void adNotReady()
	{
		adimage.SetActive(true);
		// Invoke finds the method by its name string, so renaming wait makes this call do nothing.
		Invoke("wait", 5);
	}
	void PERMENANT_VAR()
	{
		PlayerPrefs.SetInt(ONCE,100);
		PlayerPrefs.SetInt(CAR2_UNLOCKED,0);
		PlayerPrefs.SetInt(CAR3_UNLOCKED,0);
	}

	void Update()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	public void wait()
	{
		adimage.SetActive(false);

	}

	void play_ad()
	{
		adimage.SetActive(false);
		lock_main.SetActive(false);
		adbutt.SetActive(false);
		select1.SetActive(true);

	}
	void after_ad()
	{

	}
	void error_msg()
	{
		adimage.SetActive(true);
	}
	

/// <summary>
/// Unlocks the car shown and records it in PlayerPrefs.
/// </summary>
public void adbutton(){
		adimage.SetActive(false);
		if(carindex == 1)
		{	
			// An already-unlocked car is skipped, so pressing again writes nothing; index 0 has no
			// branch.
			if(PlayerPrefs.GetInt(CAR2_UNLOCKED) != 1)
			{
				PlayerPrefs.SetInt(CAR2_UNLOCKED,1);
				GameManager.instance.carsno = carindex;
				play_ad ();
			

			}

		}

		else if (carindex == 2) 
		{
			// Car 3 can be unlocked only after car 2's flag is 1; otherwise the press does
			// nothing.
			if(PlayerPrefs.GetInt(CAR2_UNLOCKED) == 1)
			{
				if(PlayerPrefs.GetInt(CAR3_UNLOCKED) != 1)
				{	
					
					PlayerPrefs.SetInt(CAR3_UNLOCKED,1);
					GameManager.instance.carsno = carindex;
					play_ad ();
				
				}
			}

		}
	}
	public void backlevel()
	{
		// Scenes are loaded by build index.
		Application.LoadLevel(0);
	}
	public void nextlevel()
	{
		Application.LoadLevel(2);
	}

	void lock_show ()
	{
		lock_main.SetActive(true);
		adbutt.SetActive(true);
		select1.SetActive(false);
	}
	void unlock_show()
	{
		lock_main.SetActive(false);
		adbutt.SetActive(false);
		select1.SetActive(true);
	}
	public void next()
	{	
		adimage.SetActive(false);
		// For example, from index 0 this moves to 1: it shows SecondCar with stats 60/70/80 and
		// shows the lock panel if CAR2_UNLOCKED is 0.
		carindex++;
		if (carindex == 1)
		{
			if (PlayerPrefs.GetInt(CAR2_UNLOCKED) == 0) {
				lock_show();
			} else {
				GameManager.instance.carsno = 1;
				unlock_show();
				Debug.Log("car is 1");
			}
			Debug.Log(carindex);
			FirstCar.SetActive (false);
			SecondCar.SetActive (true);
			speed1.value = 60;
			stering1.value = 70;
			break1is.value = 80;
			// a counts forward arrivals at index 1, and backxxx reads it.
			a++;
			back1.SetActive(true);
		} else if (carindex == 2) {
			if (PlayerPrefs.GetInt(CAR3_UNLOCKED) == 0) {
				lock_show();
			} else {
				GameManager.instance.carsno = 2;
				unlock_show();
			}
			Debug.Log(carindex);
			SecondCar.SetActive(false);
			ThirdCar.SetActive (true);
			speed1.value = 80;
			stering1.value = 70;
			break1is.value = 90;
			// Hiding next at index 2 stops the index from going past the last car.
			next1.SetActive(false);
		} 

	}
	public void backxxx()
	{if(carindex==2){
			if (PlayerPrefs.GetInt(CAR2_UNLOCKED) == 1) {
				lock_show();
			} 
			next1.SetActive(true);
		}
		else if(carindex==1)
		{
			back1.SetActive(false);
			next1.SetActive(true);
		}
		if(a == 2)
		{
			Debug.Log("aya");
			next1.SetActive(true);
		}
		// The index only steps down after at least one next has raised a.
		if(a != 0)
		{
			carindex--;
			
			if(carindex == 0)
			{
				lock_main.SetActive(false);
				select1.SetActive(true);
				adbutt.SetActive(false);
				FirstCar.SetActive(true);
				SecondCar.SetActive(false);
				
				
			}
			else if(carindex == 1)
			{	


				SecondCar.SetActive(true);
				ThirdCar.SetActive(false);
				
				
			}
			
		}
		
	}

	public  void back()
	{
		adimage.SetActive(false);
		// Index 0 has no lock check below and always sets carsno to 0.
		carindex--;
		print("value ======  "+ carindex    );
	print("value ======  "+ PlayerPrefs.GetInt(CAR2_UNLOCKED));
if(carindex == 1)
			{ if (PlayerPrefs.GetInt(CAR2_UNLOCKED) == 0) {
				lock_show();
			} else {
				GameManager.instance.carsno = 1;
				unlock_show();
			}
				Debug.Log(carindex);
				ThirdCar.SetActive(false);
				SecondCar.SetActive(true);
				speed1.value = 60;
				stering1.value = 70;
				break1is.value = 80;
				next1.SetActive(true);
				back1.SetActive(true);
				
			}
			else if(carindex == 0)
			{

				GameManager.instance.carsno = 0;
				unlock_show();
				Debug.Log(carindex);
				SecondCar.SetActive(false);
				FirstCar.SetActive(true);
				speed1.value = 60;
				stering1.value = 50;
				break1is.value = 40;
				next1.SetActive(true);
				back1.SetActive(false);
				
			}
	}
}

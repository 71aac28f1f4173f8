/*
 * Runs a menu scene: a loading overlay spins until nextmovment swaps cameras after 3.5 seconds,
 * and then menumovment reveals the main menu once. Here the exit dialog hides menuitems, and
 * CancelExit shows them again. Button handlers page between two level panels, open and close
 * settings, load scene 1 or open external links. gameescape is cleared while a level or settings
 * panel is open, so Escape is ignored there.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelsel : MonoBehaviour
{
	public GameObject playbnis1, settingbtn1, btntouch, btnsteering, rateusbtn1, mainmenutext, loadingtxt, nextlvlsare, settingpanalactive, backbtnis, exitdialog;
	public GameObject soundbtnis, previoulvlare;


	public GameObject rotate1, rotate2, loadinitems;
	Vector3 postn1;
	public GameObject camer1, camera2;
	public GameObject firstlvl8, secondlvl16;
	public GameObject level16camera, level1camera;
	public GameObject LevelSelectionObject;
	public GameObject menuitems;

	/// <summary>
	/// Holds the sound button state that CancelExit uses when it restores AudioListener.pause.
	/// </summary>
	bool soundis=true;
	Transform target;

	/// <summary>
	/// loadingrot drives the overlay spin in Update, gameescape arms the exit dialog, and
	/// thishurdal limits menumovment to one reveal.
	/// </summary>
	public bool loadingrot=true,gameescape,thishurdal;
	public Sprite soundopn, soundclose;
	Vector3 velocity = Vector3.zero;
	public float smoothTime = .3F;
	// Use this for initialization
	void Start ()
	{
		thishurdal = true;
		gameescape = true;

		// A missing key reads as 0, so the first run stores level 1.
		if (PlayerPrefs.GetInt ("Level") == 0) {
			PlayerPrefs.SetInt ("Level",1);
		}


		// For example, a stored Level of 2 hides locksimg[0] and locksimg[1]. Level must not
		// exceed the length of locksimg.
		for (int i = 0; i < (PlayerPrefs.GetInt ("Level")); i++) {

			LevelSelectionObject.GetComponent<levelSelectionis> ().locksimg[i].SetActive (false);
		}


		camer1.SetActive (true);
		btnsteering.GetComponent<Image>().color=Color.blue;
		camera2.SetActive (false);

			}
	public void QuitGame()
	{
	    Application.Quit ();
	}
	/// <summary>
	/// Reverses the escape dialog: the menu hidden in Update returns, escape is re-armed and time
	/// runs again.
	/// </summary>
	public void CancelExit()
	{
		exitdialog.SetActive (false);
		menuitems.SetActive (true);
		gameescape = true;
		Time.timeScale = 1;
		// Audio stays paused if the sound button turned it off.
		AudioListener.pause = !soundis;

	}
	// Update is called once per frame
	void Update ()
	{
		// GetKey repeats while the key is held, so clearing gameescape opens the dialog once. A
		// timeScale of 0 stalls every WaitForSeconds until CancelExit.
		if (Input.GetKey (KeyCode.Escape)&& gameescape==true) {
			AdsManager.Instance.showBanner ();
			exitdialog.SetActive (true);
			menuitems.SetActive (false);
			AudioListener.pause = true;
			Time.timeScale = 0;
			gameescape = false;

		}

		// Every frame of the loading phase re-hides the menu and level panels, turns the overlay
		// pieces by 50 degrees per second in opposite directions, and starts another nextmovment.
		// thishurdal keeps the menu from being revealed twice.
		if (loadingrot == true) {
			AdsManager.Instance.showBanner ();
			loadinitems.SetActive (true);
			menuitems.SetActive (false);
			secondlvl16.SetActive (false);
			firstlvl8.SetActive (false);
			rotate1.transform.Rotate (0, 0, 50 * Time.deltaTime);
			rotate2.transform.Rotate (0, 0, -50 * Time.deltaTime);
			postn1 = camer1.transform.position;

			StartCoroutine (nextmovment (3.5f));
		}




		}
	/// <summary>
	/// Ends the loading phase by swapping cameras and clearing loadingrot. It then hands off to
	/// menumovment with a 0.001 second wait.
	/// </summary>
	IEnumerator nextmovment(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		loadinitems.SetActive (false);
		camer1.SetActive (false);
		camera2.SetActive (true);
		loadingrot = false;
		StartCoroutine (menumovment (0.001f));



	}
	/// <summary>
	/// The sound button pauses the whole AudioListener. The escape dialog and CancelExit also write
	/// AudioListener.pause. CancelExit restores it from soundis.
	/// </summary>
	public void ToggleSound()
	{
		if (soundis == true) {
			soundbtnis.GetComponent<Button> ().image.overrideSprite =soundclose;
			AudioListener.pause = true;
			soundis = false;
		} else {
			soundbtnis.GetComponent<Button> ().image.overrideSprite = soundopn;
			AudioListener.pause = false;
			soundis = true;

		}
	}

	/// <summary>
	/// Blocks further play clicks, then loads scene 1 by build index. lodingmovment shows the
	/// overlay again after 3.5 seconds.
	/// </summary>
	public void btnplay()
	{
		AdsManager.Instance.ShowInterstitail ();
		loadinitems.SetActive (false);
		playbnis1.GetComponent<Button>().interactable = false;
		previoulvlare.SetActive (false);
		secondlvl16.SetActive (false);
		AdsManager.Instance.showBanner ();
		SceneManager.LoadScene(1);
		StartCoroutine (lodingmovment (3.5f));
	}
	IEnumerator lodingmovment(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		loadinitems.SetActive (true);
		menuitems.SetActive (false);


	}
	public void mainone1212()
	{
	}

	/// <summary>
	/// btnlvl16th shows the second level page and its previous button 0.01 seconds after the camera
	/// swap.
	/// </summary>
	public void nextbtnis()
	{
		backbtnis.SetActive (false);
		nextlvlsare.SetActive (false);
		level16camera.SetActive (true);
		level1camera.SetActive (false);
		firstlvl8.SetActive (false);
		StartCoroutine (btnlvl16th (0.01f));
	}
	/// <summary>
	/// Escape stays ignored while the level pages are open. The menu is parked at zero scale and x
	/// 700, and btnlvl8th1 shows the first level page after 0.01 seconds.
	/// </summary>
	public void previousbtnis()
	{
		previoulvlare.SetActive (false);
		gameescape = false;

		camera2.SetActive (false);
		menuitems.SetActive (false);
		menuitems.transform.localScale = new Vector3 (0, 0, 0);
		menuitems.transform.localPosition = new Vector3 (700, -1.525879e-05f, 0);
		secondlvl16.SetActive (false);
		level1camera.SetActive (true);
		StartCoroutine (btnlvl8th1 (0.01f));
	}

	/// <summary>
	/// The menu stays hidden at zero scale for 1.5 seconds until menubackmovment restores it.
	/// </summary>
	public void backbtnmainmenu()
	{
		gameescape = true;
		previoulvlare.SetActive (false);
		nextlvlsare.SetActive (false);
		backbtnis.SetActive (false);
		camera2.SetActive (true);
		firstlvl8.SetActive (false);
		secondlvl16.SetActive (false);
		menuitems.SetActive (false);
		menuitems.transform.localScale = new Vector3 (0, 0, 0);
		menuitems.transform.localPosition = new Vector3 (700, -1.525879e-05f, 0);

		StartCoroutine (menubackmovment (1.5f));

	}
	/// <summary>
	/// Restores the menu to scale 1 at x 0, re-enables the play button and resets its scale. All
	/// three back handlers finish here.
	/// </summary>
	IEnumerator menubackmovment(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		menuitems.SetActive (true);
		menuitems.transform.localScale = new Vector3 (1, 1, 1);
		playbnis1.GetComponent<Button>().interactable = true;
		menuitems.transform.localPosition = new Vector3 (0, -1.525879e-05f, 0);
		playbnis1.transform.localScale = new Vector3 (0.5057288f, 0.6f, 0.6f);

	}
	/// <summary>
	/// Shows the first level page after the wait and clears gameescape.
	/// </summary>
	IEnumerator btnlvl8th(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		gameescape = false;
		nextlvlsare.SetActive (true);
		firstlvl8.SetActive (true);
		backbtnis.SetActive (true);
	}

	IEnumerator btnlvl8th1(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		nextlvlsare.SetActive (true);
		firstlvl8.SetActive (true);
		backbtnis.SetActive (true);
	}
	IEnumerator btnlvl16th(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		secondlvl16.SetActive (true);
		previoulvlare.SetActive (true);
	}
	public void settingactive()
	{
		// Stops Escape from opening the exit dialog over the settings panel.
		gameescape = false;
		settingpanalactive.SetActive (true);
	}
	public void backsettingbtn()
	{
		gameescape = true;
		settingpanalactive.SetActive (false);
		previoulvlare.SetActive (false);
		nextlvlsare.SetActive (false);
		backbtnis.SetActive (false);
		camera2.SetActive (true);
		firstlvl8.SetActive (false);
		secondlvl16.SetActive (false);
		menuitems.SetActive (true);
		menuitems.transform.localScale = new Vector3 (1, 1, 1);
		menuitems.transform.localPosition = new Vector3 (789, -1.525879e-05f, 0);
		playbnis1.GetComponent<Button>().interactable = true;
		playbnis1.transform.localScale = new Vector3 (0.5057288f, 0.6f, 0.6f);
		// menubackmovment then moves the menu from x 789 back to x 0 after 0.15 seconds.
		StartCoroutine (menubackmovment (0.15f));
	}

	/// <summary>
	/// Closes settings and reveals the menu at x 0 after only 0.01 seconds.
	/// </summary>
	public void back1settingbtn1()
	{
		gameescape = true;
		settingpanalactive.SetActive (false);
		previoulvlare.SetActive (false);
		nextlvlsare.SetActive (false);
		backbtnis.SetActive (false);
		camera2.SetActive (true);
		firstlvl8.SetActive (false);
		secondlvl16.SetActive (false);
		menuitems.SetActive (true);
		// The menu is active but at zero scale, so it stays invisible until menubackmovment sets
		// scale 1.
		menuitems.transform.localScale = new Vector3 (0, 0, 0);
		menuitems.transform.localPosition=new Vector3(0, -1.525879e-05f, 0);
		playbnis1.GetComponent<Button>().interactable = true;
		playbnis1.transform.localScale = new Vector3 (0.5057288f, 0.6f, 0.6f);
		StartCoroutine (menubackmovment (0.01f));
	}
	/// <summary>
	/// Hides the menu and resets it to zero scale at x 789 once the wait ends.
	/// </summary>
	IEnumerator btnclosemenu(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		menuitems.SetActive (false);
		menuitems.transform.localScale = new Vector3 (0, 0, 0);
		menuitems.transform.localPosition = new Vector3 (789, -1.525879e-05f, 0);
	}

	IEnumerator menumovment(float waitTime)
	{
		// The overlay is hidden before the wait, whatever thishurdal holds.
		loadinitems.SetActive (false);
		yield return new WaitForSeconds(waitTime);
		if (thishurdal == true)
		{
			menuitems.SetActive (true);
			playbnis1.GetComponent<Button>().interactable = true;
			playbnis1.transform.localScale = new Vector3 (0.5057288f, 0.6f, 0.6f);
			menuitems.transform.localPosition = new Vector3 (0, -1.525879e-05f, 0);
			menuitems.transform.localScale = new Vector3 (1, 1, 1);
			thishurdal = false;
	}


		}

	/// <summary>
	/// Opens a fixed store link through Application.OpenURL, as moregame does.
	/// </summary>
	public void btnrate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntgame");
	}
	public void moregame()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
	}
}

/*
 * Runs a menu scene: a spinning loading overlay comes first, then a camera swap reveals the main
 * menu, and button handlers page through two level panels, open settings, load scene 1 or open
 * external links. Start unlocks saved levels and picks the first camera. Update spins the overlay
 * until nextmovment, after 3.5 seconds, clears loadingrot and hands off to menumovment. The
 * gameescape flag gates the exit dialog and is cleared while a level or settings panel is open.
 * Most handlers wait briefly in a coroutine before showing the next panel, and these waits run on
 * scaled time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Same flow as levelsel, with different delays and play button scale. Its escape dialog leaves
/// menuitems visible.
/// </summary>
public class LoadingController : MonoBehaviour
{
	public GameObject playbnis1, settingbtn1, btntouch, btnsteering, rateusbtn1, mainmenutext, loadingtxt, nextlvlsare, settingpanalactive, backbtnis,exitdialog;
	public GameObject soundbtnis, previoulvlare;


	public GameObject rotate1, rotate2, loadinitems;
	Vector3 postn1;
	public GameObject camer1, camera2;
	public GameObject firstlvl8,secondlvl16;
	public GameObject level16camera,level1camera;
	public GameObject LevelSelectionObject;
	public GameObject menuitems;

	/// <summary>
	/// Tracks the sound button's state. CancelExit reads it to decide whether audio stays paused
	/// after the exit dialog closes.
	/// </summary>
	bool soundis=true;
	Transform target;

	/// <summary>
	/// loadingrot keeps Update spinning the loading overlay. gameescape allows Escape to open the
	/// exit dialog. thishurdal lets menumovment reveal the menu only the first time it runs.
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

		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run stores level 1 and the
		// loop below hides at least one lock.
		if (PlayerPrefs.GetInt ("Level") == 0) {
			PlayerPrefs.SetInt ("Level",1);
		}


		// Hides one lock image per reached level. For example, a stored Level of 3 hides
		// locksimg[0] to locksimg[2]. The stored value must not exceed the length of locksimg.
		for (int i = 0; i < (PlayerPrefs.GetInt ("Level")); i++) {

			LevelSelectionObject.GetComponent<levelSelectionis> ().locksimg[i].SetActive (false);
		}


		// Starts on camer1, the loading view. nextmovment later switches to camera2.
		camer1.SetActive (true);
		btnsteering.GetComponent<Image>().color=Color.blue;
		camera2.SetActive (false);

			}

	// Update is called once per frame
	void Update ()
	{
		// GetKey is true on every frame the key is held, so clearing gameescape makes the dialog
		// open once. With timeScale at 0, coroutines waiting on WaitForSeconds stall until
		// CancelExit sets it back to 1.
		if (Input.GetKey (KeyCode.Escape)&& gameescape==true) {
			AdsManager.Instance.showBanner ();
			exitdialog.SetActive (true);
             AudioListener.pause = true;
			gameescape = false;
			Time.timeScale = 0;
		
		}

		// While loadingrot holds, each frame hides the menu and level panels and spins the two
		// overlay pieces in opposite directions at 50 degrees per second. Each of these frames
		// also starts another nextmovment. thishurdal stops the later ones from showing the menu a
		// second time.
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
	public void QuitGame()
	{
		Application.Quit ();
	}
	public void CancelExit()
	{
		exitdialog.SetActive (false);
		gameescape = true;
		Time.timeScale = 1;
		// Audio stays paused if the sound button turned it off.
		AudioListener.pause = !soundis;
	}
	/// <summary>
	/// After the wait it swaps to camera2 and clears loadingrot so Update stops spinning. It then
	/// passes to menumovment with a 0.005 second wait.
	/// </summary>
	IEnumerator nextmovment(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		loadinitems.SetActive (false);
		camer1.SetActive (false);
		camera2.SetActive (true);
		loadingrot = false;
		StartCoroutine (menumovment (0.005f));



	}
	/// <summary>
	/// This shares AudioListener.pause with the escape dialog. CancelExit restores it from soundis.
	/// </summary>
	public void ToggleSound()
	{
		// overrideSprite swaps the button icon without changing the button's own sprite.
		if (soundis == true) {
			soundbtnis.GetComponent<Button> ().image.overrideSprite = soundclose;
			AudioListener.pause = true;
			soundis = false;
		} else {
			soundbtnis.GetComponent<Button> ().image.overrideSprite = soundopn;
			AudioListener.pause = false;
			soundis = true;

		}
	}



	/// <summary>
	/// Disabling the play button keeps further clicks from reaching it. Scene 1 is loaded by build
	/// index. lodingmovment brings the loading overlay back after 3.5 seconds.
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
	/// Moves from the first level page to the second: level16camera replaces level1camera, and
	/// btnlvl16th shows the second page and its previous button after 0.005 seconds.
	/// </summary>
	public void nextbtnis()
	{
		backbtnis.SetActive (false);
		nextlvlsare.SetActive (false);
		level16camera.SetActive (true);
		level1camera.SetActive (false);
		firstlvl8.SetActive (false);
		StartCoroutine (btnlvl16th (0.005f));
	}
	/// <summary>
	/// Clearing gameescape ignores Escape while level pages are shown, until backbtnmainmenu or a
	/// settings back handler sets it again. The menu is hidden at zero scale and x 700, and
	/// btnlvl8th1 shows the first level page after 0.0001 seconds.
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
		StartCoroutine (btnlvl8th1 (0.0001f));
	}

	/// <summary>
	/// Returns from the level pages. It re-arms escape, hides both level pages and parks the menu
	/// at zero scale so menubackmovment can reveal it.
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
		// The loading overlay stays up for the 1.5 second wait and menubackmovment hides it again.
		loadinitems.SetActive (true);
		StartCoroutine (menubackmovment (1.5f));

	}
	/// <summary>
	/// Puts the menu back at scale 1 and x 0, re-enables the play button and resets its scale. All
	/// three back handlers end here.
	/// </summary>
	IEnumerator menubackmovment(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		menuitems.SetActive (true);
		menuitems.transform.localScale = new Vector3 (1, 1, 1);
		loadinitems.SetActive (false);
		playbnis1.GetComponent<Button>().interactable = true;
		menuitems.transform.localPosition = new Vector3 (0, -1.525879e-05f, 0);
		playbnis1.transform.localScale = new Vector3 (0.9712418f,0.9712418f,0.7f);

	}
	/// <summary>
	/// Loads scene 1 after the given wait.
	/// </summary>
	IEnumerator btnlvl8th(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		SceneManager.LoadScene(1);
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
	/// <summary>
	/// Clears gameescape so Escape does not open the exit dialog over the settings panel.
	/// </summary>
	public void settingactive()
	{
		gameescape = false;
		settingpanalactive.SetActive (true);
	}
	/// <summary>
	/// Closes settings, re-arms escape and hides every level page. The menu is shown at full scale
	/// but at x 789.
	/// </summary>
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
		playbnis1.transform.localScale = new Vector3 (0.9712418f,0.9712418f,0.7f);
		// The menu sits at x 789 for 3.5 seconds before menubackmovment moves it back to x 0.
		StartCoroutine (menubackmovment (3.5f));
	}

	/// <summary>
	/// Closes settings like backsettingbtn but leaves the menu at x 0. It reveals the menu after a
	/// one second wait.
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
		// The menu is active but invisible at zero scale until menubackmovment sets scale 1 a
		// second later.
		menuitems.transform.localScale = new Vector3 (0, 0, 0);
		menuitems.transform.localPosition=new Vector3(0, -1.525879e-05f, 0);
		playbnis1.GetComponent<Button>().interactable = true;
		playbnis1.transform.localScale = new Vector3 (0.9712418f,0.9712418f,0.7f);
		StartCoroutine (menubackmovment (1));
	}
	/// <summary>
	/// After the wait, hides the menu and resets it to zero scale at x 789.
	/// </summary>
	IEnumerator btnclosemenu(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		menuitems.SetActive (false);
		menuitems.transform.localScale = new Vector3 (0, 0, 0);
		menuitems.transform.localPosition = new Vector3 (789, -1.525879e-05f, 0);
	}

	/// <summary>
	/// The overlay is hidden before the wait, so it is gone even when thishurdal is already false
	/// and nothing else happens.
	/// </summary>
	IEnumerator menumovment(float waitTime)
	{
		loadinitems.SetActive (false);
		yield return new WaitForSeconds(waitTime);
		// Start sets thishurdal true and this block clears it, so this path reveals the menu once
		// per scene start.
		if (thishurdal == true)
		{
			menuitems.SetActive (true);
			playbnis1.GetComponent<Button>().interactable = true;
			playbnis1.transform.localScale = new Vector3 (0.9712418f,0.9712418f,0.7f);
			menuitems.transform.localPosition = new Vector3 (0, -1.525879e-05f, 0);
			menuitems.transform.localScale = new Vector3 (1, 1, 1);
			thishurdal = false;
		}


	}

	/// <summary>
	/// Each handler from here down opens one fixed link through Application.OpenURL.
	/// </summary>
	public void btnrate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntgame");
	}
	public void moregame()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
	}

	public void MOPmain(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.parkinggame");
	}
	public void Driftinggame(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.driftgame");
	}
	public void sportscarparking(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.carparking");
	}
	public void OpenFacebookPageLink()
	{
		Application.OpenURL ("https://www.facebook.com/examplepage/");
	}
}

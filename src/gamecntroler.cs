/*
 * Sets up and runs one driving level. Start reads the level number saved under the PlayerPrefs key
 * "levelConditions", takes the car at index GameManager.instance.carsno, places it, turns on that
 * level's objects, moves trigringobj and points the VehicleCameraController at the car. The
 * driving HUD is shown by ScaleChangetoOne and hidden by ScaleChangetoZero, and
 * GameManager.instance.setingchose picks its control layout; steering, slider and butons store
 * that value. btnpause freezes time and the car and clears the four check flags, and resume_game
 * undoes it, so a second pause only works after a resume. Scene changes store the level number and
 * load a scene by name or build index; next_level and skip_level add one to it, and Endfuntion
 * raises the unlocked count kept under "Level".
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Xml.Serialization;
using UnityEngine.Advertisements;
using EVP;
using VacuumShaders.TerrainToMesh;
public class gamecntroler : MonoBehaviour
{

    private float h;
    private float d;
    public GameObject Main_player;
    /// <summary>
    /// Cars the player can drive. Start picks one with GameManager.instance.carsno, so that value
    /// must be a valid index into this array.
    /// </summary>
    public GameObject[] Mainplayer;
    /// <summary>
    /// Objects for each level. Levels 1 to 6 and 9 turn on index level minus one, level 7 turns on
    /// index 7 and level 8 turns on index 6.
    /// </summary>
    public GameObject[] levelsdata;
    public Text leveltext;
    public GameObject[] arrowsarray;
    public GameObject timemangerobj,racebtn;
    /// <summary>
    /// Starts false, so the first camposition call takes the else branch and sets distance 6 and
    /// height 3, the same view Start sets.
    /// </summary>
    bool campostion;
    public GameObject timerdialog;
    /// <summary>
    /// Seconds for each level, set in Start: 60 for level 2, rising to 290 for level 7. Level 1
    /// leaves it at 0.
    /// </summary>
    float leveltime;
    /// <summary>
    /// timeoverchk, levelcompltchk, gameoverchk and pausechk are set true in Start and resume_game
    /// and false in btnpause. Of the four, only pausechk is read here, as the gate for btnpause.
    /// </summary>
    public bool timeoverchk;
    public bool levelcompltchk;
    public bool gameoverchk;
    public bool pausechk;
    /// <summary>
    /// camera() flips this flag and shows or hides camobjis to match.
    /// </summary>
    public bool cam = true;
    public bool park = true;
    public GameObject btntouch;
    public GameObject btnsteering;
    public GameObject handbrakis;
    public GameObject imrdrive;
    public GameObject imgreverse;
    public Slider slidervalget;
    public GameObject transparentobj;
    public GameObject brakebtn;
    public bool levelscompletlist;
    public GameObject rccmaincamera;
    public GameObject  leftbtn;
    public GameObject rightbtn;
    public GameObject sliderobjis;
    public GameObject geardriveoptn;
    public GameObject steeringoptn;
    public GameObject breakoptn;
    public GameObject camobjis;
    /// <summary>
    /// waitforthreescnd sets this true before its level checks, so the checks that use it pass
    /// there.
    /// </summary>
    bool levelstartchk = false;
    public GameObject pausedialog;
    public GameObject gameoverdialog;
    public GameObject levlecompletedialog;
    public GameObject levleallgamecomplet;
    public GameObject timeoverdialog;
    public GameObject trigringobj;
    int playerindex;
    float stuntEndTime = -1;
    public GameObject pausebtn;
    /// <summary>
    /// Level number read once in Start and reused by waitforthreescnd.
    /// </summary>
    int currentlevel;
    private void Start()
    {
        AdsManager.Instance.hideBanner();

        // PlayerPrefs.GetInt gives 0 when the key is missing. Then no level branch below runs, the
        // car keeps its scene position and leveltext keeps its old text.
        currentlevel = PlayerPrefs.GetInt("levelConditions");

        // Replaces whatever was assigned to Main_player in the inspector.
        Main_player = Mainplayer[GameManager.instance.carsno];
        // Lets physics move the car. btnpause sets isKinematic back to true to hold the car still
        // while paused.
        Main_player.GetComponent<Rigidbody>().isKinematic = false;
        Main_player.SetActive(true);


        // Distance 6 and height 3 match the view camposition gives when campostion is false.
        rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
        rccmaincamera.GetComponent<VehicleCameraController>().smoothFollowSettings.distance = 6;
        rccmaincamera.GetComponent<VehicleCameraController>().smoothFollowSettings.height = 3;
        // All four flags must be true for btnpause to act.
        timeoverchk = true;
        levelcompltchk = true;
        gameoverchk = true;
        pausechk = true;
        // One branch for each level, 1 to 9. Each sets the time limit, the level label, the same
        // spawn point turned 180 degrees about Y, that level's objects and the trigger position.
        // currentlevel holds one value, so at most one branch runs. A value above 9 matches none
        // of them.
        if (currentlevel == 1)
        {
            leveltext.text = "1";
            Main_player.transform.position = new Vector3(-0.47f, -14.85f, -2.28f);
            Main_player.transform.rotation = Quaternion.Euler(0, 180, 0);
            levelsdata[0].SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(0.15f, -72.4f, -589.01f);


        }
        if (currentlevel == 2)
        {
            leveltime = 60;
            leveltext.text = "2";
            Main_player.transform.position = new Vector3(-0.47f, -14.85f, -2.28f);
            Main_player.transform.rotation = Quaternion.Euler(0, 180, 0);
            levelsdata[1].SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(-2.22f, -87.9f, -804.17f);
        }
        if (currentlevel == 3)
        {
            leveltime = 80;

            leveltext.text = "3";
            Main_player.transform.position = new Vector3(-0.47f, -14.85f, -2.28f);
            Main_player.transform.rotation = Quaternion.Euler(0, 180, 0);
            // Levels 3 and 4 also turn off the previous level's object. The other levels only turn
            // their own on.
            levelsdata[1].SetActive(false);
            levelsdata[2].SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(82.84f, -24.79f, -590.86f);
        }
        if (currentlevel == 4)
        {
            leveltime = 120;
            leveltext.text = "4";
            Main_player.transform.position = new Vector3(-0.47f, -14.85f, -2.28f);
            Main_player.transform.rotation = Quaternion.Euler(0, 180, 0);
            levelsdata[2].SetActive(false);
            levelsdata[3].SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(152.8f, -16.23f, -691.07f);
        }
        if (currentlevel == 5)
        {
            leveltime = 140;
            leveltext.text = "5";
            Main_player.transform.position = new Vector3(-0.47f, -14.85f, -2.28f);
            Main_player.transform.rotation = Quaternion.Euler(0, 180, 0);
            levelsdata[4].SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(-841.53f, -47.8f, 81.24f);
        }
        if (currentlevel == 6)
        {
            leveltime = 180;
            leveltext.text = "6";
            Main_player.transform.position = new Vector3(-0.47f, -14.85f, -2.28f);
            Main_player.transform.rotation = Quaternion.Euler(0, 180, 0);
            levelsdata[5].SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(92.3f, -67.25f, -1160.31f);
        }
        // Level 7 shows the label "8" and levelsdata[7], and level 8 shows "7" and levelsdata[6].
        // Both put the trigger at the same position.
        if (currentlevel == 7)
        {
            leveltime = 290;
            leveltext.text = "8";
            Main_player.transform.position = new Vector3(-0.47f, -14.85f, -2.28f);
            Main_player.transform.rotation = Quaternion.Euler(0, 180, 0);
            levelsdata[7].SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(13.46f, -59.95f, -444.23f);

        }
        if (currentlevel == 8)
        {
            leveltime = 200;
            leveltext.text = "7";
            Main_player.transform.position = new Vector3(-0.47f, -14.85f, -2.28f);
            Main_player.transform.rotation = Quaternion.Euler(0, 180, 0);
            levelsdata[6].SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(13.46f, -59.95f, -444.23f);



        }

        if (currentlevel == 9)
        {
            leveltime = 220;
            leveltext.text = "9";
            Main_player.transform.position = new Vector3(-0.47f, -14.85f, -2.28f);
            Main_player.transform.rotation = Quaternion.Euler(0, 180, 0);
            levelsdata[8].SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(594.7f, -93.8f, -726.8f);

        }

        // Turning the component off and on runs its OnDisable and OnEnable handlers after the
        // target and follow settings above are set.
        rccmaincamera.GetComponent<VehicleCameraController>().enabled = false;
        rccmaincamera.GetComponent<VehicleCameraController>().enabled = true;
        AdsManager.Instance.hideBanner();
    }
    bool lavalreplycompltchk = true;
    /// <summary>
    /// Coroutine. WaitForSeconds counts scaled time, so the wait stalls while Time.timeScale is 0.
    /// Afterwards it shows the HUD and the camera object and moves trigringobj to a second position
    /// for each level. Unlike Start, it has a branch for level 10.
    /// </summary>
    IEnumerator waitforthreescnd(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ScaleChangetoOne();
        rccmaincamera.SetActive(true);

        heliobjchk = false;
        // Set before the checks below, so every "&& levelstartchk" condition in this coroutine
        // holds.
        levelstartchk = true;
        if (currentlevel == 1)
        {
            AudioListener.pause = false;
            trigringobj.transform.position = new Vector3(0.36f, -19.96f, -61.03f);
        }
        if (currentlevel == 2 && levelstartchk)
        {
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(101.63f, -18.22f, -2f);
        }
        if (currentlevel == 3 && levelstartchk)
        {
            Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(100.28f, -18.22f, 11.75f);
        }
        if (currentlevel == 4 && levelstartchk)
        {
            Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(101.25f, -18.29f, 15.51f);
        }
        if (currentlevel == 5 && levelstartchk)
        {
            Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(101.23f, -18.22f, 14.56f);
        }
        if (currentlevel == 6 && levelstartchk)
        {
            Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(100.15f, -18.22f, 9.92f);
 
        }
        if (currentlevel == 7 && levelstartchk)
        {
            Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;

            trigringobj.transform.position = new Vector3(102.37f, -18.22f, 5.24f);
        }
        if (currentlevel == 8 && levelstartchk)
        {
            Main_player.SetActive(true);      
            AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(98.64f, -18.22f, 7.83f);
        }
        // Levels 9 and 10 are chained with else if. Levels 1 to 8 are separate ifs, and only one
        // can match.
        if (currentlevel == 9)
        {
            if (levelstartchk)
            {
                Main_player.SetActive(true);
                AudioListener.pause = false;
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
                trigringobj.transform.position = new Vector3(91.8f, -18.22f, 9.54f);
            }
        }
        else if (currentlevel == 10)
        {
            if (levelstartchk)
            {
                Main_player.SetActive(true);
                AudioListener.pause = false;
                rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
                trigringobj.transform.position = new Vector3(104.72f, -18.22f, -3.31f);
            }
        }
        AdsManager.Instance.hideBanner();
    }

    /// <summary>
    /// Switches setingchose between 0 and 1 and shows the layout for the new value. 0 becomes 1
    /// with the steering option shown, and 1 becomes 0 with the left and right buttons shown. Any
    /// other value, such as 2 from butons, falls through both branches and nothing changes.
    /// </summary>
    public void btnchoseoptn()
    {
        if (GameManager.instance.setingchose == 0)
        {
            geardriveoptn.SetActive(true);
            steeringoptn.SetActive(true);
            racebtn.SetActive(true);
            btnsteering.SetActive(false);
            btntouch.SetActive(true);
            leftbtn.SetActive(false);
            rightbtn.SetActive(false);
            brakebtn.SetActive(false);
            handbrakis.SetActive(true);
            steeringoptn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            leftbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
            rightbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
            racebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            // Both branches hide the brake button at scale 0. Update shows it again on a frame
            // where the slider value is above 0.
            brakebtn.transform.localScale = new Vector3(0f, 0f, 0f);
            handbrakis.transform.localScale = new Vector3(1.266827f, 1.266827f, 1.266827f);
            GameManager.instance.setingchose = 1;
        }
        else if (GameManager.instance.setingchose == 1)
        {
            btntouch.SetActive(false);
            btnsteering.SetActive(true);
            geardriveoptn.SetActive(true);
            steeringoptn.SetActive(false);
            steeringoptn.SetActive(false);
            btntouch.SetActive(false);
            leftbtn.SetActive(true);
            rightbtn.SetActive(true);
            racebtn.SetActive(true);
            brakebtn.SetActive(false);
            handbrakis.SetActive(true);
            leftbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
            rightbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
            racebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            brakebtn.transform.localScale = new Vector3(0f, 0f, 0f);
            handbrakis.transform.localScale = new Vector3(1.266827f, 1.266827f, 1.266827f);
            GameManager.instance.setingchose = 0;
        }
    }
    void tansparenimg()
    {
        transparentobj.SetActive(true);
    }
    /// <summary>
    /// Runs every frame, even while Time.timeScale is 0. It forces landscape-left and swaps racebtn
    /// and brakebtn by the slider value. The visibility and scale it sets for racebtn, brakebtn,
    /// imrdrive and imgreverse win over what the HUD methods set for them.
    /// </summary>
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        
        // Example: with the slider at 0, racebtn shows at 1.1 and brakebtn is scaled to 0.
        if (slidervalget.value <= 0)
        {
            racebtn.SetActive(true);
            imrdrive.SetActive(true);
            imgreverse.SetActive(true);
            brakebtn.SetActive(false);
            racebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            brakebtn.transform.localScale = new Vector3(0f, 0f, 0f);
        }
        else if (slidervalget.value > 0)
        {
            imrdrive.SetActive(true);
            imgreverse.SetActive(true);
            racebtn.SetActive(false);
            brakebtn.SetActive(true);
         
            racebtn.transform.localScale = new Vector3(0f, 0f, 0f);
            brakebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
    }
    bool scalone = true;
    /// <summary>
    /// Shows the driving HUD. setingchose 1 gives the wheel and touch layout, and 0 or 2 gives the
    /// left and right buttons.
    /// </summary>
    public void ScaleChangetoOne()
    {
        // Set true here and false in ScaleChangetoZero.
        scalone = true;
        timerdialog.SetActive(true);
        pausebtn.SetActive(true);
        handbrakis.SetActive(true);
        AudioListener.pause = false;
        pausebtn.transform.localScale = new Vector3(0.8878384f, 0.8878384f, 0.8878384f);
        geardriveoptn.SetActive(true);
        breakoptn.SetActive(true);
        camobjis.SetActive(true);
        // Mode 1 shows the steering option and the touch object, hides the left and right buttons,
        // and sets steeringoptn back to 1.2 after ScaleChangetoZero shrank it.
        if (GameManager.instance.setingchose == 1)
        {
            geardriveoptn.SetActive(true);
            steeringoptn.SetActive(true);
            racebtn.SetActive(true);
            btnsteering.SetActive(false);
            btntouch.SetActive(true);
            leftbtn.SetActive(false);
            rightbtn.SetActive(false);
            brakebtn.SetActive(true);
            handbrakis.SetActive(true);
            steeringoptn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            leftbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
            rightbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
            racebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            brakebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            handbrakis.transform.localScale = new Vector3(1.266827f, 1.266827f, 1.266827f);
        }
        else if (GameManager.instance.setingchose == 0 || GameManager.instance.setingchose == 2)
        {
            btntouch.SetActive(false);
            btnsteering.SetActive(true);
            geardriveoptn.SetActive(true);
            steeringoptn.SetActive(false);
            steeringoptn.SetActive(false);
            btntouch.SetActive(false);
            leftbtn.SetActive(true);
            rightbtn.SetActive(true);
            racebtn.SetActive(true);
            brakebtn.SetActive(true);
            handbrakis.SetActive(true);
            leftbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
            rightbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
            racebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            brakebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            handbrakis.transform.localScale = new Vector3(1.266827f, 1.266827f, 1.266827f);
        }
        pausebtn.SetActive(true);
    }
    /// <summary>
    /// Hides the driving HUD for the pause dialog. steeringoptn is only scaled to 0, not turned
    /// off, and only mode 1 of ScaleChangetoOne sets its scale back.
    /// </summary>
    public void ScaleChangetoZero()
    {
        racebtn.SetActive(false);
        brakebtn.SetActive(false);
        leftbtn.SetActive(false);
        rightbtn.SetActive(false);
        handbrakis.SetActive(false);
        scalone = false;
       timerdialog.SetActive(false);
        btnsteering.SetActive(false);
        btntouch.SetActive(false);
        pausebtn.SetActive(false);
        steeringoptn.transform.localScale = new Vector3(0f, 0f, 0f);
        leftbtn.transform.localScale = new Vector3(0f, 0f, 0f);
        rightbtn.transform.localScale = new Vector3(0f, 0f, 0f);
        racebtn.transform.localScale = new Vector3(0f, 0f, 0f);
        brakebtn.transform.localScale = new Vector3(0f, 0f, 0f);
        handbrakis.transform.localScale = new Vector3(0f, 0f, 0f);
        imrdrive.SetActive(false);
        imgreverse.SetActive(false);
        geardriveoptn.SetActive(false);
        breakoptn.SetActive(false);
        camobjis.SetActive(false);
        pausebtn.SetActive(false);
    }
   
    /// <summary>
    /// Undoes btnpause: physics resumes, time runs at normal speed, the flags are true again and
    /// the HUD is shown for the current setingchose. steering, slider and butons call this first,
    /// so choosing a control mode also resumes play.
    /// </summary>
    public void resume_game()
    {
        AdsManager.Instance.hideBanner();
        Main_player.GetComponent<Rigidbody>().isKinematic = false;
        Time.timeScale = 1f;
        gameoverchk = true;
        levelcompltchk = true;
        timeoverchk = true;
        pausechk = true;
        pausedialog.SetActive(false);
        ScaleChangetoOne();
        AudioListener.pause = false;
    }
    /// <summary>
    /// Switches between a high view (distance 5, height 12) and the normal chase view (distance 6,
    /// height 3). Both reassign the target to the current car.
    /// </summary>
    public void camposition()
    {
        if (campostion)
        {
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            rccmaincamera.GetComponent<VehicleCameraController>().smoothFollowSettings.distance = 5;
            rccmaincamera.GetComponent<VehicleCameraController>().smoothFollowSettings.height = 12;
            campostion = false;

        }
        else if (!campostion)
        {
            rccmaincamera.GetComponent<VehicleCameraController>().target = Main_player.transform;
            rccmaincamera.GetComponent<VehicleCameraController>().smoothFollowSettings.distance = 6;
            rccmaincamera.GetComponent<VehicleCameraController>().smoothFollowSettings.height = 3;
            campostion = true;

        }
       
    }
    /// <summary>
    /// Runs only while pausechk is true and clears it, so a second press does nothing until
    /// resume_game. Setting Time.timeScale to 0 stops physics and scaled-time coroutines, and the
    /// car is also made kinematic.
    /// </summary>
    public void btnpause()
    {
        if (pausechk == true)
        {
            AdsManager.Instance.showUnityApplovinAdmob();
            AdsManager.Instance.showBanner();
            ScaleChangetoZero();
            Main_player.GetComponent<Rigidbody>().isKinematic = true;
            AudioListener.pause = true;
            gameoverchk = false;
            levelcompltchk = false;
            timeoverchk = false;
            pausechk = false;
            pausedialog.SetActive(true);
            Time.timeScale = 0;

        }
    }
    /// <summary>
    /// Coroutine that shows the pause dialog and stops time after waitTime seconds of scaled time.
    /// </summary>
    IEnumerator pausedelly(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
          pausedialog.SetActive(true);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Time.timeScale is global and stays the same across scene loads, so it is set to 1 before
    /// leaving. Otherwise the menu would open frozen after a pause.
    /// </summary>
    public void btnmainmenu()
    {
        Time.timeScale = 1;
        AdsManager.Instance.ShowInterstitail();
        AudioListener.pause = true;
        ScaleChangetoZero();

        // Reads and writes the same key, so the saved level does not change.
        int current_level = PlayerPrefs.GetInt("levelConditions");

        PlayerPrefs.SetInt("levelConditions", current_level);
        Application.LoadLevel("Main_Menu");
    }
    /// <summary>
    /// Coroutine that does the same save and menu load as btnmainmenu after waitTime seconds of
    /// scaled time.
    /// </summary>
    IEnumerator mainmenuadd(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        int current_level = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level);
        Application.LoadLevel("Main_Menu");
    }
    /// <summary>
    /// Adds one to the saved level and loads build index 2. Example: levelConditions 4 is stored as
    /// 5 before the load.
    /// </summary>
    public void next_level()
    {
        AdsManager.Instance.hideBanner();
        int current_level = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level + 1);
        levelscompletlist = true;
        Application.LoadLevel(2);
    }
   
    /// <summary>
    /// Does something only when a Unity Ads ad is ready. Endfuntion runs before the level number
    /// goes up, so it compares the level being skipped with "Level". Example: levelConditions 3 and
    /// Level 3 give Level 4, then levelConditions 4, then build index 3 loads.
    /// </summary>
    public void skip_level()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            levelscompletlist = true;
            Endfuntion();
            int current_level = PlayerPrefs.GetInt("levelConditions");
            PlayerPrefs.SetInt("levelConditions", current_level + 1);
            Application.LoadLevel(3);
        }
    }
    /// <summary>
    /// Reloads build index 3 and keeps the saved level number. Time.timeScale is reset first so the
    /// new scene does not start frozen.
    /// </summary>
    public void replay_game()
    {
        Time.timeScale = 1;
        AdsManager.Instance.hideBanner();
        AudioListener.pause = true;
        int current_level = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level);
        Application.LoadLevel(3);
    }
    /// <summary>
    /// Raises "Level" by one only if "Level" is between 1 and 76, levelscompletlist is true and the
    /// level just played equals "Level". Replaying an earlier level leaves the unlocked count as it
    /// is. Example: Level 76 becomes 77, and after that the range check blocks any more raises.
    /// Clearing levelscompletlist makes a repeated call do nothing.
    /// </summary>
    public void Endfuntion()
    {
        if (PlayerPrefs.GetInt("Level") >= 1 && PlayerPrefs.GetInt("Level") <= 76)
        {
            if (levelscompletlist == true)
            {
                int unlocked_level = PlayerPrefs.GetInt("Level");
                if (PlayerPrefs.GetInt("levelConditions") == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("Level", unlocked_level + 1);
                }
                levelscompletlist = false;
            }
        }
    }
    
    /// <summary>
    /// Shows or hides camobjis and keeps cam matching it. ScaleChangetoOne and ScaleChangetoZero
    /// also change camobjis but not cam.
    /// </summary>
    public void camera()
    {
        if (cam)
        {
           
                camobjis.SetActive(false);
                cam = false;    
        }
        else
        {
            cam = true;
            camobjis.SetActive(true);
        }
    }
    /// <summary>
    /// resume_game runs ScaleChangetoOne with the old setingchose, then these lines apply the
    /// steering layout and store 1.
    /// </summary>
    public void steering()
    {
        resume_game();
        geardriveoptn.SetActive(true);
        leftbtn.SetActive(false);
        rightbtn.SetActive(false);
        racebtn.SetActive(true);
        brakebtn.SetActive(true);
        handbrakis.SetActive(true);
        steeringoptn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        leftbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
        rightbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
        racebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        brakebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        handbrakis.transform.localScale = new Vector3(1.266827f, 1.266827f, 1.266827f);
        brakebtn.SetActive(true);
        handbrakis.SetActive(true);
        steeringoptn.SetActive(true);
        steeringoptn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        GameManager.instance.setingchose = 1;
    }
    /// <summary>
    /// Hides every driving button plus the gear and steering options, and stores 0. The scales are
    /// still reset, so a later ScaleChangetoOne or btnchoseoptn shows them at full size. With 0
    /// stored, ScaleChangetoOne shows the left and right buttons.
    /// </summary>
    public void slider()
    {

        resume_game();
        leftbtn.SetActive(false);
        rightbtn.SetActive(false);
        racebtn.SetActive(false);
        brakebtn.SetActive(false);
        handbrakis.SetActive(false);
        geardriveoptn.SetActive(false);
        steeringoptn.SetActive(false);
        steeringoptn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        leftbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
        rightbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
        racebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        brakebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        handbrakis.transform.localScale = new Vector3(1.266827f, 1.266827f, 1.266827f);
        GameManager.instance.setingchose = 0;
    }
    /// <summary>
    /// Stores 2, which btnchoseoptn does not branch on. ScaleChangetoOne shows the left and right
    /// buttons for it, as for 0.
    /// </summary>
    public void butons()
    {      
        // resume_game runs ScaleChangetoOne with the previous setingchose first. The lines below
        // then replace that with the button layout.
        resume_game();
        racebtn.SetActive(true);
        brakebtn.SetActive(true);
        handbrakis.SetActive(true);
        geardriveoptn.SetActive(true);
        steeringoptn.SetActive(false);
        steeringoptn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        leftbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
        rightbtn.transform.localScale = new Vector3(1.307311f, 1.307311f, 1.307311f);
        racebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        brakebtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        handbrakis.transform.localScale = new Vector3(1.266827f, 1.266827f, 1.266827f);
        leftbtn.SetActive(true);
        rightbtn.SetActive(true);
        GameManager.instance.setingchose = 2;
    }
    /// <summary>
    /// Cleared when waitforthreescnd finishes its wait.
    /// </summary>
    bool heliobjchk = true;



}

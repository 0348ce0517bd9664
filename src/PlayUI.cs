/*
 * Builds and runs one level of the GamePlay scene. Start resets the time scale, remembers the
 * audio volume and calls Level, which reads level_number to activate that level's object and
 * vehicles, show instruction text and start a countdown. TimeLeft writes the remaining seconds to
 * Timetext and shows the fail panel at zero. Pause, replay, home and next buttons change the time
 * scale, restore the saved volume or load scenes, and the static Isnextbutton tells PlayScreen to
 * open on the level list. The paint, water and camera buttons toggle on alternate presses using
 * counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayUI : MonoBehaviour {

    /// <summary>
    /// Indexed by level number minus one, so Level needs twelve entries to reach level 12.
    /// </summary>
    public GameObject[] levels;
    public GameObject levelfail, levelpause, playpanel,instructionpanel, paint, water, water_pipe, water_cube, waterspary,Truck , crane , roller,water_tanker,road_painter,left_painter,right_painter,cube,rock_bndl,rcc_camera,camera;
   /// <summary>
   /// These are static, so their values survive scene loads.
   /// </summary>
   public static  bool Isnextbutton, iswater;
    public Text message, Timetext;
    public static int count;
	int cam;
	/// <summary>
	/// num is the press counter that OnPaint and onwater both step; time holds the seconds left for
	/// TimeLeft.
	/// </summary>
	int num,time;
	// The volume when the level started; the time-out mutes the game and leaving puts it back.
	float volume;
    public static bool IsSplashShow;

    // Use this for initialization
    void Start()
    {
		Debug.Log ("ajfhdlkajhdfkj     " + PlayerPrefs.GetInt("level_number"));
        // Undoes a near-zero time scale left by pause, fail or completion in an earlier load of
        // this scene.
        Time.timeScale = 1;
		volume = AudioListener.volume;
        Isnextbutton = false;
		StartCoroutine ("showmessage");
     Level();
    }


    // Update is called once per frame
    void Update()
    {

    }


    public void OnPause()
    {
        levelpause.SetActive(true);
		CallAndroidUtil.GetInstance.CallAndroid ("chaping");
		playpanel.SetActive (false);
        // WaitForSeconds in TimeLeft uses scaled time, so each one-second tick then takes about
        // 10000 real seconds, which holds the countdown.
        Time.timeScale = .0001f;
    }

    public void OnResume()
    {
        playpanel.SetActive(true);
        levelpause.SetActive(false);
        Time.timeScale = 1;
    }

    public void OnReplay()
    {
        SceneManager.LoadScene("GamePlay");
		// LoadScene takes effect at the end of the frame, so this line still runs and undoes a
		// time-out mute.
		AudioListener.volume = volume;
        IsSplashShow = false;
		CallAndroidUtil.GetInstance.CallAndroid ("chaping");


    }

	public void OnLEvelCompleteReplay(){

		// LevelComplete_fail has already advanced level_number, so subtracting one replays the
		// level just finished.
		PlayerPrefs.SetInt("level_number",PlayerPrefs.GetInt("level_number")-1);
				SceneManager.LoadScene ("GamePlay");
				CallAndroidUtil.GetInstance.CallAndroid ("chaping");
	}

    public void OnHome()
    {
        SceneManager.LoadScene("MainMenu");
		AudioListener.volume = volume;
    }


    public void OnNextLevel()
    {
        SceneManager.LoadScene("MainMenu");
        // PlayScreen.Start sees this flag after the load and opens on the level panel.
        Isnextbutton = true;
       
        IsSplashShow = false;

    }

    public void OnRateUs()
    {
		Application.OpenURL ("market://details?id=com.example.city.road.2019");
    }

		public static bool ispaint=false;
    /// <summary>
    /// Odd presses start both painter animations and set ispaint; even presses stop them and reset
    /// num to 0.
    /// </summary>
    public void OnPaint()
    {
        num++;
        if (num == 1)
        {
			left_painter.GetComponent<Animator>().SetBool("start" , true);
			right_painter.GetComponent<Animator>().SetBool("start" , true);
			ispaint = true;
            Debug.Log("number value   " + num);
        }
        if (num == 2)
        {
			left_painter.GetComponent<Animator>().SetBool("start" , false);
			right_painter.GetComponent<Animator>().SetBool("start" , false);
			ispaint = false;
			num = 0;
            Debug.Log("number value    " + num);
        }
    }



	/// <summary>
	/// cam alternates: the first press shows the fixed camera, and the second returns to rcc_camera
	/// and resets cam to 0.
	/// </summary>
	public void OnCahngeCamera()
	{
		cam++;
		if (cam == 1) {
			rcc_camera.SetActive (false);
			camera.SetActive (true);
		}
		if (cam == 2) {
			rcc_camera.SetActive (true);
			camera.SetActive (false);
			cam = 0;
		}
	}

    public void onwater()
    {
        num++;
        if (num == 1)
        {
            waterspary.SetActive(true);
            iswater = true;
        }
        if (num == 2)
        {
           
            waterspary.SetActive(false);
            iswater = false;
            num = 0;
        }


    }

    /// <summary>
    /// Exactly one block matches a level_number from 1 to 12, and any other value activates nothing
    /// and starts no timer. Levels cycle through four kinds: truck and crane, roller, water tanker,
    /// painter. Time limits range from 60 to 150 seconds.
    /// </summary>
    void Level()
    {

		if (PlayerPrefs.GetInt ("level_number") == 1) {
			levels [0].SetActive (true);
			Truck.SetActive (true);
			crane.SetActive (true);
			cube.SetActive (true);
			rock_bndl.SetActive (true);
			instructionpanel.SetActive (true);
			message.text = "将砾石装入卡车并将砾石掉落在损坏的道路上";

			StartCoroutine ("showmessage");
			time = 135;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt("level_number") == 2)
		{
			levels[1].SetActive(true);
			roller.SetActive(true);
			instructionpanel.SetActive(true);
			message.text = "驱动压路机转到受损区域并在道路上按下重力";

			StartCoroutine ("showmessage");
			time = 75;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt("level_number") == 3)
		{
			levels[2].SetActive(true);
			this.water_tanker.SetActive (true);
			water_cube.SetActive (true);
			water_pipe.SetActive (true);
			instructionpanel.SetActive(true);
			message.text = "前往指定地点加满您的水罐车";

			StartCoroutine ("showmessage");
			time = 100;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt("level_number") == 4)
		{
			levels[3].SetActive(true);
			this.road_painter.SetActive (true);
			// Only level 4 shows the paint button here; on 8 and 12 LevelComplete_fail shows it at
			// the instruction trigger.
			paint.SetActive (true);
			instructionpanel.SetActive(true);
			message.text = "带油漆工去施工区粉刷路面";

			StartCoroutine ("showmessage");
			time = 80;
			StartCoroutine ("TimeLeft");

		}
		if (PlayerPrefs.GetInt("level_number") == 5)
		{
			levels[4].SetActive(true);

			Truck.SetActive (true);
			crane.SetActive (true);
			cube.SetActive (true);
			rock_bndl.SetActive (true);
			instructionpanel.SetActive(true);
			message.text = "前往指定地点将砾石装入卡车并将砾石掉落在损坏的道路上";

			StartCoroutine ("showmessage");
			time = 110;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt ("level_number") == 6)
		{
			levels[5].SetActive(true);
			roller.SetActive (true);
			instructionpanel.SetActive(true);
			message.text = "驱动压路机转到受损区域并在道路上按下重力";

			StartCoroutine ("showmessage");
			time = 60;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt("level_number") == 7)
		{
			levels[6].SetActive(true);
			this.water_tanker.SetActive (true);
			water_cube.SetActive (true);
			water_pipe.SetActive (true);
			instructionpanel.SetActive(true);
			message.text = "前往指定地点加满您的水罐车";

			StartCoroutine ("showmessage");
			time = 110;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt ("level_number") == 8)
		{
			levels[7].SetActive(true);
			this.road_painter.SetActive (true);
			instructionpanel.SetActive(true);
			message.text ="带油漆工去施工区粉刷路面";

			StartCoroutine ("showmessage");
			time = 70;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt("level_number") == 9)
		{
			levels[8].SetActive(true);
			Truck.SetActive (true);
			crane.SetActive (true);
			cube.SetActive (true);
			rock_bndl.SetActive (true);
			instructionpanel.SetActive(true);
			message.text = "前往指定地点将砾石装载到卡车中，然后将砾石掉落在损坏的道路上";

			StartCoroutine ("showmessage");
			time = 150;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt ("level_number") == 10)
		{
			levels[9].SetActive(true);
			roller.SetActive (true);
			instructionpanel.SetActive(true);
			message.text = "驱动压路机转到受损区域并在道路上按下重力";

			StartCoroutine ("showmessage");
			time = 100;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt ("level_number") == 11)
		{
			levels[10].SetActive(true);
			this.water_tanker.SetActive (true);
			water_cube.SetActive (true);
			water_pipe.SetActive (true);
			instructionpanel.SetActive(true);
			message.text = "前往指定地点加满您的水罐车";

			StartCoroutine ("showmessage");
			time = 150;
			StartCoroutine ("TimeLeft");
		}

		if (PlayerPrefs.GetInt("level_number") == 12)
		{
			levels[11].SetActive(true);
			this.road_painter.SetActive (true);
			instructionpanel.SetActive(true);
			message.text = "带油漆工去施工区粉刷路面";

			StartCoroutine ("showmessage");
			time = 100;
			StartCoroutine ("TimeLeft");
		}


    }


	IEnumerator showmessage(){
		yield return new WaitForSeconds (3f);
		instructionpanel.SetActive (false);
	}

	/// <summary>
	/// Loops forever, one tick per scaled second. Example: with time 75, the text reads 74 after
	/// one second and 0 after 75 seconds, when the fail panel appears. The check is for exactly
	/// zero, so it fires once.
	/// </summary>
	IEnumerator TimeLeft (){
		while (true) {
			yield return new  WaitForSeconds(1);
			time = time - 1;
			Timetext.text = time.ToString ();
			if (time == 0) {
				Time.timeScale = 0.0001f;
				AudioListener.volume = 0;
				levelfail.SetActive (true);
			}
		}
	}
	
}

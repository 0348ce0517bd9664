/*
 * Runs the gameplay scene's UI. At start it slows time while an instruction plays. Its buttons
 * pause and resume play, reload the scene or go to the Garage behind a loading panel, and cycle
 * the control mode in RCC_Settings. The three control buttons act as a cycle with one visible at a
 * time: steering turns on the accelerometer and shows tlte, tlte turns both options off and shows
 * acceration, and acceration turns on the steering wheel and shows steering again. Time scale is
 * set to 1 before each scene load because the loading waits use scaled time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameHandler : MonoBehaviour
{
    public GameObject PauseMenuPanel, LoadingPenel;

    public GameObject steering, tlte, acceration, steether;

    Transform SportsCars;

    public GameObject instruction;

	// Use this for initialization
	void Start ()
	{
        steering.SetActive(true);
        StartCoroutine(startFirstText());

	}

    IEnumerator startFirstText()
    {
        Time.timeScale = 0.2f;
        instruction.SetActive(true);
        // The wait uses scaled time at 0.2: a 10 s clip gives 7.7 scaled seconds, about 38.5 real
        // seconds. A clip shorter than 2.3 s makes the wait negative, so it ends on the next
        // frame.
        yield return new WaitForSeconds(instruction.GetComponent<AudioSource>().clip.length - 2.3f);
        Time.timeScale = 1f;
        instruction.SetActive(false);
    }

    #region PauseMenuHandler
    public void PauseBtn()
    {   
        // Near-zero scale acts as a pause while still letting unscaled UI input work.
        Time.timeScale = 0.00001f;
        PauseMenuPanel.SetActive(true);
    }

    public void OnResumeBtn()
    {
        Time.timeScale = 1;
        PauseMenuPanel.SetActive(false);
    }

    public void OnRetry()
    {
      
        // The scale must be normal first, because Loading's one-second wait is scaled and would
        // otherwise barely advance.
        Time.timeScale = 1;
        StartCoroutine(Loading("GamePlay"));

    }

    public void OnHome()
    {
        Time.timeScale =1;


        StartCoroutine(Loading("Garage"));
        // A static flag that MainMenuButtonHandler.Start reads in the Garage scene: false keeps
        // its default camera target, and true starts at the level-selection view.
        MainMenuButtonHandler.LevelSelectionPanel = false;

    }

    public void OnQuit()
    {
        Application.Quit();
    }

    public void NextLevel()
    {
        Time.timeScale = 1;
        StartCoroutine(Home());
        // Set to true so the Garage opens straight on level selection.
        MainMenuButtonHandler.LevelSelectionPanel = true;
    }

	IEnumerator Home()//load main menu when player complete level
	{
		LoadingPenel.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene ("Garage");
	}


	IEnumerator Loading(string scene)// loading is menu stuff like retry, Garage
	{
		LoadingPenel.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		SceneManager.LoadScene (scene);
		LoadingPenel.SetActive (false);
	}
    #endregion
    #region SteeringSelecting
    public void Onsteeting()
    {
        // With the accelerometer on, the tilt button is shown next.
        RCC_Settings.instance.useAccelerometerForSteering = true;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        steering.SetActive(false);
        tlte.SetActive(true);
        acceration.SetActive(false);
    }


    public void Ontlte()
    {
        // Both input flags are off in this mode.
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        steering.SetActive(false);
        tlte.SetActive(false);
        acceration.SetActive(true);
    }
    public void Onacceration()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        steering.SetActive(true);
        tlte.SetActive(false);
        acceration.SetActive(false);
    }
 
    #endregion


}

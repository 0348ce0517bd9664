/*
 * Main-menu controls: switches between the play and level panels, toggles sound, opens store and
 * policy pages, and stores the chosen level before loading GamePlay. When PlayUI.Isnextbutton is
 * set, Start opens straight on the level panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayScreen : MonoBehaviour {
	public  GameObject playpanel , levelpanel, loadingpanel,soundon,soundoff;
    /// <summary>
    /// Counts OnSound presses. Press 1 sets the volume to 1 and shows soundoff; press 2 mutes,
    /// shows soundon and resets the count to 0.
    /// </summary>
    int number = 0;
	public GameObject img;
	// Use this for initialization
	void Start () {
		if (PlayUI.Isnextbutton == true) {
			playpanel.SetActive (false);
			levelpanel.SetActive (true);
			// The time scale may still be near zero from the level-complete screen that led here.
			Time.timeScale = 1;
		}
	}

	public void disoff(){
		PlayerPrefs.SetInt ("DIS", 1);
		img.SetActive (false);
	}
	public void dison(){
		img.SetActive (true);
	}


	public void policy(){
		Application.OpenURL ("https://studio.example/privacy-policy.html");

	}




	// Update is called once per frame
	void Update () {
		
	}

    public void OnSound()
    {
        number++;
        if (number == 1)
        {
            AudioListener.volume = 1;
            soundon.SetActive(false);
            soundoff.SetActive(true);
        }
        if (number == 2)
        {
            AudioListener.volume = 0;
            soundon.SetActive(true);
            soundoff.SetActive(false);
            number = 0;
        }
    }

    public void OnPlay()
    {
        playpanel.SetActive(false);
        levelpanel.SetActive(true);

		CallAndroidUtil.GetInstance.CallAndroid ("chaping");
    }

    public void OnBack()
    {
        playpanel.SetActive(true);
        levelpanel.SetActive(false);
    }

    public void levelselection(int level)
    {
        // PlayUI.Level reads this key in the GamePlay scene to choose which level to build.
        PlayerPrefs.SetInt("level_number",level);
		Debug.Log("level active   "+PlayerPrefs.GetInt("level_number"));
		loadingpanel.SetActive (true);
        SceneManager.LoadScene("GamePlay");
		CallAndroidUtil.GetInstance.CallAndroid ("chaping");

       
    }
	IEnumerator loading(){
		yield return new  WaitForSeconds (1);
	
		SceneManager.LoadScene("GamePlay");
	}
    
    public void OnRate()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public void moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }

}

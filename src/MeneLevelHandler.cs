/*
 * Saves the chosen level under SelectedLevel, where LevelHandler reads it, shows the loading
 * object and loads the GamePlay scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class MeneLevelHandler : MonoBehaviour
{

    public GameObject loading;
	// Use this for initialization
	void Start ()
	{
  
    }
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    public void Levels(int level)
    {

        PlayerPrefs.SetInt("SelectedLevel", level);

    	StartCoroutine (Loading ());
		SceneManager.LoadScene ("GamePlay");
	




    }

	IEnumerator Loading()
	{
		loading.SetActive (true);
		yield return new WaitForSeconds (5.0f);

	}
}

/*
 * Raises the saved lockCity key to at least level_number, then makes the first lockCity minus one
 * level buttons interactable and hides their locks. For example, lockCity 4 unlocks indexes 0 to
 * 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelUnlock : MonoBehaviour {

	public GameObject[] levelbtn;
	public GameObject[] lockbtn;
	// Use this for initialization
	void Start () {

		Debug.Log("level unlock chk value    "+PlayerPrefs.GetInt("level_number") );
		if (PlayerPrefs.GetInt ("lockCity") < PlayerPrefs.GetInt ("level_number"))
			{
			PlayerPrefs.SetInt ("lockCity", PlayerPrefs.GetInt ("level_number"));
			
		}
		
		for (int i = 0; i < (PlayerPrefs.GetInt ("lockCity")-1); i++)
		{
			levelbtn[i].GetComponent<Button>().interactable= true;
			lockbtn[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}

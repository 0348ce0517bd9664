/*
 * Reacts to the player reaching level-end and instruction triggers. A win trigger freezes the body
 * and plays the camera animation, and eight seconds later shows the completion panel and advances
 * the saved level number. On levels 4, 8 and 12, an instruction trigger shows the paint prompt for
 * three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelComplete_fail : MonoBehaviour {

  public GameObject lvlcomplete, lvlfail, OnCompleteimg, OnFailimg, camera,instructionpanel,paint;
  public Text message;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "win")
        {
			gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			camera.SetActive (true);
			OnCompleteimg.SetActive (true);
			camera.GetComponent<Animator> ().SetBool("camera_anim",true);
			StartCoroutine("OnComplete");
        }
			// Tested for every trigger entered, independent of the win check above.
			if (PlayerPrefs.GetInt ("level_number") == 4 || PlayerPrefs.GetInt ("level_number") == 8 || PlayerPrefs.GetInt ("level_number") == 12) {
				if (col.gameObject.tag == "instruction") {

						instructionpanel.SetActive (true);
						paint.SetActive (true);
						message.text = "Press The Paint Button and Paint the newely Constructed Road";
					StartCoroutine ("showmessage");
				}
			}

	}


		IEnumerator OnComplete(){
        yield return new WaitForSeconds(8);
		camera.GetComponent<Animator> ().SetBool("camera_anim",false);
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        lvlcomplete.SetActive(true);
		// Example: level_number 4 becomes 5, and LevelUnlock reads this key to unlock buttons.
		PlayerPrefs.SetInt("level_number",PlayerPrefs.GetInt("level_number")+1);
		Debug.Log ("level number unlock    " + PlayerPrefs.GetInt ("level_number"));
        // A near-zero time scale effectively halts play behind the completion panel.
        Time.timeScale = 0.0001f;
    }

	IEnumerator showmessage(){
		yield return new WaitForSeconds (3f);
		instructionpanel.SetActive (false);
	}


}

using UnityEngine;

/// <summary>
/// Lets the roller flatten stones in levels 2, 6 and 10 by hiding each "stone" it touches.
/// </summary>
public class Roller_script : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	void OnTriggerEnter (Collider col){
		if (PlayerPrefs.GetInt("level_number") == 2 || PlayerPrefs.GetInt("level_number") == 6 || PlayerPrefs.GetInt("level_number") == 10) {

			// Checking activeInHierarchy first skips stones already hidden.
			if( col.gameObject.tag == "stone" && col.gameObject.activeInHierarchy ){
				col.gameObject.SetActive(false);
				Debug.Log ("ahsdfhkljsdfhalk");
			}
		}
	}




	
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Opens the gate's animator when the player enters the trigger and closes it 8 scaled seconds
/// later.
/// </summary>
public class Gate_open : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider col ){
		if(col.gameObject.tag == "Player")
		{
			gameObject.GetComponent<Animator>().SetBool("open",true);
			// A string-named coroutine. A second entry within 8 s stops the first timer and starts
			// the 8 s again.
			StopCoroutine ("OpenGate");
			StartCoroutine ("OpenGate");

		}
			



	}



	IEnumerator OpenGate(){

	
		yield return new WaitForSeconds (8);
		gameObject.GetComponent<Animator>().SetBool("open",false);


	}
}

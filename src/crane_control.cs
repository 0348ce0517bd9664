/*
 * Rotates four crane parts from four UI sliders every frame: bar1 turns the base about y, and bar2
 * to bar4 tilt the lower arm, top arm and hand about x. Once bar4 reaches -10 or higher, it sets
 * the static handvalue, and nothing here ever clears it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


public class crane_control : MonoBehaviour
{
public GameObject crane_base , lowerarm , toparm,hand;
public Slider bar1,bar2,bar3,bar4;
public static bool handvalue = false;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update() 
    {

			crane_base.transform.localRotation=Quaternion.Euler(crane_base.transform.rotation.x ,crane_base.transform.rotation.y + bar1.value , crane_base.transform.rotation.z);
			lowerarm.transform.localRotation = Quaternion.Euler (lowerarm.transform.rotation.x + bar2.value, lowerarm.transform.rotation.y, lowerarm.transform.rotation.z);
			toparm.transform.localRotation = Quaternion.Euler (toparm.transform.rotation.x + bar3.value, toparm.transform.rotation.y, toparm.transform.rotation.z);
			hand.transform.localRotation=Quaternion.Euler(hand.transform.rotation.x + bar4.value ,hand.transform.rotation.y,hand.transform.rotation.z);
        
        if (bar4.value >= -10)
        {
            Debug.Log("crane hand value   " + bar4.value);
            handvalue = true;
        }
		}
	}

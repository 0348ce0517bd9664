/*
 * Runs the stone-dumping part of level 9. A UI slider tilts the dumper trolley, and tagged
 * triggers on the player's route decide which stone drops. Entering a trigger tagged stop1 to
 * stop10 freezes the player's rigidbody, shows the hand object, hides the matching cube and
 * records that stop in one of the chk flags. Each frame, Update applies the slider to the trolley
 * and latches dumper_tilted once the slider reaches -25 or below. Stone_Activate then spends that
 * latch on the recorded stop, showing its stone and unfreezing the player. A separate trigger
 * tagged point switches to the crane camera and crane sliders after more than three seconds of
 * contact.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level9 : MonoBehaviour
{

    /// <summary>
    /// Its Rigidbody is made kinematic to hold it at a stop or point trigger, and made
    /// non-kinematic again when a stone drops.
    /// </summary>
    public GameObject Player;
    public GameObject Dumper_Trolly;
    /// <summary>
    /// Stones are activated one per stop: ston1 to ston5 for stops 1 to 5, and stone6 to stone10
    /// for stops 6 to 10.
    /// </summary>
    public GameObject ston1, ston2, ston3, ston4, ston5,stone6,stone7,stone8,stone9,stone10;
    /// <summary>
    /// These are deactivated after the stones for stops 3, 5, 7, 9 and 10, in that order.
    /// </summary>
    public GameObject one, two,three,four,five;
    public GameObject cube,hand,camera;
    public GameObject Rcc_camera;
    /// <summary>
    /// The four crane sliders and playpanel are toggled only by OnTriggerStay, once the point
    /// trigger has been held for over three seconds.
    /// </summary>
    public GameObject crane_slider1, crane_slider2, crane_slider3, crane_slider4, trolly_slider,playpanel;
    /// <summary>
    /// cubeN is hidden when the player enters the trigger tagged stopN.
    /// </summary>
    public GameObject cube1, cube2, cube3, cube4, cube5,cube6,cube7,cube8,cube9,cube10;
    /// <summary>
    /// Its value is used directly as an extra x angle for the trolley and is compared against the
    /// -25 threshold.
    /// </summary>
    public Slider dumper_slider;
    /// <summary>
    /// These record which stop the player entered last. Each stop branch in OnTriggerEnter writes
    /// all ten, leaving exactly one true, and Stone_Activate never clears them.
    /// </summary>
    private bool chk1,chk2,chk3,chk4,chk5,chk6,chk7,chk8,chk9,chk10;
    /// <summary>
    /// Set by Update and cleared only when a stone branch consumes it, so a tilt made before
    /// reaching any stop is kept until a stop is selected.
    /// </summary>
    bool dumper_tilted;
    /// <summary>
    /// Seconds accumulated inside point triggers. Nothing in this class resets it, so separate
    /// stays add together.
    /// </summary>
    float time;
    // Use this for initialization
    void Start()
    {
      chk1 = false;
      chk2 = false;
      chk3 = false;
      chk4 = false;
      chk5 = false;
      chk6 = false;
      chk7 = false;
      chk8 = false;
      chk9 = false;
      chk10 = false;
      dumper_tilted = false;
    }

    // Update is called once per frame
    void Update()

    {
        // Rebuilt every frame from the slider, so the trolley's tilt follows the slider directly
        // with no smoothing.
        Dumper_Trolly.transform.localRotation = Quaternion.Euler(Dumper_Trolly.transform.rotation.x + dumper_slider.value, Dumper_Trolly.transform.rotation.y, Dumper_Trolly.transform.rotation.z);
        // Example: a slider value of -30 sets the latch because -30 <= -25, while -20 does not.
        // Moving back to -20 after -30 leaves the latch set.
        if (dumper_slider.value <= -25)
        {
            dumper_tilted = true;
        }
        // Runs after the latch is updated, so a tilt reached this frame can drop a stone in the
        // same frame.
        Stone_Activate();
    }


    /// <summary>
    /// Called every physics step while overlapping a trigger, and acts only on point-tagged
    /// colliders during level 9.
    /// </summary>
    void OnTriggerStay(Collider col)
    {

        Debug.Log("2121212121214554545454545");
        if (PlayerPrefs.GetInt("level_number") == 9)
        {
       Debug.Log("fhajdfhakjhfkjewueeuuuuuuuuuuuuu");
        if (col.gameObject.tag == "point" )
        {
            Debug.Log("lvl 9 pointr enter");
           // The player is frozen from the first call, long before the three-second wait ends.
           Player.GetComponent<Rigidbody>().isKinematic = true;
            Debug.Log("trigger stay function activated");
            // Inside a physics callback this adds the fixed step, so at a 0.02-second step it
            // takes roughly 150 calls to exceed 3.
            time += Time.deltaTime;
            if (time > 3)
            {
                // Swaps the driving camera for the crane camera and replaces the play panel with
                // the four crane sliders. These calls repeat on every later call, since time stays
                // above 3.
                Rcc_camera.SetActive(false);
                camera.SetActive(true);
                playpanel.SetActive(false);
                crane_slider1.SetActive(true);
                crane_slider2.SetActive(true);
                crane_slider3.SetActive(true);
                crane_slider4.SetActive(true);
                cube.SetActive(false);
            }
        }
        }
    }


    /// <summary>
    /// Has no level check. Each stop branch freezes the player, shows the hand and selects exactly
    /// one stop flag, and tags other than stop1 to stop10 change nothing.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "stop1")
        {
            Debug.Log("collider 1");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          // All ten flags are written so that a newly entered stop replaces the earlier selection
          // instead of adding to it.
          chk10 = false;
          chk9 = false;
          chk8= false;
          chk7 = false;
          chk6 = false;
          chk5 = false;
          chk1 = true;
          chk2 = false;
          chk3 = false;
          chk4 = false;
         cube1.SetActive(false);
        }
        else if (col.gameObject.tag == "stop2")
        {
            Debug.Log("collider 2");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          chk10 = false;
          chk9 = false;
          chk8= false;
          chk7 = false;
          chk6 = false;
          chk5 = false;
          chk1 = false;
          chk2 = true;
          chk3 = false;
          chk4 = false;
         cube2.SetActive(false);
        }
        else if (col.gameObject.tag == "stop3")
        {
            Debug.Log("collider 3");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          chk10 = false;
          chk9 = false;
          chk8= false;
          chk7 = false;
          chk6 = false;
          chk5 = false;
          chk1 = false;
          chk2 = false;
          chk3 =true;
          chk4 = false;
         cube3.SetActive(false);
        }
        else if (col.gameObject.tag == "stop4")
        {
            Debug.Log("collider 4");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          chk10 = false;
          chk9 = false;
          chk8= false;
          chk7 = false;
          chk6 = false;
          chk5 = false;
          chk1 = false;
          chk2 = false;
          chk3 = false;
          chk4 = true;
         cube4.SetActive(false);
        }
        else if (col.gameObject.tag == "stop5")
        {
            Debug.Log("collider 5");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          chk10 = false;
          chk9 = false;
          chk8= false;
          chk7 = false;
          chk6 = false;
          chk5 = true;
          chk1 = false;
          chk2 = false;
          chk3 = false;
          chk4 = false;
         cube5.SetActive(false);
        }
       else if (col.gameObject.tag == "stop6")
        {
            Debug.Log("collider 6");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          chk10 = false;
          chk9 = false;
          chk8= false;
          chk7 = false;
          chk6 = true;
          chk5 = false;
          chk1 = false;
          chk2 = false;
          chk3 = false;
          chk4 = false;
         cube6.SetActive(false);
        }
         else if (col.gameObject.tag == "stop7")
        {
            Debug.Log("collider 7");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          chk10 = false;
          chk9 = false;
          chk8= false;
          chk7 = true;
          chk6 = false;
          chk5 = false;
          chk1 = false;
          chk2 = false;
          chk3 = false;
          chk4 = false;
         cube7.SetActive(false);
        }
         else if (col.gameObject.tag == "stop8")
        {
            Debug.Log("collider 8");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          chk10 = false;
          chk9 = false;
          chk8= true;
          chk7 = false;
          chk6 = false;
          chk5 = false;
          chk1 = false;
          chk2 = false;
          chk3 = false;
          chk4 = false;
         cube8.SetActive(false);
        }
        else if (col.gameObject.tag == "stop9")
        {
            Debug.Log("collider 9");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          chk10 = false;
          chk9 = true;
          chk8= false;
          chk7 = false;
          chk6 = false;
          chk5 = false;
          chk1 = false;
          chk2 = false;
          chk3 = false;
          chk4 = false;
         cube9.SetActive(false);
        }
        else if (col.gameObject.tag == "stop10")
        {
            Debug.Log("collider 10");
            Player.GetComponent<Rigidbody>().isKinematic = true;
          hand.SetActive(true);
          chk10 = true;
          chk9 = false;
          chk8= false;
          chk7 = false;
          chk6 = false;
          chk5 = false;
          chk1 = false;
          chk2 = false;
          chk3 = false;
          chk4 = false;
         cube10.SetActive(false);
        }


    }

    /// <summary>
    /// Only on level 9, turns a set dumper_tilted into a drop at the selected stop. It shows that
    /// stop's stone, makes the player's rigidbody non-kinematic again, hides the hand and clears
    /// the latch.
    /// </summary>
    void Stone_Activate()
    {

        if (PlayerPrefs.GetInt("level_number") == 9)
        {


            // At most one branch fires per frame because every branch clears dumper_tilted.
            if (chk1 && (dumper_tilted == true))
            {
                ston1.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                // The chk flag stays set, so if the slider is still at -25 or below, Update sets
                // the latch again and this branch runs again next frame.
                dumper_tilted = false;
            }

            if (chk2 && (dumper_tilted == true))
            {
                ston2.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                dumper_tilted = false;
            }

            if (chk3 && (dumper_tilted == true))
            {
                ston3.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                dumper_tilted = false;
              // Stops 3, 5, 7, 9 and 10 also hide one of the objects one to five.
              one.SetActive(false);
            }
            if (chk4 && (dumper_tilted == true))
            {
                ston4.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                dumper_tilted = false;
            }

            if (chk5 && (dumper_tilted == true))
            {
                ston5.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                dumper_tilted = false;
               two.SetActive(false);
            }
            if (chk6 && (dumper_tilted == true))
            {
                stone6.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                dumper_tilted = false;
            }
            if (chk7 && (dumper_tilted == true))
            {
                stone7.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                dumper_tilted = false;
              three.SetActive(false);
            }
            if (chk8 && (dumper_tilted == true))
            {
                stone8.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                dumper_tilted = false;
            }
            if (chk9 && (dumper_tilted == true))
            {
                stone9.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                dumper_tilted = false;
              four.SetActive(false);
            }
            if (chk10 && (dumper_tilted == true))
            {
                stone10.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);
                dumper_tilted = false;
              five.SetActive(false);
            }





        }

    }



}

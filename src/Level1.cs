/*
 * Runs the stone-dumping task for level 1 and does nothing unless PlayerPrefs level_number is 1.
 * Staying in a "point" trigger for more than 3 seconds switches from Rcc_camera to the crane
 * camera and shows the crane sliders. Each stop1–stop5 trigger freezes the player, shows the hand
 * hint and raises its chk flag. Pulling dumper_slider to -25 or below then activates the matching
 * stone and releases the player. Update drives the dumper's tilt from the slider every frame and
 * then checks whether a stone should drop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Level1 : MonoBehaviour
{

    // for activate and deactivate object
    public GameObject Player;
    /// <summary>
    /// Rotated every frame from dumper_slider in Update.
    /// </summary>
    public GameObject Dumper_Trolly;
    /// <summary>
    /// ston1–ston5 start hidden and are activated one at a time by Stone_Activate.
    /// </summary>
    public GameObject ston1;
    public GameObject ston2;
    public GameObject ston3;
    public GameObject ston4;
    public GameObject ston5;

    // for Stop events on trigger
    public GameObject one;
    public GameObject two;
    public GameObject three;
    public GameObject four;
    public GameObject five;

    public GameObject cube;
    /// <summary>
    /// Shown while the player is held at a stop and hidden when its stone drops.
    /// </summary>
    public GameObject hand;

    public GameObject camera;
    public GameObject Rcc_camera;

    public GameObject crane_slider1;
    public GameObject crane_slider2;
    public GameObject crane_slider3;
    public GameObject crane_slider4;

    public GameObject trolly_slider;

    public GameObject playpanel;

    /// <summary>
    /// cube1–cube5 are hidden as soon as their stop trigger is entered.
    /// </summary>
    public GameObject cube1;
    public GameObject cube2;
    public GameObject cube3;
    public GameObject cube4;
    public GameObject cube5;

    public Slider dumper_slider;

    // chk is for checking the number
    bool chk1, chk2, chk3, chk4, chk5;
    /// <summary>
    /// Latched true when the slider reaches -25 and cleared only when a stone drops. A tilt made
    /// with no chk flag set stays latched, so the next stop entered drops its stone at once.
    /// </summary>
    bool dumper_tilted;
    /// <summary>
    /// Seconds accumulated inside the "point" trigger. Nothing shown resets it, so separate stays
    /// add up.
    /// </summary>
    float time;

    // Use this for initialization
    void Start()
    {
        // Sets normal speed whatever scale was in effect when the scene loaded.
        Time.timeScale = 1;
        chk1 = false;
        chk2 = false;
        chk3 = false;
        chk4 = false;
        chk5 = false;

        hand.SetActive(false);
        dumper_tilted = false;
        cube.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // rotation.x/y/z are quaternion components between -1 and 1, not angles, so the x angle is
        // almost entirely the slider value. A slider at -30 tilts the dumper about -30 degrees.
        Dumper_Trolly.transform.localRotation = Quaternion.Euler(Dumper_Trolly.transform.rotation.x + dumper_slider.value, Dumper_Trolly.transform.rotation.y, Dumper_Trolly.transform.rotation.z);

        // Example: a slider value of -24 does not latch and -25 does.
        if (dumper_slider.value <= -25)
        {
            dumper_tilted = true;
        }

        // Runs after the latch so a tilt acts in the same frame.
        Stone_Activate();
    }

    void OnTriggerStay(Collider col)
    {
        if (PlayerPrefs.GetInt("level_number") == 1)
        {
            if (col.gameObject.tag == "point")
            {
                // Making the body kinematic holds the car in place while it is inside the point
                // zone.
                Player.GetComponent<Rigidbody>().isKinematic = true;
                Debug.Log("trigger stay function activated");
                time = time + Time.deltaTime;
                // Checked every physics step once time passes 3, so the camera and slider switches
                // repeat while the car stays in the zone.
                if (time > 3)
                {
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

    // for demo trigger
    void OnTriggerEnter(Collider col)
    {
        if (PlayerPrefs.GetInt("level_number") == 1)
        {
            // Each stop raises its own flag and clears the lower ones, but higher flags stay set.
            // Entering stop3 with chk1 set leaves chk1 false and chk3 true.
            if (col.gameObject.tag == "stop1")
            {
                Debug.Log("collider 1");
                Player.GetComponent<Rigidbody>().isKinematic = true;
                hand.SetActive(true);

                chk1 = true;


                cube1.SetActive(false);

            }

            if (col.gameObject.tag == "stop2")
            {
                Debug.Log("collider 2");
                Player.GetComponent<Rigidbody>().isKinematic = true;
                hand.SetActive(true);

                chk2 = true;
                chk1 = false;

                cube2.SetActive(false);
            }
            if (col.gameObject.tag == "stop3")
            {
                Debug.Log("collider 3");
                Player.GetComponent<Rigidbody>().isKinematic = true;
                hand.SetActive(true);
                chk3 = true;
                chk1 = false;
                chk2 = false;

                cube3.SetActive(false);
            }
            if (col.gameObject.tag == "stop4")
            {
                Debug.Log("collider 4");
                Player.GetComponent<Rigidbody>().isKinematic = true;
                hand.SetActive(true);


                chk4 = true;
                chk1 = false;
                chk2 = false;
                chk3 = false;

                cube4.SetActive(false);
            }
            if (col.gameObject.tag == "stop5")
            {
                Debug.Log("collider 5");
                Player.GetComponent<Rigidbody>().isKinematic = true;
                hand.SetActive(true);


                chk5 = true;
                chk1 = false;
                chk2 = false;
                chk3 = false;
                chk4 = false;
                cube5.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Each branch clears dumper_tilted, so only one stone drops per slider push. A higher chk flag
    /// left set by a later stop wins.
    /// </summary>
    void Stone_Activate()
    {
        if (PlayerPrefs.GetInt("level_number") == 1)
        {
            if (chk1 == true && dumper_tilted == true)
            {
                ston1.SetActive(true);
                // Releases the car so it can drive to the next stop.
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);

                dumper_tilted = false;
                // Hides this stop's marker after its stone has dropped.
                one.SetActive(false);
            }
            if (chk2 == true && dumper_tilted == true)
            {
                ston2.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);


                dumper_tilted = false;

                two.SetActive(false);


            }
            if (chk3 == true && dumper_tilted == true)
            {
                ston3.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);

                dumper_tilted = false;

                three.SetActive(false);
            }
            if (chk4 == true && dumper_tilted == true)
            {
                ston4.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);

                dumper_tilted = false;

                four.SetActive(false);
            }
            if (chk5 == true && dumper_tilted == true)
            {
                ston5.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);

                dumper_tilted = false;

                five.SetActive(false);
            }
        }




    }
}

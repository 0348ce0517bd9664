/*
 * Runs the same stone-dumping sequence for level 5. The point-zone camera switch and the stone
 * drops only act when PlayerPrefs level_number is 5, but the stop1–stop5 triggers set their flags
 * whatever that key holds. A stop freezes the player and raises its chk flag. A slider tilt to -25
 * or less then drops the matching stone and frees the player. Unlike level 1, Start leaves hand
 * and cube in whatever state the scene sets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Level5 : MonoBehaviour
{

    // for activate and deactivate object
    public GameObject Player;
    /// <summary>
    /// Its local rotation follows dumper_slider every frame.
    /// </summary>
    public GameObject Dumper_Trolly;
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
    /// cube1–cube5 disappear when their stop is entered.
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
    /// Stays true from the moment the slider reaches -25 until a stone drops.
    /// </summary>
    bool dumper_tilted;
    /// <summary>
    /// Time spent in the point zone. It keeps its value after the car leaves, so separate stays add
    /// up.
    /// </summary>
    float time;

    // Use this for initialization
    void Start()
    {
        // Play starts at normal speed regardless of the scale left by the previous scene.
        Time.timeScale = 1;
        chk1 = false;
        chk2 = false;
        chk3 = false;
        chk4 = false;
        chk5 = false;
        dumper_tilted = false;

    }

    // Update is called once per frame
    void Update()
    {
        // The quaternion components added here are small, so the x angle roughly equals the slider
        // value: -40 gives about -40 degrees.
        Dumper_Trolly.transform.localRotation = Quaternion.Euler(Dumper_Trolly.transform.rotation.x + dumper_slider.value, Dumper_Trolly.transform.rotation.y, Dumper_Trolly.transform.rotation.z);

        if (dumper_slider.value <= -25)
        {
            dumper_tilted = true;
        }

        // Called after the tilt latch so a drop can happen in the same frame.
        Stone_Activate();
    }

    void OnTriggerStay(Collider col)
    {
        if (PlayerPrefs.GetInt("level_number") == 5)
        {
            if (col.gameObject.tag == "point")
            {
                // Holds the car still inside the point zone.
                Player.GetComponent<Rigidbody>().isKinematic = true;
                Debug.Log("trigger stay function activated");
                time = time + Time.deltaTime;
                // After 3 accumulated seconds the crane camera and sliders are shown; this repeats
                // every physics step while the car stays in the zone.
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

        // These checks do not look at level_number, so any stop tag touched sets the flags.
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

            // Raising a stop's flag clears only the lower ones: entering stop2 sets chk2 and
            // clears chk1.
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
    void Stone_Activate()
    {
        if (PlayerPrefs.GetInt("level_number") == 5)
        {
            // Stones are checked in order 1 to 5, and the first branch taken clears dumper_tilted,
            // so later branches are skipped for that tilt.
            if (chk1 == true && dumper_tilted == true)
            {
                ston1.SetActive(true);
                // The car is released to drive on to the next stop.
                Player.GetComponent<Rigidbody>().isKinematic = false;
                hand.SetActive(false);

                dumper_tilted = false;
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

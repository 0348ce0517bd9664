/*
 * Sets up the gameplay scene from the level chosen in the menu. Start reads SelectedLevel from
 * PlayerPrefs, enables that level's root object and one car, recolours that car's material for
 * some levels, sets the static Timer to 60, and places DestinationPoint above the level's
 * destination. Update counts Timer down. Below 11 s it shows a red two-decimal warning and plays a
 * warning clip once, and below 1 s it fails the level once. Timer and SelectedLevel are static and
 * shared with CarCollider, which reads SelectedLevel and raises Timer on completion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour
{
    AudioSource timerunningSource;


    public AudioClip[] GamePlaySpeek;
    bool IsTimesUp;
    bool IsWarningPlayed=false;
	/// <summary>
	/// Static, so it keeps its value across scene loads until Start sets it again.
	/// </summary>
	public static float Timer=0;


	public Text timerText;


    public GameObject levelfailedPanel;
    public GameObject LevelComplete;
    public GameObject stayTimer;
    public Transform DestinationPoint;
    Transform Destination;

    /// <summary>
    /// Read by CarCollider to record unlock progress.
    /// </summary>
    public static int SelectedLevel;
    public GameObject[] LevelArray;
    Vector3 pos;
    Transform CarsPostion;

    /// <summary>
    /// The car index does not follow the level number, and several levels reuse a car; for example
    /// Cars[1] serves levels 2, 5, 8 and 15.
    /// </summary>
    public GameObject[] Cars;
    /// <summary>
    /// Changing a material's color affects every renderer sharing it, so level 2 keeps whatever
    /// color Cars[1]'s material holds at the time.
    /// </summary>
    public Material[] CarMaterialcolor;

    // Use this for initialization
    void Start ()
	{

        // The marker is placed 4 units above the destination.
        pos = new Vector3(0, 4, 0);
        timerunningSource = GetComponent<AudioSource>();


            // A missing key reads as 0, which matches no branch: no level or car is enabled and
            // Timer keeps its previous static value.
            SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");

            // Level n enables LevelArray[n-1]; levels 1 to 17 need LevelArray to hold at least 17
            // entries and Cars at least 6.
            if (SelectedLevel == 1)
            {
                LevelArray[0].SetActive(true);
            Cars[0].SetActive(true);
            Timer = 60;
            }

            if (SelectedLevel == 2)
            {
                LevelArray[1].SetActive(true);
            Cars[1].SetActive(true);
            Timer = 60;
        }

            if (SelectedLevel == 3)
            {
                LevelArray[2].SetActive(true);
            Cars[3].SetActive(true);
            Timer = 60;
        }


            if (SelectedLevel == 4)
            {
                LevelArray[3].SetActive(true);
            Cars[2].SetActive(true);
            Timer = 60;
        }


            if (SelectedLevel == 5)
            {
                LevelArray[4].SetActive(true);
            Cars[1].SetActive(true);
            CarMaterialcolor[1].color = Color.black;

            Timer = 60;
        }

            if (SelectedLevel == 6)
            {
                LevelArray[5].SetActive(true);
            Cars[5].SetActive(true);

            Timer = 60;
        }


            if (SelectedLevel == 7)
            {
                LevelArray[6].SetActive(true);
            Cars[4].SetActive(true);

            Timer = 60;
        }

            if (SelectedLevel == 8)
            {
                LevelArray[7].SetActive(true);
            Cars[1].SetActive(true);
            CarMaterialcolor[1].color = Color.white;

            Timer = 60;
        }

            if (SelectedLevel == 9)
            {
                LevelArray[8].SetActive(true);
            Cars[0].SetActive(true);
            CarMaterialcolor[0].color = Color.black;


                Timer = 60;
            }

            if (SelectedLevel == 10)
            {
                LevelArray[9].SetActive(true);
            Cars[4].SetActive(true);

            CarMaterialcolor[4].color = Color.yellow;
           Timer = 60;
            }

            if (SelectedLevel == 11)
            {
                LevelArray[10].SetActive(true);
            Cars[2].SetActive(true);
            CarMaterialcolor[2].color = Color.blue;
            Timer = 60;
            }

            if (SelectedLevel == 12)
            {
                LevelArray[11].SetActive(true);
            Cars[5].SetActive(true);
            CarMaterialcolor[5].color = Color.grey;

            Timer = 60;
        }


            if (SelectedLevel == 13)
            {
                LevelArray[12].SetActive(true);
            Cars[3].SetActive(true);
            CarMaterialcolor[3].color = Color.green;

            Timer = 60;
        }


            if (SelectedLevel == 14)
            {
                LevelArray[13].SetActive(true);
            Cars[0].SetActive(true);
            CarMaterialcolor[0].color = Color.cyan;

            Timer = 60;
        }

            if (SelectedLevel == 15)
            {
                LevelArray[14].SetActive(true);
            Cars[1].SetActive(true);
            CarMaterialcolor[1].color = Color.grey;

            Timer = 60;
        }

            if (SelectedLevel == 16)
            {
                LevelArray[15].SetActive(true);
            Cars[3].SetActive(true);
            CarMaterialcolor[3].color = Color.black;

            Timer = 60;
        }

            if (SelectedLevel == 17)
            {
                LevelArray[16].SetActive(true);
            Cars[4].SetActive(true);
            CarMaterialcolor[4].color = Color.red;

            Timer = 60;
            }


            // FindGameObjectWithTag only returns active objects, so this finds the destination
            // inside the level just enabled.
            Destination = GameObject.FindGameObjectWithTag("DestinationTag").transform;
        DestinationPoint.gameObject.transform.position = Destination.transform.position + pos;

    }

	// Update is called once per frame
	void Update()
	{
		
		// Scaled time, so the countdown almost stops while the game is paused at near-zero scale.
		Timer -= Time.deltaTime;
		timerText.text = Timer.ToString("f0");
		// Below 11 seconds the display switches to two decimals in red, and the warning clip plays
		// once because of IsWarningPlayed.
		if (Timer < 11)
		{
			// Example: a Timer of 9.456 displays as "9.46" in red.
			timerText.text = Timer.ToString("f2");
			timerText.color = Color.red;
            if(IsWarningPlayed==false)
            {
                StartCoroutine(startAudioClip(GamePlaySpeek[0])) ;
                    IsWarningPlayed = true;
            }
                
		}
		// Example: at 0.8 the text reads "Timer's Up". IsTimesUp makes the clip, the panel and the
		// pause happen once, while stayTimer is hidden every frame.
		if (Timer < 1)
		{
			timerText.text = "Timer's Up";

            if(IsTimesUp==false)
			{
			StartCoroutine(startAudioClip(GamePlaySpeek[1]));
			// Removes the completion panel so it cannot be shown after time runs out.
			Destroy(LevelComplete);
			Time.timeScale =0.0001f;
			levelfailedPanel.SetActive(true);
                IsTimesUp = true;
			}
            stayTimer.SetActive(false);
        }
    }

    IEnumerator startAudioClip(AudioClip sound)//sounds
    {
        timerunningSource.clip = sound;
        timerunningSource.enabled = true;

        // Scaled wait, so the source stays enabled far longer when time is nearly stopped.
        yield return new WaitForSeconds(timerunningSource.clip.length);
        timerunningSource.enabled = false;
    }
}

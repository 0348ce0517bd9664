/*
 * Handles what happens to the player car during a level: obstacle hits, hitting a person, and
 * waiting inside the goal zone. A hit on a ColliderTag object marks one HitImages entry red until
 * a third hit fails the level. A PersonHit fails the level at once. Staying inside the
 * LevelCompletedTag trigger counts stayTimer down, and when it drops below 1 the level completes
 * and the unlock progress is saved. Sounds share one AudioSource through SoundMaster, and the
 * completion path writes the static LevelHandler.Timer so the level's countdown stops mattering.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class CarCollider : MonoBehaviour
{
    /// <summary>
    /// ITManager is moved to the car's position every frame in Update.
    /// </summary>
    public Transform ITManager;

    /// <summary>
    /// Seconds the car must stay in the goal trigger; OnTriggerExit sets it back to 5.
    /// </summary>
    public float stayTimer = 5f;

    /// <summary>
    /// Indexes used: 0 on completion, 1 on a counted hit, 2 on the failing hit, 3 on a person hit,
    /// so at least four clips are needed.
    /// </summary>
    public AudioClip[] soundclips;
    AudioSource soundMaster;

    public GameObject timertext;
    public GameObject staytime;

	public GameObject LevelCompleted;
	public GameObject LevelFailed;
	/// <summary>
	/// Read by SlowMotionCameraEffect after its wait to decide whether play resumes or stays nearly
	/// frozen.
	/// </summary>
	public bool crash = false;
    public int levelcounter;
    LevelHandler handler;
    public Text StayText;
	public GameObject CrashCamera;
	public Image[] HitImages;
	/// <summary>
	/// Number of counted hits so far; it also indexes HitImages, which therefore needs at least two
	/// entries.
	/// </summary>
	public int counter;
    Transform findTarget;
    public Transform Arrow;
    Transform CarTranformation;
	// Use this for initialization
	void Start ()
	{
        findTarget = GameObject.FindGameObjectWithTag("DestinationTag").transform;
        CarTranformation = GameObject.FindGameObjectWithTag("Player").transform;
        // Takes whatever LevelHandler.SelectedLevel holds when this runs; it is compared with
        // levelUnlocked on completion.
        levelcounter = LevelHandler.SelectedLevel;
        soundMaster = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        ITManager.transform.position = transform.position;
        Arrow.transform.LookAt (findTarget);
        soundMaster = GetComponent<AudioSource>();
    }

	 void OnCollisionEnter(Collision info)
    {
		if (info.gameObject.CompareTag ("ColliderTag")) 
		{
			// Example: the first and second hits (counter 0 and 1) turn HitImages[0] and [1] red;
			// the third hit finds counter at 2 and takes the fail branch.
			if(counter<2)
			{
			StartCoroutine (SlowMotionCameraEffect ());
			HitImages[counter].color = Color.red;
                StartCoroutine(SoundMaster(soundclips[1]));

                counter++;
			}

			else {

                timertext.SetActive(false);
                staytime.SetActive(false);

                LevelFailed.SetActive (true);
                    StartCoroutine(SoundMaster(soundclips[2]));
                    crash = true;
			StartCoroutine (SlowMotionCameraEffect ());
				

			}
		}

        else if(info.gameObject.CompareTag("PersonHit"))
        {
                timertext.SetActive(false);
                staytime.SetActive(false);
                LevelFailed.SetActive(true);
                    // A scale of 0.0001 effectively stops physics and any scaled waits.
                    Time.timeScale = 0.0001f;
                    StartCoroutine(SoundMaster(soundclips[3]));
         }

     
    }

	  void OnTriggerStay(Collider info)
    {

		if (info.tag=="LevelCompletedTag") 
		{
			StayText.gameObject.SetActive (true);

				// Inside physics callbacks Time.deltaTime gives the fixed step, so this counts
				// simulated seconds.
				stayTimer -= Time.deltaTime;
				// "f0" rounds to a whole number, so 4.6 shows as 5.
				StayText.text = stayTimer.ToString("f0");
			// Starting from 5, this is reached after about 4 seconds of continuous stay.
			if(stayTimer<1)
			{

				LevelCompleted.SetActive (true);
				staytime.SetActive (false);   
                // A large value keeps LevelHandler's Update away from its warning and time-up
                // thresholds after completion.
                LevelHandler.Timer = 100000f;
				timertext.SetActive (false);
				// Destroying the goal trigger stops further OnTriggerStay calls, so this block
				// runs once.
				Destroy(info.gameObject);
				Time.timeScale = 0.0001f;
                    StartCoroutine(SoundMaster(soundclips[0]));
                // Progress only ever increases: replaying a lower level leaves levelUnlocked
                // unchanged.
                if (PlayerPrefs.GetInt("levelUnlocked") < levelcounter)
                {
                    PlayerPrefs.SetInt("levelUnlocked", levelcounter);

                }
				}
			}
	}


     void OnTriggerExit(Collider info)
    {
		if (info.tag == "LevelCompletedTag") 
		{
			StayText.gameObject.SetActive (false);
			stayTimer = 5; 
		}
    }








   /// <summary>
   /// WaitForSeconds uses scaled time, so 0.75 s at a scale of 0.2 lasts about 3.75 real seconds.
   /// After a crash the game then stays paused behind the failed panel.
   /// </summary>
   IEnumerator SlowMotionCameraEffect()
    {
		CrashCamera.SetActive (true);
		Time.timeScale = 0.2f;
		yield return new WaitForSeconds(0.75f);
		Time.timeScale = crash ? 0.0001f : 1f;
		CrashCamera.SetActive (false);

    }


    IEnumerator SoundMaster(AudioClip sound)//sounds
    {
        // Every sound shares this source, so a new call replaces the current clip, and an earlier
        // call's wait can disable the source during the newer clip.
        soundMaster.clip = sound;
        soundMaster.enabled = true;

        yield return new WaitForSeconds(soundMaster.clip.length);
        soundMaster.enabled = false;
    }
}

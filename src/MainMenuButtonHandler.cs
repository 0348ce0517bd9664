/*
 * Moves the menu camera toward whichever target transform the buttons choose, and starts at the
 * level-selection view when GameHandler has set the static flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MainMenuButtonHandler : MonoBehaviour
{
	public Transform currentPos, LevelPostion;
	public float cameraSpeed = 0.1f;



    //level panel setup

    public static bool LevelSelectionPanel=false;

    public GameObject[] images;
	void  Start()
	{
        if(LevelSelectionPanel==true)
            currentPos = LevelPostion;

        // With levelUnlocked at 3, the lock images images[0] to [2] are destroyed; images must
        // hold at least that many entries.
        for(int a=0; a<PlayerPrefs.GetInt("levelUnlocked"); a++)
        {
            Destroy(images[a].gameObject);
        }
    }
	void Update()
	{
        // Moving a fixed fraction each frame eases in, and the speed depends on frame rate.
        transform.position = Vector3.Lerp(transform.position, currentPos.position, cameraSpeed);
        transform.rotation = Quaternion.Slerp(transform.rotation, currentPos.rotation, cameraSpeed);
    }

	public void MenuButtonHandler(Transform pos)
	{
        currentPos = pos;
    }

    public void QuitBtn()
    {
        Application.Quit();
    }

   





}

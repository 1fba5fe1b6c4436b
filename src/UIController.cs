/*
 * Handles in-game UI actions for a bus-driving scene: the horn, turn-indicator toggles with a
 * looping sound and vehicle lights, the pause, game-over and level-complete panels, and cycling
 * through four cameras. Indicator state lives in three int flags (0 off, 1 on), and each Play
 * method toggles its own flag. MiddleIndecatorPlay sets both side flags first and then calls the
 * side methods, so it drives both of them. Each panel is loaded from Resources and placed under
 * this object, and then an object tagged "Admob" is asked to show a Unity ad. Game over and level
 * complete also log the mission and level to Google Analytics when an analytics object exists.
 */
using UnityEngine;


public class UIController : MonoBehaviour {
    public GameObject[] CamPanel;
    /// <summary>
    /// Index of the next camera to switch to in CamSwitching, ranging from 0 to 3. It is static, so
    /// all instances share it, and Start resets it to 0.
    /// </summary>
    static int CamCounter;
    public AudioClip busHornClip;
    public AudioClip indecatorClip;
    /// <summary>
    /// 0 means off and 1 means on; only the matching Play method and MiddleIndecatorPlay change
    /// these.
    /// </summary>
    private int isLeftIndecatorActive;
    private int isRightIndecatorActive;
    private int isMiddleIndecatorActive;
    public GameObject vehicleParent;

    void Start()
    {
     CamCounter = 0;   
    }

    public void BusHornPlay() 
    {
        // PlayOneShot on this object's AudioSource does not interrupt a clip already playing on
        // that source.
        audio.PlayOneShot(busHornClip);
    }
    public void LeftIndecatorPlay()
    {
        if (isLeftIndecatorActive == 0)
        {
            isLeftIndecatorActive = 1;
            // The left indicator sound plays on the main camera's AudioSource, while the right one
            // uses this object's AudioSource, so each side can be stopped separately.
            PlayAudioClip(indecatorClip, true);
            vehicleParent.GetComponent<VehicleController>().leftLight(true);
        }
        else
        {
            isLeftIndecatorActive = 0;
            // Stops whatever the main camera's AudioSource is playing, not just the indicator
            // clip.
            Camera.main.audio.Stop();
            vehicleParent.GetComponent<VehicleController>().leftLight(false);
        }

    }

    public void RightIndecatorPlay()
    {

        if (isRightIndecatorActive == 0)
        {
            isRightIndecatorActive = 1;
            audio.loop = true;
            audio.clip = indecatorClip;
            audio.Play();
            vehicleParent.GetComponent<VehicleController>().rightLight(true);
        }
        else
        {
            isRightIndecatorActive = 0;
            audio.Stop();
            vehicleParent.GetComponent<VehicleController>().rightLight(false);
        }

    }

    public void MiddleIndecatorPlay()
    {

        if (isMiddleIndecatorActive == 0)
        {
            isMiddleIndecatorActive = 1;

            // Setting both side flags to 0 makes the two calls below switch both indicators on,
            // whatever their earlier state. For example, left on and right off both become 0, and
            // then both are turned on.
            isRightIndecatorActive = 0;
            isLeftIndecatorActive = 0;
            RightIndecatorPlay();
            LeftIndecatorPlay();
        }
        else
        {
            isMiddleIndecatorActive = 0;

            // Setting both flags to 1 makes the two calls below switch both indicators off.
            isRightIndecatorActive = 1;
            isLeftIndecatorActive = 1;
            RightIndecatorPlay();
            LeftIndecatorPlay();
        }

    }
    /// <summary>
    /// Setting clip replaces anything the main camera's AudioSource was playing before Play
    /// restarts it.
    /// </summary>
    void PlayAudioClip(AudioClip audioclip, bool looptype)
    {
        Camera.main.audio.loop = looptype;
        Camera.main.audio.clip = audioclip;
        Camera.main.audio.Play();

    }
    public void ShowPauseUI()
    {
        if (Constants.isSoundOn())
        {
            Singleton<Ref_Controller>.Instance.gameManager_Ref.audio.PlayOneShot(Singleton<Ref_Controller>.Instance.gameManager_Ref.clickClip, 1.0f);
        }

        // A time scale of 0 freezes time-scaled gameplay while the pause panel is open; the click
        // sound above plays only when Constants.isSoundOn is true.
        Time.timeScale = 0;
        GameObject LoadObj = Instantiate(Resources.Load("PauseUI")) as GameObject;
        // Placing the panel under this object and then resetting its local position to the origin
        // and its scale to 1 centres it at its prefab size.
        LoadObj.transform.parent = transform;
        LoadObj.transform.localPosition = new Vector3(0,0,0);
        LoadObj.transform.localScale = new Vector3 (1,1,1);

      
        // The ad object is found by the "Admob" tag and called by method name; when no tagged
        // object exists, no ad is shown.
        GameObject AddCtrlObj = GameObject.FindGameObjectWithTag("Admob");
        if (AddCtrlObj != null)
        {
            AddCtrlObj.SendMessage("ShowUnity");
        }
    }

    public void ShowGameOverUI()
    {
        GameObject LoadObj = Instantiate(Resources.Load("GameOver")) as GameObject;
        LoadObj.transform.parent = transform;
        LoadObj.transform.localPosition = new Vector3(0, 0, 0);
        LoadObj.transform.localScale = new Vector3(1, 1, 1);

        GameObject AddCtrlObj = GameObject.FindGameObjectWithTag("Admob");
        if (AddCtrlObj != null)
        {
            AddCtrlObj.SendMessage("ShowUnity");
        }
            GoogleAnalyticsV3 googleAnalytics = FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
        if (googleAnalytics != null)
        {
           // Screen and event names include SelectedMission and SelectedLevel from the
           // GameController singleton; this is skipped when no GoogleAnalyticsV3 object is found.
           googleAnalytics.LogScreen("Night Party Bus Driver Mission : " + Singleton<GameController>.Instance.SelectedMission + " Game Failed Level No : " +Singleton<GameController>.Instance.SelectedLevel);
           googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : " + Singleton<GameController>.Instance.SelectedMission + " Game Failed Level No : " +Singleton<GameController>.Instance.SelectedLevel)
                              .SetEventAction("Game Failed"));
        }

    }

    public void ShowLevelCompleteUI()
    {
        GameObject LoadObj = Instantiate(Resources.Load("LevelComplete")) as GameObject;
        LoadObj.transform.parent = transform;
        LoadObj.transform.localPosition = new Vector3(0, 0, 0);
        LoadObj.transform.localScale = new Vector3(1, 1, 1);


        GameObject AddCtrlObj = GameObject.FindGameObjectWithTag("Admob");
        if (AddCtrlObj != null)
        {
            AddCtrlObj.SendMessage("ShowUnity");
        }
            GoogleAnalyticsV3 googleAnalytics = FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
        if (googleAnalytics != null)
        {
           // Same logging as ShowGameOverUI, but with "Game Clear" in place of "Game Failed".
           googleAnalytics.LogScreen("Night Party Bus Driver Mission : " + Singleton<GameController>.Instance.SelectedMission + " Game Clear Level No : " + Singleton<GameController>.Instance.SelectedLevel);
           googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : " + Singleton<GameController>.Instance.SelectedMission + " Game Clear Level No : " +Singleton<GameController>.Instance.SelectedLevel)
                              .SetEventAction("Game Clear"));
        }
    }

    public void CamSwitching()
    {


        // A counter of 0 enables CamPanel[1], 1 enables [2], 2 enables [3] and 3 enables [0];
        // CamActive then moves the counter on.
        if (CamCounter == 0)
        {
            CamActive(false, true, false, false);

        }
        else if (CamCounter == 1)
        {

            CamActive(false, false, true, false);

        }
        else if (CamCounter == 2)
        {
            CamActive(false, false, false, true);

        }
        else if (CamCounter == 3)
        {

            CamActive(true, false, false, false);

        }

    }
    /// <summary>
    /// Needs CamPanel to hold at least four objects, each with a Camera, and enables only the
    /// cameras passed as true. The counter then wraps: at 2 it enables CamPanel[3] and becomes 3,
    /// and on the next press it enables CamPanel[0] and returns to 0.
    /// </summary>
    void CamActive(bool parent, bool val1, bool val2, bool val3)
    {
        CamPanel[0].GetComponent<Camera>().enabled = parent;
        CamPanel[1].GetComponent<Camera>().enabled = val1;
        CamPanel[2].GetComponent<Camera>().enabled = val2;
        CamPanel[3].GetComponent<Camera>().enabled = val3;

        if (CamCounter >= 3)
        {
            CamCounter = 0;
        }
        else
        {
            CamCounter = CamCounter + 1;
        }

    }
   
}

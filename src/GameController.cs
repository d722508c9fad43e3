/*
 * Runs a single level's session: it picks the level's time limit and level object, counts the
 * timer down, and ends the round through either the win path or the fail path. Awake reads the
 * current level from Game_Manager, and Update then drives the countdown, the red warning and the
 * timeout. OnComplete and OnFail stop the timer, stage their effects and menus in coroutines, and
 * finally freeze time. The menu buttons restore time scale and audio before a short delay and a
 * scene load. The flags gameFinished, timerPause and rotateCam are shared between Update and those
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Kept only when the current level is outside 1 to 10, because AssignTime leaves it untouched
    /// in that case.
    /// </summary>
    private float currentTime = 18f;

    public GameObject PauseMenu;
    public GameObject WinMenu;
    public GameObject WinMenu1;
    public GameObject FailedMenu;
    public List<GameObject> Levels;
    public bool gameFinished;
    public Text Timer;
    public GameObject RCCCam;
    public GameObject RCCCar;
    public bool timerPause;
    public GameObject explosionParticle;
    public Text LevelNo;
    private int min;
    private bool isPause;
    private WheelCollider[] wheels;
    public GameObject RateUsDialouge;

    public GameObject AudioCar;
    public void RotateCam()
    {
        Click();
        FindObjectOfType<FollowCamera>().CameraInc();
    }
    private void Awake()
    {
        LevelNo.text = "Level " + Game_Manager.Instance.currentLevel;
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        Time.timeScale = 1.0f;
        AssignTime();
        gameFinished = false;
        timerPause = false;
        ActivateLevel();
    }
    void Start()
    {
        StartCoroutine(SetCam());
    }
    private bool rotateCam;

    IEnumerator SetCam()
    {
        // Waits half a second before copying the car's rotation onto the camera.
        yield return new WaitForSeconds(0.5f);
        RCCCam.transform.rotation = RCCCar.transform.rotation;
    }
    public void ActivateLevel()
    {
        // Level N maps to Levels[N - 1]. A level beyond the list's count activates nothing.
        int lvl = Game_Manager.Instance.currentLevel - 1;
        if (lvl < Levels.Count)
        {
            Levels[lvl].SetActive(true);
        }
    }
    public int getTime()
    {
        // Rounds to the nearest whole second, so 14.6 is shown and reported as 15.
        return Mathf.RoundToInt(currentTime);
    }
    private bool enableTimerSound = true;
    void Update()
    {
        if (!gameFinished)
        {
            if (!timerPause)
            {
                // Time.deltaTime is zero while timeScale is 0, so the pause menu also freezes the
                // countdown.
                currentTime -= Time.deltaTime;
                Timer.text = "" + Mathf.RoundToInt(currentTime);
                if (currentTime <= 15 && currentTime > 0)
                {
                    if (Time.timeScale != 0)
                    {
                        Timer.color = Color.red;
                        // The flag makes sure the repeating tick is scheduled once, first after 1
                        // second and then every second. OnComplete and OnFail cancel it.
                        if (enableTimerSound)
                        {
                            enableTimerSound = false;
                            InvokeRepeating("TimerSound", 1, 1);
                        }
                    }
                }
            }
        }

        // This check sits outside the timerPause branch. Setting gameFinished makes OnFail run
        // only once.
        if (currentTime <= 0 && !gameFinished)
        {
            OnFail();
            gameFinished = true;
        }
        // rotateCam is set by Fail. The spin is 0.5 degrees per frame, and it continues after Fail
        // freezes time, since Update still runs at timeScale 0.
        if (rotateCam)
        {
            Rotate();
        }

        // Checked every frame, so a muted setting re-pauses the listener even after a button
        // unpauses it.
        if (!Game_Manager.Instance.volume)
        {
            AudioListener.pause = true;
        }
        ConsoliAds.Instance.HideBanner();
    }
    void TimerSound()
    {
        GameObject.Find("TimerSfx").GetComponent<AudioSource>().Play();
    }
    public void BtnPause()
    {
        StartCoroutine(Pause());
    }
    /// <summary>
    /// The 0.25 second wait runs at normal time scale, letting the click sound play before time is
    /// frozen. The ad is shown only while the stored remove-ads bool is false.
    /// </summary>
    IEnumerator Pause()
    {
        Click();
        StopBg();
        yield return new WaitForSeconds(0.25f);
        AudioListener.pause = true;
        PauseMenu.SetActive(true);
        Time.timeScale = 0;
        isPause = true;
        if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads",false))
        {
      ConsoliAds.Instance.ShowAd(2);
        }
    }
    public void BtnResume()
    {
        AudioListener.pause = false;
        PlayBg();
        Click();
        Time.timeScale = 1;
        isPause = false;
        PauseMenu.SetActive(false);
    }
    public void BtnMain()
    {
        // Time scale must be 1 before the coroutine starts, because WaitForSeconds uses scaled
        // time and would never finish while frozen.
        AudioListener.pause = false;
        Click();
        Time.timeScale = 1;
        StartCoroutine(Main());
    }
    IEnumerator Main()
    {
        yield return new WaitForSeconds(0.15f);
        // Loads the scene at build index 1.
        Application.LoadLevel(1);
    }
    public void BtnNext()
    {
        AudioListener.pause = false;
        Click();
        Time.timeScale = 1;
        StartCoroutine(Next());
    }
    IEnumerator Next()
    {
        Debug.Log("Next");
        yield return new WaitForSeconds(0.15f);
        // The level is advanced only while more levels remain, and the same scene is reloaded so
        // Awake picks up the new level. At the last level, for example level 10 with ten entries,
        // the game goes back to scene 1 instead.
        if (Game_Manager.Instance.currentLevel < Levels.Count)
        {
            Game_Manager.Instance.currentLevel++;
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            Application.LoadLevel(1);
        }
    }
    public void BtnReplay()
    {
        AudioListener.pause = false;
        Click();
        Time.timeScale = 1;
        StartCoroutine(Replay());
    }
    IEnumerator Replay()
    {
        yield return new WaitForSeconds(0.15f);
        Application.LoadLevel(Application.loadedLevel);
    }
    public void OnComplete()
    {
        // Setting timerPause first stops the countdown, so a win cannot also reach zero and
        // trigger OnFail.
        timerPause = true;
        StopPlaneSfx();
        FindObjectOfType<ParkingDistanceCalculator>().GameCompleted();

        StartCoroutine(Complete());
        CancelInvoke("TimerSound");
    }
    IEnumerator Complete()
    {
        Vector3 pos = FindObjectOfType<RCCCarControllerV2>().transform.position;

        // Places the effect 2 units above the car and 2 units back along world z.
        Vector3 newPos = new Vector3(pos.x, pos.y + 2, pos.z - 2);
        explosionParticle.transform.position = newPos;
        explosionParticle.transform.rotation = FindObjectOfType<RCCCarControllerV2>().transform.rotation;

        explosionParticle.SetActive(true);
        FindObjectOfType<RCCCarControllerV2>().canControl = false;
        StopBg();
        PlayLvlCom();
        yield return new WaitForSeconds(2.5f);
        gameFinished = true;
        // Levels below 10 show WinMenu and raise Unlocks to the next level, but never lower it.
        // Finishing level 4 with Unlocks at 3 stores 5, while Unlocks at 7 stays 7. Level 10 or
        // higher shows WinMenu1.
        if (Game_Manager.Instance.currentLevel < 10)
        {
            if(Game_Manager.Instance.currentLevel==3)
            {
                RateUsDialouge.SetActive(true);
            }

            WinMenu.SetActive(true);
            if (PlayerPrefs.GetInt("Unlocks") < Game_Manager.Instance.currentLevel + 1)
                PlayerPrefs.SetInt("Unlocks", Game_Manager.Instance.currentLevel + 1);
        }
        else
        {
            WinMenu1.SetActive(true);
        }
        FindObjectOfType<StarCountManager>().SetStars();
     if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads",false))
       {
      ConsoliAds.Instance.ShowAd(4);
        }
        yield return new WaitForSeconds(1.5f);
        // Time is frozen 1.5 seconds after the menus appear.
        Time.timeScale = 0.00f;
    }
    public void OnFail()
    {
        timerPause = true;
        CancelInvoke("TimerSound");
        StartCoroutine(Fail());
    }
    public  void StopPlaneSfx()
    {
        // Replaces the inspector value with the car found in the scene, then silences its "All
        // Audio Sources" child if that child exists.
        AudioCar = FindObjectOfType<RCCCarControllerV2>().gameObject;


        if(AudioCar.transform.FindChild("All Audio Sources")!=null )
        {
            AudioCar.transform.FindChild("All Audio Sources").gameObject.SetActive(false);
        }
      
    }

    void Rotate()
    {
        GameObject.Find("COM").transform.Rotate(0, 0.5f, 0);
    }
    IEnumerator Fail()
    {
        FindObjectOfType<RCCCarControllerV2>().canControl = false;
        CancelInvoke("TimerSound");
        // Parenting the camera to COM and disabling FollowCamera makes Rotate's spin of COM orbit
        // the camera around the car. This runs for 5 seconds before the failed menu appears.
        GameObject.Find("FollowCam").transform.parent = GameObject.Find("COM").transform;
        GameObject.Find("FollowCam").GetComponent<FollowCamera>().enabled = false;
        rotateCam = true;
        yield return new WaitForSeconds(5);
        StopPlaneSfx();
        StopBg();
        PlayFail();
        FailedMenu.SetActive(true);
        if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads", false))
        {
            ConsoliAds.Instance.ShowAd(3);
        }
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0.0f;
    }
    public List<GameObject> infoList;
    public GameObject infoBack;
    public void BtnInfoOK()
    {
        Time.timeScale = 1;
        PlayBg();
        infoBack.SetActive(false);
        // Uses the same level-to-index mapping as ActivateLevel. It closes the panel that showInfo
        // opened and resumes time scale.
        infoList[Game_Manager.Instance.currentLevel - 1].SetActive(false);
    }
    public void showInfo()
    {
        Click();
        StopBg();
        Time.timeScale = 0;
        infoBack.SetActive(true);
        infoList[Game_Manager.Instance.currentLevel - 1].SetActive(true);
    }

    public void Click()
    {
        // Each sound helper looks up its audio object by name on every call.
        GameObject.Find("ClickSfx").GetComponent<AudioSource>().Play();
    }
    public void PlayBg()
    {
        GameObject.Find("Bg").GetComponent<AudioSource>().Play();

    }
    public void StopBg()
    {
        GameObject.Find("Bg").GetComponent<AudioSource>().Stop();

    }
    public void PlayLvlCom()
    {
        GameObject.Find("LvlComSfx").GetComponent<AudioSource>().Play();

    }
    public void PlayFail()
    {
        GameObject.Find("LvlFailSfx").GetComponent<AudioSource>().Play();

    }


    private float startingTime;

    public void AssignTime()
    {
        // Sets the time limit for each level from 1 to 10. The result is also saved in
        // startingTime, so getStartingTime keeps the full limit while currentTime counts down.
        if (Game_Manager.Instance.currentLevel == 1)
            currentTime = 60f;
        else if (Game_Manager.Instance.currentLevel == 2)
            currentTime = 80f;
        else if (Game_Manager.Instance.currentLevel == 3)
            currentTime = 60f;
        else if (Game_Manager.Instance.currentLevel == 4)
            currentTime = 70f;
        else if (Game_Manager.Instance.currentLevel == 5)
            currentTime = 80f;
        else if (Game_Manager.Instance.currentLevel == 6)
            currentTime = 75f;
        else if (Game_Manager.Instance.currentLevel == 7)
            currentTime =140f;
        else if (Game_Manager.Instance.currentLevel == 8)
            currentTime = 150;
        else if (Game_Manager.Instance.currentLevel == 9)
            currentTime = 140;
        else if (Game_Manager.Instance.currentLevel == 10)
            currentTime = 145;
        startingTime = currentTime;
    }
    public int getStartingTime()
    {
        return Mathf.RoundToInt(startingTime);
    }
}

/*
 * Runs the play-scene HUD: Start resets the completion flags, finds the player and scene
 * controller, shows the kill target and starts the countdown from the scene's time limit. Until
 * the game is marked complete, Update handles the fire and missile keys, counts down the timer and
 * fires the first weapon at a fixed interval while fire is held. Winning records progress, fades
 * out and shows the level-complete prefab; running out of time shows a message and then the
 * game-over prefab the same way. It also switches between button and tilt steering and saves that
 * choice.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class UIManager : MonoBehaviour {

    //varients

    #region
    public GameObject[] PlayerList;

    public RCCCarCamera rccCarCamera;

    public Text TargetStatus_lbl;
    

    public Text timer_lbl;
    public Text cashCollect_lbl;
    bool IsGameStart;
    public GameObject pausePanel;
	[HideInInspector]
    public PlayerController  playerController;
    GameSceneController gameSceneController;


    public GameObject LevelComppleteUI_Prefab;
    public GameObject GameOverUI_Prefab;
    public GameObject UIParent;

    public int TotalCashEarn = 0;
    public int TotalTargetKill = 0;

    public GameObject coin_particle;
    public GameObject CoinEffectPos;

    public GameObject controlpanel;
    #endregion
    bool MotionBlurStatus = true;

    //ref
    #region
    public Scrollbar playerHealthSlider;
    public Text missileCount_txt;
    public Text EndingMsg_txt;

    WeaponLauncher[]  playerWeaponLauncher;
    #endregion

    bool isFire;
    float fireTimer;

    public float timerCounter = 0;
   
    void Start()
    {
        // Level 1 shows the control choice panel; ButtonsControl and TiltControl hide it again.
        if (Singleton<GameController>.Instance.SelectedLevel == 1 )
        {
            controlpanel.SetActive(true);

            print("Activ ku ni ho ra ha");
        }

        // Clears the flags a previous win left set, so Update runs and a later menu visit opens
        // normally.
        Singleton<GameController>.Instance.cameFromLevelCompleted = 0;
        Singleton<GameController>.Instance.isGameCompleted = false;
        playerController =  FindObjectOfType<PlayerController>();
        gameSceneController = FindObjectOfType<GameSceneController >();
        // Adding 0 only draws the label, e.g. "0/5" when the scene needs five kills.
        UITargetStatus(0);
        InitializeTimer();
        IsGameStart = true;
		playerWeaponLauncher = 	 FindObjectOfType<PlayerController>().weaponLauncher;
        MissileCountUI();
    }

    void Update()
    {
        // After a win no input or timer runs, so the countdown cannot end the game as well.
        if (Singleton<GameController>.Instance.isGameCompleted)
            return;

        if (Input.GetKeyDown(KeyCode.F))
        {
            FireBtn(true);
        }
        else if ( Input.GetKeyUp(KeyCode.F))
        {
            FireBtn(false);
        }

        if (Input.GetKey(KeyCode.G))
        {
           MissileBtn();
        }

        Timer();

        // While fire is held, weapon 0 shoots in the first frame where more than 0.22 s have
        // passed since the last shot; at 60 fps that is about every 14th frame.
        if (isFire && playerWeaponLauncher != null &&  Time.time - fireTimer > 0.22f)
        {
            GogaFire();
            fireTimer = Time.time;
        }

       
    }

    public void FireBtn(bool val)
    {
        isFire = val;

        if (val)
        {
            // Starting the timer at the press delays the first shot by 0.22 s rather than firing
            // at once.
            fireTimer = Time.time;
        }
    }

    public  void GogaFire()
    {
        playerWeaponLauncher[0].Shoot();
    }

    public void RefreshBtn()
    {
        // MotionBlurStatus guards the refresh: a press turns blur on for one second, and further
        // presses are ignored until Delay clears it.
        if (MotionBlurStatus)
        {
            playerController.RefreshClicked();
            rccCarCamera.GetComponent<MotionBlur>().enabled = true;
            MotionBlurStatus = false;
            Invoke("Delay", 1);
        }
    }

    void Delay()
    {
        rccCarCamera.GetComponent<MotionBlur>().enabled = false;
        MotionBlurStatus = true;
    }

    public void MissileBtn()
    {
        // Launcher 1 must be ready; it shoots only when the saved missile count is positive, and
        // the label is refreshed either way.
        if (playerWeaponLauncher[1].isFireMissile)
        {
            if (Constants.GetTotalMissile() > 0)
            {
                playerWeaponLauncher[1].Shoot();
            }
            MissileCountUI();
        }
    }

    void MissileCountUI()
    {


        missileCount_txt.text = Constants.GetTotalMissile().ToString();
    }


    public void CoinParticle()
    {
        GameObject obj = Instantiate(coin_particle);
        obj.transform.SetParent(CoinEffectPos.transform, false);
        Destroy(obj, 1.0f);
    }
    public void GameCompleted()
    {
        Singleton<GameController>.Instance.isGameCompleted = true;
        // Setting this to 1 makes the main menu open mission selection on return.
        Singleton<GameController>.Instance.cameFromLevelCompleted = 1;
        Singleton<GameController>.Instance.SetUnlockLevels();
        StartCoroutine(Fading(LevelComppleteUI_Prefab, 1));
		IntegrationManager.Instance.ShowVideoAds("Unity");
    }


    public void EndingMsg(string val)
    {
        EndingMsg_txt.gameObject.SetActive(true);
        EndingMsg_txt.text = val;
    }
    public void GameOver()
    {
        StartCoroutine(Fading(GameOverUI_Prefab, 1));
		IntegrationManager.Instance.ShowVideoAds("Unity");
    }

    public void ControlSwitchingBtnClicked()
    {
		// Toggles between buttons (0) and tilt (1); a saved steering choice (2) counts as non-zero
		// and switches to buttons.
		if (PlayerPrefs.GetInt("WhichCarControlSelect", 0) == 0)
		{
			PlayerPrefs.SetInt("WhichCarControlSelect", 1);
		}
		else
		{
			PlayerPrefs.SetInt("WhichCarControlSelect", 0);
		}
        ControlSwitching();
    }


    void ControlSwitching()
    {
        print("Control Switching call ");

        if (PlayerPrefs.GetInt("WhichCarControlSelect", 0) == 0)
        {
            ButtonsControl();
            
        }
        else {
            TiltControl();
        }
    }
    public void ButtonsControl()
    {
        // Buttons mode nearly zeroes the tilt multiplier, while tilt mode uses 2.0.
        playerController.gameObject.GetComponent<RCCCarControllerV2>().gyroTiltMultiplier = 0.01f;
        SetValues(false, false);
        PlayerPrefs.SetInt("WhichCarControlSelect", 0);

        if (Singleton<GameController>.Instance.SelectedLevel == 1)
        {
            controlpanel.SetActive(false);
            print("Buttons");

        }
    }
    public void TiltControl()
    {
        playerController.gameObject.GetComponent<RCCCarControllerV2>().gyroTiltMultiplier = 2.0f;
        SetValues(true, false);
        PlayerPrefs.SetInt("WhichCarControlSelect", 1);

        if (Singleton<GameController>.Instance.SelectedLevel == 1)
        {
            controlpanel.SetActive(false);
            print("Tilt");

        }
    }

    void SetValues(bool tilt, bool steering)
    {
        playerController.gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = tilt;
        playerController.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = steering;
    }


    IEnumerator Fading(GameObject objPrefab,int val)
    {
        // Only val 1 does anything; other values end the coroutine at once.
        if(val==1)
        { 
        // The car and player controllers are stopped before the fade, so the player cannot drive
        // during it.
        playerController.gameObject.GetComponent<RCCCarControllerV2>().enabled = false;
        playerController.enabled = false;
            yield return new WaitForSeconds(0);

        Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
        Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
        float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;

        // Time stops only after the fade, because WaitForSeconds counts scaled time and would
        // never finish at scale 0; BaseUI's buttons restore it.
        Time.timeScale = 0;
        GameObject obj = Instantiate(objPrefab);
        obj.transform.SetParent(UIParent.transform, false);
        }

    }


    public void UITargetStatus(int val)
    {
        TotalTargetKill += val;
        TargetStatus_lbl.text = TotalTargetKill.ToString() + "/" + gameSceneController.GetTotalTargetTokill().ToString();
    }

    public void UICollectCash()
    {
        cashCollect_lbl.text = TotalCashEarn.ToString();
        
    }

    void InitializeTimer()
    {
        timerCounter = gameSceneController.GetTotalTimeTokill();
    }

    void Timer()
    {
        if (IsGameStart == false)
            return;
        
        // Once the count reaches 0 or below, the flag drops, so DelayGameOver runs only once.
        timerCounter -= Time.deltaTime;

        if (timerCounter <= 0)
        {
            IsGameStart = false;
            DelayGameOver();
        }
        // Convert.ToInt16 rounds to the nearest whole number, so 12.6 s shows as 13.
        timer_lbl.text = Convert.ToInt16(timerCounter).ToString();
    }

    public void DelayGameOver()
    {
        EndingMsg_txt.enabled = true;
        EndingMsg_txt.text = "You Are failed to complete this misison";


        // The message stays up for 2 s before GameOver starts the fade.
        Invoke("GameOver", 2f);
    }

	#region PauseBtnFun
	public void PauseBtnPressed()
	{
		
		
		// At scale 0, deltaTime is 0, so the countdown stalls until something sets the scale back
		// to 1, as BaseUI's buttons do.
		Time.timeScale = 0.0f;
		pausePanel.SetActive(true);
		IntegrationManager.Instance.ShowVideoAds("Unity");
		
		if(IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.LogEvent("Pause  Button,Click,True");
		}
	}


	#endregion


	#region AdsCalling

	public void AdsCalling()
	{
		
		if(IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.ShowStaticAd("Heyzap");
			
		}
	}
	#endregion
}

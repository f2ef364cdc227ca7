/*
 * Starts the game: Awake sets up MyF and ZPlayerPrefs, fixes frame rate, time scale and screen
 * sleep, marks desktop platforms and starts a background internet check. It then gathers the
 * managers, GameManager from a named GameObject and the rest from this same GameObject, and gives
 * most of them a RootLink back to this component so they reach each other through it. Pause and
 * slow motion share Time.timeScale and both restore it to fGameSpeed. FrameRateReading turns
 * per-frame deltas into a frames-per-second text.
 */
using UnityEngine;
using System.Collections;


public class Root : MonoBehaviour {
    [System.NonSerialized]
    public Transform tMyTransform;
    [System.NonSerialized]   
    public float fGameSpeed = 1;
    [System.NonSerialized]
    public GameManager GameManagerLink;
    [System.NonSerialized]
    public SceneManager SceneManagerLink;
    [System.NonSerialized]
    public PoolingManger PoolingMangerLink;
    [System.NonSerialized]
    public CameraMgr CameraMgrLink;
    [System.NonSerialized]
    public MovementManager MovementManagerLink;
    [System.NonSerialized]
    public SavedDataManager SavedDataManagerLink;
	[System.NonSerialized]
	public InputControlMgr InputControlMgrLink;
	[System.NonSerialized]
	public PlaySoundSource PlaySoundSourceLink;
    [System.NonSerialized]
    public GuiButtonManager GuiButtonManagerLink;
    [System.NonSerialized]
    public AnimateSpaceItemsLink AnimateSpaceItems;
    [System.NonSerialized]
    public AdvertManager AdvertManagerLink;
    [System.NonSerialized]
    public GoogleSManager GoogleSManagerLink;
    [System.NonSerialized]
    public IAP InUnityAppPMgrLink;
    [System.NonSerialized]
    public bool bisInternet;

    public bool bIsPaused;
    public bool bisSlowYo;

    private float updateInterval = 0.5f;
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft = 0.5f; // Left time for current interval
    private string FPSString;

	// Use this for initialization
	void Awake () {
        tMyTransform = transform;
        MyF.Start();
        // ZPlayerPrefs is set up before any manager is looked up or linked.
        ZPlayerPrefs.Initialize("PREFS_PASSWORD_PLACEHOLDER", "PREFS_SALT_PLACEHOLDER");
        StartCoroutine(CheckInternet());
        QualitySettings.vSyncCount = 1;
        Application.targetFrameRate = 60;
        Time.timeScale = fGameSpeed;
        // -1 is the never-sleep setting, so the screen stays on while the game runs.
        Screen.sleepTimeout = -1;
        // Only editors and Windows or macOS players count as PC; every other platform sets bOnPC
        // to false.
        if (Application.platform == RuntimePlatform.WindowsEditor ||
        Application.platform == RuntimePlatform.OSXEditor ||
        Application.platform == RuntimePlatform.WindowsPlayer ||
        Application.platform == RuntimePlatform.OSXPlayer)
        {
            MyF.bOnPC = true;
        }
        else
        {
            MyF.bOnPC = false;
        }


        // This manager is found by GameObject name in the scene, while every later one is read
        // from this same GameObject.
        GameManagerLink = GameObject.Find(MyF.sGameManagerScriptGO).GetComponent<GameManager>();
        if (GameManagerLink == null)
        {
            Debug.Log("GameManagerLink Not-Found:");
        }
        else
        {
            GameManagerLink.RootLink = this;
        }
        SceneManagerLink = GetComponent<SceneManager>();
        if (SceneManagerLink == null)
        {
            Debug.Log("SceneManagerLink Not-Found:");
        }
        else
        {
            SceneManagerLink.RootLink = this;
        }
        PoolingMangerLink = GetComponent<PoolingManger>();
        if (PoolingMangerLink == null)
        {
            Debug.Log("PoolingMangerLink Not-Found:");
        }
        else
        {
            PoolingMangerLink.RootLink = this;
        }
        CameraMgrLink = GetComponent<CameraMgr>();
        if (CameraMgrLink == null)
        {
            Debug.Log("CameraMgrLink Not-Found:");
        }
        else
        {
            CameraMgrLink.RootLink = this;
        }
        MovementManagerLink = GetComponent<MovementManager>();
        if (MovementManagerLink == null)
        {
            Debug.Log("MovementManagerLink Not-Found:");
        }
        else
        {
            MovementManagerLink.RootLink = this;
        }
        // Missing managers are only logged and their link stays null; SavedDataManager,
        // InputControlMgr, PlaySoundSource and AdvertManager also get no RootLink.
        SavedDataManagerLink = GetComponent<SavedDataManager>();
        if (SavedDataManagerLink == null)
        {
            Debug.Log("SavedDataManagerLink Not-Found:");
        }
		InputControlMgrLink = GetComponent<InputControlMgr>();
		if(InputControlMgrLink == null)
		{
			Debug.Log("InputControlMgrLink Not-Found:");
		}
		PlaySoundSourceLink = GetComponent<PlaySoundSource>();
		if(PlaySoundSourceLink == null)
		{
			Debug.Log("PlaySoundSourceLink Not-Found:");
		}
        GuiButtonManagerLink = GetComponent<GuiButtonManager>();
        if (GuiButtonManagerLink == null)
        {
            Debug.Log("GuiButtonManager Not-Found:");
        }
        else
        {
            GuiButtonManagerLink.RootLink = this;
        }
        AnimateSpaceItems = GetComponent<AnimateSpaceItemsLink>();
        if (AnimateSpaceItems == null)
        {
            Debug.Log("AnimateSpaceItems Not-Found:");
        }
        else
        {
            AnimateSpaceItems.RootLink = this;
        }
        AdvertManagerLink = GetComponent<AdvertManager>();
        if (AdvertManagerLink == null)
        {
            Debug.Log("AdvertManagerLink Not-Found:");
        }
        GoogleSManagerLink = GetComponent<GoogleSManager>();
        if (GoogleSManagerLink == null)
        {
            Debug.Log("GoogleSManagerLink Not-Found:");
        }
        else
        {
            GoogleSManagerLink.RootLink = this;
        }
        InUnityAppPMgrLink = GetComponent<IAP>();
        if (InUnityAppPMgrLink == null)
        {
            Debug.Log("InUnityAppPMgrLink Not-Found:");
        }
        else
        {
            InUnityAppPMgrLink.RootLink = this;
        }
	}



    //Pause
    public void ForcePause()
    {
        
        if (!bIsPaused)
        {
            // The flag is only set here, never cleared, and the scale drops to 0 either way, so
            // repeated calls leave the game paused.
            bIsPaused = !bIsPaused;
        }
        else
        {
          
        }

        Time.timeScale = 0;
       
    }
    public bool isTogglePaused()
    {
        return bIsPaused;
    }
    public void TogglePause()
    {
        if (!bIsPaused)
        {
            Time.timeScale = 0;
        }
        else
        {
            // Resuming restores fGameSpeed, not the previous scale, so slow motion running at
            // pause time ends here while bisSlowYo stays true.
            Time.timeScale = fGameSpeed;
        }
        bIsPaused = !bIsPaused;
    }

    public void ResetPause()
    {
        if (bIsPaused == true)
        {
            bIsPaused = !bIsPaused;
        }

        // Calling this when not paused still resets the scale to fGameSpeed.
        Time.timeScale = fGameSpeed;
    }

    //slow mo
    public void InitiateSlowMoYo()
    {
        if (!bisSlowYo)
        {
            // Switches between a tenth of normal speed and fGameSpeed; the flag tracks which one
            // is on.
            Time.timeScale = .1f;
        }
        else
        {
            Time.timeScale = fGameSpeed;
        }
        
        bisSlowYo = !bisSlowYo;
    }
    public void CallSlowMoCo(float wait)
    {
        StartCoroutine(SlowMoCo(wait));
    }
    
    IEnumerator SlowMoCo(float wait)
    {
        if (!bisSlowYo)
        {
            InitiateSlowMoYo();
        }
        // WaitForSeconds counts scaled time, so at a 0.1 scale a wait of 1 lasts about 10 real
        // seconds, and at scale 0 the wait does not advance.
        yield return new WaitForSeconds(wait);
        // A second coroutine started while slow motion was on changes nothing at its start, and
        // whichever finishes first turns slow motion off for both.
        if (bisSlowYo)
        {
            InitiateSlowMoYo();
        }

        yield return null;
    }

    IEnumerator CheckInternet()
    {
        // The check runs once from Awake, and bisInternet stays false until the request finishes.
        WWW internet = new WWW("www.google.com");
        yield return internet;
        // The request decides, whatever the device reports: a failed one means no internet.
        bisInternet = internet.error == null;
        internet.Dispose();
    }

    public string FrameRateReading()
    {
        // Each call counts as one frame, so the reading holds only when called once per frame; the
        // interval runs on scaled time, so at a 0.1 scale it takes about 5 real seconds.
        timeleft -= Time.deltaTime;
        // deltaTime is scaled, so timeScale over deltaTime is the real frames per second. A paused
        // frame (deltaTime 0) is skipped, as 0 / 0 would make the reading NaN.
        if (Time.deltaTime > 0f)
        {
            accum += Time.timeScale / Time.deltaTime;
            ++frames;
        }

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            FPSString = string.Empty + (accum / frames).ToString("f2");

            // Example: 30 frames with deltaTime 1/60 at scale 1 add 60 each, so accum is 1800 and
            // the text reads 60.00; frames is at least 1 here, since timeleft only drops on frames
            // that are counted.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }

        // Until the first interval ends, this returns null.
        return FPSString;
    }
}

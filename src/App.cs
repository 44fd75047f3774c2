/*
 * Persistent singleton that keeps the selected package and level indexes as static state and
 * routes every scene load through LoadLevel. LoadLevel checks the index against the current
 * package: fake levels and unpurchased levels past the demo count send the player back to the main
 * menu with a flag set, and other levels load their scene by name. ReloadLevel and LoadNextLevel
 * both go through LoadLevel. On start and on regaining focus it asks the Android billing wrapper
 * whether the package was bought and unlocks it if so.
 */
using System;
using System.Collections;
using UnityEngine;

public class App : MonoBehaviour
{

  	private const string openFeintAppName = "Trial Xtreme 2"; 
	private const string openFeintKey = "YOUR_OPENFEINT_KEY"; 
	private const string openFeintSecret = "YOUR_OPENFEINT_SECRET"; 
	private const string openFeintId = "YOUR_OPENFEINT_APP_ID";
	
	private const string openFeintLeaderboard  ="YOUR_OPENFEINT_LEADERBOARD_ID";
	
	public static int numberOfDeath = 0;
    /// <summary>
    /// Reset to zero by every LoadLevel call except one made through ReloadLevel, so deaths
    /// accumulate across retries of the same level.
    /// </summary>
    public static int numberOfDeathInLevel = 0; 
	
	/// <summary>
	/// Set only by ReloadLevel and cleared by the next LoadLevel, so it holds for exactly one load.
	/// </summary>
	private static bool reLoadLevel = false;
	
	public static App _sharedApp;
	public static App SharedApp
	{
		get {
			// Instantiating the App resource prefab runs Awake on the copy, which assigns
			// _sharedApp before the getter returns it.
			if (!_sharedApp) {
                Instantiate(Resources.Load("App", typeof(App)));
			}
			return _sharedApp;
		}
	}
	
    public static bool showCallForAction = false;
    public static bool showPurchase = false;
    
    /// <summary>
    /// Index into ProductInfo.Instance.packages; CurrentPackage treats -1 as no package.
    /// </summary>
    private static int currentPackage;
    /// <summary>
    /// LoadMainMenu sets this to -1, after which CurrentLevel is null and LoadNextLevel does
    /// nothing.
    /// </summary>
    private static int currentLevel;
    
    public static int CurrentPackageIndex
    {
        get{return currentPackage;}
        set{currentPackage = value;}
    }
    
    public static int CurrentLevelIndex
    {
        get{return currentLevel;}
        set{currentLevel = value;}
    }
    
    public static PackageInfo CurrentPackage
    {
        get
        {
            if (currentPackage != -1)
                return ProductInfo.Instance.packages[currentPackage];
            return null;
        }
    }
    
    public static LevelInfo CurrentLevel
    {
        get
        {
            if (CurrentPackage != null && currentLevel != -1)
                return CurrentPackage.levels[currentLevel];
            return null;
        }
    }
    
    public static void LoadMainMenu()
    {
        currentLevel = -1;
        Application.LoadLevel(ProductInfo.Instance.mainScene);
        GoogleAnalytics.pageView("/MainMenu");
    }
    
    /// <summary>
    /// currentLevel is assigned before the checks, and the menu branches then reset it to -1.
    /// Example: in an unpurchased package with demoLevelCount 3, index 3 sets showPurchase and
    /// returns to the menu, while index 2 loads the scene named by levels[2]. An index equal to
    /// levels.Length, which LoadNextLevel produces after the final level, sets showCallForAction.
    /// </summary>
    public static void LoadLevel(int index)
    {
    	GC.Collect();
        print("Load level "+index);
        if ((index >= 0) && (CurrentPackage != null) && (index < CurrentPackage.levels.Length))
        {
			currentLevel = index;
            if (CurrentLevel.IsFake())
            {
                showCallForAction = true;
                LoadMainMenu();
			}else if (!CurrentPackage.Purchased && (index >= CurrentPackage.demoLevelCount))
            {
				showPurchase = true;
                LoadMainMenu(); 
            }else
            {
                if(!reLoadLevel){
                    numberOfDeathInLevel = 0;
				}
                reLoadLevel = false;
				// Analytics labels are one-based, so index 0 is reported as level 1.
				GoogleAnalytics.trackEvent("start level "+(currentLevel+1), "0");
				GoogleAnalytics.pageView("/Level"+(currentLevel+1));
                Application.LoadLevel(CurrentLevel.name);
            }
        }else
        {
            // With no package selected the request just returns to the menu.
            if (CurrentPackage != null && index >= CurrentPackage.levels.Length)
                showCallForAction = true;
            LoadMainMenu();
        }
        GC.Collect();
    }
    
    public static void ReloadLevel()
    {
        // Must be set before LoadLevel runs so that call keeps numberOfDeathInLevel.
        reLoadLevel = true;
        LoadLevel(currentLevel);
    }
    
    public static void LoadNextLevel()
    {
        if (currentLevel != -1)
            LoadLevel(currentLevel + 1);
    }
    
    public void FinishCurrentLevel(int points, float time, int bonusCount, int takedBonusCount)
    {
        if (CurrentPackage != null && CurrentLevel != null)
        {
            CurrentLevel.Pass(time, points, bonusCount,takedBonusCount);
            // PassedLevel keeps the highest finished index, so replaying an earlier level never
            // lowers it.
            CurrentPackage.PassedLevel = Mathf.Max(CurrentPackage.PassedLevel, CurrentLevelIndex);
			
			print ("All scores = "+CalculateScores ());
			GoogleAnalytics.trackEvent("Finish Level "+(CurrentLevelIndex+1), (int) time+"");
        }
    }
    
    /// <summary>
    /// Sums Points over every level of every package, not just the current one.
    /// </summary>
    public static int CalculateScores()
    {
        int scores = 0;
        foreach (PackageInfo packageInfo in ProductInfo.Instance.packages)
        {
            foreach (LevelInfo levelInfo in packageInfo.levels)
            {
                scores += levelInfo.Points;
            }
        }
        return scores;
    }
	
	/// <summary>
	/// Only sets the global shader LOD: a 1280-wide, 160 dpi screen gets 200, while a 2048-wide,
	/// 320 dpi screen or any screen under 1024 wide gets 500.
	/// </summary>
	public IEnumerator checkFps(){
			int shaderLOD = 500;
			if(Screen.width >= 1024 && Screen.dpi < 300){
				print("shoderLOD 100");
				shaderLOD = 200;
			}
		print (Screen.width);
		Shader.globalMaximumLOD = shaderLOD;
		yield return null;
	}
	
	protected void Awake ()
	{
		// The first instance becomes the shared one and survives scene loads; any later copy
		// destroys its own GameObject, and only the first initialises billing and sets isCMInit.
		if (_sharedApp == null) {
			_sharedApp = this;
        	DontDestroyOnLoad(this);
			CmBillingAndroid.Instance.InitializeApp(Strings.Get("GameName"), Strings.Get("GameName2"), "010-55500000");
			isCMInit = true;
		} else
			Destroy (gameObject);
		
	}

    // Use this for initialization
    protected void Start()
    {
    	useGUILayout = false;
        GoogleAnalytics.init();

		StartCoroutine (checkFps ());
        
        Screen.sleepTimeout = 180;
        Application.targetFrameRate = 60;
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        GoogleAnalytics.pageView("/MainMenu");
		// Both branches call NeedUpdate on Effects and Music so the new preference values are
		// reapplied.
		if(CmBillingAndroid.Instance.IsMusicEnabled()){
			UserPrefs.Effects = true;
            UserPrefs.MusicEnabled = true;
            Effects.NeedUpdate();
            Music.NeedUpdate();
		}else{
			UserPrefs.Effects = false;
            UserPrefs.MusicEnabled = false;
            Effects.NeedUpdate();
            Music.NeedUpdate();
		}
				// Reads CurrentPackage directly, so a package must be selected when Start runs.
				if(!App.CurrentPackage.Purchased && isCMInit){
					if(CmBillingAndroid.Instance.GetActivateFlag("000")){
						App.CurrentPackage.Purchased = true;
						App.CurrentPackage.PassedLevel = 12;
					}
				}
    }
    
    // Update is called once per frame
    protected void Update()
    {
        // Forces a collection every 33rd frame, about twice a second at the 60 fps target set in
        // Start.
        if (Time.frameCount % 33 == 0)
            GC.Collect();
    }
    
    public static bool isCMInit = false;
	protected void OnApplicationPause(bool pause)
    {
	}
	
    protected void OnApplicationFocus(bool focus)
    {

		if(focus){
        	print("in focus MainScene");
			if(!App.CurrentPackage.Purchased && isCMInit){
				// A result of 1 unlocks the package exactly as the activation check in Start does;
				// the other codes are only logged.
				if(CmBillingAndroid.Instance.GetBillingResult("000") == 1){
					App.CurrentPackage.Purchased = true;
					App.CurrentPackage.PassedLevel = 12;
					print("Focus BillingResult is SUCCESS");
				}else if(CmBillingAndroid.Instance.GetBillingResult("000") == 2){
					print("Focus BillingResult is FAILED");
				}else if(CmBillingAndroid.Instance.GetBillingResult("000") == 3){
					print("Focus BillingResult is CANCELED");
				}else if(CmBillingAndroid.Instance.GetBillingResult("000") == 0){
					print("Focus BillingResult is NONE");
				}
			}
		}
	}
	
	protected void OnApplicationQuit()
	{
		// Writes pending PlayerPrefs changes to disk before the application exits.
		PlayerPrefs.Save();
	}
}

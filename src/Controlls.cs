/*
 * Runs one play session of a ten-level ship, boat and crane game from a single scene, reading and
 * writing the level number and the status flags kept on GameManager.Instance. Start uses that
 * level number as an index (level minus one) into LevelsArry, loadingPointArry and
 * enableContainerOnStartObj. From it Start picks which objects, camera target and control panel
 * are live. Each frame Update checks the failure flags and the countdown, then starts
 * LevelProgress and, while checkLoadingStatus holds, Parking_To_LoadContainer_Method. Both fill a
 * progress bar while the ship or boat stays inside a zone, and they act once the summed bar value
 * reaches 18. Winning or failing goes through gameWin or gameOver to showDialog, whose scale tween
 * ends by calling stopEnvironment; the dialog buttons then resume, replay, advance or leave.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable] 
public class Controlls : MonoBehaviour {
	private int val;
	public bool isAccelEnabled;
	public bool isBreakEnabled;
	public bool isDriveEnabled;
	/// <summary>
	/// Three cameras that SetCurrentCamera switches through their camera components. This is a
	/// separate array from cameraArry, which Start and the loading steps switch by turning whole
	/// GameObjects on and off.
	/// </summary>
	public GameObject[] cameraArray;
	private int randomPatch;
	private int showSettings;
	private GameObject dialogBox;
	private GameObject gameOverText;
	private GameObject winText;
	private GameObject pauseText;
	private GameObject nextLevelBtn;
	private GameObject resumeBtnObj;
	private GameObject gameStop;
	private GameObject frontWheel;
	private GameObject LiftCar;
	
	private GameObject helpDialog1;
	private GameObject helpScreen;
	private GameObject level;
	private GameObject Car1onTrailer;
	private GameObject Car2onTrailer;
	private GameObject timerObject;
	
	private GameObject ManualControlls;
	public GameObject parentObject;
	/// <summary>
	/// One finish-point object per level, indexed by level minus one. enableLevels and
	/// HideLevels_OnStart loop over exactly 10 entries, so the array must hold at least 10.
	/// </summary>
	public GameObject[] LevelsArry;
	
	private bool speedZero;
	/// <summary>
	/// Time.timeSinceLevelLoad at the moment Start began the countdown; the timer in Update
	/// measures elapsed time from this value.
	/// </summary>
	private float initialTime;
	private float saveInitialTime;
	/// <summary>
	/// Countdown length in seconds. Start assigns 250 and nothing else in this class assigns it;
	/// Update's timer and showDialog's star rating read it.
	/// </summary>
	private float lapTime;
	private float seconds;
	private float fraction;
	private bool gameNext;
	private bool isFuelReserve;
	private string gameStatus;
	private GameObject mainCamera;
	private GameObject animCamera;
	private GameObject PlayerObj;
	private GameObject IceBlock;
	private GameObject IceBlockOnVeh;
	
	private int isFirstTime;
	private float childs;
	
	private bool cameraFirst;
	private bool first;
	private bool pic;
	public GameObject DestinationCamera;
	public GameObject MainCamera;
	public GameObject camera2d;
	
	private bool pressedLeft;
	private bool pressedRight;
	private bool loadedCar;
	public GameObject MapCam;
	
	/// <summary>
	/// Set by gameWin and included in isGamePaused, so after a win the guarded control handlers
	/// stop responding.
	/// </summary>
	private bool GameWinStatus;
	
	private GameObject Lifter;
	private bool lifterUpBool;
	private bool lifterDownBool;
	
	private GameObject carOnCamera;
	private GameObject finishOnCamera;
	public GameObject camD;
	public GameObject shipPlayer;
	/// <summary>
	/// Lets gameWin run once per scene load. LevelProgress is started every frame and can reach
	/// gameWin again on later frames while the vehicle is still in the finish zone.
	/// </summary>
	private bool checkGameStatus;
	/// <summary>
	/// While true, Update starts Parking_To_LoadContainer_Method every frame. The loading branches
	/// for levels 2, 3 and 5 to 10 clear it once loading completes; the level 4 branch does not.
	/// </summary>
	private bool checkLoadingStatus;
	
	/// <summary>
	/// Parking zone per level, indexed by level minus one. Whether its collider bounds contain the
	/// vehicle's position decides whether the vehicle counts as parked.
	/// </summary>
	public GameObject[] loadingPointArry;
	public GameObject shipControlls;
	public GameObject craneControlls;
	public GameObject[] cameraArry;
	public GameObject[] containerGameObject;
	public GameObject craneGameObj;
	public GameObject craneControllsLevel5;
	
	public GameObject boatPlayerObject;
	/// <summary>
	/// Containers delivered so far on levels 9 and 10, which need 2 and 4 deliveries respectively
	/// before gameWin.
	/// </summary>
	private int countContainer;
	/// <summary>
	/// Guide arrows. The code indexes up to [3], so the array needs at least four entries.
	/// </summary>
	public GameObject[] directionalArrowGameObject;
	
	/// <summary>
	/// Entry [0] is the detach prompt for levels 2, 3 and 10; entry [1] is the prompt for levels 5
	/// to 9.
	/// </summary>
	public GameObject[] detachLabelGameObject;
	public GameObject[] starsGameObject;
	
	public GameObject levelCompleteBarObj;
	public GameObject levelFourMsgBoxObj;
	public GameObject[] enableContainerOnStartObj;
	private bool barStatus;
	private bool isBarFilling;
	private bool isBarDecreasing;
	/// <summary>
	/// Running sum of the bar's x scale, added once per fill step; reaching 18 completes a zone.
	/// Only Start resets it, and the decrease coroutine shrinks the bar without lowering this sum,
	/// so once it has reached 18 any later zone completes on its first fill step.
	/// </summary>
	private float statusBarValue;
	public GameObject craneTutorial;
	
	private int loadedCount;
	private bool isFirstLevelEightMsg;
	private bool isFirstLevelFourMsg;
	public GameObject hidePauseHelp;
	public GameObject levelThreeArrow;
	/// <summary>
	/// Entry [0] is shown on pause and hidden on resume, entry [1] on game over, and entry [2] on a
	/// win.
	/// </summary>
	public GameObject[] adObj;
    
    public void Start() 
	{
		// Start first puts every level-dependent object into a known state, then enables what
		// currentLevel needs. Later steps rely on these resets, for example LevelsArry being all
		// hidden before a single entry is shown.
		levelThreeArrow.SetActive(false);
		GameManager.Instance.winG = false;
		 isFirstLevelFourMsg = true;
		 isFirstLevelEightMsg = true;
		 loadedCount = 0;
		
		craneTutorial.SetActive(false);
		Enable_Container_According_To_Levels();
		detachLabelGameObject[0].SetActive(false);
		detachLabelGameObject[1].SetActive(false);
		levelFourMsgBoxObj.SetActive(false);
		statusBarValue = 0;
		barStatus = false;
		starsGameObject[0].SetActive(false);
		starsGameObject[1].SetActive(false);
		starsGameObject[2].SetActive(false);
		cameraArry[0].SetActive(true);
		cameraArry[1].SetActive(false);
		cameraArry[2].SetActive(false);
		countContainer = 0;
		HideLevels_OnStart();
		Hide_All_Container();
		boatPlayerObject.SetActive(false);
		craneControllsLevel5.SetActive(false);
		GameManager.Instance.finalDeAttach = false;
		directionalArrowGameObject[0].SetActive(true);
		directionalArrowGameObject[1].SetActive(false);
		directionalArrowGameObject[2].SetActive(false);
		craneControlls.SetActive(false);
		// A coroutine runs synchronously until its first yield, so CameraWait sets the far view of
		// the goal right here; it switches to the vehicle 2 s later.
		StartCoroutine("CameraWait");
		if(GameManager.Instance.currentLevel == 4)
		craneControlls.SetActive(false);
		Debug.Log("On Start Value"+GameManager.Instance.deAttach);
		GameManager.Instance.deAttach = false;
		Debug.Log("Current Level is.................."+GameManager.Instance.currentLevel);
		checkGameStatus = true;
		checkLoadingStatus = true;
		// Calling the release handlers clears any left or right steering flag still set on
		// GameManager before play begins.
		leftup();
		rightup();
		Hide_FinishPoint_OnStart();
		lifterUpBool = false;
		lifterDownBool = false;
		loadedCar = false;
		pressedLeft  = false;
		pressedRight = false;
		cameraFirst = true;
		speedZero = false;
		gameNext    = false;
		first = true;
		pic = false;
		GameWinStatus = false;
		
		GameManager.Instance.pauseG     = false;
	 	GameManager.Instance.winG       = false;
	 	GameManager.Instance.overG      = false;
        Lifter                          = GameObject.Find("Lifter");
        showSettings                    = 1;
        // PlayerPrefs.GetInt returns 0 for a key that has never been saved, so the block below
        // marks the first run by storing 2.
        isFirstTime                     = PlayerPrefs.GetInt("FirstTime");
        if(GameManager.Instance.currentLevel!=4)
        cameraArry[1].SetActive(false);
        // Hides every parking zone except the current level's, which keeps whatever active state
        // the scene gave it.
        enableLoadingPointsLevels();
        if(GameManager.Instance.currentLevel==1)
        {
        LevelsArry[0].SetActive(true);
        }
        if(isFirstTime==0)
        {
        PlayerPrefs.SetInt("FirstTime",2);
        }
        if(GameManager.Instance.currentLevel == 3)
        containerGameObject[0].SetActive(true);
        if(GameManager.Instance.currentLevel == 6)
        containerGameObject[2].SetActive(true);
        craneGameObj.SetActive(false);
        Time.timeScale         = 1;
        isAccelEnabled         = false;
        isBreakEnabled         = false;
        isDriveEnabled         = true;
        AudioListener.pause    = false;
        GameManager.Instance.currentCamera  = 0;
        dialogBox      = GameObject.Find("DialogBox");
        gameOverText   = GameObject.Find("GameOverText");
        resumeBtnObj   = GameObject.Find("ResumeBtn");
        winText        = GameObject.Find("WinText");
        pauseText      = GameObject.Find("PauseText");
        ManualControlls = GameObject.Find("Manual");
        
        helpDialog1    = GameObject.Find("HelpDialog1");
        nextLevelBtn   = GameObject.Find("NextButton");
        helpScreen     = GameObject.Find("HelpScreen");
        timerObject    = GameObject.Find("TimerTxt");
        level          = GameObject.Find("Level");
        mainCamera     = GameObject.Find("Main_Camera");
        PlayerObj      = GameObject.Find("Player");
        lapTime        = 250;
 		GameManager.Instance.timerTime     = 250;
        isFuelReserve  = false;
        GameManager.Instance.countingStatus    = false;
        GameManager.Instance.pauseStatus       = true;
        GameManager.Instance.gameoverStatus    = false;
        GameManager.Instance.startTimer        = false;
        GameManager.Instance.isTheifCaught     = false;
        // When help is not showing, the countdown starts here and the help dialog slides in. The
        // assignments after this block repeat the same start state whatever helpEnable is, so
        // after Start the countdown is always running from this moment.
        if(!GameManager.Instance.helpEnable){
        initialTime    = Time.timeSinceLevelLoad;
        saveInitialTime = Time.timeSinceLevelLoad;
        GameManager.Instance.countingStatus    = true;
        GameManager.Instance.pauseStatus       = false;
        GameManager.Instance.gameoverStatus    = false;
        GameManager.Instance.startTimer        = true;
        NotificationEnabler();
        }
        
        GameManager.Instance.countingStatus    = true;
        GameManager.Instance.pauseStatus       = false;
        GameManager.Instance.gameoverStatus    = false;
        GameManager.Instance.startTimer        = true;
        initialTime    = Time.timeSinceLevelLoad;
        carOnCamera    = GameObject.Find("CarOnCamera");
        finishOnCamera = GameObject.Find("CameraPoint");
      
        // Level 1 has no loading phase, so its finish point and arrow are shown at once. Levels 7
        // and 8 are played with the boat, so the ship is frozen and the follow camera tracks the
        // boat. Level 10 begins in crane mode on camera 1.
        if(GameManager.Instance.currentLevel == 1)
        {
        	directionalArrowGameObject[0].SetActive(false);
        	directionalArrowGameObject[1].SetActive(true);
        	LevelsArry[GameManager.Instance.currentLevel -1].SetActive(true);
        }
        else if(GameManager.Instance.currentLevel == 7 || GameManager.Instance.currentLevel == 8)
        {
        	DisableComponent(shipPlayer);
        	boatPlayerObject.SetActive(true);
        	containerGameObject[1].SetActive(true);
        	directionalArrowGameObject[2].SetActive(true);
        	cameraArry[0].GetComponent<SmoothFollow>().target = boatPlayerObject.transform;
        }
        else if(GameManager.Instance.currentLevel == 10)
        {
        	Debug.Log("Level 10 Crane Enable");
        	LevelsArry[9].SetActive(true);
        	craneControlls.SetActive(true);
        	EnableCraneControl_Method();
        	cameraArry[0].SetActive(false);
        	cameraArry[1].SetActive(true);
        	directionalArrowGameObject[3].SetActive(false);
        	detachLabelGameObject[0].SetActive(false);
        }
        
        
        Enable_Container_According_To_Levels();
	} //==========================================  Start() End ==========
	
	/// <summary>
	/// Slides helpDialog1 in and out. showNotification holds pauseStatus true for about 3 s, which
	/// blocks the guarded controls and stops the countdown meanwhile.
	/// </summary>
	public void NotificationEnabler(){
	StartCoroutine(showNotification(helpDialog1));
    }
    
    /// <summary>
    /// Per frame, in order: failure checks, countdown, ship effects, lifter motion, then the
    /// progress checks. Each failure flag is cleared after gameOver, so it is handled once;
    /// gameOver itself also ignores repeats.
    /// </summary>
    public void Update() 
	{
		if(GameManager.Instance.liftDrop)
        {
        	gameOver();
			GameManager.Instance.liftDrop = false;
        }
        if(GameManager.Instance.collideWithWater)
        {
        	gameOver();
			GameManager.Instance.collideWithWater = false;
        }
        
        // The countdown only ticks in selectedMode 2; in other modes timerTime stays at the 250
        // set in Start. For example, 100 s after initialTime it is |100 - 250| = 150. Once more
        // than 220 s have passed it drops below 30 and the fuel warning starts once. At 249.5 s
        // the int cast gives 0, which is under 1 and ends the game.
        if(GameManager.Instance.timerTime < 1 && GameManager.Instance.countingStatus){
        	speedZero = true;
        	gameOver();
			GameObject.Find("FuelSound").audio.Stop();
        }
        else if(GameManager.Instance.startTimer && !GameManager.Instance.pauseStatus && GameManager.Instance.selectedMode == 2){
            GameManager.Instance.timerTime = (int)Mathf.Abs(Time.timeSinceLevelLoad - initialTime - lapTime);
            if(GameManager.Instance.timerTime < 30 && !isFuelReserve){
            	isFuelReserve = true;
            	GameObject.Find("FuelSound").audio.Play();
            }
        }
         // After the timer runs out, the ship's velocity loses a tenth every frame (10, then 9,
         // then 8.1), so it slows to a stop rather than halting at once.
         if(speedZero)
	      	shipPlayer.rigidbody.velocity *= 0.9f;
     
        // A speed of 1 means idle: the six wake particle systems stop and the idle sound starts if
        // it is not already playing. Above 1 they play and the idle sound stops. Below 1 neither
        // branch runs, so the effects stay as they were.
        if(GameManager.Instance.speed == 1)
        {
	     	GameObject.Find("ParticleSystem6").particleSystem.Stop();
	       	GameObject.Find("ParticleSystem5").particleSystem.Stop();
	       	GameObject.Find("ParticleSystem4").particleSystem.Stop();
	        GameObject.Find("ParticleSystem3").particleSystem.Stop();
	        GameObject.Find("ParticleSystem2").particleSystem.Stop();
	        GameObject.Find("ParticleSystem1").particleSystem.Stop();
	        
	        
	        if (!GameObject.Find("IdleShipSound").audio.isPlaying) {
		        GameObject.Find("IdleShipSound").audio.Play();
	        }
        }
		if(GameManager.Instance.speed >1 )
        {
	     	GameObject.Find("ParticleSystem6").particleSystem.Play();
	       	GameObject.Find("ParticleSystem5").particleSystem.Play();
	       	GameObject.Find("ParticleSystem4").particleSystem.Play();
	        GameObject.Find("ParticleSystem3").particleSystem.Play();
	        GameObject.Find("ParticleSystem2").particleSystem.Play();
	        GameObject.Find("ParticleSystem1").particleSystem.Play();
	        GameObject.Find("IdleShipSound").audio.Stop();
        }
        if(GameManager.Instance.liftDrop)
        {
			GameManager.Instance.liftDrop = false;
			gameOver();
        }
        // Moves 0.01 local units per frame, so the speed depends on frame rate. The bound is
        // checked before the step, so the lifter can end slightly above 3 going up or just under
        // 0.05 going down. Up wins when both flags are set.
        if(lifterUpBool)
        {
        if(Lifter.transform.localPosition.y <= 3)
        Lifter.transform.localPosition = Lifter.transform.localPosition + new Vector3(0,0.01f,0);
        }else if(lifterDownBool)
        {
        if(Lifter.transform.localPosition.y >= 0.05f)
        Lifter.transform.localPosition = Lifter.transform.localPosition - new Vector3(0,0.01f,0);
        }
        
        // A new LevelProgress coroutine starts every frame. Overlapping copies are tolerated
        // because each bar coroutine refuses to start a second time and gameWin acts only once.
        StartCoroutine(LevelProgress());
     if(checkLoadingStatus)  
     StartCoroutine(Parking_To_LoadContainer_Method());
        
    }  
    
    
    
    /// <summary>
    /// Shows the level's goal for 2 s before following the vehicle. The goal is the finish point on
    /// levels 1 and 10, which have no parking step before it, and the parking zone otherwise,
    /// viewed from distance 40 and height 18.
    /// </summary>
    public IEnumerator CameraWait(){
    Debug.Log("Current Level is"+GameManager.Instance.currentLevel);
        if(GameManager.Instance.currentLevel == 1 || GameManager.Instance.currentLevel == 10){
        cameraArry[0].GetComponent<SmoothFollow>().target = LevelsArry[GameManager.Instance.currentLevel -1].transform;
        }
        else if(GameManager.Instance.currentLevel >1){
        Debug.Log("Enter In Camera View Loading level.....................................");
        cameraArry[0].GetComponent<SmoothFollow>().target = loadingPointArry[GameManager.Instance.currentLevel - 1].transform;
        }
        cameraArry[0].GetComponent<SmoothFollow>().distance = 40;
        cameraArry[0].GetComponent<SmoothFollow>().height = 18;
        yield return new WaitForSeconds(2);
        if(GameManager.Instance.currentLevel !=7 || GameManager.Instance.currentLevel != 8){
           cameraArry[0].GetComponent<SmoothFollow>().target = shipPlayer.transform;
           cameraArry[0].GetComponent<SmoothFollow>().distance = 35;
           cameraArry[0].GetComponent<SmoothFollow>().height = 15;
        }
        
        // Levels 7 and 8 end on the boat with a closer view (distance 15, height 7), replacing the
        // ship target set just above.
        if(GameManager.Instance.currentLevel ==8 || GameManager.Instance.currentLevel == 7){
        cameraArry[0].GetComponent<SmoothFollow>().target = boatPlayerObject.transform;
        cameraArry[0].GetComponent<SmoothFollow>().distance = 15;
        cameraArry[0].GetComponent<SmoothFollow>().height = 7;
        }
    
    }
    
    
 /// <summary>
 /// Activates only the entry at index currentLevel - 1 and hides the rest; for example, level 4
 /// shows entry 3. A level beyond the array's length leaves every entry hidden.
 /// </summary>
 public void Enable_Container_According_To_Levels(){
 
 for( int x = 0; x < enableContainerOnStartObj.Length; x++ )
	 {
	 	if(GameManager.Instance.currentLevel - 1 ==x)
	 	{
	 		enableContainerOnStartObj[x].SetActive(true);
	 		Debug.Log("Current Level is.."+enableContainerOnStartObj[x].name  );
	 	}else if(GameManager.Instance.currentLevel - 1 !=x)
	 	{
	 		enableContainerOnStartObj[x].SetActive(false);
	 	}
	 
	 
	 }
 }
 
 /// <summary>
 /// Freezes a vehicle without removing it. It is made kinematic so physics no longer moves it, and
 /// its driving, wheel and sound scripts are turned off. Its collider stays enabled, so it still
 /// takes part in collisions and triggers.
 /// </summary>
 public void DisableComponent(GameObject disableGameObj){
	 disableGameObj.rigidbody.useGravity = true;
	 disableGameObj.constantForce.enabled = false;
	 disableGameObj.rigidbody.isKinematic = true;
	 disableGameObj.GetComponent<Car>().enabled = false;
	 disableGameObj.GetComponent<Collider>().enabled = true;
	 disableGameObj.GetComponent<WheelRotatePC>().enabled = false;
	 disableGameObj.GetComponent<AudioSource>().enabled = false;
	 disableGameObj.GetComponent<SoundController>().enabled = false;
 
 }
 
 /// <summary>
 /// After the final detach, entering any trigger other than one named FinishPoint fails the level.
 /// </summary>
 public void OnTriggerEnter(Collider other){
    Debug.Log("Enter in On Trigger Enter Log ");
    if(GameManager.Instance.finalDeAttach && other.gameObject.name != "FinishPoint")
    {
    	gameOver();
    }
 
 }
 
 
 
 
// level complete function
public IEnumerator LevelProgress(){
Debug.Log("Level Progres Called"+GameManager.Instance.currentLevel);
Debug.Log("Detached Value"+GameManager.Instance.deAttach);
// The first test and the level 4 test look at whether that level's finish object is active, not at
// the level number. So they rely on Start or enableLevels having activated only the current
// level's entry.
if(LevelsArry[0].activeSelf)
{

if(GameManager.Instance.currentLevel == 1)
{
	// The win needs a filled bar. Each frame inside the zone keeps the fill running; once
	// statusBarValue reaches 18, the bar hides after 1 s and gameWin runs.
	if(GameObject.Find("FinishPoint").collider.bounds.Contains(shipPlayer.transform.position))
   	{
   		barStatus = true;
   		StartCoroutine(Level_Complete_Bar_Method());
   		if(statusBarValue >= 18)
   		{
   		yield return new WaitForSeconds(1);
   		levelCompleteBarObj.SetActive(false);
        gameWin();
   		}
        
   	}
}

}//============================================ 1 end


else if(GameManager.Instance.currentLevel == 2)
{

// The detach prompt is shown only while the carried object sits inside the finish bounds, telling
// the player that a release there counts.
if(GameManager.Instance.myAttachObject == null)
detachLabelGameObject[0].SetActive(false);
if(LevelsArry[1].activeSelf && GameManager.Instance.myAttachObject != null)
{
if(GameManager.Instance.currentLevel == 2)
		if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
		{
		detachLabelGameObject[0].SetActive(true);
		
		}else
		detachLabelGameObject[0].SetActive(false);

}


Debug.Log("Enter in Level progress 2");
	 	// After the final release the same bounds decide the result: inside wins; outside fails
	 	// only if GameManager's myGameOverStatus is also set.
	 	if(GameManager.Instance.currentLevel == 2 && GameManager.Instance.finalDeAttach)
			if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
			{
			Debug.Log("Enter in Debug level 2.........................");
				GameManager.Instance.myAttachObject.tag = null;
		    	gameWin();
			}else if(GameManager.Instance.finalDeAttach && GameManager.Instance.myGameOverStatus)
	    	gameOver();

}//=========================================== 2 end
else if(GameManager.Instance.currentLevel == 3)
{
if(GameManager.Instance.myAttachObject == null)
detachLabelGameObject[0].SetActive(false);
if(LevelsArry[2].activeSelf && GameManager.Instance.myAttachObject != null)
{
if(GameManager.Instance.currentLevel == 3)
		if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
		{
		detachLabelGameObject[0].SetActive(true);
		}else
		detachLabelGameObject[0].SetActive(false);

}


	 	if(GameManager.Instance.currentLevel == 3 && GameManager.Instance.finalDeAttach)
			if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
			{
			Debug.Log("Enter in Debug level 3.........................");
				GameManager.Instance.myAttachObject.tag = null;
		    	gameWin();
			}else if(GameManager.Instance.finalDeAttach && GameManager.Instance.myGameOverStatus)
	    	gameOver();
}//=========================================== 3 end
else if(LevelsArry[3].activeSelf)
{//=========================================== 4 Start

if(GameManager.Instance.currentLevel == 4)
	{
	// Unlike level 1, level 4 calls gameWin as soon as the sum reaches 18, with no 1 s wait, and
	// leaves the bar visible.
	if(GameObject.Find("FinishPoint").collider.bounds.Contains(shipPlayer.transform.position))
   	{
   		barStatus = true;
   		StartCoroutine(Level_Complete_Bar_Method());
   		if(statusBarValue >= 18)
		    gameWin();
	}
	}

}else if(GameManager.Instance.currentLevel == 5)
{
if(GameManager.Instance.myAttachObject == null)
detachLabelGameObject[1].SetActive(false);
if(LevelsArry[4].activeSelf && GameManager.Instance.myAttachObject != null)
{
if(GameManager.Instance.currentLevel == 5)
		if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
		{
		detachLabelGameObject[1].SetActive(true);
		}else
		detachLabelGameObject[1].SetActive(false);

}
	 	if(GameManager.Instance.currentLevel == 5 && GameManager.Instance.finalDeAttach)
			if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
			{
			Debug.Log("Enter in Debug level 5.........................");
				GameManager.Instance.myAttachObject.tag = null;
		    	gameWin();
			}else if(GameManager.Instance.finalDeAttach && GameManager.Instance.myGameOverStatus)
	    	gameOver();

}else if(GameManager.Instance.currentLevel == 6)
{

if(GameManager.Instance.myAttachObject == null)
detachLabelGameObject[1].SetActive(false);
if(LevelsArry[5].activeSelf && GameManager.Instance.myAttachObject != null)
{
if(GameManager.Instance.currentLevel == 6)
		if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
		{
		detachLabelGameObject[1].SetActive(true);
		}else
		detachLabelGameObject[1].SetActive(false);

}

	 	if(GameManager.Instance.currentLevel == 6 && GameManager.Instance.finalDeAttach)
			if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
			{
			Debug.Log("Enter in Debug level 6.........................");
				GameManager.Instance.myAttachObject.tag = null;
		    	gameWin();
			}else if(GameManager.Instance.finalDeAttach && GameManager.Instance.myGameOverStatus)
	    	gameOver();
	
}else if(GameManager.Instance.currentLevel == 7)
{
if(GameManager.Instance.myAttachObject == null)
detachLabelGameObject[1].SetActive(false);
if(LevelsArry[6].activeSelf && GameManager.Instance.myAttachObject != null)
{
if(GameManager.Instance.currentLevel == 7)
		if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
		{
		detachLabelGameObject[1].SetActive(true);
		}else
		detachLabelGameObject[1].SetActive(false);

}
	 	if(GameManager.Instance.currentLevel == 7 && GameManager.Instance.finalDeAttach)
			if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
			{
			Debug.Log("Enter in Debug level 7.........................");
				GameManager.Instance.myAttachObject.tag = null;
		    	gameWin();
			}else if(GameManager.Instance.finalDeAttach && GameManager.Instance.myGameOverStatus)
	    	gameOver();

}else if(GameManager.Instance.currentLevel == 8)
{
	// Level 8 is judged by the boat's position rather than a carried object.
	if(LevelsArry[GameManager.Instance.currentLevel - 1].activeSelf)
	if(GameObject.Find("FinishPoint").collider.bounds.Contains(boatPlayerObject.transform.position))
   	{
   		barStatus = true;
   		StartCoroutine(Level_Complete_Bar_Method());
   		if(statusBarValue >= 18)
   		{
   		yield return new WaitForSeconds(1);
   		levelCompleteBarObj.SetActive(false);
        gameWin();
	}
	}else if(GameManager.Instance.finalDeAttach && GameManager.Instance.myGameOverStatus)
	    	gameOver();

}else if(GameManager.Instance.currentLevel == 9)
{
if(GameManager.Instance.myAttachObject == null)
detachLabelGameObject[1].SetActive(false);
if(LevelsArry[8].activeSelf && GameManager.Instance.myAttachObject != null)
{
if(GameManager.Instance.currentLevel == 9)
		if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
		{
		detachLabelGameObject[1].SetActive(true);
		}else
		detachLabelGameObject[1].SetActive(false);

}
	 	if(GameManager.Instance.currentLevel == 9 && GameManager.Instance.finalDeAttach)
			if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
			{
			// Each delivery adds one to the count and clears attach. finalDeAttach is cleared
			// while more deliveries remain, so the next container can be handled. On level 9, the
			// first delivery makes the count 1, clears the flag and does not win; the second makes
			// it 2, keeps the flag set and calls gameWin.
			countContainer     = countContainer+1;
			GameManager.Instance.attach            = false;
			if(countContainer<2)
			GameManager.Instance.finalDeAttach = false;
			Debug.Log("Value of Count is "+countContainer);
				GameManager.Instance.myAttachObject.tag = null;
				if(countContainer == 2)
				{
				Debug.Log("Enter in Debug level 9.........................");
		    	gameWin();
		    	}
			}else if(GameManager.Instance.finalDeAttach && GameManager.Instance.myGameOverStatus)
	    	gameOver();

}else if(GameManager.Instance.currentLevel == 10)
{
if(GameManager.Instance.myAttachObject == null)
detachLabelGameObject[0].SetActive(false);
if(LevelsArry[9].activeSelf && GameManager.Instance.myAttachObject != null)
{
if(GameManager.Instance.currentLevel == 10)
		if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
		{
		detachLabelGameObject[0].SetActive(true);
		}else
		detachLabelGameObject[0].SetActive(false);

}
	 	if(GameManager.Instance.currentLevel == 10 && GameManager.Instance.finalDeAttach)
			if(GameObject.Find("FinishPoint").collider.bounds.Contains(GameManager.Instance.myAttachObject.transform.position))
			{
			// Same counting as level 9 but needing four deliveries: counts 1 to 3 clear
			// finalDeAttach, and count 4 keeps it set and calls gameWin.
			countContainer     = countContainer+1;
			GameManager.Instance.attach            = false;
			if(countContainer<4)
			GameManager.Instance.finalDeAttach = false;
			
				GameManager.Instance.myAttachObject.tag = null;
				if(countContainer == 4)
				{
				Debug.Log("Enter in Debug level 10.........................");
		    	gameWin();
		    	}
			}else if(GameManager.Instance.finalDeAttach && GameManager.Instance.myGameOverStatus)
	    	gameOver();
}

}//===================  LEVELPROGRESS() End



/// <summary>
/// Same effect as HideLevels_OnStart but bounded by the array's length instead of a fixed 10.
/// </summary>
public void Hide_FinishPoint_OnStart(){

	for( int x = 0; x < LevelsArry.Length; x++)
	{
		LevelsArry[x].SetActive(false);
	}

}

/// <summary>
/// For the current level, checks whether the vehicle is inside the parking zone and fills the bar.
/// Once statusBarValue reaches 18, it switches the level into its next phase: crane control for
/// levels 2, 3, 5, 6, 7, 9 and 10, and the finish point for levels 4 and 8.
/// </summary>
public IEnumerator Parking_To_LoadContainer_Method(){
if(GameManager.Instance.currentLevel ==2 || GameManager.Instance.currentLevel == 3)
{
	// Levels 2 and 3 move to camera 1 for the crane view. Only level 2 shows the crane tutorial;
	// level 3 shows its own arrow and arrow [3] instead.
	if(loadingPointArry[GameManager.Instance.currentLevel -1].collider.bounds.Contains(shipPlayer.transform.position)  )
	{
		barStatus = true;
   		StartCoroutine(Level_Complete_Bar_Method());
   		if(statusBarValue >= 18)
   		{
   		yield return new WaitForSeconds(1);
   		LevelsArry[GameManager.Instance.currentLevel -1].SetActive(true);
   				Debug.Log("Control Disables.....................");
				enableLevels();
				EnableCraneControl_Method();
				checkLoadingStatus = false;
				cameraArry[0].SetActive(false);
				cameraArry[1].SetActive(true);
				cameraArry[2].SetActive(false);
				if(GameManager.Instance.currentLevel == 2){
				directionalArrowGameObject[0].SetActive(false);
        		directionalArrowGameObject[1].SetActive(true);
        		directionalArrowGameObject[2].SetActive(false);
        		directionalArrowGameObject[3].SetActive(false);
        		craneTutorial.SetActive(true);
        		}
				if(GameManager.Instance.currentLevel == 3){
				levelThreeArrow.SetActive(true);
				directionalArrowGameObject[0].SetActive(false);
        		directionalArrowGameObject[1].SetActive(false);
        		directionalArrowGameObject[2].SetActive(false);
        		directionalArrowGameObject[3].SetActive(true);
        		craneTutorial.SetActive(false);
        		}
				loadingPointArry[GameManager.Instance.currentLevel - 1].SetActive(false);
				levelCompleteBarObj.SetActive(false);
   		}
	}
}else if(GameManager.Instance.currentLevel == 4)
{
	// Level 4 has no crane step: after parking it shows the message box, then reveals the finish
	// point and arrow [1].
	if(loadingPointArry[GameManager.Instance.currentLevel -1].collider.bounds.Contains(shipPlayer.transform.position)  )
	{
		barStatus = true;
   		StartCoroutine(Level_Complete_Bar_Method());
   		if(statusBarValue >= 18)
   		{
   		// loadedCount is counted here and on level 8, and is not read in this class.
   		loadedCount = loadedCount+1;
   		yield return new WaitForSeconds(1);
   		levelCompleteBarObj.SetActive(false);
   		// On the first pass the box stays up through both waits, about 4 s; later passes show it
   		// for 2 s.
   		if(isFirstLevelFourMsg){
   		levelFourMsgBoxObj.SetActive(true);
   		yield return new WaitForSeconds(2);
   		isFirstLevelFourMsg = false;
   		}
   		levelFourMsgBoxObj.SetActive(true);
   		yield return new WaitForSeconds(2);
   		levelFourMsgBoxObj.SetActive(false);
   		LevelsArry[GameManager.Instance.currentLevel -1].SetActive(true);
				enableLevels();
				directionalArrowGameObject[0].SetActive(false);
        		directionalArrowGameObject[1].SetActive(true);
				loadingPointArry[GameManager.Instance.currentLevel - 1].SetActive(false);
   		}
	}else if(GameManager.Instance.finalDeAttach && GameManager.Instance.myGameOverStatus)
    	gameOver();
}else if(GameManager.Instance.currentLevel == 5 || GameManager.Instance.currentLevel == 6)
{
	// Levels 5 and 6 use camera 2 with a fixed pose per level and the level 5 crane panel. Their
	// parking zone stays active rather than being hidden.
	if(loadingPointArry[GameManager.Instance.currentLevel -1].collider.bounds.Contains(shipPlayer.transform.position)  )
	{
		barStatus = true;
   		StartCoroutine(Level_Complete_Bar_Method());
   		if(statusBarValue >= 18)
   		{
   		yield return new WaitForSeconds(1);
   		levelCompleteBarObj.SetActive(false);
   		LevelsArry[GameManager.Instance.currentLevel -1].SetActive(true);
   				Debug.Log("Control Disables.....................");
				enableLevels();
				EnableCraneControl_Method();
				checkLoadingStatus = false;
				cameraArry[0].SetActive(false);
				cameraArry[1].SetActive(false);
				cameraArry[2].SetActive(true);
				directionalArrowGameObject[0].SetActive(false);
        		directionalArrowGameObject[1].SetActive(true);
        		directionalArrowGameObject[2].SetActive(false);
				if(GameManager.Instance.currentLevel == 5)
				{
				cameraArry[2].transform.position =new Vector3(639.4f,11f,239.03f); 
				cameraArry[2].transform.rotation = Quaternion.Euler(37.9f,202.1f,10f);
				}
				if(GameManager.Instance.currentLevel == 6)
				{
				cameraArry[2].transform.position =new Vector3(390.6f,14.9f,220.7f); 
				cameraArry[2].transform.rotation = Quaternion.Euler(53.8f,208.3f,0);
				}
				craneGameObj.SetActive(true);
				loadingPointArry[GameManager.Instance.currentLevel - 1].SetActive(true);
   		}
	}
}else if(GameManager.Instance.currentLevel == 7)
{
	// Level 7 parks the boat, not the ship. Leaving the zone drains the bar through the else
	// branch below; this is the only branch in this method that drains it.
	if(loadingPointArry[GameManager.Instance.currentLevel -1].collider.bounds.Contains(boatPlayerObject.transform.position)  )
	{
		barStatus = true;
   		StartCoroutine(Level_Complete_Bar_Method());
   		if(statusBarValue >= 18)
   		{
   		yield return new WaitForSeconds(1);
   		levelCompleteBarObj.SetActive(false);
   		LevelsArry[GameManager.Instance.currentLevel -1].SetActive(true);
   				Debug.Log("Control Disables LEVEL 7.....................");
				enableLevels();
				checkLoadingStatus = false;
				EnableCraneControl_Method();
				craneGameObj.SetActive(true);
				cameraArry[2].SetActive(true);
				cameraArry[0].SetActive(false);
				cameraArry[1].SetActive(false);
				directionalArrowGameObject[0].SetActive(false);
        		directionalArrowGameObject[1].SetActive(true);
        		directionalArrowGameObject[2].SetActive(false);
        		// A trigger collider no longer collides physically and only reports overlaps.
        		boatPlayerObject.collider.isTrigger = true;
				cameraArry[2].transform.position =new Vector3(530.9f,9.8f,348.6f); 
				cameraArry[2].transform.rotation = Quaternion.Euler(39.9f,122.2f,356.9f);
				loadingPointArry[GameManager.Instance.currentLevel - 1].SetActive(true);
   		}
	}else
	{
		barStatus = false;
   		StartCoroutine(Level_Complete_Bar_Decrease_Method());
	}
}else if(GameManager.Instance.currentLevel == 8)
{
	if(loadingPointArry[GameManager.Instance.currentLevel -1].collider.bounds.Contains(boatPlayerObject.transform.position)  )
	{
		barStatus = true;
   		StartCoroutine(Level_Complete_Bar_Method());
   		if(statusBarValue >= 18)
   		{
   		loadedCount= loadedCount+1;
   		yield return new WaitForSeconds(1);
   		levelCompleteBarObj.SetActive(false);
   		// The message is shown only on the first completion in this scene load.
   		if(isFirstLevelEightMsg){
   		levelFourMsgBoxObj.SetActive(true);
   		yield return new WaitForSeconds(2);
   		levelFourMsgBoxObj.SetActive(false);
   		isFirstLevelEightMsg = false;
   		}
   		LevelsArry[GameManager.Instance.currentLevel -1].SetActive(true);
   				Debug.Log("Control Disables LEVEL 7.....................");
				enableLevels();
				checkLoadingStatus = false;
				directionalArrowGameObject[0].SetActive(false);
				directionalArrowGameObject[2].SetActive(true);
        		directionalArrowGameObject[1].SetActive(true);
        		// Arrow [1] is reparented to the boat and moved to arrow [2]'s position, so it
        		// travels with the boat. Arrow [2] is then hidden.
        		directionalArrowGameObject[1].transform.parent = boatPlayerObject.transform;
        		directionalArrowGameObject[1].transform.position = directionalArrowGameObject[2].transform.position;
				
				
				directionalArrowGameObject[2].SetActive(false);
        		directionalArrowGameObject[1].SetActive(true);
				loadingPointArry[GameManager.Instance.currentLevel - 1].SetActive(true);
   		}
	}
}else if(GameManager.Instance.currentLevel == 9 || GameManager.Instance.currentLevel == 10)
{
	// Levels 9 and 10 use the ship with camera 2 posed per level, and the parking zone is hidden
	// once crane control starts.
	if(loadingPointArry[GameManager.Instance.currentLevel -1].collider.bounds.Contains(shipPlayer.transform.position)  )
	{
		barStatus = true;
   		StartCoroutine(Level_Complete_Bar_Method());
   		if(statusBarValue >= 18)
   		{
   		yield return new WaitForSeconds(1);
   		levelCompleteBarObj.SetActive(false);
   		LevelsArry[GameManager.Instance.currentLevel -1].SetActive(true);
   				Debug.Log("Control Disables LEVEL 7.....................");
				enableLevels();
				checkLoadingStatus = false;
				EnableCraneControl_Method();
				craneGameObj.SetActive(true);
				cameraArry[2].SetActive(true);
				cameraArry[0].SetActive(false);
				cameraArry[1].SetActive(false);
				directionalArrowGameObject[0].SetActive(false);
        		directionalArrowGameObject[1].SetActive(true);
        		directionalArrowGameObject[2].SetActive(false);
        		if(GameManager.Instance.currentLevel == 9){
				cameraArry[2].transform.position =new Vector3(557.2f,14.2f,83.6f); 
				cameraArry[2].transform.rotation = Quaternion.Euler(29.38f,269.19f,6.8f);
				}else if(GameManager.Instance.currentLevel == 10){
				cameraArry[2].transform.position =new Vector3(684.3f,7.2f,310.5f); 
				cameraArry[2].transform.rotation = Quaternion.Euler(13.75f,160f,0);
				}
				loadingPointArry[GameManager.Instance.currentLevel - 1].SetActive(false);
   		}
	}

}//===================================================== 2 Parking END



}//================================================ Parking to loading function METHOD END


/// <summary>
/// Hides every container in containerGameObject. Start calls it before enabling the level-specific
/// containers.
/// </summary>
public void Hide_All_Container(){

	for( int x = 0; x < containerGameObject.Length; x++)
	{
		containerGameObject[x].SetActive(false);
	}

}

/// <summary>
/// Levels 5 to 9 use the craneControllsLevel5 panel; other levels use craneControlls. Both paths
/// set the brake (skipped while paused), hide the ship panel and stop wheel rotation on both
/// vehicles.
/// </summary>
public void EnableCraneControl_Method(){
	if(GameManager.Instance.currentLevel == 5 || GameManager.Instance.currentLevel == 6 || GameManager.Instance.currentLevel == 7 || GameManager.Instance.currentLevel == 8 || GameManager.Instance.currentLevel == 9)
	{
		Debug.Log("Disbale controls..........");
		BreakDown();
		craneControlls.SetActive(false);
		shipControlls.SetActive(false);
		craneControllsLevel5.SetActive(true);
		shipPlayer.GetComponent<WheelRotatePC>().enabled = false;
		boatPlayerObject.GetComponent<WheelRotatePC>().enabled = false;
	
	}else
	{
	Debug.Log("Disbale controls..........");
		BreakDown();
		craneControlls.SetActive(true);
		shipControlls.SetActive(false);
		shipPlayer.GetComponent<WheelRotatePC>().enabled = false;
		boatPlayerObject.GetComponent<WheelRotatePC>().enabled = false;
	
	}
}

/// <summary>
/// Reverse of crane mode: releases the brake, shows the ship panel and restarts wheel rotation on
/// both vehicles.
/// </summary>
public void EnableShipControlls_Method(){
BreakUp();
	shipControlls.SetActive(true);
	craneControlls.SetActive(false);
	shipPlayer.GetComponent<WheelRotatePC>().enabled = true;
	boatPlayerObject.GetComponent<WheelRotatePC>().enabled = true;
}

 /// <summary>
 /// isGamePaused being false means pauseStatus was false, so the toggle always yields true;
 /// pauseGame then sets it again and opens the dialog.
 /// </summary>
 public void pauseButton(){
        if(!isGamePaused()){
        	GameManager.Instance.pauseG = true;

            GameManager.Instance.pauseStatus    = !GameManager.Instance.pauseStatus;
            pauseGame();
            adObj[0].SetActive(true);
            
        }
        
    } //==============  pauseButton() End

    /// <summary>
    /// isDriveEnabled picks forward or reverse and isAccelEnabled is the throttle. The release
    /// handlers only drop the throttle, so the last chosen direction persists.
    /// </summary>
    public void AccelDown(){
    if(!isGamePaused()){
        isDriveEnabled = true;
        isAccelEnabled = true;
    }
    }

    public void AccelUp(){
    if(!isGamePaused()){
        isAccelEnabled = false;
    }
    }

    public void ReverseDown(){
    if(!isGamePaused()){
        isDriveEnabled = false;
        isAccelEnabled = true;
    }
    }

    public void ReverseUp(){
    if(!isGamePaused()){
        isAccelEnabled = false;
    }
    }
    public void BreakDown(){
     if(!isGamePaused())
        isBreakEnabled = true;
    }

    public void BreakUp(){
    if(!isGamePaused())
        isBreakEnabled = false;
    }

    /// <summary>
    /// Each press advances currentCamera: 0 to 1 shows camera 0, 1 to 2 shows camera 1, and 2 to 3
    /// shows camera 2 and resets it to 0. Presses therefore cycle cameras 0, 1, 2, 0 and so on.
    /// Start sets 0, so the first press shows camera 0.
    /// </summary>
    public void SetCurrentCamera(){
    if(!isGamePaused()){
        GameManager.Instance.currentCamera = GameManager.Instance.currentCamera + 1;   
        if (GameManager.Instance.currentCamera == 1) {
            cameraArray[0].camera.enabled = true;
            cameraArray[1].camera.enabled = false;
            cameraArray[2].camera.enabled = false;
        }
        else if (GameManager.Instance.currentCamera == 2) {
            cameraArray[0].camera.enabled = false;
            cameraArray[1].camera.enabled = true;
            cameraArray[2].camera.enabled = false;
        }
        else if (GameManager.Instance.currentCamera == 3) {
            cameraArray[0].camera.enabled = false;
            cameraArray[1].camera.enabled = false;
            cameraArray[2].camera.enabled = true;
            GameManager.Instance.currentCamera = 0;      
        }
    }
    }


    /// <summary>
    /// Unlike the other drive handlers, this one has no pause check.
    /// </summary>
    public void DriveBack(){isDriveEnabled = false;}


    public void gameOver(){

        // Once the game is won a late failure is ignored, so it cannot replace the win dialog, and
        // once it is over the checks that call this every frame do not open the dialog again.
        if(!GameManager.Instance.winG && !GameManager.Instance.overG){
            GameManager.Instance.overG = true;
            GameManager.Instance.isTheifCaught = false;
            GameManager.Instance.startTimer = false;
            GameManager.Instance.gameoverStatus = true;
            GameManager.Instance.countingStatus = false;
            gameStatus = "gameover";
            GameObject.Find("GameOverSound").audio.Play();
            // showDialog chooses what to hide from gameStatus, so gameStatus must be set before
            // this call.
            showDialog();
            detachLabelGameObject[0].SetActive(false);
        	detachLabelGameObject[1].SetActive(false);
        }

    }
 
 public void gameWin(){
        if(checkGameStatus)
        {
        if(GameManager.Instance.currentLevel == 1)
        {
   			// The reward is 100 coins times the level.
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 100);
   		}else if(GameManager.Instance.currentLevel == 2)
   		{
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 200);
   		}else if(GameManager.Instance.currentLevel == 3)
   		{
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 300);
   		}else if(GameManager.Instance.currentLevel == 4)
   		{
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 400);
   		}else if(GameManager.Instance.currentLevel == 5)
   		{
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 500);
   		}else if(GameManager.Instance.currentLevel == 6)
   		{
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 600);
   		}else if(GameManager.Instance.currentLevel == 7)
   		{
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 700);
   		}else if(GameManager.Instance.currentLevel == 8)
   		{
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 800);
   		}else if(GameManager.Instance.currentLevel == 9)
   		{
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 900);
   		}else if(GameManager.Instance.currentLevel == 10)
   		{
   			PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency") + 1000);
   		}
   		// Counts completed levels in PlayerPrefs under CountRateUs, once per win.
   		PlayerPrefs.SetInt("CountRateUs",PlayerPrefs.GetInt("CountRateUs")+1);
        GameManager.Instance.winG = true;
            gameStatus = "win";
            GameManager.Instance.pauseStatus = true;
            GameObject.Find("WinSound").audio.Play();
            GameWinStatus  =true;
            shipPlayer.GetComponent<WheelRotatePC>().enabled = false;
            boatPlayerObject.GetComponent<WheelRotatePC>().enabled = false;
            // showDialog runs before currentLevel is advanced, so its level 10 test sees the level
            // just won.
            showDialog();
	        GameManager.Instance.currentLevel = GameManager.Instance.currentLevel + 1;
	        
	        // Raises the stored progress by one step, capped at 10, only when the new level is
	        // past it. For example, winning level 3 makes currentLevel 4 and turns a stored 3 into
	        // 4; replaying level 2 afterwards gives 3, which is not above 4, so nothing changes.
	        int trackcounter = PlayerPrefs.GetInt("trackcounter",0);
	        if(trackcounter < 10 && GameManager.Instance.currentLevel > trackcounter){
	        
	        trackcounter++;
	        PlayerPrefs.SetInt("trackcounter",trackcounter);
	        }
	        
	        checkGameStatus = false;
            Debug.Log("Check If Condition.............checkGameStatus..........");
            detachLabelGameObject[0].SetActive(false);
        	detachLabelGameObject[1].SetActive(false);
        }
    }



    /// <summary>
    /// Opens the dialog in pause mode; the detach prompts are hidden so they do not show over it.
    /// </summary>
    public void pauseGame(){
        
        GameManager.Instance.pauseStatus        = true;
        
        gameStatus = "pause";
        showDialog();
        detachLabelGameObject[0].SetActive(false);
        detachLabelGameObject[1].SetActive(false);
    }

    /// <summary>
    /// Hides the texts and buttons that do not belong to the current gameStatus; resetFinalDialog
    /// turns them back on after a resume.
    /// </summary>
    public void showDialog(){
        if(gameStatus == "gameover"){
        winText.SetActive(false);
        pauseText.SetActive(false);
        resumeBtnObj.SetActive(false);
        
        nextLevelBtn.SetActive(false);
        adObj[1].SetActive(true);
        }else if(gameStatus == "win"){
        gameOverText.SetActive(false);
        pauseText.SetActive(false);
        resumeBtnObj.SetActive(false);
        Time.timeScale = 1;
        if(GameManager.Instance.currentLevel == 10)
        nextLevelBtn.SetActive(false);
        // lapTime is only ever assigned 250, in Start, so the three-star branch is the one taken.
        // The thresholds compare lapTime, not the remaining timerTime.
        if(lapTime > 60)
        {
        Debug.Log("Condition 60");
        starsGameObject[0].SetActive(true);
        starsGameObject[1].SetActive(true);
        starsGameObject[2].SetActive(true);
        }else if(lapTime > 40)
        {
        Debug.Log("Condition 40");
        starsGameObject[0].SetActive(true);
        starsGameObject[1].SetActive(true);
        }else if(lapTime > 10)
        {
        Debug.Log("Condition 40");
        starsGameObject[0].SetActive(true);
        // The one-star branch also freezes time at this point.
        Time.timeScale = 0;
        }
        adObj[2].SetActive(true);
        }else if(gameStatus == "pause"){
        winText.SetActive(false);
        gameOverText.SetActive(false);
        nextLevelBtn.SetActive(false);
        }
        // Places the dialog, then scales it up over 1 s. When the tween finishes, iTween calls
        // stopEnvironment on this object, which sets the time scale and pauses audio.
        dialogBox.transform.localPosition = new Vector3(0,-0.44f,4.94f);
        iTween.ScaleTo(dialogBox, iTween.Hash("x", 1, "y", 1, "easeType", iTween.EaseType.linear, "islocal", true, "time", 1f, "onComplete", "stopEnvironment", "oncompletetarget", this.gameObject));
        // Adds the FinalSceneAds component each time a dialog opens; resumeBtn destroys it again.
        GameObject.Find("ResettingObject").AddComponent("FinalSceneAds");

    }

    /// <summary>
    /// Shrinks the dialog over 0.5 s and then calls resetFinalDialog. The whole resume is skipped
    /// while rateUsTrue is set.
    /// </summary>
    public void resumeBtn(){
        if(!GameManager.Instance.rateUsTrue){
            Debug.Log("Resume button clicked !");
            GameManager.Instance.pauseStatus = false;
            
            Time.timeScale = 1;
            AudioListener.pause = false;
            iTween.ScaleTo(dialogBox, iTween.Hash("x", 0, "y", 0, "easeType", iTween.EaseType.linear, "islocal", true, "time", 0.5f, "onComplete", "resetFinalDialog", "oncompletetarget", this.gameObject));
            Destroy(GameObject.Find("ResettingObject").GetComponent("FinalSceneAds"));
            
            adObj[0].SetActive(false);
        }
    }

    public void mainMenuBtn(){
        if(!GameManager.Instance.rateUsTrue){
            Time.timeScale = 1;
            Application.LoadLevel(1); 
        }        
    }

    /// <summary>
    /// A win has already advanced currentLevel, so it is stepped back to replay the same level. The
    /// step happens even when rateUsTrue blocks the reload.
    /// </summary>
    public void replayBtn(){
        if(gameStatus == "win")
       	 GameManager.Instance.currentLevel = GameManager.Instance.currentLevel - 1;
        if(!GameManager.Instance.rateUsTrue){
            Time.timeScale = 1;
            
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    /// <summary>
    /// Reloads the current scene; gameWin has already advanced currentLevel, so Start sets up the
    /// next level. The buttons' 2.5 s slide is cut short by the reload after 0.8 s.
    /// </summary>
    public IEnumerator NextBtn(){
        
        if(!GameManager.Instance.rateUsTrue){
        Time.timeScale = 1;
            GameManager.Instance.nextlevel = true;
            iTween.MoveTo(GameObject.Find("RestartBtn"), 
                 iTween.Hash("position", new Vector3(7,GameObject.Find("RestartBtn").transform.position.y,GameObject.Find("RestartBtn").transform.position.z), "easeType", iTween.EaseType.linear, "time", 2.5f, "islocal", true));
            iTween.MoveTo(GameObject.Find("MainMenuBtn"), 
                 iTween.Hash("position", new Vector3(-7,GameObject.Find("MainMenuBtn").transform.position.y,GameObject.Find("MainMenuBtn").transform.position.z), "easeType", iTween.EaseType.linear, "time", 2.5f, "islocal", true));
            iTween.MoveTo(GameObject.Find("NextButton"), 
                 iTween.Hash("position", new Vector3(7,GameObject.Find("NextButton").transform.position.y,GameObject.Find("NextButton").transform.position.z), "easeType", iTween.EaseType.linear, "time", 2.5f, "islocal", true));
            yield return new WaitForSeconds(0.8f);
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    /// <summary>
    /// Turns back on the texts and the next button that showDialog hid, so the next dialog starts
    /// from a full set.
    /// </summary>
    public void resetFinalDialog(){
        winText.SetActive(true);
        gameOverText.SetActive(true);
        pauseText.SetActive(true);

        nextLevelBtn.SetActive(true);
    }


    /// <summary>
    /// True when paused, after game over or after a win. The guarded handlers use it to ignore
    /// input.
    /// </summary>
    public bool isGamePaused(){
        return GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus || GameWinStatus;
    }

    /// <summary>
    /// The slide tweens ignore the time scale, but WaitForSeconds does not, so with the time scale
    /// at 0 the dialog stays in and pauseStatus stays true.
    /// </summary>
    public IEnumerator showNotification(GameObject gameObj){
        GameManager.Instance.pauseStatus = true;
        animateDialog(gameObj, new Vector3(0,0,6));
        yield return new WaitForSeconds(2);
       
        animateDialog(gameObj, new Vector3(-8,0,6));
        yield return new WaitForSeconds(1);
        GameManager.Instance.pauseStatus = false;
    }


    public void animateDialog(GameObject gameObj, Vector3 points){
        iTween.MoveTo(gameObj, iTween.Hash("position", points , "islocal", true , "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f, "ignoretimescale", true));
    }

    /// <summary>
    /// Freezes time and slides the help screen in. hideHelpScreen undoes this and then shows the
    /// help notification.
    /// </summary>
    public void showHelpScreen(){
        if(!isGamePaused()){
            GameManager.Instance.helpEnable = false;
            GameManager.Instance.pauseStatus = true;
            Time.timeScale = 0;
            animateDialog(GameObject.Find("HelpScreen"), new Vector3(0,0,6));
        }
    }
    
    public void ShipHorn(){
        if (!GameObject.Find("ShipHornSound").audio.isPlaying){
            GameObject.Find("ShipHornSound").audio.Play();

        }
    }

    /// <summary>
    /// Restarts counting and the time scale, then replays the help notification, which holds
    /// pauseStatus true again for about 3 s.
    /// </summary>
    public void hideHelpScreen(){
        
        animateDialog(GameObject.Find("HelpScreen"), new Vector3(-8,0,6));
        GameManager.Instance.countingStatus = true;
        GameManager.Instance.pauseStatus = false;
        GameManager.Instance.gameoverStatus = false;
        Time.timeScale = 1;
        NotificationEnabler();
    }

    /// <summary>
    /// Called by the dialog's scale tween when it finishes. Game over and pause freeze time, a win
    /// keeps it at 1, and audio is paused in every case.
    /// </summary>
    public IEnumerator stopEnvironment(){
        if(gameStatus == "gameover")
            Time.timeScale = 0;
        if(gameStatus == "win")
            Time.timeScale = 1;
        if(gameStatus == "pause")
            Time.timeScale = 0;
        Debug.Log("Stop Environment called!");
        AudioListener.pause = true;
        
        yield return new WaitForSeconds(1);
    }

    public void resumeEnvironment(){
        Time.timeScale = 1;
        AudioListener.pause = false;
    }


    /// <summary>
    /// Shows only LevelsArry[currentLevel - 1] and marks the game active; a currentLevel outside 1
    /// to 10 hides all ten.
    /// </summary>
    public void enableLevels(){
        for(int x = 0; x < 10; x++){
            if(x != GameManager.Instance.currentLevel-1){
                LevelsArry[x].SetActive(false);
            }else{
                LevelsArry[x].SetActive(true);
            }
        }
        GameManager.Instance.isGameActive = true;
            
    }
    public void HideLevels_OnStart(){
        for(int x = 0; x < 10; x++){
                LevelsArry[x].SetActive(false);
        }
            
    }
    
    /// <summary>
    /// Only hides the other levels' zones and never activates the current one.
    /// </summary>
    public void enableLoadingPointsLevels(){
        for(int x = 0; x < loadingPointArry.Length; x++){
            if(x != GameManager.Instance.currentLevel-1){
                loadingPointArry[x].SetActive(false);
                Debug.Log("Active False the parking levels"+GameManager.Instance.currentLevel);
            }
        }
        Debug.Log("Loadaing Parking Level Enable is"+GameManager.Instance.currentLevel);
        GameManager.Instance.isGameActive = true;
            
    }

	/// <summary>
	/// The steering flag stays set on GameManager until leftup clears it. The turn check starts
	/// only when speed is above 20 and loadedCar is set.
	/// </summary>
	public void left()
	{
	GameManager.Instance.left = true;
	pressedLeft = true;
	if(GameManager.Instance.speed > 20)
	if(loadedCar)
        { 	
        StartCoroutine(checkTurnLeft());
        }	
	}
	
	public void leftup()
	{
	 pressedLeft = false;
     GameManager.Instance.left=false;
	}
	/// <summary>
	/// Pressing right also stops any running bar fill and starts draining the bar.
	/// </summary>
	public void right()
	{
	barStatus = false;
    StartCoroutine(Level_Complete_Bar_Decrease_Method());
	GameManager.Instance.right=true;
	pressedRight = true;
	if(GameManager.Instance.speed > 20)
       if(loadedCar)
        { 
        StartCoroutine(checkTurnRight());
      	}
	}
	
	public void rightup()
	{
	pressedRight = false;
    GameManager.Instance.right=false;
	}
	
	/// <summary>
	/// The lifter moves in Update while a press flag is set; each press handler has a release
	/// handler that clears its flag.
	/// </summary>
	public void lifterUpPress() {
		if(!isGamePaused()){
	        	lifterUpBool = true;
	        	}
	    }
	
	public void lifterUp() {
	     if(!isGamePaused()){
	        	lifterUpBool = false;}
	    }
	    
	public void lifterDwonPress() {
	      if(!isGamePaused()){
	        	lifterDownBool = true;}
	    }

	public void lifterDown() {
	     if(!isGamePaused()){
	        	lifterDownBool = false;}
	}
	
	public IEnumerator checkTurnLeft(){
	yield return new WaitForSeconds(2);
	if(pressedLeft)
	{
	    yield return new WaitForSeconds(.5f);
	    
	}
	}
	
	public IEnumerator checkTurnRight(){
	yield return new WaitForSeconds(2);
	if(pressedRight)
	{
	    yield return new WaitForSeconds(.5f);
	   
	}
	
	
	}
	
	/// <summary>
	/// Star animation chain: secondstart scales star [1] and then calls thirdstart, which shows and
	/// scales star [2] and then calls stop to freeze time. secondstart1 scales star [1] and goes
	/// straight to stop.
	/// </summary>
	public void secondstart(){
		Time.timeScale = 1;
		iTween.ScaleTo(starsGameObject[1], iTween.Hash("x", .2f, "y", .2f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 1f, "onComplete", "thirdstart", "oncompletetarget", this.gameObject));
}

public void thirdstart(){
		starsGameObject[2].SetActive(true);
		iTween.ScaleTo(starsGameObject[2], iTween.Hash("x", .2f, "y",.2f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 1f, "onComplete", "stop", "oncompletetarget", this.gameObject));
	}
	
	public void secondstart1(){
		iTween.ScaleTo(starsGameObject[1], iTween.Hash("x", .2f, "y", .2f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 1f, "onComplete", "stop", "oncompletetarget", this.gameObject));
	}

public void stop(){
Time.timeScale = 0;
}

//=================================================================== Level Complete Bar

public IEnumerator Level_Complete_Bar_Method()
{
	// Runs until the bar's x scale passes 2, growing 0.05 every 0.3 s. It is started every frame
	// the player stays in the zone, so a copy started while one runs ends at once.
	if(isBarFilling)
	yield break;
	isBarFilling = true;
	while( levelCompleteBarObj.transform.localScale.x <= 2 )
			{
			// Clearing barStatus stops the running fill loop on its next pass, which is how the
			// decrease loop takes over.
			if(barStatus)
				{
				yield return new WaitForSeconds(.3f);
				Vector3 scale = levelCompleteBarObj.transform.localScale;
				scale.y = 1.2f;
				levelCompleteBarObj.transform.localScale = scale;
				levelCompleteBarObj.transform.localScale = levelCompleteBarObj.transform.localScale + new Vector3(.05f,0,0);
				// Each step adds the new x to the sum. For example, if x starts at 1.0, the sum
				// runs 1.05, 2.15, 3.30 and so on, and passes 18 on the 14th step, about 4.2 s in.
				statusBarValue = statusBarValue + levelCompleteBarObj.transform.localScale.x;
				Debug.Log("Value of Bar is ______________   "+statusBarValue);
				}else{
				break;
				}
			}
	isBarFilling = false;

}

public IEnumerator Level_Complete_Bar_Decrease_Method()
{
// Shrinks by 0.1 every 0.1 s while barStatus is false. The check is >= 0 and x is clamped back to
// 0, so at zero the loop keeps going until barStatus turns true again. Level 7 starts it every
// frame outside the zone, so a copy started while one runs ends at once.
if(isBarDecreasing)
yield break;
isBarDecreasing = true;
while( levelCompleteBarObj.transform.localScale.x >= 0 )
			{
			if(!barStatus)
				{
				yield return new WaitForSeconds(.1f);
				Vector3 scale = levelCompleteBarObj.transform.localScale;
				scale.y = 1.2f;
				levelCompleteBarObj.transform.localScale = scale;
				levelCompleteBarObj.transform.localScale = levelCompleteBarObj.transform.localScale - new Vector3(.1f,0,0);
				if(levelCompleteBarObj.transform.localScale.x < 0)
				{
				Vector3 clamped = levelCompleteBarObj.transform.localScale;
				clamped.x = 0;
				levelCompleteBarObj.transform.localScale = clamped;
				}
				}else{
				break;
				}
			}
isBarDecreasing = false;
}

// ===================================================================================== Level Complete END

public void Main(){
// Only resets the cached first-run value; the saved FirstTime key is left as it is.
isFirstTime = 0;}
}

// The jobs of a level, played through the example's own scene and typed input.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test feeds text steps to a Session and checks the last output line along with scene state
/// read through Scene, GameManager and PlayerPrefs. xUnit creates a new instance for every test, so
/// each test gets its own Session from the constructor.
/// </summary>
public class GameTests
{
	/// <summary>
	/// All Play calls in one test go to this same session, so every step continues from the state
	/// the earlier steps left.
	/// </summary>
	readonly Session session;

	public GameTests()
	{
		// SetError is process-wide, so from here on anything written to standard error is dropped.
		System.Console.SetError(TextWriter.Null);
		session = new Session();
	}

	/// <summary>
	/// Lines run in order, and a line whose output is null does not replace an earlier output. With
	/// no lines, or no line that produces output, the result is null.
	/// </summary>
	string Play(params string[] lines)
	{
		string last = null;
		foreach (string line in lines)
		{
			string output = session.Line(line);
			if (output != null) last = output;
		}
		return last;
	}

	/// <summary>
	/// These getters read the static state afresh on each use, so an assertion always sees the
	/// scene as the last Play left it.
	/// </summary>
	static Controlls C { get { return Scene.controlls; } }
	static GameManager GM { get { return GameManager.Instance; } }

	/// <summary>
	/// Looks up a sound by the name of its GameObject and reports whether it is playing at the
	/// moment of the call.
	/// </summary>
	static bool Playing(string sound) { return Scene.sounds.Find(s => s.gameObject.name == sound).isPlaying; }

	/// <summary>
	/// The file is read again on every access, from the test output folder, and each of its lines
	/// becomes one Play step.
	/// </summary>
	static string[] Level1 { get { return File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "level1.txt")); } }

	// From the start (z 100) into the loading zone (z 135 to 165), stopping there.
	const string Ahead4 = "tap AccelDown;wait 4;tap AccelUp;tap BreakDown";

	/// <summary>
	/// Ahead4, for example, splits into four steps: tap AccelDown, wait 4, tap AccelUp, tap
	/// BreakDown.
	/// </summary>
	string Drive(string steps) { return Play(steps.Split(';')); }

	void StartLevel(int level)
	{
		// The 0.1 s wait lets the level's start-up run before the caller looks at the scene.
		Play("set currentLevel " + level, "wait 0.1");
	}

	void Load(int level)
	{
		StartLevel(level);
		// The crane phase has begun by 6 s in the zone, since the parking test sees it after 1 + 5
		// s, so 7 s puts the caller past that point.
		Drive(Ahead4 + ";wait 7");
	}

	[Fact]
	public void TheReadmeExamplePlaysLevel1ToTheWinDialog()
	{
		string last = Play(Level1);
		// Coins are 100 for level 1; the currency checks below scale the same way, 200 for level 2
		// and 1000 for level 10.
		Assert.Contains("dialog win, stars 3, next on", last);
		Assert.Contains("coins 100", last);
		Assert.Equal(2, GM.currentLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("trackcounter"));
		Assert.True(Playing("WinSound"));
	}

	[Fact]
	public void TheLevelStartsAsTheMenuSetIt()
	{
		StartLevel(7);
		Assert.True(C.boatPlayerObject.activeSelf);
		Assert.False(C.shipPlayer.GetComponent<Car>().enabled);
		Assert.True(C.shipPlayer.rigidbody.isKinematic);
		Assert.True(C.containerGameObject[1].activeSelf);
		Assert.True(C.directionalArrowGameObject[2].activeSelf);
		Assert.True(C.loadingPointArry[6].activeSelf);
		Assert.False(C.loadingPointArry[1].activeSelf);
		Assert.True(C.enableContainerOnStartObj[6].activeSelf);
		Assert.Equal(250, GM.timerTime);
		Assert.Equal(2, PlayerPrefs.GetInt("FirstTime"));
		SmoothFollow follow = C.cameraArry[0].GetComponent<SmoothFollow>();
		// On levels 7 and 8 Start points the camera at the boat at once, from afar.
		Assert.Equal("Boat", follow.target.name);
		Assert.Equal(40, follow.distance);
		// After 2 s the camera still follows the boat, but its distance has come in from 40 to 15.
		Play("wait 2");
		Assert.Equal("Boat", follow.target.name);
		Assert.Equal(15, follow.distance);
	}

	[Fact]
	public void ParkingInTheLoadingPointUntilTheBarFillsStartsTheCranePhase()
	{
		StartLevel(3);
		// One second after stopping in the zone, the crane phase has not started yet.
		Drive(Ahead4 + ";wait 1");
		Assert.True(C.shipControlls.activeSelf);
		// One fill loop at a time: a step or two in the first second, not one a frame.
		Assert.InRange(C.levelCompleteBarObj.transform.localScale.x, 1.01f, 1.2f);
		// A total of 6 s in the zone fills the bar and switches to the crane phase.
		Play("wait 5");
		Assert.True(C.craneControlls.activeSelf);
		Assert.False(C.shipControlls.activeSelf);
		Assert.False(C.shipPlayer.GetComponent<WheelRotatePC>().enabled);
		Assert.True(C.cameraArry[1].activeSelf);
		Assert.False(C.cameraArry[0].activeSelf);
		Assert.True(C.LevelsArry[2].activeSelf);
		Assert.False(C.loadingPointArry[2].activeSelf);
		Assert.True(C.levelThreeArrow.activeSelf);
	}

	[Fact]
	public void DroppingTheContainerOnTheFinishPointWins()
	{
		Load(2);
		// The container is attached and moved to x 100, y 2, z 250, which the test treats as the
		// finish point.
		Play("set myAttachObject LevelContainer2", "put LevelContainer2 100 2 250", "wait 0.1");
		Assert.True(C.detachLabelGameObject[0].activeSelf);
		string last = Play("set finalDeAttach true", "wait 1.5");
		Assert.Contains("dialog win, stars 3, next on", last);
		// A win on level 2 gives 200, which is 100 times the level.
		Assert.Equal(200, PlayerPrefs.GetInt("currency"));
		Assert.Equal(1, PlayerPrefs.GetInt("CountRateUs"));
		Assert.Equal(3, GM.currentLevel);
		Assert.False(C.detachLabelGameObject[0].activeSelf);
	}

	[Theory]
	[InlineData("set liftDrop true")]
	[InlineData("set collideWithWater true")]
	[InlineData("set finalDeAttach true;touch Ground")]
	[InlineData("set currentLevel 10;tap replayBtn;wait 0.1;set myAttachObject LevelContainer10;set myGameOverStatus true;set finalDeAttach true")]
	public void AFallTheWaterAStrayTouchOrAWrongDropEndsTheGame(string steps)
	{
		// Each case is wrapped in wait 0.1 and wait 1.5, so "set liftDrop true" runs as three
		// steps. The last case first replays into level 10, where the crane phase is already
		// active.
		string last = Play(("wait 0.1;" + steps + ";wait 1.5").Split(';'));
		Assert.Contains("dialog game over", last);
		Assert.True(Playing("GameOverSound"));
		Assert.Equal(0, Time.timeScale);
		// The dialog opens once, however many frames the check that ends the game runs: one ad
		// component.
		GameObject resetting = GameObject.Find("ResettingObject");
		// GetComponent would return a second FinalSceneAds if one remained, so null after
		// destroying one shows there was only one.
		Object.Destroy(resetting.GetComponent<FinalSceneAds>());
		Assert.Null(resetting.GetComponent<FinalSceneAds>());
	}

	[Fact]
	public void NothingEndsTheGameAfterAWin()
	{
		Play(Level1);
		// After Level1 has won, the same triggers that end the game in the theory above leave the
		// win dialog in place.
		string last = Play("set liftDrop true", "set finalDeAttach true", "touch Ground", "wait 1");
		Assert.Contains("dialog win", last);
		Assert.False(GM.gameoverStatus);
	}

	[Fact]
	public void InTheTimedModeTheClockWarnsThenEndsTheGameAndSlowsTheShip()
	{
		// Mode 2 is the timed mode. After 221 s of play the output shows 29 s left and the fuel
		// warning sound is playing.
		string last = Play("set selectedMode 2", "wait 1", "tap ReverseDown", "wait 220");
		Assert.Contains("time left 29", last);
		Assert.True(Playing("FuelSound"));
		// The next 30 s run the clock past zero, which ends the game, stops the warning and sets
		// the speed to 1.
		last = Play("wait 30");
		Assert.Contains("dialog game over", last);
		Assert.False(Playing("FuelSound"));
		Assert.Equal(1, GM.speed);
	}

	[Fact]
	public void PauseResumeAndNothingWhileRateUsShows()
	{
		Assert.Contains("dialog pause", Play("wait 0.1", "tap pauseButton", "wait 1.1"));
		Assert.Equal(0, Time.timeScale);
		// A second tap on pause while the dialog is open leaves the game paused.
		Play("tap pauseButton");
		Assert.True(GM.pauseStatus);
		// While rateUsTrue is set, resume does nothing and time stays frozen.
		Play("set rateUsTrue true", "tap resumeBtn", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("dialog none", Play("set rateUsTrue false", "tap resumeBtn", "wait 1"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(GM.pauseStatus);
	}

	[Fact]
	public void AfterAWinReplayNextAndMainMenuLoadTheirScenes()
	{
		Play(Level1);
		Assert.Contains("| level 1 | dialog none", Play("tap replayBtn", "wait 0.5"));
		// Time since load is 0.5 after a 0.5 s wait, so the level reloads at the moment of the
		// tap.
		Assert.Equal(0.5f, Time.timeSinceLevelLoad, 2);
		Play(Level1);
		Assert.Contains("| level 2 | dialog none", Play("tap NextBtn", "wait 1"));
		// Only about 0.2 s of the 1 s wait falls after the load, so Next loads the level roughly
		// 0.8 s after the tap.
		Assert.Equal(0.2f, Time.timeSinceLevelLoad, 1);
		// Level 2 starts with its camera following LoadingPoint2.
		Assert.Equal("LoadingPoint2", C.cameraArry[0].GetComponent<SmoothFollow>().target.name);
		Assert.Contains("main menu, not part of this code", Play("tap mainMenuBtn", "wait 0.1"));
	}

	[Fact]
	public void TheHelpSlidesInOverFrozenTimeAndOutWithTheNotification()
	{
		string last = Play("wait 3.5", "tap showHelpScreen", "wait 1");
		Assert.Contains("help in", last);
		Assert.Equal(0, Time.timeScale);
		// Time since load stays at 3.5 through the 1 s wait because timeScale is 0.
		Assert.Equal(3.5f, Time.timeSinceLevelLoad, 2);
		last = Play("tap hideHelpScreen", "wait 1");
		Assert.Contains("help out | notice in", last);
		Assert.Equal(1, Time.timeScale);
		// The pause flag stays set while the notification is shown and clears once it slides out,
		// 2.5 s later.
		Assert.True(GM.pauseStatus);
		Assert.Contains("notice out", Play("wait 2.5"));
		Assert.False(GM.pauseStatus);
	}

	[Fact]
	public void TheButtonsAndTheWheelDriveTheShip()
	{
		string last = Play("wait 0.1", "tap AccelDown", "wait 2");
		// Two seconds of acceleration move the ship from z 100 to about z 108.
		Assert.Equal(108, C.shipPlayer.transform.position.z, 0);
		Assert.Contains("wake on", last);
		Assert.Contains("Player pitch 1.14", last);
		Play("tap right", "wait 0.1");
		// The right button turns the bow toward +x.
		Assert.InRange(C.shipPlayer.transform.forward.x, 0.001f, 1);
		// An anticlockwise drag on the wheel turns to port.
		Play("tap rightup", "mouse 114 200 down", "wait 0.1", "mouse 30 120", "wait 1");
		Assert.True(GM.steerAngle > 0);
		Assert.InRange(C.shipPlayer.transform.forward.x, -1, -0.001f);
		// Releasing the mouse and braking for 3 s bring the speed down to 1, switch to the idle
		// sound and turn off the wake.
		last = Play("mouse 30 120 up", "tap AccelUp", "tap BreakDown", "wait 3");
		Assert.Contains("speed 1 ", last);
		Assert.Contains("IdleShipSound", last);
		Assert.Contains("wake off", last);
		float z = C.shipPlayer.transform.position.z;
		// Reverse moves the ship back toward a lower z.
		Play("tap BreakUp", "tap ReverseDown", "wait 1", "tap ShipHorn");
		Assert.True(C.shipPlayer.transform.position.z < z);
		Assert.True(Playing("ShipHornSound"));
	}

	[Fact]
	public void TheLifterCamerasAndShipControlsAnswerTheirButtons()
	{
		Play("wait 0.1", "tap lifterUpPress", "wait 1");
		// One second of lifting gives about y 1.6, and 3 s more stop it at 3.01, its top.
		Assert.Equal(1.6f, Scene.lifter.transform.localPosition.y, 1);
		Play("wait 3");
		Assert.Equal(3.01f, Scene.lifter.transform.localPosition.y, 2);
		// Six seconds of lowering leave it between 0.039 and 0.05.
		Play("tap lifterUp", "tap lifterDwonPress", "wait 6", "tap lifterDown");
		Assert.InRange(Scene.lifter.transform.localPosition.y, 0.039f, 0.05f);

		bool[] seen = new bool[3];
		for (int i = 0; i < 3; i++)
		{
			Play("tap SetCurrentCamera");
			// After tap i + 1, camera i is on and the next camera in the ring is off. The fourth
			// tap wraps round to camera 0.
			seen[i] = C.cameraArray[i].camera.enabled && C.cameraArray[(i + 1) % 3].camera.enabled == false;
		}
		Assert.Equal(new[] { true, true, true }, seen);
		Play("tap SetCurrentCamera");
		Assert.True(C.cameraArray[0].camera.enabled);

		// Level 10 starts in the crane phase, so the ship controls have to be switched back on by
		// this method, which also leaves the brake off.
		Play("set currentLevel 10", "tap replayBtn", "wait 0.1");
		Assert.True(C.craneControlls.activeSelf);
		Play("tap EnableShipControlls_Method");
		Assert.True(C.shipControlls.activeSelf);
		Assert.False(C.craneControlls.activeSelf);
		Assert.True(C.shipPlayer.GetComponent<WheelRotatePC>().enabled);
		Assert.False(C.isBreakEnabled);
	}

	// The bar grows while the vehicle is in the zone, and goes on growing until the right button
	// drains it, down to 0.
	[Fact]
	public void TheBarFillsInTheZoneAndTheRightButtonDrainsIt()
	{
		StartLevel(2);
		// z 150 lies inside the zone (135 to 165) and z 100 lies outside it.
		Play("put Player 100 0 150", "wait 0.4");
		float filled = C.levelCompleteBarObj.transform.localScale.x;
		Assert.True(filled > 1);
		Play("put Player 100 0 100", "wait 0.3");
		float grown = C.levelCompleteBarObj.transform.localScale.x;
		Assert.True(grown > filled);
		// The fill steps already waiting still land, then the drain takes 0.1 every 0.1 s.
		Play("tap right", "tap rightup", "wait 1.5");
		Assert.True(C.levelCompleteBarObj.transform.localScale.x < grown);
		Play("wait 3");
		// The drain stops at exactly 0, with the ship controls kept on and the level 2 object not
		// shown.
		Assert.Equal(0, C.levelCompleteBarObj.transform.localScale.x);
		Assert.True(C.shipControlls.activeSelf);
		Assert.False(C.LevelsArry[1].activeSelf);
	}

	// On level 7 the bar drains while the boat is out of the zone, 0.1 every 0.1 s.
	[Fact]
	public void OnLevel7TheBarDrainsOutsideTheZone()
	{
		StartLevel(7);
		// One second in the zone fills the bar, and 0.5 s outside drains at most 0.5 of it, so it
		// ends between 0.5 and 1.
		Play("put Boat 60 0 150", "wait 1", "put Boat 60 0 100", "wait 0.5");
		Assert.InRange(C.levelCompleteBarObj.transform.localScale.x, 0.5f, 1);
	}

	// Levels 4 and 8 show the message after loading and open the finish zone to park in.
	[Theory]
	[InlineData(4, "ship")]
	[InlineData(8, "boat")]
	public void AfterLoadingLevels4And8ShowTheMessageAndTheFinishZone(int level, string vehicle)
	{
		StartLevel(level);
		// The message appears 6.5 s after stopping in the loading zone.
		Drive(Ahead4 + ";wait 6.5");
		Assert.True(C.levelFourMsgBoxObj.activeSelf);
		Play("wait 12");
		Assert.False(C.levelFourMsgBoxObj.activeSelf);
		Assert.True(C.LevelsArry[level - 1].activeSelf);
		// The output then names the vehicle, followed by " (".
		Assert.Contains(vehicle + " (", Play("wait 0.1"));
		// Driving 6 s ahead and parking for 4 s in the finish zone wins, paying 100 times the
		// level: 400 or 800.
		string last = Drive("tap BreakUp;tap AccelDown;wait 6;tap AccelUp;tap BreakDown;wait 4");
		Assert.Contains("dialog win", last);
		Assert.Equal(100 * level, PlayerPrefs.GetInt("currency"));
	}

	[Fact]
	public void AWrongDropEndsLevel6AfterLoadingAsOnTheOtherLevels()
	{
		Load(6);
		Assert.True(C.LevelsArry[5].activeSelf);
		// Level 6 uses the level 5 crane controls.
		Assert.True(C.craneControllsLevel5.activeSelf);
		string last = Play("set myAttachObject Container3", "set myGameOverStatus true", "set finalDeAttach true", "wait 0.1");
		Assert.Contains("dialog game over", last);
	}

	[Fact]
	public void Level10StartsInTheCranePhaseAndWinsOnTheFourthDrop()
	{
		StartLevel(10);
		Assert.True(C.LevelsArry[9].activeSelf);
		Assert.True(C.cameraArry[1].activeSelf);
		Play("set myAttachObject LevelContainer10", "put LevelContainer10 100 2 250");
		// The first three drops leave the dialog closed.
		for (int drop = 1; drop <= 3; drop++)
			Assert.Contains("dialog none", Play("set finalDeAttach true", "wait 0.1"));
		// The fourth drop wins, and Next is off here, unlike on levels 1 and 2.
		Assert.Contains("dialog win, stars 3, next off", Play("set finalDeAttach true", "wait 1.1"));
		Assert.Equal(1000, PlayerPrefs.GetInt("currency"));
	}
}

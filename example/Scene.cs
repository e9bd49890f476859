// The game scene, built in code as the engine's scene file and inspector would wire it: every
// object that Controlls takes in its public fields or finds by name. The ship starts at z 100
// heading north (+z); each level's loading point lies at z 150 and its finish point at z 250, in
// line with the vehicle that level uses (the boat, on levels 7 and 8, lies 40 to the west).
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Engine.Reset loads index 0, which Build also leaves empty.
	/// </summary>
	public const int MainMenu = 1;
	public const int Game = 2;

	/// <summary>
	/// The handles that Status reads; they are set again on every build, since a load destroys
	/// every object first.
	/// </summary>
	public static Controlls controlls;
	public static GameObject dialogBox, winText, gameOverText, pauseText, nextButton, helpScreen, helpDialog1, lifter, wake;
	public static readonly List<AudioSource> sounds = new List<AudioSource>();

	// The main menu is not part of this code: its scene is left empty.
	public static void Build(int index)
	{
		// Both are cleared before the index check, so a build of any other index leaves Status
		// reporting an empty scene and no stale sounds.
		sounds.Clear();
		controlls = null;
		if (index != Game) return;

		// The ground's top lies at -6.5 + 10/2 = -1.5, below the vehicles' wheels at y -1.
		Box("Ground", new Vector3(80, -6.5f, 200), new Vector3(1000, 10, 1000));
		GameObject main = new GameObject("Controlls");
		main.AddComponent<Collider>();
		// controlls is set before the vehicles are made, since Vehicle hands this static to each
		// Car.
		Controlls c = controlls = main.AddComponent<Controlls>();

		c.shipPlayer = Vehicle("Player", new Vector3(100, 0, 100));
		c.boatPlayerObject = Vehicle("Boat", new Vector3(60, 0, 100));
		c.LevelsArry = new GameObject[10];
		c.loadingPointArry = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			float x = i == 6 || i == 7 ? 60 : 100;
			c.LevelsArry[i] = new GameObject("Level" + (i + 1));
			c.LevelsArry[i].transform.position = new Vector3(x, 0, 250);
			// The finish box is a child of the level object, so hiding that object hides the box
			// from GameObject.Find and empties its collider bounds.
			Box("FinishPoint", new Vector3(x, 0, 250), new Vector3(20, 10, 40)).transform.parent = c.LevelsArry[i].transform;
			// Loading points are separate roots, not children of the level objects, so they are
			// switched on and off on their own.
			c.loadingPointArry[i] = Box("LoadingPoint" + (i + 1), new Vector3(x, 0, 150), new Vector3(20, 10, 30));
		}
		c.enableContainerOnStartObj = Many("LevelContainer", 10, new Vector3(130, 2, 150));
		c.containerGameObject = Many("Container", 3, new Vector3(130, 2, 160));

		// Both fields hold the same array. Only the first camera follows, and its target is left
		// unset here.
		c.cameraArry = c.cameraArray = Many("Camera", 3, new Vector3(100, 20, 60));
		foreach (GameObject camera in c.cameraArry) camera.AddComponent<Camera>();
		c.cameraArry[0].AddComponent<SmoothFollow>();

		c.shipControlls = new GameObject("ShipControlls");
		c.craneControlls = new GameObject("CraneControlls");
		c.craneControllsLevel5 = new GameObject("CraneControllsLevel5");
		c.craneGameObj = new GameObject("Crane");
		c.craneTutorial = new GameObject("CraneTutorial");
		c.levelThreeArrow = new GameObject("LevelThreeArrow");
		c.directionalArrowGameObject = Many("Arrow", 4, Vector3.zero);
		c.detachLabelGameObject = Many("DetachLabel", 2, Vector3.zero);
		c.starsGameObject = Many("Star", 3, Vector3.zero);
		c.adObj = Many("Ad", 3, Vector3.zero);
		c.levelCompleteBarObj = new GameObject("LevelCompleteBar");
		c.levelFourMsgBoxObj = new GameObject("LevelFourMsgBox");
		c.hidePauseHelp = new GameObject("HidePauseHelp");

		GameObject hud = new GameObject("Main_Camera");
		// Children of the dialog box keep their own positions, since this scene's transforms do
		// not pass scale down.
		dialogBox = Child("DialogBox", hud, new Vector3(0, -0.44f, 4.94f));
		dialogBox.transform.localScale = Vector3.zero;
		winText = Child("WinText", dialogBox, Vector3.zero);
		gameOverText = Child("GameOverText", dialogBox, Vector3.zero);
		pauseText = Child("PauseText", dialogBox, Vector3.zero);
		Child("ResumeBtn", dialogBox, new Vector3(0, -1, 0));
		nextButton = Child("NextButton", dialogBox, new Vector3(2, -2, 0));
		Child("RestartBtn", dialogBox, new Vector3(0, -2, 0));
		Child("MainMenuBtn", dialogBox, new Vector3(-2, -2, 0));
		helpScreen = Child("HelpScreen", hud, new Vector3(-8, 0, 6));
		helpDialog1 = Child("HelpDialog1", hud, new Vector3(-8, 0, 6));
		foreach (string name in new[] { "Manual", "TimerTxt", "Level", "CarOnCamera", "CameraPoint", "ResettingObject" })
			new GameObject(name);
		lifter = new GameObject("Lifter");
		lifter.transform.localPosition = new Vector3(130, 1, 150);
		// The sound list ends up with the Player's and Boat's sources first, as Vehicle adds them,
		// then these five.
		foreach (string name in new[] { "FuelSound", "IdleShipSound", "WinSound", "GameOverSound", "ShipHornSound" })
			sounds.Add(new GameObject(name).AddComponent<AudioSource>());
		GameObject[] particles = Many("ParticleSystem", 6, Vector3.zero);
		foreach (GameObject p in particles) p.AddComponent<ParticleSystem>();
		// The first particle object is the wake that Status reports.
		wake = particles[0];
	}

	// A vehicle with its drive, wheel and sound parts, and a wheel mesh kept on its wheel collider.
	static GameObject Vehicle(string name, Vector3 position)
	{
		GameObject v = Box(name, position, new Vector3(6, 4, 20));
		// Gravity is off, and RunFrame moves the body by its velocity each frame.
		v.AddComponent<Rigidbody>().useGravity = false;
		v.AddComponent<ConstantForce>();
		v.AddComponent<Car>().controlls = controlls;
		v.AddComponent<WheelRotatePC>().wheelTexture = new Texture2D(256, 256);
		sounds.Add(v.AddComponent<AudioSource>());
		v.AddComponent<SoundController>();
		// The wheel sits at world y -1 and casts 0.3 + 0.5 = 0.8 down. It starts inside its own
		// hull box (y -2 to 2), which the raycast skips, and meets the ground 0.5 below.
		WheelCollider wheel = Child(name + "Wheel", v, new Vector3(0, -1, 6)).AddComponent<WheelCollider>();
		wheel.suspensionDistance = 0.3f;
		Child(name + "WheelMesh", v, new Vector3(0, -1, 6)).AddComponent<WheelAlignment>().CorrespondingCollider = wheel;
		return v;
	}

	static GameObject Box(string name, Vector3 position, Vector3 size)
	{
		GameObject g = new GameObject(name);
		g.transform.position = position;
		// The collider's size becomes the box that raycasts, bounds and Status see, centred on the
		// position.
		g.AddComponent<Collider>().size = size;
		return g;
	}

	static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = localPosition;
		return g;
	}

	static GameObject[] Many(string name, int count, Vector3 position)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// Names count from 1, as Camera1 to Camera3, and all copies start at the same point.
			list[i] = new GameObject(name + (i + 1));
			list[i].transform.position = position;
		}
		return list;
	}
}

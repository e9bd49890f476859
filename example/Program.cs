// The start: does the engine's part and no more. It loads the game scene, runs its frames and
// passes typed input, one line at a time on standard input, printing after each `wait` what a
// player would see and hear. Debug.Log goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Session
{
	/// <summary>
	/// Engine.Reset clears sceneBuilder and loads level 0 with no builder, so Scene.Build has to be
	/// registered after the reset and before LoadLevel. LoadLevel is called outside a frame, so
	/// Engine.Load builds the game scene at once and Scene.controlls is set when the constructor
	/// returns.
	/// </summary>
	public Session()
	{
		Engine.Reset();
		GameManager.Instance = new GameManager();
		Engine.sceneBuilder = Scene.Build;
		Application.LoadLevel(Scene.Game);
	}

	// Carries out one line of input and returns what to print, or null.
	public string Line(string line)
	{
		// Words are split on spaces and tabs with empty entries dropped, so "  wait   1" gives the
		// two words "wait" and "1"; a blank line or one whose first word starts with # prints
		// nothing.
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return null;
		try
		{
			switch (w[0])
			{
				case "wait":
					// The argument is in seconds, run as rounded sixtieths: "wait 0.5" runs 30
					// frames of 1/60 s, "wait 0.005" rounds to 0 and runs none, yet the status
					// line is still printed.
					for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0; i--)
						Engine.RunFrame(1 / 60f);
					return Status();
				case "tap":
					// Only a public method of Controlls taking no arguments counts as a button, so
					// a misspelt name gets an answer here and is not passed on to SendMessage.
					if (Scene.controlls == null) return "no scene to tap " + w[1] + " in";
					if (typeof(Controlls).GetMethod(w[1], Type.EmptyTypes) == null) return "unknown button: " + w[1];
					Scene.controlls.gameObject.SendMessage(w[1]);
					return null;
				case "mouse":
					// "mouse x y" only moves the pointer; a fourth word presses on "down" and
					// releases on anything else. Engine.Mouse sets the press or release for the
					// next frame, and RunFrame clears it after that frame.
					Engine.Mouse(new Vector3(Number(w[1]), Number(w[2]), 0), w.Length < 4 ? (bool?)null : w[3] == "down");
					return null;
				case "put":
					// "put name x y z" sets the world position of an object that is active in the
					// hierarchy; Find throws for any other name, and the catch below turns that
					// into the reply.
					Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
					return null;
				case "touch":
					// The named object's collider goes straight to Controlls.OnTriggerEnter, as if
					// that object had entered the trigger. No bounds or distance are checked.
					Scene.controlls.OnTriggerEnter(Find(w[1]).collider);
					return null;
				case "set":
					return Set(w[1], w[2]);
			}
			return "unknown command: " + w[0];
		}
		catch (Exception e)
		{
			// A missing word, a number that does not parse or an exception thrown by the game
			// becomes one reply line, so the input loop keeps going.
			return "cannot do '" + line.Trim() + "': " + e.Message;
		}
	}

	// A GameManager field, as the parts of the full game that are not in this code set it.
	static string Set(string field, string value)
	{
		// GetField finds public fields only. A GameObject value is the name of an active object,
		// and int and bool values are parsed as such. Every other field, such as steerAngle, takes
		// a float: "set steerAngle -250" stores -250.
		FieldInfo f = typeof(GameManager).GetField(field);
		if (f == null) return "unknown field: " + field;
		if (f.FieldType == typeof(GameObject)) f.SetValue(GameManager.Instance, Find(value));
		else if (f.FieldType == typeof(bool)) f.SetValue(GameManager.Instance, bool.Parse(value));
		else if (f.FieldType == typeof(int)) f.SetValue(GameManager.Instance, int.Parse(value));
		else f.SetValue(GameManager.Instance, Number(value));
		return null;
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) throw new ArgumentException("no active object named " + name);
		return g;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Always one decimal, a second only when it is not zero, and a point whatever the culture: 3
	/// gives "3.0", 2.25 gives "2.25", 2.257 gives "2.26".
	/// </summary>
	static string F(float f) { return f.ToString("0.0#", CultureInfo.InvariantCulture); }

	static string At(GameObject g)
	{
		// The heading is the forward vector's compass angle, with 0 for +z and 90 for +x. A
		// forward of (-1,0,0) gives Atan2(-1,0) = -90, and (-90 + 360) % 360 = 270.
		if (!g.activeInHierarchy) return "off";
		Vector3 p = g.transform.position;
		Vector3 f = g.transform.forward;
		return "(" + F(p.x) + "," + F(p.y) + "," + F(p.z) + ") heading " + Math.Round((Math.Atan2(f.x, f.z) * 180 / Math.PI + 360) % 360);
	}

	/// <summary>
	/// activeSelf is the object's own flag, so a listed object still counts as on under an inactive
	/// parent.
	/// </summary>
	static string On(GameObject[] list)
	{
		List<string> on = new List<string>();
		foreach (GameObject g in list)
			if (g.activeSelf) on.Add(g.name);
		return on.Count == 0 ? "none" : string.Join(",", on);
	}

	// One line of what a player would see and hear.
	public string Status()
	{
		GameManager gm = GameManager.Instance;
		string head = "t " + F(Time.timeSinceLevelLoad) + " | level " + gm.currentLevel;
		Controlls c = Scene.controlls;
		// Without Controlls the scene was built empty: level 0 after a reset or the main menu
		// index.
		if (c == null) return head + " | scene " + Application.loadedLevel + (Application.loadedLevel == Scene.MainMenu ? " (main menu, not part of this code)" : "") + ": empty";

		string dialog = "none";
		// Scene.Build starts the box at zero scale, so only a positive x scale counts as shown.
		// Each kind needs its text alone among win and game over, so with both on the dialog reads
		// "none".
		if (Scene.dialogBox.transform.localScale.x > 0)
		{
			if (Scene.gameOverText.activeSelf && !Scene.winText.activeSelf) dialog = "game over";
			else if (Scene.pauseText.activeSelf && !Scene.winText.activeSelf) dialog = "pause";
			else if (Scene.winText.activeSelf && !Scene.gameOverText.activeSelf)
			{
				int stars = 0;
				foreach (GameObject star in c.starsGameObject)
					if (star.activeSelf) stars++;
				dialog = "win, stars " + stars + ", next " + (Scene.nextButton.activeSelf ? "on" : "off");
			}
		}
		string wheel = "not drawn";
		// GUI.drawn is cleared each frame before OnGUI, so this is the turn of the last texture
		// drawn in the frame just run; before any frame it reads "not drawn".
		foreach (GUI.Drawn d in GUI.drawn) wheel = "turn " + F(d.turn);
		// Ship controls take precedence: with both ship and crane controls active it reads "ship".
		string controls = c.shipControlls.activeSelf ? "ship" : c.craneControlls.activeSelf || c.craneControllsLevel5.activeSelf ? "crane" : "none";
		string camera = "";
		foreach (GameObject g in c.cameraArry)
			if (g.activeSelf && g.camera.enabled)
			{
				SmoothFollow follow = g.GetComponent<SmoothFollow>();
				camera += g.name + (follow != null && follow.target != null ? " on " + follow.target.name : "") + " ";
			}
		List<string> sounds = new List<string>();
		foreach (AudioSource s in Scene.sounds)
			if (s.isPlaying) sounds.Add(s.gameObject.name + (s.GetComponent<SoundController>() != null ? " pitch " + F(s.pitch) : ""));

		return head + " | dialog " + dialog
			+ " | coins " + PlayerPrefs.GetInt("currency") + " | unlocked " + PlayerPrefs.GetInt("trackcounter")
			+ " | ship " + At(c.shipPlayer) + " | boat " + At(c.boatPlayerObject) + " | speed " + gm.speed
			+ " | wheel " + wheel + " | bar " + F(c.levelCompleteBarObj.transform.localScale.x) + (c.levelCompleteBarObj.activeSelf ? "" : " off")
			+ " | level object " + On(c.LevelsArry) + " | loading " + On(c.loadingPointArry) + " | controls " + controls
			+ " | camera " + camera.Trim() + " | sounds " + (sounds.Count == 0 ? "none" : string.Join(",", sounds)) + (AudioListener.pause ? " (paused)" : "")
			+ " | wake " + (Scene.wake.particleSystem.isPlaying ? "on" : "off")
			+ " | label " + On(c.detachLabelGameObject) + " | message " + (c.levelFourMsgBoxObj.activeSelf ? "on" : "off")
			+ " | help " + (Scene.helpScreen.transform.localPosition.x > -4 ? "in" : "out") + " | notice " + (Scene.helpDialog1.transform.localPosition.x > -4 ? "in" : "out")
			+ " | lifter " + F(Scene.lifter.transform.localPosition.y) + " | time scale " + F(Time.timeScale)
			+ (gm.selectedMode == 2 ? " | time left " + gm.timerTime : "");
	}
}

public static class Program
{
	public static void Main()
	{
		Session session = new Session();
		string line;
		// Reads until end of input; a command that answers null prints no line.
		while ((line = Console.ReadLine()) != null)
		{
			string output = session.Line(line);
			if (output != null) Console.WriteLine(output);
		}
	}
}

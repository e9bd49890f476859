// Stand-in for the engine's own loop, which Unity does not expose: one call runs one frame, the
// way the engine calls the scripts (Start, Update, coroutines, LateUpdate, rigidbodies, OnGUI),
// and a level load builds the scene that the host registers for its index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		float wakeTime;
		int wakeFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		// Steps on once its wait is over; it ends with its object, when that is destroyed or made inactive.
		internal void Resume()
		{
			if (!owner || !owner.gameObject.activeInHierarchy) done = true;
			else if (!done && Engine.frame >= wakeFrame && Time.time >= wakeTime) Step();
		}

		internal void Step()
		{
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e)
			{
				done = true;
				Debug.Log(e);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			if (wait != null) wakeTime = Time.time + wait.seconds;
			wakeFrame = Engine.frame + 1;
		}
	}

	public static class Engine
	{
		// Builds the scene with the given build index; the host registers it.
		public static Action<int> sceneBuilder;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		internal static int frame;
		internal static bool inFrame;
		internal static int pendingLevel = -1;

		// Runs one frame of the given length in seconds; the time scale applies to the game.
		public static void RunFrame(float seconds)
		{
			inFrame = true;
			frame++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;

			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			Phase("Update");
			foreach (Coroutine c in coroutines.ToArray()) c.Resume();
			coroutines.RemoveAll(c => c.done);
			Phase("LateUpdate");
			foreach (GameObject g in objects.ToArray())
			{
				Rigidbody body = g.rigidbody;
				if (body != null && !body.isKinematic && g.activeInHierarchy)
					g.transform.position = g.transform.position + body.velocity * Time.deltaTime;
			}
			GUI.drawn.Clear();
			Phase("OnGUI");

			Input.down = Input.up = false;
			inFrame = false;
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		// Moves the mouse, and presses (true) or releases (false) the left button for the next frame.
		public static void Mouse(Vector3 position, bool? press)
		{
			Input.mousePosition = position;
			if (press == true) Input.down = true;
			if (press == false) Input.up = true;
		}

		// A fresh engine: no scene, no saved values, the default screen.
		public static void Reset()
		{
			sceneBuilder = null;
			Load(0);
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.time = 0;
			AudioListener.pause = false;
			GUI.drawn.Clear();
			Input.mousePosition = Vector3.zero;
			Input.down = Input.up = false;
			Screen.width = 800;
			Screen.height = 600;
		}

		// Every object is destroyed, coroutines end and level time restarts.
		internal static void Load(int index)
		{
			pendingLevel = -1;
			foreach (GameObject g in objects.ToArray()) Object.Destroy(g);
			coroutines.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevel = index;
			if (sceneBuilder != null) sceneBuilder(index);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		// Still there, enabled and on an active object: checked before each call, as a script may
		// change it in the same frame.
		static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		static void Phase(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b))
				{
					GUI.turn = 0;
					Call(b, method);
				}
		}

		// Calls a method that takes no arguments by name, as the engine does; one that returns
		// IEnumerator runs as a coroutine. An exception is logged and the frame goes on.
		internal static bool Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, Any, null, Type.EmptyTypes, null);
			if (m == null) return false;
			try
			{
				IEnumerator routine = m.Invoke(b, null) as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
			return true;
		}
	}
}

// Stand-in for the parts of UnityEngine (Unity 4 script API) that the game's scripts call.
// The engine is not rebuilt: objects, components and maths do for the scripts what the engine
// does, and Engine.cs runs the frames. Scale is kept on each transform but not passed on to
// children or points.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		// A component bears its object's name.
		public string name
		{
			get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
			set { Component c = this as Component; if (c != null) c.gameObject.name = value; else objectName = value; }
		}

		/// <summary>
		/// Here an object counts as null as soon as Destroy marks it; Unity destroys objects only
		/// after the current Update loop.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only a GameObject can be cloned here, its components are copied shallowly and its
		/// children not at all, while Unity also clones components passed in and the whole
		/// hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) copy.components.Add(c.CopyTo(copy));
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (!obj) return;
			obj.destroyed = true;
			if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
			GameObject gameObject = obj as GameObject;
			if (ReferenceEquals(gameObject, null)) return;
			foreach (Component c in gameObject.components) c.destroyed = true;
			Engine.objects.Remove(gameObject);
			foreach (GameObject child in Engine.objects.ToArray())
				if (child.transform.parent == gameObject.transform) Destroy(child);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		// Only objects active in the hierarchy are found.
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>
		/// Awake and OnEnable are not called when a component is added; the first call a behaviour
		/// gets is Start, from RunFrame.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = a.GetType(className);
				if (type != null && typeof(Component).IsAssignableFrom(type)) return AddComponent(type);
			}
			Debug.Log("AddComponent: no class named " + className);
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		// Calls the method on each of the object's behaviours; one that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Engine.Call((MonoBehaviour)c, methodName)) received = true;
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Camera camera { get { return gameObject.camera; } }
		public ConstantForce constantForce { get { return gameObject.constantForce; } }

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour) ((MonoBehaviour)c).started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the coroutine at once up to its first yield.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.Any, null, Type.EmptyTypes, null).Invoke(this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		// Unsigned, in degrees: 0 to 180.
		public static float Angle(Vector2 from, Vector2 to)
		{
			float m = from.magnitude * to.magnitude;
			if (m == 0) return 0;
			double cos = Math.Max(-1, Math.Min(1, (from.x * to.x + from.y * to.y) / m));
			return (float)(Math.Acos(cos) * 180 / Math.PI);
		}
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public float this[int i]
		{
			get { return i == 0 ? x : i == 1 ? y : z; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Degrees; as in Unity, z turns first, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}
		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) * 180 / Math.PI;
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180 / Math.PI;
			return Euler((float)pitch, (float)yaw, 0);
		}
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public bool Contains(Vector3 point)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs(point[i] - center[i]) > size[i] / 2) return false;
			return true;
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
		public static bool Approximately(float a, float b)
		{
			return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		internal static float time, unscaledDeltaTime;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool down, up;
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600, set again by Engine.Reset, where Unity reports the real window.
		/// </summary>
		public static int width = 800, height = 600;
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	// A blank placeholder for the game's art.
	public class Texture2D : Object
	{
		/// <summary>
		/// The size is ignored, whereas a Unity texture keeps its width and height.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	// The stand-in renderer: it keeps what was drawn in the current frame, for a host to show.
	public static class GUI
	{
		public class Drawn
		{
			public Texture2D texture;
			public Rect rect;
			public float turn;
		}
		public static readonly List<Drawn> drawn = new List<Drawn>();
		internal static float turn;

		/// <summary>
		/// Nothing is drawn: each call is recorded with the rotation summed so far, for the host to
		/// read.
		/// </summary>
		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode)
		{
			drawn.Add(new Drawn { texture = image, rect = position, turn = turn });
		}
	}

	public class GUIUtility
	{
		/// <summary>
		/// The pivot is ignored and only the angle is summed; Unity rotates GUI.matrix around the
		/// pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.turn += angle; }
	}

	/// <summary>
	/// Only ints are kept, in memory, whereas Unity also stores floats and strings and saves them
	/// between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			if (Engine.inFrame) Engine.pendingLevel = index;
			else Engine.Load(index);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		// The stand-in's box: the size of the collider around its transform.
		public Vector3 size = Vector3.one;
		// Empty while the collider is disabled or its object inactive.
		public Bounds bounds
		{
			get { return enabled && gameObject.activeInHierarchy ? new Bounds(transform.position, size) : new Bounds(Vector3.zero, Vector3.zero); }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// Gravity never acts in this stub, whatever the flag, unlike Unity.
		/// </summary>
		public bool useGravity = true;
		public bool isKinematic;
	}

	/// <summary>
	/// No force is applied, unlike Unity, which pushes the rigidbody every physics step.
	/// </summary>
	public class ConstantForce : Behaviour { }

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// Against the boxes of the active colliders; a ray that starts inside a box does not hit it,
		// and wheel colliders are not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool hit = false;
			foreach (GameObject g in Engine.objects)
				foreach (Component c in g.components)
				{
					Collider box = c as Collider;
					if (box == null || box is WheelCollider || !box.enabled || !g.activeInHierarchy) continue;
					Bounds b = box.bounds;
					if (b.Contains(origin)) continue;
					float enter = 0, exit = float.MaxValue;
					for (int i = 0; i < 3 && enter <= exit; i++)
					{
						float min = b.center[i] - b.size[i] / 2, max = b.center[i] + b.size[i] / 2;
						if (Math.Abs(d[i]) < 1e-6f)
						{
							if (origin[i] < min || origin[i] > max) enter = float.MaxValue;
							continue;
						}
						float t1 = (min - origin[i]) / d[i], t2 = (max - origin[i]) / d[i];
						enter = Math.Max(enter, Math.Min(t1, t2));
						exit = Math.Min(exit, Math.Max(t1, t2));
					}
					if (enter <= exit && enter <= best)
					{
						best = enter;
						hitInfo.point = origin + d * enter;
						hit = true;
					}
				}
			return hit;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	// Tyre physics is not rebuilt: rpm and sidewaysSlip are plain values that whoever stands in for
	// physics sets.
	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public float steerAngle;
		public float rpm;
		public float sidewaysSlip;

		// Reports the ground point under the wheel, within the suspension's reach.
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			RaycastHit ground;
			if (!Physics.Raycast(transform.TransformPoint(center), -transform.up, out ground, suspensionDistance + radius)) return false;
			hit.point = ground.point;
			hit.sidewaysSlip = sidewaysSlip;
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		bool playing;
		/// <summary>
		/// No sound plays and nothing ends by itself: isPlaying stays true from Play until Stop,
		/// the component is disabled or its object is made inactive.
		/// </summary>
		public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class ParticleSystem : Component
	{
		bool playing;
		/// <summary>
		/// A new system starts stopped, while Unity's plays on awake by default.
		/// </summary>
		public bool isPlaying { get { return playing && gameObject.activeInHierarchy; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class Camera : Behaviour { }

	// Scaled time.
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

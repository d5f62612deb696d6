// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI). It is not the engine: it holds the
// members that the scripts in src/ and the example call, and a frame runner, FrameRunner, that runs
// the scripts as the engine does, one frame of 0.02 s a call.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Unlike Unity, which copies the original with all its components, this clone holds
			// only a new Transform. A component original other than a Transform therefore comes
			// back null.
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return (T)(original is GameObject ? clone : (Object)clone.GetComponent(original.GetType()));
		}
		public static void Destroy (Object obj)
		{
			// Destroying a component here removes its whole GameObject at the end of the frame,
			// whereas Unity removes only that component.
			FrameRunner.doomed.Add(obj as GameObject ?? (obj as Component).gameObject);
		}
		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			FrameRunner.scene.Add(this);
		}
		public virtual T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			FrameRunner.Send(component, "Awake");
			return component;
		}
		public virtual T GetComponent<T> () where T : Component
		{
			return (T)GetComponent(typeof(T));
		}
		public virtual Component GetComponent (System.Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}
		/// <summary>
		/// This gives null for a tag that no object has and also for a tag never defined; Unity
		/// throws in the second case.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FrameRunner.scene.Find(o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public virtual T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}
		public virtual Component GetComponent (System.Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		/// <summary>
		/// This moves along world axes and ignores rotation, whereas Unity's Translate by default
		/// moves along the object's own axes.
		/// </summary>
		public virtual void Translate (float x, float y, float z)
		{
			position = position + new Vector3(x, y, z);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public virtual void StartCoroutine (System.Collections.IEnumerator routine)
		{
			FrameRunner.Resume(new Pending { owner = this, routine = routine });
		}
		public virtual void Invoke (string methodName, float time)
		{
			FrameRunner.pending.Add(new Pending { owner = this, method = methodName, due = Time.time + time });
		}
		public virtual void CancelInvoke ()
		{
			FrameRunner.pending.RemoveAll(p => p.owner == this && p.method != null);
		}
	}

	// A coroutine waiting to go on, or a method waiting for its Invoke.
	internal class Pending
	{
		public MonoBehaviour owner;
		public System.Collections.IEnumerator routine;
		public string method;
		public float due;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Collider : Component
	{
	}

	public class CharacterController : Collider
	{
		private float? floor;
		public bool isGrounded { get; private set; }
		/// <summary>
		/// There is no collision here. The y at the first Move becomes the floor for good, unlike
		/// Unity's controller, which collides with scene geometry.
		/// </summary>
		public virtual void Move (Vector3 motion)
		{
			if (floor == null)
				floor = transform.position.y;
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= floor;
			if (isGrounded)
				position.y = floor.Value;
			transform.position = position;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		private float end;
		public bool isPlaying { get { return Time.time < end; } }
		public virtual void Play ()
		{
			end = Time.time + clip.length;
		}
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class GUIText : Component
	{
		public string text;
		public Color color;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAlignment alignment;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		public override string ToString ()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color black { get { return new Color { a = 1 }; } }
	}

	public enum KeyCode { None, Escape }

	public enum FontStyle { Normal, Bold }

	public enum TextAlignment { Left, Center }

	public static class Time
	{
		internal static int frameCount;
		public static float time { get { return (float)(frameCount * 0.02); } }
		/// <summary>
		/// This is always 0.02, whereas Unity's deltaTime in Update is the real frame time.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		public static int height;
	}

	// The host sets the input of the coming frame; the frame runner clears it after the frame.
	public static class Input
	{
		public static bool mouseDown;
		public static bool mouseUp;
		public static Vector3 mousePosition;
		public static KeyCode keyDown;
		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}
		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && mouseUp;
		}
		public static bool GetKeyDown (KeyCode key)
		{
			return key == keyDown;
		}
		// The host has taps and keys only, so every axis stands at rest.
		public static float GetAxis (string axisName)
		{
			return 0;
		}
		internal static void Clear ()
		{
			mouseDown = mouseUp = false;
			mousePosition = Vector3.zero;
			keyDown = KeyCode.None;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		internal static string levelToLoad;
		public static void LoadLevel (string name)
		{
			levelToLoad = name;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}
		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}
		/// <summary>
		/// This stores nothing on disk, unlike Unity; values live only in memory.
		/// </summary>
		public static void Save ()
		{
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();
		public static int Range (int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt (float f)
		{
			return (int)System.Math.Round(f);
		}
	}

	public static class FrameRunner
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<Pending> pending = new List<Pending>();
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Runs one frame; true when a level was loaded at its end, so the host builds that level.
		public static bool RunFrame ()
		{
			foreach (MonoBehaviour behaviour in Behaviours(scene.ToArray()))
				if (!behaviour.started) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours(scene.ToArray()))
				Send(behaviour, "FixedUpdate");
			Triggers();
			foreach (MonoBehaviour behaviour in Behaviours(scene.ToArray()))
				Send(behaviour, "Update");
			foreach (Pending p in pending.ToArray())
				if (p.due <= Time.time && pending.Remove(p)) {
					if (p.method != null)
						Send(p.owner, p.method);
					else Resume(p);
				}
			bool load = Application.levelToLoad != null;
			if (load)
				doomed.AddRange(scene);
			foreach (GameObject o in doomed) {
				scene.Remove(o);
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			doomed.Clear();
			pending.RemoveAll(p => p.owner.destroyed);
			if (load) {
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
			}
			Input.Clear();
			Time.frameCount++;
			return load;
		}

		// Empties the scene and sets the clock, input, level and PlayerPrefs back, as at a new run.
		public static void Reset ()
		{
			scene.Clear();
			doomed.Clear();
			pending.Clear();
			touching.Clear();
			PlayerPrefs.ints.Clear();
			Input.Clear();
			Time.frameCount = 0;
			Application.loadedLevelName = "";
			Application.levelToLoad = null;
		}

		internal static void Send (Component target, string message, params object[] args)
		{
			// This finds only public methods, whereas Unity also calls private message methods.
			System.Reflection.MethodInfo method = target.GetType().GetMethod(message);
			if (method != null)
				method.Invoke(target, System.Reflection.BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Resume (Pending p)
		{
			if (p.routine.MoveNext()) {
				WaitForSeconds wait = p.routine.Current as WaitForSeconds;
				p.due = Time.time + (wait == null ? 0 : wait.seconds);
				pending.Add(p);
			}
		}

		private static List<MonoBehaviour> Behaviours (IEnumerable<GameObject> objects)
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour)
						behaviours.Add((MonoBehaviour)c);
			return behaviours;
		}

		// Each collider is a unit box around its object's position.
		private static void Triggers ()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject o in scene)
				if (o.GetComponent<Collider>() != null)
					colliders.Add(o.GetComponent<Collider>());
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders)
				foreach (Collider b in colliders) {
					Vector3 p = a.transform.position, q = b.transform.position;
					if (a != b && System.Math.Abs(p.x - q.x) < 1 && System.Math.Abs(p.y - q.y) < 1 && System.Math.Abs(p.z - q.z) < 1)
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
				if (!touching.Contains((a, b)))
					foreach (MonoBehaviour behaviour in Behaviours(new[] { a.gameObject }))
						Send(behaviour, "OnTriggerEnter", b);
			touching = now;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

// A plain stand-in for the game engine (the parts of its scripting API that the game calls), not the
// engine: no physics solver, renderer or audio output. Objects live in one scene list; Application.Step
// is the host's frame step that the engine's player loop would do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		private bool destroyed;

		public int GetInstanceID ()
		{
			return RuntimeHelpers.GetHashCode (this);
		}

		// False for null and for destroyed objects, as the scripts' checks expect.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return a ? ReferenceEquals (a, b) : !b;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return base.Equals (o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Destroys at once, with children and components, where Unity waits until the end of the
		/// frame.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (o)
				o.Dispose ();
		}

		internal virtual void Dispose ()
		{
			destroyed = true;
		}

		// A copy of the original's object with a new component of each of its types; Awake runs at once.
		public static Object Instantiate (Object original)
		{
			// Field values, children and position aren't copied, where Unity's Instantiate clones
			// them.
			GameObject source = ((Component)original).gameObject;
			GameObject copy = new GameObject (source.name);
			foreach (Component c in source.components.Where (c => !(c is Transform)))
				copy.AddComponent (c.GetType ());
			return copy.GetComponent (original.GetType ());
		}

		public static void DontDestroyOnLoad (Object o)
		{
			(o as GameObject ?? ((Component)o).gameObject).kept = true;
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return GameObject.scene.Where (g => g.active).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public bool active = true;
		public int layer;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public Component AddComponent (Type type)
		{
			// Sends Awake but never OnEnable, which Unity also sends to an active object.
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			if (active)
				c.Send ("Awake", null);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return components.OfType<T> ().Concat (transform.children.SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		// Calls the method on each component; one that returns IEnumerator runs as a coroutine.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ())
				c.Send (methodName, value);
		}

		/// <summary>
		/// The options are ignored: a message without a receiver is skipped silently, where Unity
		/// logs an error under RequireReceiver.
		/// </summary>
		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName);
		}

		internal override void Dispose ()
		{
			base.Dispose ();
			scene.Remove (this);
			transform.parent = null;
			foreach (Transform child in transform.children.ToArray ())
				Destroy (child.gameObject);
			foreach (Component c in components.ToArray ())
				c.Dispose ();
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return gameObject.GetComponentsInChildren<T> ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			gameObject.SendMessage (methodName, value);
		}

		internal void Send (string methodName, object value)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			object result = method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			if (result is IEnumerator)
				((MonoBehaviour)this).StartCoroutine ((IEnumerator)result);
		}

		internal override void Dispose ()
		{
			base.Dispose ();
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				// Only disabling sends a message; Unity also sends OnEnable when a behaviour is
				// enabled again.
				bool disabling = isEnabled && !value;
				isEnabled = value;
				if (disabling)
					Send ("OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;
		internal bool started;
		private readonly List<IEnumerator> routines = new List<IEnumerator> ();

		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		// Runs to the first yield at once; Application.Step resumes it when its wait is over.
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add (routine);
		}

		public void StopAllCoroutines ()
		{
			routines.Clear ();
		}

		internal void Resume ()
		{
			foreach (IEnumerator routine in routines.ToArray ())
			{
				// A WaitForFixedUpdate or WaitForEndOfFrame counts as null and resumes on the next
				// step.
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (routines.Contains (routine) && (wait == null || Time.time >= wait.until) && !routine.MoveNext ())
					routines.Remove (routine);
			}
		}

		internal override void Dispose ()
		{
			base.Dispose ();
			routines.Clear ();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float until;

		public WaitForSeconds (float seconds)
		{
			until = Time.time + seconds;
		}
	}

	public class WaitForFixedUpdate
	{
	}

	public class WaitForEndOfFrame
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		internal readonly List<Transform> children = new List<Transform> ();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Setting a parent keeps the position as given, and children don't follow their
				// parent, unlike Unity.
				if (parentTransform)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value)
					value.children.Add (this);
			}
		}

		public Vector3 TransformPoint (Vector3 point)
		{
			// Only adds the position; Unity also applies rotation and scale.
			return position + point;
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 1,
		FreezeRotationX = 2,
		FreezeRotationY = 4,
		FreezeRotationZ = 8,
		FreezeRotation = FreezeRotationX | FreezeRotationY | FreezeRotationZ
	}

	public enum ForceMode
	{
		Force,
		Acceleration
	}

	public class Rigidbody : Component
	{
		public float maxAngularVelocity, angularDrag, drag;
		public Vector3 angularVelocity, centerOfMass, inertiaTensor;
		public RigidbodyConstraints constraints;
		private bool sleeping;

		public bool freezeRotation
		{
			get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
			set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
		}

		public void AddTorque (Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			// The mode and the inertia are ignored, and no drag, limit or solver changes the
			// velocity afterwards.
			angularVelocity += torque * Time.fixedDeltaTime;
			sleeping = false;
		}

		public void Sleep ()
		{
			angularVelocity = new Vector3 ();
			sleeping = true;
		}

		public void WakeUp ()
		{
			sleeping = false;
		}

		public bool IsSleeping ()
		{
			// True only after Sleep; Unity also puts still bodies to sleep by itself.
			return sleeping;
		}
	}

	// A box of size centred on its object; a ray that starts inside the box doesn't hit it.
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		public bool Raycast (Ray ray, out RaycastHit hitInfo, float distance)
		{
			Vector3 low = transform.position - size * 0.5f, high = transform.position + size * 0.5f;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			Slab (ray.origin.x, ray.direction.x, low.x, high.x, ref enter, ref exit);
			Slab (ray.origin.y, ray.direction.y, low.y, high.y, ref enter, ref exit);
			Slab (ray.origin.z, ray.direction.z, low.z, high.z, ref enter, ref exit);
			hitInfo = new RaycastHit { distance = enter };
			return enter >= 0 && enter <= exit && enter <= distance;
		}

		private static void Slab (float origin, float direction, float low, float high, ref float enter, ref float exit)
		{
			float a = (low - origin) / direction, b = (high - origin) / direction;
			enter = Math.Max (enter, Math.Min (a, b));
			exit = Math.Min (exit, Math.Max (a, b));
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public float distance;
	}

	// Looks along +z; a screen point is an offset from the camera's position.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			// Any camera counts, where Unity wants the tag MainCamera.
			get { return FindObjectsOfType<Camera> ().FirstOrDefault (); }
		}

		public Ray ScreenPointToRay (Vector2 position)
		{
			return new Ray (transform.position + new Vector3 (position.x, position.y, 0), Vector3.forward);
		}
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase
	{
		Began,
		Ended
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
		public static readonly Vector3 forward = new Vector3 (0, 0, 1);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { return this * (1 / (float)Math.Sqrt (sqrMagnitude)); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 v, float f)
		{
			return new Vector3 (v.x * f, v.y * f, v.z * f);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public static class Mathf
	{
		public static int Max (int a, int b)
		{
			return Math.Max (a, b);
		}

		public static float Max (float a, float b)
		{
			return Math.Max (a, b);
		}

		public static float Lerp (float from, float to, float t)
		{
			return from + (to - from) * Math.Clamp (t, 0, 1);
		}
	}

	public static class Time
	{
		public static float time, fixedDeltaTime = 0.02f, deltaTime = 0.02f;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width, height, sleepTimeout;
		public static float dpi;
		public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
	}

	public static class Shader
	{
		public static int globalMaximumLOD;
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown;
	}

	public class AndroidJavaClass
	{
	}

	public static class Gizmos
	{
		public static void DrawSphere (Vector3 center, float radius)
		{
		}

		public static void DrawRay (Vector3 from, Vector3 direction)
		{
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName;

		// Loads at once: every object that DontDestroyOnLoad doesn't keep is destroyed.
		public static void LoadLevel (string name)
		{
			// Creates none of the named scene's objects; Unity would load the scene at the end of
			// the frame.
			loadedLevelName = name;
			foreach (GameObject o in GameObject.scene.ToArray ())
				if (!o.kept)
					Object.Destroy (o);
		}

		// The host's frame step: one fixed step of time, Start once on each new behaviour, FixedUpdate
		// and Update on each live enabled one, then the coroutines whose wait is over.
		public static void Step ()
		{
			Time.time += Time.fixedDeltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				if (b && b.enabled && !b.started)
				{
					b.started = true;
					b.Send ("Start", null);
				}
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
					if (b && b.enabled)
						b.Send (message, null);
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				if (b)
					b.Resume ();
		}
	}

	public static class Resources
	{
		// A component type gives a prefab: an inactive object named path that holds it. Any other type
		// gives a blank placeholder named path.
		public static Object Load (string path, Type type)
		{
			// Never null; Unity returns null when nothing is at the path.
			if (typeof(Component).IsAssignableFrom (type))
				return new GameObject (path) { active = false }.AddComponent (type);
			Object asset = (Object)Activator.CreateInstance (type);
			asset.name = path;
			return asset;
		}
	}

	// Kept in memory; Save writes them to a file that Load reads back at the next start.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static readonly Dictionary<string, int> prefs = new Dictionary<string, int> ();

		static PlayerPrefs ()
		{
			Load ();
		}

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return prefs.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void Load ()
		{
			prefs.Clear ();
			if (File.Exists (path))
				foreach (string[] pair in File.ReadAllLines (path).Select (l => l.Split ('=')))
					prefs[pair[0]] = int.Parse (pair[1]);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop, mute;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		// Plays the clip once from a new object at that point.
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			// The object is never destroyed and isPlaying stays true, where Unity removes it when
			// the clip ends.
			AudioSource source = new GameObject ("One shot audio").AddComponent<AudioSource> ();
			source.transform.position = position;
			source.clip = clip;
			source.Play ();
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission;
		public Vector3 localVelocity;
		public int particleCount { get; private set; }

		// A burst of maxEmission particles.
		public void Emit ()
		{
			// Always exactly maxEmission, and particles never expire; Unity's legacy emitter picks
			// a count between minEmission and maxEmission.
			particleCount += (int)maxEmission;
		}
	}

	public class Animation : Behaviour
	{
		private string playing;

		public void Play (string animation)
		{
			// Any name plays and never stops; Unity plays only clips the component holds.
			playing = animation;
		}

		public bool IsPlaying (string animation)
		{
			return playing == animation;
		}
	}
}

// Stand-in for the Unity engine (namespace UnityEngine), which no registry serves. It is not an
// engine: no rendering, physics or input. It keeps objects, components, tags, activity, coroutines
// on simulated game time and saved values, so that the game's scripts run as the engine runs them.
// The example and the tests play the engine's part through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		internal virtual bool alive => !destroyed;

		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				GameObject.all.Remove(gameObject);
			}
			obj.destroyed = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in GameObject.all)
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Component component in gameObject.components)
					{
						if (type.IsInstanceOfType(component))
						{
							return component;
						}
					}
				}
			}
			return null;
		}

		// A destroyed object reads as null and as false, as the engine's objects do.
		public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && obj.alive;

		public static bool operator ==(Object a, Object b) => (!a && !b) || (a && b && ReferenceEquals(a, b));

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object obj && this == obj;

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public Transform transform { get; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>
		/// Sends OnEnable or OnDisable to this object's enabled MonoBehaviours when the object
		/// becomes active or inactive. A destroyed object can no longer be set.
		/// </summary>
		public void SetActive(bool value)
		{
			if (destroyed)
			{
				throw new MissingReferenceException(name + " has been destroyed");
			}
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
			{
				foreach (Component component in components.ToArray())
				{
					if (component is MonoBehaviour behaviour && behaviour.enabled)
					{
						behaviour.Invoke(value ? "OnEnable" : "OnDisable", null);
					}
				}
			}
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
			{
				if (component is T found && component)
				{
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>Calls the named method, private or public, on each MonoBehaviour of this active object.</summary>
		public void SendMessage(string methodName) => SendMessage(methodName, null);

		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour)
				{
					behaviour.Invoke(methodName, value);
				}
			}
		}

		public static GameObject Find(string name) => all.Find(o => o.name == name && o.activeInHierarchy);

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		public static GameObject FindGameObjectWithTag(string tag) => all.Find(o => o.tag == tag && o.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		internal override bool alive => !destroyed && gameObject.alive;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		/// <summary>Runs the named method at once up to its first yield; Host.Advance resumes it.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			Coroutine coroutine = new Coroutine { owner = this, name = methodName, routine = (IEnumerator)Invoke(methodName, null) };
			Host.coroutines.Add(coroutine);
			coroutine.Resume();
			return coroutine;
		}

		public void StopCoroutine(string methodName) => Host.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);

		internal object Invoke(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return null;
			}
			try
			{
				return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double due;
		internal long frame = -1;

		internal void Resume()
		{
			if (!routine.MoveNext())
			{
				Host.coroutines.Remove(this);
			}
			else if (routine.Current is WaitForSeconds wait)
			{
				due = Host.time + wait.seconds;
				frame = -1;
			}
			else
			{
				frame = Host.frame;
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The engine's part, for the example and the tests: send messages to the scene, advance game
	/// time, and start clean.
	/// </summary>
	public static class Host
	{
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double time;
		internal static long frame;

		/// <summary>Everything fresh: no objects, no saved values, time and volume at 1.</summary>
		public static void Reset()
		{
			ClearScene();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			SceneManagement.SceneManager.requestedScene = null;
			Application.openedURLs.Clear();
			Application.quitRequested = false;
			Camera.current = null;
		}

		/// <summary>Destroys every object and coroutine, as a scene load does; saved values and statics stay.</summary>
		public static void ClearScene()
		{
			foreach (GameObject gameObject in GameObject.all.ToArray())
			{
				Object.Destroy(gameObject);
			}
			coroutines.Clear();
		}

		/// <summary>Sends the message to every active object, in the order they were made.</summary>
		public static void Send(string message)
		{
			foreach (GameObject gameObject in GameObject.all.ToArray())
			{
				gameObject.SendMessage(message);
			}
		}

		/// <summary>
		/// Lets the given real seconds pass in frames of 0.02 s, each adding that much times
		/// Time.timeScale to game time and resuming the coroutines that are due.
		/// </summary>
		public static void Advance(float seconds)
		{
			for (double left = seconds; left > 1e-6; left -= 0.02)
			{
				frame++;
				time += Math.Min(0.02, left) * Time.timeScale;
				foreach (Coroutine coroutine in coroutines.ToArray())
				{
					bool due = coroutine.frame >= 0 ? frame > coroutine.frame : time >= coroutine.due - 1e-6;
					if (due && coroutines.Contains(coroutine))
					{
						coroutine.Resume();
					}
				}
			}
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world position and rotation, as the engine does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 position
		{
			get => parent ? parent.position + parent.rotation * localPosition : localPosition;
			set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
		}

		public Quaternion rotation
		{
			get => parent ? parent.rotation * localRotation : localRotation;
			set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
		}

		/// <summary>Finds a direct child by name, active or not.</summary>
		public Transform Find(string name) => children.Find(c => c && c.gameObject.name == name);

		public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);

		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => GetInt(key, 0);

		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void DeleteAll() => ints.Clear();
	}

	/// <summary>Prints and keeps what was asked; opens and quits nothing.</summary>
	public static class Application
	{
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			openedURLs.Add(url);
		}

		public static void Quit()
		{
			Debug.Log("Quit");
			quitRequested = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message)
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	/// <summary>Draws nothing. The host sets Camera.current to the camera that is drawing.</summary>
	public class Camera : Behaviour
	{
		public static Camera current { get; set; }
	}

	public class Animator : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditModeAttribute : Attribute
	{
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Loads nothing: it keeps the name asked for, and the host builds that scene's objects.</summary>
	public static class SceneManager
	{
		public static string requestedScene;

		public static void LoadScene(string sceneName)
		{
			Debug.Log("LoadScene " + sceneName);
			requestedScene = sceneName;
		}
	}
}

namespace UnityEngine.AI
{
	/// <summary>No navigation mesh: the desired velocity points straight at the destination.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 destination;

		public float radius;
		public float speed;
		public float height;
		public int avoidancePriority;

		public Vector3 desiredVelocity => (destination - transform.position).normalized * speed;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
	}
}

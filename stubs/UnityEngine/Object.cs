// A plain stand-in for the Unity engine, not Unity: objects of a level, their components and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> level = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();

		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			level.Add (this);
		}

		public static GameObject Find (string name)
		{
			return level.Find (found => found.name == name);
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// Unity runs a behaviour's Awake inside AddComponent on an active object; this stub
			// waits for the next PlayFrame.
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource> ();

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		Vector3 localPosition;

		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Unlike Unity, the parent's rotation and scale are ignored: world position is the
			// parent's plus the local offset.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
			}
		}

		public Transform FindChild (string name)
		{
			return children.Find (child => child.gameObject.name == name);
		}
	}

	public class MonoBehaviour : Component
	{
		Dictionary<IEnumerator, decimal> waiting = new Dictionary<IEnumerator, decimal> ();
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				waiting[routine] = Time.now + (decimal)((WaitForSeconds)routine.Current).seconds;
		}

		public void StopAllCoroutines ()
		{
			waiting.Clear ();
		}

		internal void ResumeCoroutines ()
		{
			foreach (IEnumerator routine in waiting.Where (wait => wait.Value <= Time.now).Select (wait => wait.Key).ToList ())
			{
				waiting.Remove (routine);
				StartCoroutine (routine);
			}
		}

		internal void Call (string message)
		{
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}

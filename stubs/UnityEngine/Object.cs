// Plain stand-in of the Unity engine: objects, components, the life cycle and coroutines, without rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject go = original as GameObject;
			// Only a GameObject can be copied here: for a component, go is null and this line
			// throws. Unity also accepts a component, cloning its object and returning the copy's
			// component.
			GameObject copy = go.Copy(null);
			copy.name = go.name + "(Clone)";
			if (copy.activeInHierarchy)
			{
				copy.Activate();
			}
			return copy as T;
		}

		public static void Destroy(Object obj)
		{
			// Destroy takes effect at once and accepts only a GameObject, and no OnDisable or
			// OnDestroy is sent. In Unity, destruction waits until the end of the frame and also
			// works on components.
			GameObject go = (GameObject)obj;
			go.transform.SetParent(null);
			GameObject.roots.Remove(go);
			go.MarkDestroyed();
			MonoBehaviour.DropCoroutines();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject.kept.Add((GameObject)target);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.All())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c))
					{
						return c;
					}
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, whereas a new GameObject in Unity gets a
			// plain Transform.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			roots.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
			{
				Activate();
			}
			else if (was && !activeInHierarchy)
			{
				MonoBehaviour.DropCoroutines();
			}
		}

		// Awake, then OnEnable, on every behaviour of this now active tree (Unity does this on activation).
		internal void Activate()
		{
			if (SceneManagement.SceneManager.loading)
			{
				return;
			}
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			Collect(list);
			foreach (MonoBehaviour b in list)
			{
				b.Wake();
			}
		}

		internal void Collect(List<MonoBehaviour> list)
		{
			if (!active || destroyed)
			{
				return;
			}
			foreach (Component c in components)
			{
				if (c is MonoBehaviour)
				{
					list.Add((MonoBehaviour)c);
				}
			}
			foreach (Transform t in transform.children.ToArray())
			{
				t.gameObject.Collect(list);
			}
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			kept.Remove(this);
			foreach (Transform t in transform.children)
			{
				t.gameObject.MarkDestroyed();
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			for (int i = 1; i < components.Count; i++)
			{
				copy.components.Add(components[i].CloneTo(copy));
			}
			foreach (Transform t in transform.children)
			{
				t.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		// Every living object, depth first in sibling order.
		internal static List<GameObject> All()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in roots.ToArray())
			{
				go.AddTree(list);
			}
			return list;
		}

		void AddTree(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform t in transform.children)
			{
				t.gameObject.AddTree(list);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy && !SceneManagement.SceneManager.loading)
			{
				(c as MonoBehaviour).Wake();
			}
			return c;
		}

		/// <summary>
		/// The name is compared whole, so a name containing "/" matches only itself; Unity reads
		/// such a name as a path.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in All())
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
				{
					m.Invoke(c, new object[] { value });
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CloneTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour)
			{
				(c as MonoBehaviour).awoken = false;
				(c as MonoBehaviour).started = false;
			}
			return c;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Here, enabled is a plain field, and changing it calls nothing. In Unity, setting enabled
		/// also sends OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal double resumeTime;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal bool awoken;
		internal bool started;

		internal bool Live
		{
			get { return gameObject.activeInHierarchy; }
		}

		// Calls one of the script's own message methods (Awake, Start, Update…), public or private.
		internal void Send(string message)
		{
			string key = GetType().FullName + "." + message;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages[key] = m;
			}
			if (m != null)
			{
				try
				{
					m.Invoke(this, null);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}

		internal void Wake()
		{
			if (!Live)
			{
				return;
			}
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
			}
			if (enabled && Live)
			{
				Send("OnEnable");
			}
		}

		internal void StartOnce()
		{
			if (!started && enabled && Live)
			{
				started = true;
				Send("Start");
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = this;
			c.routine = routine;
			coroutines.Add(c);
			Step(c);
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			coroutines.Remove(routine);
		}

		internal static void Step(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				coroutines.Remove(c);
				return;
			}
			// Anything yielded other than WaitForSeconds, including a Coroutine, resumes after one
			// frame here. In Unity, a yielded Coroutine waits until that coroutine finishes.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeFrame = Time.frameCount + 1;
			c.resumeTime = wait == null ? 0 : Time.exactTime + wait.seconds - 1e-6;
		}

		internal static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (coroutines.Contains(c) && c.owner.Live && Time.frameCount >= c.resumeFrame && Time.exactTime >= c.resumeTime)
				{
					Step(c);
				}
			}
		}

		// A destroyed or deactivated object's coroutines stop.
		internal static void DropCoroutines()
		{
			coroutines.RemoveAll(c => !c.owner.Live);
		}
	}
}

// Stand-in for the Unity engine's object model: objects, components, behaviours and their life cycle, transforms,
// and the host's part (Engine.Frame, Engine.Pause). Unity is not rebuilt: there is no scene, renderer or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Destroy acts at once here, where Unity waits until the end of the frame. A component is
		/// only flagged: it stays in its GameObject's list and gets no OnDisable or OnDestroy,
		/// unlike in Unity.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject)
				((GameObject)obj).DestroyNow();
			else
				obj.destroyed = true;
		}

		// There is one scene here, so every object already outlives a scene load.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>
		/// This also returns components of inactive GameObjects, and flagged components still in a
		/// list. Unity leaves both out.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.all.SelectMany(g => g.components.Cast<Object>().Concat(new[] { g })).OfType<T>().ToArray();
		}

		// Finds a method by name as Unity's messages and Java calls do: public or not, declared here or in a base class.
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			for (; type != null; type = type.BaseType)
			{
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && (argCount < 0 || m.GetParameters().Length == argCount))
						return m;
				}
			}
			return null;
		}

		internal static object Invoke(MethodInfo method, object target, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			all.Add(this);
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			component.name = name;
			if (component is Transform)
			{
				components.Remove(transform);
				transform = component as Transform;
			}
			components.Add(component);
			if (activeSelf)
				Wake(component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Children are untouched here. A child of an inactive object keeps its activeSelf and
		/// still gets Start and Update, where Unity stops everything below an inactive object.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value || destroyed)
				return;
			activeSelf = value;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				if (!value)
					behaviour.Message("OnDisable");
				else if (behaviour.awake)
					behaviour.Message("OnEnable");
				else
					Wake(behaviour);
			}
		}

		// Reaches every method of that name on the object's components, public or not, as Unity does.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToList())
				component.Message(methodName, value);
		}

		void Wake(MonoBehaviour behaviour)
		{
			if (behaviour == null)
				return;
			behaviour.awake = true;
			behaviour.Message("Awake");
			if (activeSelf && behaviour)
				behaviour.Message("OnEnable");
		}

		internal void DestroyNow()
		{
			if (destroyed)
				return;
			destroyed = true;
			all.Remove(this);
			foreach (Transform child in transform.children.ToList())
				child.gameObject.DestroyNow();
			transform.SetParent(null);
			foreach (Component component in components)
			{
				if (activeSelf && component is MonoBehaviour)
					component.Message("OnDisable");
				component.Message("OnDestroy");
				component.destroyed = true;
			}
		}

		internal static List<MonoBehaviour> ActiveBehaviours()
		{
			return all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// An exception from Awake, Start, Update or any other message reaches the caller here,
		/// where Unity logs it and goes on.
		/// </summary>
		internal void Message(string methodName, object value = null)
		{
			MethodInfo method = FindMethod(GetType(), methodName, -1);
			if (method != null)
				Invoke(method, this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;

		// Runs the routine through at once: nothing here takes time to wait for.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				if (routine.Current is IEnumerator)
					StartCoroutine((IEnumerator)routine.Current);
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		/// <summary>
		/// There is no scale here; Unity also applies each parent's localScale.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.rotation * localPosition + parentTransform.position; }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
		}

		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string childName in path.Split('/'))
			{
				found = found.children.Find(child => child.gameObject.name == childName);
				if (found == null)
					return null;
			}
			return found;
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Quaternion.Inverse(rotation) * (point - position);
		}
	}

	public class RectTransform : Transform
	{
	}

	// The host's part: what the Unity player does each frame and when the application is paused or resumed.
	public static class Engine
	{
		/// <summary>
		/// Only Start and Update are sent here; Unity's frame also sends FixedUpdate and
		/// LateUpdate.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in GameObject.ActiveBehaviours())
			{
				if (behaviour.started || !behaviour || !behaviour.gameObject.activeSelf)
					continue;
				behaviour.started = true;
				behaviour.Message("Start");
			}
			foreach (MonoBehaviour behaviour in GameObject.ActiveBehaviours())
			{
				if (behaviour && behaviour.gameObject.activeSelf)
					behaviour.Message("Update");
			}
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour behaviour in GameObject.ActiveBehaviours())
				behaviour.Message("OnApplicationPause", paused);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

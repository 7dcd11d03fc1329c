// Stand-in for Unity's API (UnityEngine), not Unity itself: objects, components and behaviours,
// with only the members the game's scripts call. The frame loop that drives them is Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) { if (o) Engine.doomed.Add(o); }

		public static void DontDestroyOnLoad(Object o) { (o is Component c ? c.gameObject : (GameObject)o).kept = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = original as GameObject ?? ((Component)original).gameObject;
			var clone = new GameObject(from.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var c in from.components)
				if (!(c is Transform)) clone.Add((Component)c.MemberwiseClone());
			return original is GameObject ? clone : clone.GetComponent(original.GetType());
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool started;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (this && gameObject.inScene) Engine.Send(this, on ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing in this stub; Unity returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Send(this, methodName)); }
		public void StartCoroutine_Auto(IEnumerator routine) { StartCoroutine(routine); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { StartCoroutine(Repeat(methodName, time, repeatRate)); }
		public static void print(object message) { Debug.Log(message); }

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			for (var wait = new WaitForSeconds(time); ; wait = new WaitForSeconds(repeatRate))
			{
				yield return wait;
				Engine.Send(this, methodName);
			}
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene, kept;
		public Transform transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = (Transform)Add(new Transform());
			if (this.inScene = inScene) Engine.scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public Component AddComponent(Type type) { return Add((Component)Activator.CreateInstance(type)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public static GameObject Find(string name) { return Engine.scene.Find(g => g.name == name); }

		// Awake at once, then OnEnable while enabled, as a component added to a scene object gets them.
		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (inScene && c is MonoBehaviour b)
			{
				Engine.Send(b, "Awake");
				if (b.enabled) Engine.Send(b, "OnEnable");
			}
			return c;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// Same as position here, as this stub has no parents; in Unity it is relative to the
		/// parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}
}

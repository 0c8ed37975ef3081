// A plain stand-in for the Unity engine, not the engine: the objects and components of a scene,
// with only the members that the game's scripts and the start program call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return (object)o != null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		bool active = true;

		/// <summary>Adds the object to the loaded scene; a RectTransform among the types makes it a UI object.</summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			var was = activeInHierarchy;
			active = value;
			if (activeInHierarchy && !was)
				Wake();
		}

		// Awake runs once, when an object is first active in the hierarchy; OnEnable each time it becomes so.
		void Wake()
		{
			foreach (var b in GetComponents<MonoBehaviour>())
				b.Wake();
			foreach (var child in transform.children.ToArray())
				if (child.gameObject.activeSelf)
					child.gameObject.Wake();
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy)
				b.Wake();
			return c;
		}

		/// <summary>Calls the method, public or private, on each behaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in GetComponents<MonoBehaviour>())
				Host.Call(b, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal void Wake()
		{
			if (!awake)
			{
				awake = true;
				Host.Call(this, "Awake");
			}
			if (enabled)
				Host.Call(this, "OnEnable");
		}

		/// <summary>Runs the routine at once up to its first yield; the frame loop goes on with it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Step(new Host.Routine { owner = this, body = routine });
		}

		/// <summary>Calls the method after that much scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Routine { owner = this, method = methodName, wake = Time.time + time });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// World values only: a parent does not carry its children.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public int GetChildCount()
		{
			return children.Count;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}

	public class RectTransform : Transform
	{
	}
}

// Stand-in for UnityEngine's object model (Object, Component, MonoBehaviour, GameObject, Transform)
// and its coroutines: only what the museum's scripts and the example call, in its plainest form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a GameObject can be copied in this stub. Any other Object fails the cast, while
		/// Unity's Instantiate also clones a Component together with its GameObject.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parent = parent;
			foreach (var component in original.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is Renderer renderer)
					renderer.material = new Material(renderer.material);
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.Add(clone);
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		// Unity destroys at the end of the frame; textures and other assets need no freeing here.
		public static void Destroy(Object obj)
		{
			// A Component passed here is ignored in this stub, while Unity's Destroy removes it
			// from its GameObject.
			if (obj is GameObject gameObject)
				Engine.destroyed.Add(gameObject);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);
		public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			coroutine.Step();
			if (!coroutine.done)
				Engine.coroutines.Add(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

		// Calls the Unity message of that name, if this behaviour has one, with its argument or without.
		internal bool Send(string message, object argument = null)
		{
			var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == message && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			if (method == null)
				return false;
			try
			{
				if (method.Invoke(this, method.GetParameters().Length == 1 ? new[] { argument } : null) is IEnumerator routine)
					StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Engine.Log(e.InnerException);
			}
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object waitingFor;
		int steppedIn;

		// Whatever it waits for, a coroutine goes on in a later frame at the soonest.
		internal bool Ready => Time.frameCount > steppedIn && waitingFor switch
		{
			WaitForSeconds wait => Time.time >= wait.until,
			Coroutine other => other.done,
			_ => true,
		};

		internal void Step()
		{
			steppedIn = Time.frameCount;
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Log(e);
				done = true;
			}
			waitingFor = done ? null : routine.Current;
			if (waitingFor is WaitForSeconds wait)
				wait.until = Time.time + wait.seconds;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only the flag changes in this stub. Unity also sends OnDisable or OnEnable to the
		/// object's behaviours when their active state changes.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T { gameObject = this });

		/// <summary>
		/// Awake is sent as soon as a behaviour is added, even on an inactive object such as a copy
		/// made by Copy. Unity holds Awake back until the object is first active.
		/// </summary>
		internal Component Add(Component component)
		{
			components.Add(component);
			(component as MonoBehaviour)?.Send("Awake");
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponentInChildren(Type type) => GetComponentsInChildren(type).FirstOrDefault();

		// Itself first, then its children depth-first, leaving out inactive objects.
		public Component[] GetComponentsInChildren(Type type)
		{
			if (!activeInHierarchy)
				return new Component[0];
			return components.Where(type.IsInstanceOfType)
				.Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren(type))).ToArray();
		}

		// Finds an active object by its path from the root, as "a/b".
		public static GameObject Find(string path)
		{
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && Engine.PathOf(g) == path);
		}

		public void SendMessage(string message, object argument = null)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Send(message, argument);
		}
	}

	// Position and rotation are kept in world space; the parent only orders the hierarchy.
	public sealed class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 forward
		{
			get => rotation * new Vector3(0, 0, 1);
			set => rotation = Quaternion.LookRotation(value);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}
}

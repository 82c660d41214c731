// Stands in for the Unity engine (see README): objects, components and their hierarchy, as far as
// src/ uses them. Player.cs holds the host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine {
public class Object {
	public string name;

	// Copies the whole hierarchy; Awake runs on the copy's active components once all of it exists.
	public static GameObject Instantiate(GameObject original, Transform parent = null) {
		GameObject copy = Copy(original, parent);
		copy.name += "(Clone)";
		foreach (Component component in copy.GetComponentsInChildren<Component>())
			Player.Awake(component);
		return copy;
	}

	static GameObject Copy(GameObject original, Transform parent) {
		GameObject copy = new GameObject(original.name, original.transform.GetType());
		copy.active_self = original.active_self;
		copy.layer = original.layer;
		copy.transform.SetParent(parent, false);
		foreach (Component component in original.components) {
			Component copied = component is Transform ? copy.transform : (Component)Activator.CreateInstance(component.GetType());
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(component);
					// a copied button starts with no listeners, and a copied list is the copy's own
					if (value is UnityEvent)
						value = new UnityEvent();
					else if (value is IList)
						value = Activator.CreateInstance(field.FieldType, value);
					field.SetValue(copied, value);
				}
			if (copied != copy.transform)
				copy.Add(copied);
		}
		foreach (GameObject child in original.children)
			Copy(child, copy.transform);
		return copy;
	}

	// The object, or a component, goes at the end of the frame once t seconds have passed.
	public static void Destroy(Object obj, float t = 0) {
		Player.doomed[obj] = Player.time + t;
	}

	public static void DontDestroyOnLoad(GameObject target) {
		Player.kept.Add(target);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	internal bool started;
}

public class MonoBehaviour : Component {
	public static void print(object message) {
		Console.Error.WriteLine(message);
	}

	public Coroutine StartCoroutine(IEnumerator routine) {
		return Player.Run(this, routine);
	}
}

public class GameObject : Object {
	public Transform transform { get; }
	public int layer;
	internal bool active_self = true;
	internal bool destroyed;
	internal GameObject parent;
	internal readonly List<GameObject> children = new List<GameObject>();
	internal readonly List<Component> components = new List<Component>();

	// A new object is a root of the current scene; typeof(RectTransform) gives it a RectTransform.
	public GameObject(string name, params Type[] types) {
		this.name = name;
		transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
		Add(transform);
		Player.roots.Add(this);
	}

	// An object is active when it and all its parents are.
	public bool activeInHierarchy => active_self && (parent == null || parent.activeInHierarchy);

	public void SetActive(bool value) {
		active_self = value;
	}

	// Finds an active object by name, at any depth.
	public static GameObject Find(string name) {
		return Find(name, Player.roots);
	}

	static GameObject Find(string name, List<GameObject> objects) {
		foreach (GameObject item in objects) {
			if (!item.active_self)
				continue;
			if (item.name == name)
				return item;
			GameObject found = Find(name, item.children);
			if (found != null)
				return found;
		}
		return null;
	}

	public T GetComponent<T>() {
		return components.OfType<T>().FirstOrDefault();
	}

	// Lists left null are empty once the component is added, as the engine's serializer leaves them.
	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.FieldType.IsGenericType
				&& field.FieldType.GetGenericTypeDefinition() == typeof(List<>) && field.GetValue(component) == null)
				field.SetValue(component, Activator.CreateInstance(field.FieldType));
		Add(component);
		Player.Awake(component);
		return component;
	}

	public T GetComponentInParent<T>() {
		for (GameObject item = this; item != null; item = item.parent) {
			T found = item.GetComponent<T>();
			if (found != null)
				return found;
		}
		return default(T);
	}

	// The components of this object and its children that are active.
	public T[] GetComponentsInChildren<T>() {
		List<T> found = new List<T>();
		Collect(found);
		return found.ToArray();
	}

	void Collect<T>(List<T> found) {
		if (!activeInHierarchy)
			return;
		found.AddRange(components.OfType<T>());
		foreach (GameObject child in children)
			child.Collect(found);
	}

	internal void Add(Component component) {
		component.gameObject = this;
		components.Add(component);
		Player.all.Add(component);
	}
}

public class Transform : Component, IEnumerable {
	public Vector3 localPosition;
	public Quaternion localRotation;

	// The sum of the local positions up the parents.
	public Vector3 position {
		get {
			Vector3 above = gameObject.parent == null ? new Vector3(0, 0, 0) : gameObject.parent.transform.position;
			return new Vector3(above.x + localPosition.x, above.y + localPosition.y, above.z + localPosition.z);
		}
	}

	// Local values are kept as they are; src/ only moves objects with worldPositionStays false.
	public void SetParent(Transform parent, bool worldPositionStays) {
		GameObject item = gameObject;
		if (item.parent == null)
			Player.roots.Remove(item);
		else
			item.parent.children.Remove(item);
		item.parent = parent?.gameObject;
		if (parent == null)
			Player.roots.Add(item);
		else
			parent.gameObject.children.Add(item);
	}

	public IEnumerator GetEnumerator() {
		return gameObject.children.Select(child => child.transform).ToList().GetEnumerator();
	}
}

public class RectTransform : Transform {
	public Vector2 sizeDelta;
	public Vector2 pivot;

	public Vector2 anchoredPosition {
		get => new Vector2(localPosition.x, localPosition.y);
		set => localPosition = new Vector3(value.x, value.y, localPosition.z);
	}
}
}

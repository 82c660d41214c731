// Stands in for the Unity engine (see README): the host's side, the scenes it registers and the
// frame loop that sends the messages, runs coroutines and carries out destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public static class Player {
	// Each scene's name with the code that creates its objects.
	public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	internal static readonly List<GameObject> roots = new List<GameObject>();
	internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
	internal static readonly List<Component> all = new List<Component>();
	internal static readonly Dictionary<Object, float> doomed = new Dictionary<Object, float>();
	internal static readonly List<Coroutine> routines = new List<Coroutine>();
	internal static List<Component> loading;
	internal static string next_scene;
	internal static float time;
	static int frame;

	// Drops every object, kept ones too, and loads the named scene, as a game starts.
	public static void Open(string scene) {
		roots.Clear();
		kept.Clear();
		all.Clear();
		doomed.Clear();
		routines.Clear();
		time = 0;
		frame = 0;
		next_scene = scene;
		LoadNext();
	}

	public static void Frame(float seconds) {
		time += seconds;
		frame++;
		foreach (Component component in all.ToList())
			if (!component.started && component.gameObject.activeInHierarchy) {
				component.started = true;
				Send(component, "Start");
			}
		foreach (Component component in all.ToList())
			if (component.started && component.gameObject.activeInHierarchy)
				Send(component, "Update");
		foreach (Coroutine routine in routines.ToList())
			if (frame >= routine.frame && time >= routine.wake && !Step(routine))
				routines.Remove(routine);
		foreach (Object item in doomed.Where(item => item.Value <= time).Select(item => item.Key).ToList()) {
			doomed.Remove(item);
			if (item is Component component) {
				component.gameObject.components.Remove(component);
				all.Remove(component);
			} else
				Remove((GameObject)item);
		}
		LoadNext();
	}

	// Every root not kept goes, then the scene is created; Awake runs once all of it exists.
	static void LoadNext() {
		while (next_scene != null) {
			string scene = next_scene;
			next_scene = null;
			foreach (GameObject root in roots.Where(root => !kept.Contains(root)).ToList())
				Remove(root);
			loading = new List<Component>();
			scenes[scene]();
			List<Component> created = loading;
			loading = null;
			foreach (Component component in created)
				Awake(component);
		}
	}

	internal static void Awake(Component component) {
		if (loading != null)
			loading.Add(component);
		else if (component.gameObject.activeInHierarchy)
			Send(component, "Awake");
	}

	static void Remove(GameObject item) {
		if (item.parent == null)
			roots.Remove(item);
		else
			item.parent.children.Remove(item);
		MarkDestroyed(item);
		all.RemoveAll(component => component.gameObject.destroyed);
		routines.RemoveAll(routine => routine.owner.gameObject.destroyed);
	}

	static void MarkDestroyed(GameObject item) {
		item.destroyed = true;
		item.children.ForEach(MarkDestroyed);
	}

	// A message that throws is written to standard error and the loop goes on.
	static void Send(Component component, string message) {
		MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		try {
			method?.Invoke(component, null);
		} catch (TargetInvocationException e) {
			Console.Error.WriteLine(e.InnerException);
		}
	}

	internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine) {
		Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
		if (Step(coroutine))
			routines.Add(coroutine);
		return coroutine;
	}

	// Runs a coroutine to its next yield: null waits one frame, WaitForSeconds its time.
	static bool Step(Coroutine coroutine) {
		try {
			if (!coroutine.routine.MoveNext())
				return false;
		} catch (Exception e) {
			Console.Error.WriteLine(e);
			return false;
		}
		coroutine.wake = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		coroutine.frame = frame + 1;
		return true;
	}
}
}

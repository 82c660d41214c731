// Stands in for the Unity engine (see README): the other components, assets and attributes src/ uses.
using System;
using System.Collections;

namespace UnityEngine {
public class WaitForSeconds {
	internal readonly float seconds;

	public WaitForSeconds(float seconds) {
		this.seconds = seconds;
	}
}

public class Coroutine {
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal float wake;
	internal int frame;
}

public class Canvas : Component {
	public float scaleFactor = 1;
}

public class SpriteRenderer : Component {
	public Sprite sprite;
}

public class Sprite : Object {
}

public class AudioClip : Object {
	public float length;
}

// There is no sound device: Play only records that the source plays.
public class AudioSource : Component {
	public AudioClip clip;
	public float volume = 1;
	public bool isPlaying { get; private set; }

	public void Play() {
		isPlaying = true;
	}
}

public class SerializeField : Attribute {
}

public class HideInInspector : Attribute {
}
}

namespace UnityEngine.SceneManagement {
public static class SceneManager {
	// The load is carried out at the end of the current frame.
	public static void LoadScene(string sceneName) {
		Player.next_scene = sceneName;
	}
}
}

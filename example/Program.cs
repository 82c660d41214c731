using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part: loads the first scene, runs frames, prints the screen and turns typed
// words into button clicks.
public static class Program {
	static readonly Dictionary<string, string> targets = new Dictionary<string, string> {
		{ "left", "Card Left" }, { "mid", "Card Mid" }, { "right", "Card Right" }, { "spin", "Spin Button" }, { "pick", "Pick Button" }
	};

	public static void Main(string[] args) {
		Scenes.Register();
		Player.Open(args.Length > 0 ? args[0] : "_Preload");
		Run(2.5f);
		Print();
		string word;
		while ((word = Console.ReadLine()?.Trim()) != null && word != "quit") {
			string said = Click(word);
			if (said != null) {
				Console.WriteLine(said);
				continue;
			}
			Run(2.5f);
			Print();
		}
	}

	// Clicks the button that a word names; says why not when it is unknown or not shown now.
	public static string Click(string word) {
		if (!targets.ContainsKey(word))
			return "Unknown word '" + word + "'. Words: left, mid, right, spin, pick, quit";
		// the offered card's button is under its position
		Button button = GameObject.Find(targets[word])?.GetComponentsInChildren<Button>().FirstOrDefault();
		if (button == null)
			return "'" + word + "' is not shown now";
		button.onClick.Invoke();
		return null;
	}

	// Runs frames of a tenth of a second.
	public static void Run(float seconds) {
		for (int i = 0; i < Math.Round(seconds * 10); i++)
			Player.Frame(0.1f);
	}

	static void Print() {
		Console.WriteLine("----");
		Print(GameObject.Find("Canvas").transform, 0);
	}

	// Each active object with what it shows: its text, its image (marked when tinted red), its button.
	static void Print(Transform item, int depth) {
		if (!item.gameObject.activeInHierarchy)
			return;
		string shows = "";
		TextMeshProUGUI text = item.gameObject.GetComponent<TextMeshProUGUI>();
		if (!string.IsNullOrEmpty(text?.text))
			shows += " \"" + text.text + "\"";
		Image image = item.gameObject.GetComponent<Image>();
		if (image?.sprite != null)
			shows += " [" + image.sprite.name + (image.color.Equals(Color.red) ? ", red" : "") + "]";
		if (item.gameObject.GetComponent<Button>() != null)
			shows += " (button)";
		Console.WriteLine(new string(' ', depth * 2) + item.gameObject.name + shows);
		foreach (Transform child in item)
			Print(child, depth + 1);
	}
}

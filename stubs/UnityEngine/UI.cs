// Stands in for the Unity engine (see README): the UI, event and TextMesh Pro parts src/ uses.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events {
public delegate void UnityAction();

public class UnityEvent {
	readonly List<UnityAction> listeners = new List<UnityAction>();

	public void AddListener(UnityAction call) {
		listeners.Add(call);
	}

	public void Invoke() {
		foreach (UnityAction call in listeners.ToList())
			call();
	}
}
}

namespace UnityEngine.UI {
public class Image : Component {
	public Sprite sprite;
	public Color color = Color.white;
}

public class Button : Component {
	public UnityEvent onClick = new UnityEvent();
}

// Lays the active children out in rows of constraintCount cells, x growing right and y down.
public class GridLayoutGroup : Component {
	public Vector2 cellSize;
	public Vector2 spacing;
	public int constraintCount;

	public void CalculateLayoutInputHorizontal() {
	}

	public void CalculateLayoutInputVertical() {
	}

	public void SetLayoutHorizontal() {
		Layout();
	}

	public void SetLayoutVertical() {
		Layout();
	}

	/// <summary>
	/// Always treats constraintCount as a column count and ignores padding and alignment, unlike
	/// Unity's GridLayoutGroup, which uses constraintCount only when its constraint is a fixed
	/// count.
	/// </summary>
	void Layout() {
		int index = 0;
		foreach (Transform child in transform) {
			if (!child.gameObject.activeInHierarchy)
				continue;
			RectTransform cell = (RectTransform)child;
			cell.anchoredPosition = new Vector2(index % constraintCount * (cellSize.x + spacing.x), -(index / constraintCount) * (cellSize.y + spacing.y));
			cell.sizeDelta = cellSize;
			index++;
		}
	}
}
}

namespace TMPro {
public class TextMeshProUGUI : Component {
	public string text;
	public float fontSize;
	public Color color = Color.white;
}

public class TMP_SpriteAsset : Object {
	public List<string> sprite_names = new List<string>();

	public int GetSpriteIndexFromName(string name) {
		return sprite_names.IndexOf(name);
	}
}
}

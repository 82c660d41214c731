// Stands in for the Unity engine (see README): the value types and number helpers src/ uses.
using System;

namespace UnityEngine {
public struct Vector2 {
	public float x;
	public float y;

	public Vector2(float x, float y) {
		this.x = x;
		this.y = y;
	}

	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3 {
	public float x;
	public float y;
	public float z;

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 zero => new Vector3(0, 0, 0);
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
}

// Keeps the angles it was made from.
public struct Quaternion {
	public Vector3 eulerAngles;

	public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
}

public static class Mathf {
	public const float Rad2Deg = (float)(180 / Math.PI);

	public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
}

public struct Color {
	public float r;
	public float g;
	public float b;
	public float a;

	public Color(float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color red => new Color(1, 0, 0, 1);
	public static Color cyan => new Color(0, 1, 1, 1);
	public static Color white => new Color(1, 1, 1, 1);
}

public static class LayerMask {
	// The engine's built-in layers; other names are not set up.
	public static int NameToLayer(string layerName) => layerName switch {
		"Default" => 0, "TransparentFX" => 1, "Ignore Raycast" => 2, "Water" => 4, "UI" => 5, _ => -1
	};
}

public static class Random {
	static System.Random generator = new System.Random();

	public static void InitState(int seed) {
		generator = new System.Random(seed);
	}

	// min to max - 1; min when max is not above it
	public static int Range(int minInclusive, int maxExclusive) {
		return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
	}
}
}

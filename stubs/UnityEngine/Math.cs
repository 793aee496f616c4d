// Stand-in for the Unity engine's math types, Transform and Random: only what the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>A rotation kept as euler angles in degrees.</summary>
	public struct Quaternion
	{
		Vector3 angles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { angles = new Vector3(x, y, z) }; }
		public Vector3 eulerAngles { get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); } }
		static float Wrap(float a) { a %= 360f; return a < 0f ? a + 360f : a; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = Vector3.one;

		/// <summary>World position: the parent's position plus the local one.</summary>
		public Vector3 position
		{
			// Unlike Unity, this ignores the parent's rotation and scale.
			get { return parentTransform != null ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform != null ? value - parentTransform.position : value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		/// <summary>The view direction: yaw about y, then pitch about x (positive x looks down).</summary>
		public Vector3 forward
		{
			get
			{
				// Built from the local rotation alone, with roll ignored, whereas Unity's forward
				// uses the world rotation.
				Vector3 e = localRotation.eulerAngles;
				double pitch = e.x * Math.PI / 180, yaw = e.y * Math.PI / 180;
				return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Changing parent keeps localPosition here, so the world position jumps, where
				// Unity keeps the world position instead.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform != null ? parentTransform.root : this; } }
		public int childCount { get { return children.Count; } }
		public void SetParent(Transform parent) { this.parent = parent; }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Searches direct children by exact name only, where Unity's Find also accepts a
		/// slash-separated path.
		/// </summary>
		public Transform Find(string name) { return children.Find(c => c.name == name); }
		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			localRotation = Quaternion.Euler(pitch, yaw, 0f);
		}
	}

	public static class Mathf
	{
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float PingPong(float t, float length) { t %= 2f * length; return t <= length ? t : 2f * length - t; }
		public static float InverseLerp(float a, float b, float value) { return a == b ? 0f : Clamp((value - a) / (b - a), 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size in this stub, unlike Unity, which reports the real window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}

// Stand-in for the Unity engine's built-in components, PlayerPrefs, Physics and attributes: only the
// members the game calls, with the plainest behaviour that lets its scripts run.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A sphere of the given radius round its transform's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true here until Stop is called, unlike Unity, where it turns false on
		/// its own once a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public sealed class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}

	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	/// <summary>Saved preferences, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;

		/// <summary>The nearest ancestor with a Rigidbody, else the collider's own transform.</summary>
		public Transform transform
		{
			get
			{
				for (Transform t = collider.transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>()) return t;
				return collider.transform;
			}
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider on an active object that the ray meets.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float length = Vector3.Distance(direction, Vector3.zero), nearest = float.MaxValue;
			Vector3 d = direction * (1f / length);
			foreach (GameObject go in GameObject.all)
			{
				Collider c = go.GetComponent<Collider>();
				if (!c || !c.enabled || !go.activeInHierarchy) continue;
				Vector3 oc = go.transform.position - origin;
				float along = oc.x * d.x + oc.y * d.y + oc.z * d.z;
				float off = oc.x * oc.x + oc.y * oc.y + oc.z * oc.z - along * along;
				if (off > c.radius * c.radius) continue;
				float half = (float)Math.Sqrt(c.radius * c.radius - off);
				// A ray whose origin lies inside a sphere hits the far side in this stub, whereas
				// Unity's Raycast does not report colliders that contain the ray's origin.
				float t = along - half >= 0f ? along - half : along + half;
				if (t < 0f || t >= nearest) continue;
				nearest = t;
				hitInfo.collider = c;
				hitInfo.point = origin + d * t;
			}
			return hitInfo.collider != null;
		}
	}
}

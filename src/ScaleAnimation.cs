using UnityEngine;

/// <summary>
/// Pulses its object's scale by up to limit, at a speed set by intensity, and puts the scale back
/// when removed.
/// </summary>
public class ScaleAnimation : MonoBehaviour {
	public float intensity = 0.15f;
	public float limit = 0.05f;
	Vector3 baseScale;

	void Awake () {
		baseScale = transform.localScale;
	}

	void Update () {
		transform.localScale = baseScale * (1 + Mathf.PingPong(Time.time * intensity, limit));
	}

	void OnDestroy () {
		transform.localScale = baseScale;
	}
}

/*
 * A component that carries one explosion prefab reference and has no behaviour of its own.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public Transform explosionPrefab;
}

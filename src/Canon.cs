/*
 * An empty component that adds no behaviour beyond being attachable to an object.
 */
using UnityEngine;

public class Canon : MonoBehaviour {
}

// Stand-in for the FingerGestures plug-in: a drag recognizer whose gestures come from the host's drag
// input (Host.Drag).
using System;
using UnityEngine;

public class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down }
}

public class DragGesture
{
	public Vector2 DeltaMove;
}

public class DragRecognizer : MonoBehaviour
{
	public event Action<DragGesture> OnGesture;

	internal void Raise(DragGesture gesture)
	{
		if (OnGesture != null) OnGesture(gesture);
	}
}

using UnityEngine;

/// <summary>
/// Moves a panel between fixed local positions. Moves run on unscaled time, so they play while the
/// game is paused.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour {
	public Vector3[] positions;
	public float tweenTime = 0.5f;

	public void MoveToPostion(int index) {
		MoveToPostion(index, false, 0f);
	}

	public void MoveToPostion(int index, bool instant, float delay) {
		MoveToPostion(index, instant, delay, null);
	}

	public void MoveToPostion(int index, bool instant, float delay, System.Action onComplete) {
		LeanTween.moveLocal(gameObject, positions[index], tweenTime).setDelay(delay).setUseEstimatedTime(true).setOnComplete(onComplete);
	}
}

// Stand-in for the 2D Toolkit (tk2d) plug-in: sprite ids, the camera and the scrollable area, as data.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dCamera : MonoBehaviour { }

public class tk2dUIScrollableArea : MonoBehaviour
{
	public float Value;
	public float ContentLength;
}

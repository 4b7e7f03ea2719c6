// Stand-in for 2D Toolkit (tk2d): sprites, camera, progress bar and scroll area that hold their values.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class tk2dClippedSprite : tk2dSprite
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dCamera : MonoBehaviour { }

public class tk2dUIProgressBar : MonoBehaviour
{
	public float Value;
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	internal float scrollPercent;

	public void SetScrollPercentWithoutEvent(float percent) { scrollPercent = percent; }
}

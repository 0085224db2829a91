// Stand-in for the swipe-gesture script's event data: a gesture script sends "OnSwipe" with it to its listeners.
using UnityEngine;

public class SwipeInfo
{
	public Vector2 startPoint, endPoint, direction;
	/// <summary>The swipe's direction in degrees.</summary>
	public float angle;
	public float duration, speed;
}

// Stand-in for the swipe-gesture script's event data: a gesture script sends "OnSwipe" with it to its listeners.
public class SwipeInfo
{
	/// <summary>The swipe's direction in degrees.</summary>
	public float angle;
}

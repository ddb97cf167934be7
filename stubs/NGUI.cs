// Stand-in for NGUI, the UI plug-in: labels, sprites, the slider, buttons, tweens and the spring
// panel, with the members that the game's scripts call. Nothing is drawn: a tween records which way
// it last played.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public int width;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIScrollView : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
	/// <summary>The button being clicked.</summary>
	public static UIButton current;
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
}

public class UITweener : MonoBehaviour
{
	public float delay;
	public bool playedForward;

	public void PlayForward() { playedForward = true; }
	public void PlayReverse() { playedForward = false; }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
}

public class TweenAlpha : UITweener
{
	public float from, to;
}

public class TweenScale : UITweener { }

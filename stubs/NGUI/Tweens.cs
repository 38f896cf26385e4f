// Stand-in for NGUI's tweens: UITweener (the timing: play forward to the end value, reverse back to
// the start value, rewind) and TweenAlpha / TweenPosition / TweenScale (what is animated).
// A tween plays while it is enabled and its object is active, over `duration` seconds of real time
// (not slowed by Time.timeScale, so pause menus still animate unless ignoreTimeScale is cleared),
// and lands exactly on its end value.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	// Once: stops (and disables itself) at the end; Loop: starts over; PingPong: goes back and forth.
	public Style style = Style.Once;
	// Length of one play, in seconds.
	public float duration = 1f;
	public bool ignoreTimeScale = true;

	// 0 = at the start value (from), 1 = at the end value (to).
	float mFactor;
	// +1 playing forward, -1 playing in reverse.
	int mDirection = 1;

	public float tweenFactor { get { return mFactor; } }

	// Plays towards the end value from where the tween is now (it starts playing when its object is
	// active; called on an inactive object, it plays when the object is next activated).
	public void PlayForward() { Play(true); }

	// Plays back towards the start value from where the tween is now.
	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		mDirection = forward ? 1 : -1;
		enabled = true;
	}

	// Rewinds to the start of the current direction (from when forward, to when reversed) and applies it.
	public void ResetToBeginning()
	{
		mFactor = mDirection > 0 ? 0f : 1f;
		OnUpdate(mFactor);
	}

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;

		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= (float)System.Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -1; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = 1; }
			mFactor = Mathf.Clamp01(mFactor);
		}
		else if (mFactor >= 1f || mFactor <= 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor);
			enabled = false;
			return;
		}
		OnUpdate(mFactor);
	}

	// Applies the value at FACTOR (0..1) to the target.
	protected virtual void OnUpdate(float factor) { }
}

// Fades the widget or panel on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	float mAlpha = 1f;

	public float value
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null) return widget.alpha;
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null) return panel.alpha;
			return mAlpha;
		}
		set
		{
			mAlpha = value;
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null) widget.alpha = value;
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null) panel.alpha = value;
		}
	}

	protected override void OnUpdate(float factor) { value = Mathf.Lerp(from, to, factor); }
}

// Moves the object (local position).
public class TweenPosition : UITweener
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.zero;

	public Vector3 value
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	// Left at their defaults, from and to take the object's position (as when the tween is added
	// to an object in the editor), so playing it does not move the object away.
	void Awake()
	{
		if (from == Vector3.zero && to == Vector3.zero) from = to = value;
	}

	protected override void OnUpdate(float factor) { value = Vector3.Lerp(from, to, factor); }
}

// Scales the object (local scale).
public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	public Vector3 value
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void OnUpdate(float factor) { value = Vector3.Lerp(from, to, factor); }
}

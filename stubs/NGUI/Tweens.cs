// Replaces NGUI (the Unity UI package): tweens that move a value from where it is to a target over a
// duration, frame by frame, and the spring that centres a scrolled panel.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration;
	float elapsed;

	/// <summary>Adds or reuses the tween on the object and gives it the target.</summary>
	protected static T Begin<T>(GameObject go, float duration, System.Action<T> target) where T : UITweener, new()
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		target(tween);
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		tween.From();
		if (duration <= 0) tween.Update();
		return tween;
	}

	/// <summary>Takes the current value as the start.</summary>
	protected abstract void From();
	protected abstract void Sample(float factor);

	void Update()
	{
		elapsed += Time.deltaTime;
		float factor = duration > 0 ? Mathf.Clamp(elapsed / duration, 0, 1) : 1;
		Sample(factor);
		if (factor >= 1) enabled = false;
	}
}

public class TweenAlpha : UITweener
{
	public float alpha = 1;
	float from, to;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		return Begin<TweenAlpha>(go, duration, t => t.to = alpha);
	}
	protected override void From() { from = alpha; }
	protected override void Sample(float factor) { alpha = Mathf.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color color = Color.white;
	Color from, to;

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		return Begin<TweenColor>(go, duration, t => t.to = color);
	}
	protected override void From() { from = color; }
	protected override void Sample(float factor) { color = Color.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
	Vector3 from, to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		return Begin<TweenPosition>(go, duration, t => t.to = pos);
	}
	protected override void From() { from = transform.localPosition; }
	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

/// <summary>Springs the panel's local position to the target, closing strength × deltaTime of the gap each frame.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
		if (Vector3.Distance(transform.localPosition, target) < 0.001f)
		{
			transform.localPosition = target;
			enabled = false;
		}
	}
}

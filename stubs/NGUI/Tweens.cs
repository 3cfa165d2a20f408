// Stand-in for NGUI's NGUITools, TweenPosition and TweenColor, written from their callers: the
// tweens move over their duration of game time, then run onFinished once.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unlike NGUI, which also gives the copy its parent's layer, this stub leaves the copy on the
/// prefab's layer.
/// </summary>
public static class NGUITools
{
	/// <summary>A copy of the prefab under the parent, at its origin.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }

	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max) { return min >= max ? min : Random.Range(min, max + 1); }
}

public abstract class UITweener : MonoBehaviour
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	protected float duration, elapsed;

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.enabled = true;
		return tween;
	}

	protected abstract void Apply(float factor);

	void Update()
	{
		elapsed += Player.FrameTime;
		float factor = duration <= 0f ? 1f : System.Math.Min(1f, elapsed / duration);
		Apply(factor);
		if (factor < 1f) return;
		enabled = false;
		// Every delegate is dropped after one run here, whereas NGUI drops only one-shot delegates
		// and keeps the rest for the next play.
		List<EventDelegate> finished = onFinished;
		onFinished = new List<EventDelegate>();
		EventDelegate.Execute(finished);
	}
}

public class TweenPosition : UITweener
{
	Vector3 from, to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}

	protected override void Apply(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenColor : UITweener
{
	Color from, to;

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor>(go, duration);
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget != null ? widget.color : color;
		tween.to = color;
		return tween;
	}

	protected override void Apply(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor, from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
	}
}

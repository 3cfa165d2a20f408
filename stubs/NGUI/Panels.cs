// Stand-in for NGUI's panels and lists, written from their callers: UIPanel (a clip region that
// stays in place on screen while the panel moves), UIGrid, UIScrollView (the base of
// src/UIDraggablePanel1/2/3), UIDragScrollView (a drag on a row scrolls its list) and
// SpringPanel (moves a panel to a target, then calls back).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>Centre x, y and size w, h of the clip region, in the panel's own space.</summary>
	public Vector4 baseClipRegion = new Vector4(0f, 0f, 400f, 400f);
	public Vector2 clipOffset;

	public Vector4 finalClipRegion { get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); } }

	/// <summary>How far the panel must move so that content from min to max sits in the clip region:
	/// content shorter than the region stays inside it, longer content leaves no gap at either edge.</summary>
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector4 r = finalClipRegion;
		return new Vector3(Constrain(min.x, max.x, r.x - r.z * 0.5f, r.x + r.z * 0.5f), Constrain(min.y, max.y, r.y - r.w * 0.5f, r.y + r.w * 0.5f), 0f);
	}

	static float Constrain(float min, float max, float areaMin, float areaMax)
	{
		if (max - min <= areaMax - areaMin)
		{
			if (max > areaMax) return areaMax - max;
			if (min < areaMin) return areaMin - min;
			return 0f;
		}
		if (max < areaMax) return areaMax - max;
		if (min > areaMin) return areaMin - min;
		return 0f;
	}

	public void Refresh() { }
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Vertical;
	public float cellHeight = 100f;
}

public class UIScrollView : MonoBehaviour
{
	protected Transform mTrans;
	protected UIPanel mPanel;
	protected bool mCalculatedBounds;
	protected Bounds mBounds;

	public virtual void Awake()
	{
		mTrans = transform;
		mPanel = GetComponent<UIPanel>();
	}

	public virtual void Start() { }

	public virtual Bounds bounds
	{
		get
		{
			mCalculatedBounds = true;
			return mBounds;
		}
	}

	/// <summary>Scrolls so that the given share (0 top, 1 bottom) of the content lies at the clip region.</summary>
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		Bounds b = bounds;
		Vector4 r = mPanel.finalClipRegion;
		float range = b.size.y - r.w;
		if (range <= 0f) return;
		float top = b.max.y - range * y;
		MoveRelative(new Vector3(0f, r.y + r.w * 0.5f - top, 0f));
	}

	/// <summary>Moves the panel; its clip region moves the other way, so it stays on screen.</summary>
	public virtual void MoveRelative(Vector3 relative)
	{
		mTrans.localPosition = mTrans.localPosition + relative;
		mPanel.clipOffset = new Vector2(mPanel.clipOffset.x - relative.x, mPanel.clipOffset.y - relative.y);
	}

	public virtual void UpdatePosition() { }

	public void DisableSpring()
	{
		SpringPanel spring = GetComponent<SpringPanel>();
		if (spring != null) spring.enabled = false;
	}

	/// <summary>After a drag, the content springs back inside the clip region.</summary>
	public void RestrictWithinBounds()
	{
		Vector3 offset = mPanel.CalculateConstrainOffset(bounds.min, bounds.max);
		if (offset != Vector3.zero) SpringPanel.Begin(gameObject, mTrans.localPosition + offset, 13f, null);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void OnDrag(Vector2 delta) { if (scrollView != null) scrollView.MoveRelative(delta); }
	void OnPress(bool pressed) { if (!pressed && scrollView != null) scrollView.RestrictWithinBounds(); }
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();
	Vector3 target;
	OnFinished onFinished;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, OnFinished callback)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.onFinished = callback;
		sp.enabled = true;
		return sp;
	}

	/// <summary>Reaches the target in the next frame, through the scroll view where there is one.</summary>
	void Update()
	{
		enabled = false;
		UIScrollView view = GetComponent<UIScrollView>();
		Vector3 step = target - transform.localPosition;
		if (view != null) view.MoveRelative(step); else transform.localPosition = target;
		if (onFinished != null) onFinished();
	}
}

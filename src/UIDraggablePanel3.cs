/*
 * Turns a UIScrollView into a vertical list that reuses a small pool of rows for a much longer
 * list of entries. Initialize sizes the pool from the clip height, then a coroutine creates the
 * rows. It places two hidden dummy rows at the first and last positions so the scroll bounds cover
 * the whole list. Every drag or move calls UpdatePositionFocus, which turns the panel's y offset
 * into a row index. As that index changes, rows are moved from one end of the pool to the other
 * and refilled through the caller's delegate. RefreshAll and ReSizeContents change the entry count
 * without a full rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIDraggablePanel3 : UIScrollView
{	
	public UIGrid		Grid;
	public GameObject	prefebContents;

	private GameObject 	m_FirstDummy;
	private GameObject 	m_LastDummy;

	/// <summary>
	/// Extra rows kept beyond the visible count, set to 4 in Awake.
	/// </summary>
	private int			m_CountRevision;
	private int			m_CountContents;
	private int			m_ViewSize;
	/// <summary>
	/// Row index of the panel offset at the last recycle; a scroll only moves rows when this
	/// changes.
	/// </summary>
	private int			m_PrevFocus;

	/// <summary>
	/// Absolute gap between the clip height and the computed view rows, added to the jump in
	/// SetFocus.
	/// </summary>
	private float		ExtraFocus;

	private Vector3		m_vOrgPanelPos;
	private Vector4		m_vOrgClipPos;

	/// <summary>
	/// The pool in display order; each node's index is the list entry it currently shows.
	/// </summary>
	public LinkedList<GridContents> m_LinkedListContents = new LinkedList<GridContents>();
	public class GridContents {
		public GameObject	obj;
		public int			index;
	};
	
	//	delegate handle
	public delegate void delegateSetContents(GridContents contents, int index);
	/// <summary>
	/// Receives a row and the entry index to show. Rows are placed by item.index, and nothing else
	/// here assigns it, so the callback has to store the index it is given.
	/// </summary>
	private delegateSetContents m_delegateSetContents;

	public override void Awake ()
	{
		base.Awake ();
		m_vOrgPanelPos		= mTrans.localPosition;
		m_vOrgClipPos		= mPanel.finalClipRegion;
		m_CountRevision		= 4;
	}

	public override void Start ()
	{
		base.Start();
	}

	public override Bounds bounds
    {
        get
        {
			// Both dummies must exist, so this stays with the base result until SetBounds has run.
			if (!mCalculatedBounds && m_FirstDummy && m_LastDummy)
			{
				mCalculatedBounds = true;
				mBounds = CalculateRelativeWidgetBounds(mTrans, m_FirstDummy.transform, m_LastDummy.transform);
			}
			return base.bounds;
        }
    }


	/// <summary>
	/// The widgets are collected with inactive ones included, because both dummies are deactivated.
	/// The result is the box around every corner of both dummies' widgets in root space. It is an
	/// empty box if either transform is null or has no widgets.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds (Transform root, Transform firstTemplate, Transform lastTemplate)
	{
		if (firstTemplate == null || lastTemplate == null) return new Bounds(Vector3.zero, Vector3.zero);

		UIWidget[] firstWidgets = firstTemplate.GetComponentsInChildren<UIWidget>(true);
		UIWidget[] lastWidgets = lastTemplate.GetComponentsInChildren<UIWidget>(true);

		if (firstWidgets.Length == 0 || lastWidgets.Length == 0)
			return new Bounds(Vector3.zero, Vector3.zero);

		Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
		Matrix4x4 toLocal = root.worldToLocalMatrix;

		bool isSet = false;
		Vector3 v;

		for (int i = 0, imax = firstWidgets.Length; i < imax; ++i)
		{
			UIWidget w = firstWidgets[i];
			Vector3[] corners = w.worldCorners;
			for (int j = 0; j < 4; ++j)
			{
				v = toLocal.MultiplyPoint3x4(corners[j]);
				vMax = Vector3.Max(v, vMax);
				vMin = Vector3.Min(v, vMin);
			}
			isSet = true;
		}

		for (int i = 0, imax = lastWidgets.Length; i < imax; ++i)
		{
			UIWidget w = lastWidgets[i];
			Vector3[] corners = w.worldCorners;
			for (int j = 0; j < 4; ++j)
			{
				v = toLocal.MultiplyPoint3x4(corners[j]);
				vMax = Vector3.Max(v, vMax);
				vMin = Vector3.Min(v, vMin);
			}
			isSet = true;
		}

		if (isSet)
		{
			Bounds b = new Bounds(vMin, Vector3.zero);
			b.Encapsulate(vMax);
			return b;
		}
		return new Bounds(Vector3.zero, Vector3.zero);
	}

	public override void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		base.SetDragAmount(x, y, updateScrollbars);
		// Each scroll step may need rows recycled for the new position.
		UpdatePositionFocus();
	}

	public override void MoveRelative (Vector3 relative)
	{
		base.MoveRelative(relative);
		UpdatePositionFocus();
	}
	
	//	기본적으로 Focus를 0,0의 픽셀 위치에 잡는다.(외부에서 Focus 위치를 : 중앙절대기준 -+ 좌표 를 사용.)
	public void Initialize(int count, delegateSetContents func, int focus = 0)
	{
		RemoveAll();

		// A zero count leaves the list empty, with the panel reset by RemoveAll.
		if (count == 0) return;

		m_CountContents = count;
		m_delegateSetContents = func;

        // Step 1 ViewSize 계산 
        if (Grid.arrangement == UIGrid.Arrangement.Vertical)
        {
			// Only vertical grids set m_ViewSize; otherwise the value from an earlier call is
			// kept.
			m_ViewSize = getVerticalCount();
        }

        // Step 2 Contents 만들기
        // Step 3 Set Bounds 조절
        // Step 4 focus에 따른 위치 조절
        // Step 5 Update Position
        StartCoroutine("CoroutinePanelSetup", focus);
    }

	private IEnumerator CoroutinePanelSetup(int focus)
	{
		// Rows, bounds and focus are set up only at the end of the frame.
		yield return new WaitForEndOfFrame();

		// Example: 100 entries and a view size of 20 give 24 rows; 10 entries give 10 rows. Rows
		// already there count, so a second Initialize in the same frame does not add a second pool.
		for (int i = m_LinkedListContents.Count; i < Mathf.Min(m_CountContents, m_ViewSize + m_CountRevision); ++i)
		{
			AddLast();
		}
		SetBounds(m_CountContents);
		SetFocus(focus);
		UpdatePosition();
	}

	public int getVerticalCount()
	{
		// Example: a clip height of 400 and a cell height of 100 give 4 + 12 = 16 rows.
		int CountFocus = (int)(mPanel.finalClipRegion.w / Grid.cellHeight) + 12;
		float Extra = mPanel.finalClipRegion.w - (CountFocus * Grid.cellHeight);
		// ExtraFocus is only updated when the gap exceeds a quarter cell; otherwise it keeps its
		// last value.
		if (Math.Abs(Extra) > (Grid.cellHeight / 4))
		{
			ExtraFocus = Math.Abs(Extra);
		}
		return CountFocus;
	}

	private void SetBounds(int count)
	{
		if(null == m_FirstDummy)
		{
			m_FirstDummy = NGUITools.AddChild(Grid.gameObject, prefebContents);
			NGUITools.SetActive(m_FirstDummy, false);
		}
		if(null == m_LastDummy)
		{
			m_LastDummy = NGUITools.AddChild(Grid.gameObject, prefebContents);
			NGUITools.SetActive(m_LastDummy, false);
		}

		m_FirstDummy.transform.localPosition = Vector3.zero;
		// Example: 100 entries with a cell height of 100 put the last dummy at y = -9900, so the
		// bounds span the whole list.
		m_LastDummy.transform.localPosition = new Vector3(0, -Grid.cellHeight * (count - 1), 0);
		
		mCalculatedBounds = true;
		mBounds = CalculateRelativeWidgetBounds(mTrans, m_FirstDummy.transform, m_LastDummy.transform);
		
		Vector3 constraint = mPanel.CalculateConstrainOffset(bounds.min, bounds.max);
		// Springs the panel back inside the new bounds at strength 13, with UpdatePositionFocus
		// handed to SpringPanel.Begin.
		SpringPanel.Begin(mPanel.gameObject, mTrans.localPosition + constraint, 13f, UpdatePositionFocus);
	}

	//	Position에 대한 Focus 갱신
    public override void UpdatePosition()
    {
		foreach (GridContents item in m_LinkedListContents) 
		{
			if (item == null || null == item.obj)
				continue;

			Transform xform = item.obj.transform;
			// Row n sits at y = -cellHeight * n - 7, keeping its own z.
			xform.localPosition = new Vector3(0f, -Grid.cellHeight * item.index - 7, xform.localPosition.z);
		}
    }

	public void UpdatePositionFocus()
	{
		// Example: a panel y of 350 with a cell height of 100 gives index 3, truncated toward
		// zero.
		int lFocus = (int)(mTrans.localPosition.y / Grid.cellHeight);
		if(lFocus == m_PrevFocus) return;

		//열거형이 역으로 움직일 때 처리 방식 (밑으로 내려갈때.)
		if (lFocus > m_PrevFocus)
		{
			// Rows go front to back only while the pool's first index differs from this clamped
			// start.
			int Start = Mathf.Clamp(lFocus - m_ViewSize / 2, 0, m_CountContents - m_LinkedListContents.Count);
			
			if(FIRST_ITEM != null && Start != FIRST_ITEM.index)
			{
				// Moves one row per index of change; MoveContentsF2L skips rows that would pass
				// the last entry.
				MoveContentsF2L(lFocus - m_PrevFocus);
			}
		}
		//정방향으로 움직일 때 처리 방식(밑에서 위로 올라갈때.)
		else if(lFocus < m_PrevFocus)
		{
			int End = Mathf.Clamp(lFocus + m_ViewSize, m_LinkedListContents.Count - 1, m_CountContents - 1);
			
			if(LAST_ITEM != null && End != LAST_ITEM.index)
			{
				MoveContentsL2F(m_PrevFocus - lFocus);
			}
		}
		m_PrevFocus = lFocus;
	}

	private GridContents AddLast()
	{
		GridContents item = new GridContents();
		item.obj = NGUITools.AddChild(Grid.gameObject, prefebContents);
		// The prefab must carry a UIDragScrollView, or this line throws. Pointing it here lets a
		// drag on any row scroll this view.
		item.obj.GetComponent<UIDragScrollView>().scrollView = this;

		//	UIPanel을 Ver 1.43 UIList에서 쓰게 했었는데 사용하지 않는 차일드의 UIPanel이 Clipping 계산에 반영되어 버린다.
		//	얼마나 큰 영향이 있는지는 확인하지 않았으나 위젯이 밀리는 것도 포함하여 영향이 있다. (Ver 2.0 동일)
		//	따라서 이것을 삭제함.
		UIPanel subPanel = item.obj.GetComponent<UIPanel>();
		if (subPanel != null) Destroy(subPanel);

		m_LinkedListContents.AddLast(item);
		return item;
	}

	public void RemoveLast()
	{
		if(LAST_ITEM != null)
		{
			Destroy(LAST_ITEM.obj);
			m_LinkedListContents.RemoveLast();
		}
	}

	public void RemoveAll()
	{
		// This also destroys both dummies, since they are children of the grid.
		foreach (Transform item in Grid.transform)
		{
			Destroy(item.gameObject);
		}
		m_LinkedListContents.Clear();
		// Nulling the dummies makes SetBounds create new ones, and makes RefreshAll skip its
		// bounds update until then.
		m_FirstDummy = m_LastDummy = null;

		mTrans.localPosition = m_vOrgPanelPos;
		mPanel.clipOffset = m_vOrgClipPos;

		m_CountContents = 0;
	}

	public void RefreshAll(int maxContentsCount)
	{
		if (maxContentsCount == 0)
		{
			RemoveAll();
			return;
		}
		if(m_CountContents != maxContentsCount)
        {
            ReSizeContents(maxContentsCount);
            RefreshValueAll();
        }

		// Needs the dummies from an earlier setup; before the setup coroutine has run it sets the
		// bounds itself.
		if (null == m_FirstDummy) return;
		mCalculatedBounds = true;
		mBounds = CalculateRelativeWidgetBounds(mTrans, m_FirstDummy.transform, m_LastDummy.transform);
		
		// Same constrain-and-spring step as SetBounds, followed by a refresh of the clipping.
		Vector3 constraint = mPanel.CalculateConstrainOffset(bounds.min, bounds.max);
		SpringPanel.Begin(mPanel.gameObject, mTrans.localPosition + constraint, 13f, UpdatePositionFocus);
		//	Panel의 Clipping 영역을 갱신
		mPanel.Refresh();
	}

	public void RefreshValueAll()
	{
		int position = 0;
		// Rows start no later than count minus rows, so a list that shrank below them ends on its
		// last entry.
		int first = Mathf.Min(FIRST_ITEM.index, m_CountContents - m_LinkedListContents.Count);
		foreach (GridContents item in m_LinkedListContents)
		{
			if (m_CountContents <= first + position)
			{
				// Rows past the end get index 0 and are not refilled.
				item.index = 0;
				continue;
			}
			m_delegateSetContents(item, first + position++);
		}
		UpdatePosition();
	}

	public void ReSizeContents(int count)
	{
		// Example: 100 entries shrinking to 15 with 20 rows removes 5 rows from the end.
		m_CountContents = count;
		
		// Shrinking drops rows from the end. Rows are added until the pool holds the whole list or
		// m_ViewSize + m_CountRevision.
		if (m_CountContents < m_LinkedListContents.Count)
		{
			int removeCount = m_LinkedListContents.Count - m_CountContents;
			for (int i = 0; i < removeCount; ++i)
			{
				RemoveLast();
			}
		}
		else if (m_CountContents > m_LinkedListContents.Count && m_LinkedListContents.Count < (m_ViewSize + m_CountRevision))
		{
			int addCount = Mathf.Min(m_CountContents, m_ViewSize + m_CountRevision) - m_LinkedListContents.Count;
			for (int i = 0; i < addCount; ++i)
			{
				AddLast();
			}
		}
		// The last dummy is moved to the new final row, and the panel springs back inside the
		// bounds.
		SetBounds(m_CountContents);
	}

	//	착지(핸드쉐이킹을 방지를 위하여 Spring시킨 후 관건리스트를 갱신한다.)
	//	관건리스트를 갱신 한 후 위치를 맞춘다.
	public void SetFocus(int InFocus)
	{
		//	이전의 착지의 초기화 한다.
		mTrans.localPosition = m_vOrgPanelPos;
		// Starting from the original offset keeps the jump below absolute rather than relative to
		// the old scroll.
		mPanel.clipOffset = m_vOrgClipPos;
		//	관건 리스트의 갱신 및 위치설정

		//	착지 계산
		int nFocusIndex = Mathf.Clamp(InFocus - m_ViewSize + 1, 0, m_CountContents - m_ViewSize);
		// Example: focus 50, view 16, pool 20 and 100 entries give nFocusIndex 35 and FirstIndex
		// 33. The rows are then filled with entries 33 to 52.
		int	FirstIndex = Mathf.Clamp(InFocus-m_ViewSize - (int)(m_CountRevision/2) + 1, 0, m_CountContents - m_LinkedListContents.Count);
		// Set before MoveRelative so that the jump's own recycle check compares against the new
		// focus.
		m_PrevFocus = nFocusIndex;
		foreach (GridContents item in m_LinkedListContents){
			m_delegateSetContents(item, FirstIndex++);
		}

		// Stops any running spring, so it does not pull the panel away from the jump.
		DisableSpring();
		MoveRelative(new Vector3(0, Grid.cellHeight * nFocusIndex + (InFocus < m_ViewSize ? 0 :ExtraFocus) -35, 0f));
		UpdatePosition();
	}

	private void MoveContentsF2L(int count)
	{
		for (int i = 1; i <= count; ++i)
		{
			// When the next index would pass the last entry, that step is skipped rather than
			// ending the loop.
			if ((LAST_ITEM.index + 1) < 0 || m_CountContents <= (LAST_ITEM.index + 1))
				continue;
			GridContents item = m_LinkedListContents.First.Value;
			m_LinkedListContents.RemoveFirst();
			// Example: rows 0 to 19 and a shift of 2 refill the first two rows as entries 20 and
			// 21 and append them.
			m_delegateSetContents(item, LAST_ITEM.index + 1);
			m_LinkedListContents.AddLast(item);
			Transform xform = item.obj.transform;
			xform.localPosition = new Vector3(0f, -Grid.cellHeight * item.index - 7, xform.localPosition.z);
		}
	}
	private void MoveContentsL2F(int count)
	{
		for (int i = 1; i <= count; ++i)
		{
			// Stops filling once the next index would fall below 0.
			if ((FIRST_ITEM.index - 1) < 0 || m_CountContents <= (FIRST_ITEM.index - 1))
				continue;
			GridContents item = m_LinkedListContents.Last.Value;
			m_LinkedListContents.RemoveLast();
			m_delegateSetContents(item, FIRST_ITEM.index - 1);
			m_LinkedListContents.AddFirst(item);
			Transform xform = item.obj.transform;
			xform.localPosition = new Vector3(0f, -Grid.cellHeight * item.index - 7, xform.localPosition.z);
		}
	}

	GridContents FIRST_ITEM
	{
		// Null on an empty pool; callers test for this before use.
		get { return (m_LinkedListContents.Count <= 0) ? null : m_LinkedListContents.First.Value; }
	}
	GridContents LAST_ITEM
	{
		get { return (m_LinkedListContents.Count <= 0) ? null : m_LinkedListContents.Last.Value; }
	}
}

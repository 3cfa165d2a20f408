/*
 * Displays a long vertical list in an NGUI scroll view with a small pool of row objects that are
 * reused while scrolling. Initialize clears the grid and starts a coroutine that builds the pool,
 * places two hidden dummy rows at the first and last list positions so the scroll range spans
 * every entry, and jumps to a focus row. Each move passes through UpdatePositionFocus, which
 * shifts rows between the ends of the linked list and has the caller's delegate refill them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIDraggablePanel1 : UIScrollView {

	/// <summary>
	/// Fills a row with the entry at index; rows are then placed by contents.index, so the callback
	/// must store that index.
	/// </summary>
	public delegate void delegateSetContents(GridContents contents, int index);
	delegateSetContents	m_delegateSetContents;


	public UIGrid Grid;
	public GameObject prefebContents;

	/// <summary>
	/// Hidden prefab copies at the first and last row positions; bounds come only from them, so the
	/// range covers the whole list.
	/// </summary>
	GameObject	m_FirstDummy;
	GameObject	m_LastDummy;

	int m_CountRevision;

	int m_CountContents;
	int m_ViewSize;

	int m_PrevFocus;

	/// <summary>
	/// Leftover height from getVerticalCount, added by SetFocus once the target is past the first
	/// screen.
	/// </summary>
	float ExtraFocus;

	public LinkedList<GridContents> m_LinkedListContents = new LinkedList<GridContents>();

	/// <summary>
	/// Awake values restored by RemoveAll and SetFocus; only the clip region's x and y reach
	/// clipOffset.
	/// </summary>
	Vector3		m_vOrgPanelPos;
	Vector4		m_vOrgClipPos;

	public override void Awake()
	{
		base.Awake();
		m_vOrgPanelPos = mTrans.localPosition;
		m_vOrgClipPos = mPanel.finalClipRegion;

		m_CountRevision = 4;
	}

	public override void Start ()
	{
		base.Start();
	}

	public override Bounds bounds
	{
		get
		{
			if (!mCalculatedBounds && m_FirstDummy && m_LastDummy)
			{
				mCalculatedBounds = true;
				mBounds = CalculateRelativeWidgetBounds(mTrans, m_FirstDummy.transform, m_LastDummy.transform);
			}
			return base.bounds;
		}
	}

	/// <summary>
	/// Unions the corners of every widget under both templates, inactive ones included, in root's
	/// local space. With cellHeight 100, 10 entries and a row widget 50 above and below its pivot,
	/// dummies at 0 and -900 give a box 1000 tall.
	/// </summary>
	static public Bounds CalculateRelativeWidgetBounds (Transform root, Transform firstTemplate, Transform lastTemplate)
	{
        if (firstTemplate == null || lastTemplate == null)
            return new Bounds(Vector3.zero, Vector3.zero);

		UIWidget[] firstvol = firstTemplate.GetComponentsInChildren<UIWidget>(true);
		UIWidget[] lastvol = lastTemplate.GetComponentsInChildren<UIWidget>(true);

		if (firstvol.Length == 0 || lastvol.Length == 0)
			return new Bounds(Vector3.zero, Vector3.zero);

		Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		Vector3 max = new Vector3(float.MinValue, float.MinValue ,float.MinValue);
		Matrix4x4 toLocal = root.worldToLocalMatrix;
		bool isSet = false;
		Vector3 v;

		for (int i = 0, imax = firstvol.Length; i < imax; ++i)
		{
			UIWidget w = firstvol[i];
			Vector3[] corners = w.worldCorners;

            for (int j = 0; j < 4; ++j)
            {
                v = toLocal.MultiplyPoint3x4(corners[j]);
                max = Vector3.Max(v, max);
                min = Vector3.Min(v, min);
            }
			isSet = true;
		}

		for (int i = 0, imax = lastvol.Length; i < imax; ++i)
		{
			UIWidget w = lastvol[i];
			Vector3[] corners = w.worldCorners;

            for (int j = 0; j < 4; ++j)
            {
                v = toLocal.MultiplyPoint3x4(corners[j]);
                max = Vector3.Max(v, max);
                min = Vector3.Min(v, min);
            }
			isSet = true;
		}


		if (isSet)
		{
			Bounds b = new Bounds(min, Vector3.zero);
            b.Encapsulate(max);
			return b;
		}

		return new Bounds(Vector3.zero, Vector3.zero);
	}


	public override void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		base.SetDragAmount(x, y, updateScrollbars);
		UpdatePositionFocus();
	}

	public override void MoveRelative (Vector3 relative)
	{
		base.MoveRelative(relative);
		UpdatePositionFocus();
	}


	public void Initialize( int count, delegateSetContents func, int focus = 0 )
	{

		RemoveAll();

		if( count == 0)
			return;

		m_CountContents = count;
		
		m_delegateSetContents = func;

		if( Grid.arrangement == UIGrid.Arrangement.Vertical)
		{
			m_ViewSize = getVerticalCount();
		}

		// NGUI 코드 개선........ 붙였다 뗐다하는 코드가 없어지니 깊은 버그가 나온다....
		StartCoroutine( "CoroutinePanelSetup", focus);

	}

	/// <summary>
	/// Waits for frame end, after the objects destroyed in RemoveAll are gone, then builds
	/// min(count, view + 4) rows: 13 for 50 entries and a view of 9. SetBounds starts a spring that
	/// SetFocus then stops.
	/// </summary>
	System.Collections.IEnumerator CoroutinePanelSetup( int focus)
	{
		yield return new WaitForEndOfFrame();

		for( int i = m_LinkedListContents.Count ; i < Mathf.Min(m_CountContents, m_ViewSize + m_CountRevision) ; i++)
			AddLast();

		SetBounds( m_CountContents);

		SetFocus( focus);

		UpdatePosition();
	}

	/// <summary>
	/// Rows fitting the clip height plus four. Clip height 500, cellHeight 100: 9 rows, extra = 500
	/// - 900 = -400, beyond 25, so ExtraFocus is 400.
	/// </summary>
	public int getVerticalCount()
	{
		int viewCount = (int) (mPanel.finalClipRegion.w/Grid.cellHeight) + 4;

		float extra = mPanel.finalClipRegion.w - viewCount * Grid.cellHeight;

		if( Math.Abs(extra) > Grid.cellHeight / 4.0f)
		{
			ExtraFocus = Math.Abs(extra);
		}

		return viewCount;
	}

	/// <summary>
	/// Creates the dummies once, puts them at row 0 and row count-1, recomputes bounds and springs
	/// the panel inside them, running UpdatePositionFocus when it settles.
	/// </summary>
	void SetBounds( int count)
	{
		if( null == m_FirstDummy)
		{
			m_FirstDummy = NGUITools.AddChild(Grid.gameObject, prefebContents);
			NGUITools.SetActive(m_FirstDummy, false);
		}

		if( null == m_LastDummy)
		{
			m_LastDummy = NGUITools.AddChild(Grid.gameObject, prefebContents);
			NGUITools.SetActive(m_LastDummy, false);
		}

		m_FirstDummy.transform.localPosition = Vector3.zero;
		m_LastDummy.transform.localPosition = new Vector3(0f, -Grid.cellHeight*(count-1), 0f);

		mCalculatedBounds = true;
		mBounds = CalculateRelativeWidgetBounds(mTrans, m_FirstDummy.transform, m_LastDummy.transform);

		// Constraing the panel to the content
		Vector3 vConstraint = mPanel.CalculateConstrainOffset(bounds.min, bounds.max);
		SpringPanel.Begin(this.mPanel.gameObject, mTrans.localPosition + vConstraint, 13f, UpdatePositionFocus);
	}

	public override void UpdatePosition ()
	{
		foreach( GridContents item in m_LinkedListContents)
		{
			if( null != item && null != item.obj)
			{
				Transform t = item.obj.transform;
				t.localPosition = new Vector3( 0, -Grid.cellHeight*item.index, t.localPosition.z);
			}
		}
	}

	/// <summary>
	/// Focus is the panel's y over cellHeight, truncated. Going forward, the wanted first index is
	/// focus minus half the view, clamped to 0..count-pool: view 9, pool 13, count 50, focus 5 to 6
	/// wants 2, so a front row showing 1 moves back. Going back, the wanted last index is clamped
	/// to pool-1..count-1.
	/// </summary>
	public void UpdatePositionFocus()
	{
		int focus = (int)(mTrans.localPosition.y / Grid.cellHeight);

		if( focus == m_PrevFocus)
			return;

		if( focus > m_PrevFocus)
		{
			int first = Mathf.Clamp( focus - m_ViewSize/2, 0, m_CountContents-m_LinkedListContents.Count);

			if( null != FIRST_ITEM && first != FIRST_ITEM.index)
			{
				MoveContentsF2L( focus - m_PrevFocus);
			}
		}
		else if( focus < m_PrevFocus)
		{
			int last = Mathf.Clamp( focus + m_ViewSize, m_LinkedListContents.Count-1, m_CountContents-1);

			if( null != LAST_ITEM && last != LAST_ITEM.index)
			{
				MoveContentsL2F( m_PrevFocus - focus);
			}
		}

		m_PrevFocus = focus;
	}

	/// <summary>
	/// New rows get no content and index 0; their drag handler points here so dragging a row
	/// scrolls this panel.
	/// </summary>
	GridContents AddLast()
	{
		GridContents item = new GridContents();
		
		item.obj = NGUITools.AddChild(Grid.gameObject, prefebContents);

		item.obj.GetComponent<UIDragScrollView>().scrollView = this;

		// Panel has a problem for depth. Disable
		UIPanel panel = item.obj.GetComponent<UIPanel>();
		if( panel != null)
			Destroy(panel);

		m_LinkedListContents.AddLast(item);

		return item;
	}

	public void RemoveLast()
	{
		if( null != LAST_ITEM)
		{
			Destroy(LAST_ITEM.obj);
			m_LinkedListContents.RemoveLast();
		}
	}

	/// <summary>
	/// Also destroys the dummies, hence the cleared references; Unity defers the destruction until
	/// after the current update.
	/// </summary>
	public void RemoveAll()
	{
		foreach( Transform t in Grid.transform)
			Destroy(t.gameObject);

		m_LinkedListContents.Clear();

		m_FirstDummy = m_LastDummy = null;

		mTrans.localPosition = m_vOrgPanelPos;
		mPanel.clipOffset = m_vOrgClipPos;

		m_CountContents = 0;
	}

	public void RefreshAll( int maxContentsCount)
	{
		if( 0 == maxContentsCount)
		{
			RemoveAll();
			return;
		}

		if( m_CountContents != maxContentsCount)
		{
			ReSizeContents(maxContentsCount);
			RefreshValueAll();
		}

		// Before the setup coroutine has run there are no dummies; it sets the bounds itself.
		if( null == m_FirstDummy)
			return;

		mCalculatedBounds = true;
		mBounds = CalculateRelativeWidgetBounds(mTrans, m_FirstDummy.transform, m_LastDummy.transform);

		Vector3 vConstraint = mPanel.CalculateConstrainOffset(bounds.min, bounds.max);
		SpringPanel.Begin(this.mPanel.gameObject, mTrans.localPosition + vConstraint, 13f, UpdatePositionFocus);
		
		mPanel.Refresh();
	}

	/// <summary>
	/// Needs a non-empty pool. With 13 rows, a front index of 15 and count cut to 20, first is 7
	/// and rows show 7..19; rows past the count get index 0 and keep old content.
	/// </summary>
	public void RefreshValueAll()
	{
		int index = 0;
		// Rows start no later than count minus rows, so a list that shrank below them ends on its
		// last entry.
		int first = Mathf.Min( FIRST_ITEM.index, m_CountContents - m_LinkedListContents.Count);

		foreach( GridContents item in m_LinkedListContents)
		{
			if( m_CountContents <= first + index)
			{
				item.index = 0;
				continue;
			}

			m_delegateSetContents( item, first + index++);
		}

		UpdatePosition();
	}

	/// <summary>
	/// Shrinking drops rows from the end until pool equals count; growing adds up to min(count,
	/// view + 4), e.g. 8 rows when the pool has 5 of 50 with a view of 9. Added rows stay blank
	/// until RefreshValueAll.
	/// </summary>
	public void ReSizeContents( int count)
	{
		m_CountContents = count;

		if( m_CountContents < m_LinkedListContents.Count)
		{
			// 불필요한 아이템들 지우기
			for( int i = m_LinkedListContents.Count - m_CountContents ; i > 0 ; i--)
				RemoveLast();
		}
		else if( m_CountContents > m_LinkedListContents.Count)
		{
			// Adds rows until the pool holds the whole list or the view size plus spares.
			if( m_LinkedListContents.Count < m_ViewSize + m_CountRevision)
			{
				// 아이템 확장
				for( int i = Mathf.Min(m_CountContents, m_ViewSize + m_CountRevision) - m_LinkedListContents.Count ; i > 0 ; i--)
				{
					AddLast();
				}
			}
		}

		SetBounds(m_CountContents);
	}

	/// <summary>
	/// Picks a focus row view-1 rows before InFocus and starts the pool two rows before that. View
	/// 9, pool 13, count 50, InFocus 20: focus 12, rows show 10..22; with cellHeight 100 and
	/// ExtraFocus 400 the move is 1200 + 400 - 65 = 1535.
	/// </summary>
	public void SetFocus(int InFocus)
	{
		mTrans.localPosition = m_vOrgPanelPos;
		mPanel.clipOffset = m_vOrgClipPos;

		int focus = Mathf.Clamp( InFocus - m_ViewSize + 1, 0, m_CountContents - m_ViewSize);
		int first = Mathf.Clamp( InFocus - m_ViewSize - m_CountRevision/2 + 1, 0, m_CountContents-m_LinkedListContents.Count);

		m_PrevFocus = focus;

		foreach( GridContents item in m_LinkedListContents)
		{
			m_delegateSetContents(item, first++);
		}

		// Stops the spring from SetBounds so it does not pull the panel off the new offset.
		DisableSpring ();

		MoveRelative(new Vector3( 0, Grid.cellHeight*focus + (InFocus < m_ViewSize ? 0.0f : ExtraFocus) - 65f, 0));

		UpdatePosition();
	}

	/// <summary>
	/// Each step refills the front row with the index after the last; steps past the list's end do
	/// nothing.
	/// </summary>
	void MoveContentsF2L(int count)
	{
		for( int i = 1 ; i <= count ; i++)
		{
			if( 0 > LAST_ITEM.index +1 || m_CountContents <= LAST_ITEM.index +1)
			{
				continue;
			}

			GridContents item = m_LinkedListContents.First.Value;
			m_LinkedListContents.RemoveFirst();

			// Change UI contents
			m_delegateSetContents( item, LAST_ITEM.index + 1);

			m_LinkedListContents.AddLast(item);

			Transform t = item.obj.transform;
			t.localPosition = new Vector3( 0, -Grid.cellHeight*item.index, t.localPosition.z);
		}
	}

	void MoveContentsL2F(int count)
	{
		for( int i = 1 ; i <= count ; i++)
		{
			if( 0 > FIRST_ITEM.index-1 || m_CountContents <= FIRST_ITEM.index-1)
			{
				continue;
			}

			GridContents item = m_LinkedListContents.Last.Value;
			m_LinkedListContents.RemoveLast();

			// Change UI contents
			m_delegateSetContents( item, FIRST_ITEM.index - 1);

			m_LinkedListContents.AddFirst(item);

			Transform t = item.obj.transform;
			t.localPosition = new Vector3( 0, -Grid.cellHeight*item.index, t.localPosition.z);
		}
	}

	GridContents FIRST_ITEM
	{
		get
		{
			if( 0 >= m_LinkedListContents.Count)
				return null;

			return m_LinkedListContents.First.Value;
		}
	}

	GridContents LAST_ITEM
	{
		get
		{
			if( 0 >= m_LinkedListContents.Count)
				return null;

			return m_LinkedListContents.Last.Value;
		}
	}

	public class GridContents
	{
		public GameObject obj;
		public int index;
	}
} //END

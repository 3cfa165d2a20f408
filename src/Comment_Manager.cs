/*
 * Singleton for the comment list. Start calls Initialize, which registers a single row with the
 * third draggable panel type through SetupContents. Taps return through Comment_On_Accept, which
 * checks the index and does nothing more.
 */
using UnityEngine;
using System.Collections.Generic;

public class Comment_Manager : MonoBehaviour {
	public UIDraggablePanel3 UIDraggablePanel3;

	private List <object[]> m_ListContentsData = new List<object[]>();

	public void Start () {
		Initialize ();
	}

	static Comment_Manager s_Instance = null;
	public static Comment_Manager instance
	{
		get
		{
			// An existing scene instance is preferred; a new GameObject is made only if none is
			// found.
			if (s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(Comment_Manager)) as Comment_Manager;
			}		
			if (s_Instance == null) {
				GameObject obj = new GameObject("Comment_Manager");
				s_Instance = obj.AddComponent(typeof(Comment_Manager)) as Comment_Manager;
			}
			return s_Instance;
		}
	}

	void OnApplicationQuit()
	{
		s_Instance = null;	
	}



	public void Initialize()
	{

		m_ListContentsData.Clear ();
		// The loop bound of 1 gives exactly one row, whose data is {0}.
		for (int i = 0; i < 1; i ++) {
			m_ListContentsData.Add(new object[] {i});
		}
		this.UIDraggablePanel3.Initialize (m_ListContentsData.Count, new UIDraggablePanel3.delegateSetContents (SetupContents), 0);
	}

	void SetupContents (UIDraggablePanel3.GridContents contents, int index )
	{
		// Indices outside the row list are ignored.
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}
		contents.index = index;
		contents.obj.GetComponent<GeneralContents> ().Initialize (this, index,  m_ListContentsData [index]);
	}

	/// <summary>
	/// The name must match the string used by the row view, because the row view reaches it by
	/// reflection.
	/// </summary>
	void Comment_On_Accept(int index)
	{
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}

		
		
		
	}
	
	void PressButton_SetFocus10()
	{	
		// These pass fixed row indices, 0, 19, 29, 39 and 49, to the panel's SetFocus.
		this.UIDraggablePanel3.SetFocus(0);
	}
	void PressButton_SetFocus20()
	{	
		this.UIDraggablePanel3.SetFocus(19);
	}
	void PressButton_SetFocus30()
	{	
		this.UIDraggablePanel3.SetFocus(29);
	}
	void PressButton_SetFocus40()
	{	
		this.UIDraggablePanel3.SetFocus(39);
	}
	void PressButton_SetFocus50()
	{	
		this.UIDraggablePanel3.SetFocus(49);
	}
	
}

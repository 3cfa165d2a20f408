/*
 * Singleton that drives the four-entry menu list. Start calls Initialize, which creates rows 0 to
 * 3 and registers SetupContents with the draggable panel. Each row view then reports taps back to
 * Center_On_Accept, which opens the matching WorldRank_Scr section.
 */
using UnityEngine;
using System.Collections.Generic;

public class Center_Manager : MonoBehaviour {
	public UIDraggablePanel1 UIDraggablePanel1;

	private List <object[]> m_ListContentsData = new List<object[]>();
	
	public void Start () {
		Initialize ();
	}

	static Center_Manager s_Instance = null;
	public static Center_Manager instance
	{
		get
		{
			// Reuses a scene instance if one exists and creates a new GameObject only when none is
			// found.
			if (s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(Center_Manager)) as Center_Manager;
			}		
			if (s_Instance == null) {
				GameObject obj = new GameObject("Center_Manager");
				s_Instance = obj.AddComponent(typeof(Center_Manager)) as Center_Manager;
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

		// The count of four matches the titles that Center_Contents picks for values 0 to 3.
		for (int i = 0; i < 4; i ++) {
			m_ListContentsData.Add(new object[] {i});
		}
		this.UIDraggablePanel1.Initialize (m_ListContentsData.Count, new UIDraggablePanel1.delegateSetContents (SetupContents), 0);
	}

	void SetupContents (UIDraggablePanel1.GridContents contents, int index )
	{
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}
		contents.index = index;
		contents.obj.GetComponent<GeneralContents> ().Initialize (this, index,  m_ListContentsData [index]);
	}

	void Center_On_Accept(int index)
	{
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}

		// This order must stay in step with the title order in Center_Contents, so that row 0
		// opens the ranking view and row 3 opens help.
		if (index == 0) {
			WorldRank_Scr.instance.WorldRanking_Btn_Open();
		} else if (index == 1) {
			WorldRank_Scr.instance.WorldFame_Btn_Open();
		} else if (index == 2) {
			WorldRank_Scr.instance.World_Commu_List_Btn_Open();
		} else if (index == 3) {
			WorldRank_Scr.instance.World_Help_Btn_Open();
		} else {

		}
		
	}
	
	void PressButton_SetFocus10()
	{	
		// These focus handlers pass fixed row indices, 0, 19, 29, 39 and 49, to the panel's
		// SetFocus.
		this.UIDraggablePanel1.SetFocus(0);
	}
	void PressButton_SetFocus20()
	{	
		this.UIDraggablePanel1.SetFocus(19);
	}
	void PressButton_SetFocus30()
	{	
		this.UIDraggablePanel1.SetFocus(29);
	}
	void PressButton_SetFocus40()
	{	
		this.UIDraggablePanel1.SetFocus(39);
	}
	void PressButton_SetFocus50()
	{	
		this.UIDraggablePanel1.SetFocus(49);
	}

}

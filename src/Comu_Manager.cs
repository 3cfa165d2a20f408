/*
 * Singleton for the community list. Start calls Initialize, which registers one fixed row with the
 * second draggable panel type. A tap on that row opens the community contents view in
 * WorldRank_Scr.
 */
using UnityEngine;
using System.Collections.Generic;

public class Comu_Manager : MonoBehaviour {
	public UIDraggablePanel2 UIDraggablePanel2;

	private List <object[]> m_ListContentsData = new List<object[]>();

	public void Start () {
		Initialize ();
	}

	static Comu_Manager s_Instance = null;
	public static Comu_Manager instance
	{
		get
		{
			// Reuses a scene instance and creates a new GameObject only when none is found.
			if (s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(Comu_Manager)) as Comu_Manager;
			}		
			if (s_Instance == null) {
				GameObject obj = new GameObject("Comu_Manager");
				s_Instance = obj.AddComponent(typeof(Comu_Manager)) as Comu_Manager;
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
		// This creates exactly one row, whose data is {0}.
		for (int i = 0; i < 1; i ++) {
			m_ListContentsData.Add(new object[] {i});
		}
		this.UIDraggablePanel2.Initialize (m_ListContentsData.Count, new UIDraggablePanel2.delegateSetContents (SetupContents), 0);
	}

	void SetupContents (UIDraggablePanel2.GridContents contents, int index )
	{
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}
		contents.index = index;
		contents.obj.GetComponent<GeneralContents> ().Initialize (this, index,  m_ListContentsData [index]);
	}

	void ComuList_On_Accept(int index)
	{
		// Indices outside the row list are ignored; every valid index opens the same view.
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}

		
		
		WorldRank_Scr.instance.World_Comu_Contents_Btn_Open ();
	}
	
	void PressButton_SetFocus10()
	{	
		// Fixed indices, 0, 19, 29, 39 and 49, are passed to the panel's SetFocus.
		this.UIDraggablePanel2.SetFocus(0);
	}
	void PressButton_SetFocus20()
	{	
		this.UIDraggablePanel2.SetFocus(19);
	}
	void PressButton_SetFocus30()
	{	
		this.UIDraggablePanel2.SetFocus(29);
	}
	void PressButton_SetFocus40()
	{	
		this.UIDraggablePanel2.SetFocus(39);
	}
	void PressButton_SetFocus50()
	{	
		this.UIDraggablePanel2.SetFocus(49);
	}
	
}

/*
 * Singleton for the hall-of-fame list. Initialize builds a single placeholder row when
 * http_fame_null_chk is set, and otherwise one row per GlobalVars.Gworld_fame_List entry; it then
 * registers SetupContents with the panel. A tap comes back through Fame_On_Accept, which opens a
 * popup listing the top five of that entry. There is no Start method here, so the rows appear only
 * after Initialize is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fame_Manager : MonoBehaviour {
	public UIDraggablePanel1 UIDraggablePanel1;

	private List <object[]> m_ListContentsData = new List<object[]>();

	static Fame_Manager s_Instance = null;
	public static Fame_Manager instance
	{
		get
		{
			// Reuses a scene instance and creates a new GameObject only when none is found.
			if (s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(Fame_Manager)) as Fame_Manager;
			}		
			if (s_Instance == null) {
				GameObject obj = new GameObject("Fame_Manager");
				s_Instance = obj.AddComponent(typeof(Fame_Manager)) as Fame_Manager;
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

        m_ListContentsData.Clear();

		if (GameHttpResult_Scr.instance.http_fame_null_chk) {
			
			// In placeholder mode exactly one row with data {0} is made, whatever the list holds.
			for (int i = 0; i < 1; i ++) {
				m_ListContentsData.Add(new object[] {i});
			}

		} else {

			for (int i = 0; i < GlobalVars.Gworld_fame_List.Count; i ++) {
				m_ListContentsData.Add(new object[] {i});
			}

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

	void Fame_On_Accept(int index)
	{
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}

		// In placeholder mode the tap does nothing, in line with the disabled button in
		// Fame_Contents.
		if (!GameHttpResult_Scr.instance.http_fame_null_chk) {
			// All six strings are built from the same list entry: a title, then ranks 1 to 5, each
			// with nickname and score.
			WorldRank_Scr.instance.World_Fame_Popup_Open (
				GlobalVars.Gworld_fame_List [index].p_year + "년 " + GlobalVars.Gworld_fame_List [index].p_month　+　"월 Top5",
				"1위 " + GlobalVars.Gworld_fame_List [index].p_first_nick　+　"님 "+　GlobalVars.Gworld_fame_List [index].p_first_score +　"점" ,
				
				"2위 " + GlobalVars.Gworld_fame_List [index].p_second_nick	+　"님 " + GlobalVars.Gworld_fame_List [index].p_second_score + "점",
				
				"3위 " + GlobalVars.Gworld_fame_List [index].p_third_nick +　"님 " + GlobalVars.Gworld_fame_List [index].p_third_score + "점",
				
				"4위 " + GlobalVars.Gworld_fame_List [index].p_fourth_nick　+　"님 " + GlobalVars.Gworld_fame_List [index].p_fourth_score + "점",
				
				"5위 " + GlobalVars.Gworld_fame_List [index].p_fifth_nick +　"님 "　+　GlobalVars.Gworld_fame_List [index].p_fifth_score + "점");
		}
			
	}
		
	
	
}

/*
 * Singleton for the help list. Initialize makes one row per GlobalVars.Gworld_adv_List entry and
 * registers SetupContents with the panel. A tapped row opens a popup with that entry's title and
 * contents. There is no Start method, so the rows appear only once Initialize is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class Help_Manager : MonoBehaviour {
	public UIDraggablePanel1 UIDraggablePanel1;

	private List <object[]> m_ListContentsData = new List<object[]>();

	static Help_Manager s_Instance = null;
	public static Help_Manager instance
	{
		get
		{
			// Reuses a scene instance and creates a new GameObject only when none is found.
			if (s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(Help_Manager)) as Help_Manager;
			}		
			if (s_Instance == null) {
				GameObject obj = new GameObject("Help_Manager");
				s_Instance = obj.AddComponent(typeof(Help_Manager)) as Help_Manager;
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
        
        for (int i = 0; i < GlobalVars.Gworld_adv_List.Count; i ++) {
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

	void Help_On_Accept(int index)
	{
		// The index is checked against the row list, which was built from the same list's count
		// when Initialize ran.
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}

		WorldRank_Scr.instance.World_Help_Popup_Open (GlobalVars.Gworld_adv_List[index].p_title, 
                                                      GlobalVars.Gworld_adv_List[index].p_contents);
	}
	
	
}

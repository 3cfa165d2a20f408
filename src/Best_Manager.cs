/*
 * Singleton that feeds the best-entries list view. Initialize builds one row per entry in
 * GlobalVars.Gworld_best_List and hands the count and SetupContents to the draggable panel. A
 * tapped row comes back through Best_On_Accept, which opens a full-size picture popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class Best_Manager : MonoBehaviour {
	public UIDraggablePanel1 UIDraggablePanel1;

	private List <object[]> m_ListContentsData = new List<object[]>();

	static Best_Manager s_Instance = null;
	public static Best_Manager instance
	{
		get
		{
			// An existing instance in the scene is reused; a new GameObject with this component is
			// created only if none is found.
			if (s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(Best_Manager)) as Best_Manager;
			}		
			if (s_Instance == null) {
				GameObject obj = new GameObject("Best_Manager");
				s_Instance = obj.AddComponent(typeof(Best_Manager)) as Best_Manager;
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

        for (int i = 0; i < GlobalVars.Gworld_best_List.Count; i ++) {
			// Each row's data is just its own index, which the row view uses to index
			// Gworld_best_List.
			m_ListContentsData.Add(new object[] {i});
		}
	
		this.UIDraggablePanel1.Initialize (m_ListContentsData.Count, new UIDraggablePanel1.delegateSetContents (SetupContents), 0);
	}

	void SetupContents (UIDraggablePanel1.GridContents contents, int index )
	{
		// Out-of-range indices are ignored, so a request for a row beyond the list leaves that row
		// untouched.
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}
		contents.index = index;
		contents.obj.GetComponent<GeneralContents> ().Initialize (this, index,  m_ListContentsData [index]);
	}

	void Best_On_Accept(int index)
	{
		if (index < 0 || m_ListContentsData.Count <= index) {
			return;
		}

		// The popup is opened before the download starts; the coroutine runs on this manager and
		// delivers the texture to Popup_Pic_Load_Scr's loader.
		GameMgr.instance.Popup_Picture_Open ();

		string imageName = GlobalVars.Gworld_best_List [index].p_image;

		if(imageName!=string.Empty && imageName != null)
		{
			StartCoroutine(GameMgr.instance.Popup_GetTexture(GlobalVars.Gweburl_upload_url + imageName,Popup_Pic_Load_Scr.instance.Popup_LoadImage));
			
		}
		else
		{
			// Entries without an image name load a default picture from the base web URL instead.
			StartCoroutine(GameMgr.instance.Popup_GetTexture(GlobalVars.Gweburl + "world_pic.png",Popup_Pic_Load_Scr.instance.Popup_LoadImage));
			
		}

	}


}

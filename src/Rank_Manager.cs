/*
 * Builds a scrolling list of the world rank entries and, when an entry is chosen, opens a picture
 * popup that loads that player's image. The component is reached through a singleton that is found
 * in the scene or created on first use. Initialize must run after GlobalVars.Gworld_rank_List is
 * filled. It stores one index per entry and passes the count and SetupContents to the draggable
 * panel, which calls SetupContents back for each row.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rank_Manager : MonoBehaviour {
    public UIDraggablePanel1 UIDraggablePanel1;

    private List<object[]> m_ListContentsData = new List<object[]>();
    public List<bool> aaa = new List<bool>();

    /// <summary>
    /// Looks for an existing component in the scene first, and only creates a new GameObject
    /// carrying one when none is found.
    /// </summary>
    public static Rank_Manager instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(Rank_Manager)) as Rank_Manager;
            }
            if (s_Instance == null)
            {
                GameObject go = new GameObject("Rank_Manager");
                s_Instance = go.AddComponent(typeof(Rank_Manager)) as Rank_Manager;
            }
            return s_Instance;
        }
    }

    static Rank_Manager s_Instance = null;
    void OnApplicationQuit()
    {
        s_Instance = null;
    }

    public void Initialize()
    {
        m_ListContentsData.Clear();

        for (int i = 0; i < GlobalVars.Gworld_rank_List.Count; i++)
        {

            // Each row's data is just its position in the rank list, so the third entry stores
            // {2}.
            m_ListContentsData.Add(new object[1]{
                i
            });
            aaa.Add(false);
        }
        UIDraggablePanel1.Initialize(m_ListContentsData.Count, SetupContents, 0);
    }

    private void SetupContents(UIDraggablePanel1.GridContents contents, int index)
    {
        // Out-of-range indices leave the row untouched.
        if ((index < 0) || (m_ListContentsData.Count <= index))
        {
            return;
        }
        contents.index = index;
        contents.obj.GetComponent<GeneralContents>().Initialize(this, index, m_ListContentsData[index]);
    }

    /// <summary>
    /// Opens the picture popup with the tapped player's full-size picture, as Best_On_Accept does
    /// for the best list.
    /// </summary>
    void Rank_On_Accept(int index)
    {
        if ((index < 0) || (m_ListContentsData.Count <= index))
        {
            return;
        }

        GameMgr.instance.Popup_Picture_Open();

        string imageName = GlobalVars.Gworld_rank_List[index].p_image;

        // Loads a default picture from the web root when the entry's image name is null or empty.
        if (imageName != string.Empty && imageName != null)
        {
            StartCoroutine(GameMgr.instance.Popup_GetTexture(GlobalVars.Gweburl_upload_url + imageName, Popup_Pic_Load_Scr.instance.Popup_LoadImage));
        }
        else
        {
            StartCoroutine(GameMgr.instance.Popup_GetTexture(GlobalVars.Gweburl + "world_pic.png", Popup_Pic_Load_Scr.instance.Popup_LoadImage));
        }
    }
}

/*
 * Runs the world ranking screen under PrefabRank by finding child objects by name and switching
 * them on or off. Each Open method hides Rank_Center, shows one sub-panel and registers a back-key
 * entry with GameMgr; the matching Close method removes that entry and restores Rank_Center. Tab
 * methods swap the visible list, make only the inactive tab's collider clickable, and swap each
 * tab's background and label pair. Data comes from GameHttpResult_Scr requests, and its check
 * flags are reset on panel open so the second tab fetches only on its first visit. Every UI method
 * starts from PrefabRank, so it must be assigned first.
 */
using UnityEngine;
using System.Security.Cryptography;
using JsonFx.Json;

public class WorldRank_Scr : MonoBehaviour
{
    /// <summary>
    /// Lazy singleton accessor. It first reuses a cached instance, then searches the scene, and
    /// only as a last resort creates a new GameObject carrying this component.
    /// </summary>
    public static WorldRank_Scr instance
    {
        get
        {
            // FindObjectOfType scans loaded objects, so a component already placed in the scene
            // wins over creating a new one.
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(WorldRank_Scr)) as WorldRank_Scr;
            }

            // A component created here has no PrefabRank assigned, so any method below that reads
            // PrefabRank.transform would throw a NullReferenceException on it.
            if (s_Instance == null)
            {
                GameObject obj = new GameObject("WorldRank_Scr");
                s_Instance = obj.AddComponent(typeof(WorldRank_Scr)) as WorldRank_Scr;
            }

            return s_Instance;
        }
    }

    /// <summary>
    /// Dropping the static reference at quit keeps the getter from returning an instance whose
    /// GameObject Unity is tearing down.
    /// </summary>
    private void OnApplicationQuit()
    {
        s_Instance = null;
    }

    /// <summary>
    /// Passes straight through to GameMgr; this class holds no state for the picture-choice popup.
    /// </summary>
    public void Profile_Picture_Open()
    {
        GameMgr.instance.Popup_Pic_Choice_Open();
    }

    public void Profile_Picture_Close()
    {
        GameMgr.instance.Popup_Pic_Choice_Close();
    }

    #region WorldRanking

    /// <summary>
    /// Opens the monthly ranking panel. It resets http_myrank_chk before requesting the ranking
    /// list, so the My Rank tab fetches fresh data once per opening of this panel.
    /// </summary>
    public void WorldRanking_Btn_Open()
    {
        GameMgr.instance.System_Backkey_insert(11);
        PrefabRank.transform.FindChild("Rank_Center").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Month").gameObject.SetActive(true);

        // Cleared before the list request, so the guard in MyRank_Tap_Btn_Open sees false until
        // GameHttpResult_Scr sets the flag again.
        GameHttpResult_Scr.instance.http_myrank_chk = false;

        GameHttpResult_Scr.instance.World_Rank_List_Http();
    }

    /// <summary>
    /// Undoes WorldRanking_Btn_Open. The back-key delete pairs with the insert made there, so
    /// calling this without a prior open removes an unrelated entry.
    /// </summary>
    public void WorldRanking_Btn_Close()
    {
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.FindChild("Rank_Center").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Month").gameObject.SetActive(false);
    }
    /// <summary>
    /// Switches the monthly panel to the ranking list. The active tab's collider is disabled so it
    /// cannot be tapped again, and the other tab's collider is enabled. Each tab shows label1 with
    /// its background when active and label2 alone when inactive.
    /// </summary>
    public void Rank_Tap_Btn_Open()
    {

        PrefabRank.transform.FindChild("Rank_Month").FindChild("Rank_Scr_Mgr").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("My_Rank").gameObject.SetActive(false);

        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_Rank_Btn").GetComponent<BoxCollider2D>().enabled = false;
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_My_Btn").GetComponent<BoxCollider2D>().enabled = true;

        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_Rank_Btn").FindChild("background").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_Rank_Btn").FindChild("label1").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_Rank_Btn").FindChild("label2").gameObject.SetActive(false);

        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_My_Btn").FindChild("background").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_My_Btn").FindChild("label1").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_My_Btn").FindChild("label2").gameObject.SetActive(true);
    }

    /// <summary>
    /// Mirror of Rank_Tap_Btn_Open for the personal rank view. It also requests the player's rank,
    /// but only when http_myrank_chk is still false.
    /// </summary>
    public void MyRank_Tap_Btn_Open()
    {

        PrefabRank.transform.FindChild("Rank_Month").FindChild("Rank_Scr_Mgr").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("My_Rank").gameObject.SetActive(true);

        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_Rank_Btn").GetComponent<BoxCollider2D>().enabled = true;
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_My_Btn").GetComponent<BoxCollider2D>().enabled = false;

        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_Rank_Btn").FindChild("background").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_Rank_Btn").FindChild("label1").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_Rank_Btn").FindChild("label2").gameObject.SetActive(true);

        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_My_Btn").FindChild("background").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_My_Btn").FindChild("label1").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Month").FindChild("Tap_My_Btn").FindChild("label2").gameObject.SetActive(false);

        // Guards against repeat requests when the user flips between tabs. For example, open the
        // panel (flag false), tap My Rank (request sent), tap Ranking, then tap My Rank again: no
        // second request goes out if the flag was set true in the meantime.
        if (!GameHttpResult_Scr.instance.http_myrank_chk)
        {
            GameHttpResult_Scr.instance.World_My_Rank_Http();
        }
    }

    #endregion

    #region WorldFame

    /// <summary>
    /// Opens the fame panel. It resets both fame-related flags and blanks the fame popup's labels
    /// before requesting the fame list, so stale text from an earlier opening is not shown.
    /// </summary>
    public void WorldFame_Btn_Open()
    {
        GameMgr.instance.System_Backkey_insert(12);
        PrefabRank.transform.FindChild("Rank_Center").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Fame").gameObject.SetActive(true);

        // This flag is only reset here and is not read anywhere in this class.
        GameHttpResult_Scr.instance.http_fame_null_chk = false;
        GameHttpResult_Scr.instance.http_best_list_chk = false;

        World_Fame_Popup_Init();

        GameHttpResult_Scr.instance.World_Fame_List_Http();
    }

    public void WorldFame_Btn_Close()
    {
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.FindChild("Rank_Center").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Fame").gameObject.SetActive(false);
    }

    #region Fame_Tap

    /// <summary>
    /// Shows Fame_Scr_Mgr and hides Best_Scr_Mgr. It sends no request, because the fame list is
    /// already fetched when the panel opens.
    /// </summary>
    public void Month_Fame_Tap_Btn_Open()
    {

        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Fame_Scr_Mgr").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Best_Scr_Mgr").gameObject.SetActive(false);

        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Fame_Btn").GetComponent<BoxCollider2D>().enabled = false;
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Best_Btn").GetComponent<BoxCollider2D>().enabled = true;

        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Fame_Btn").FindChild("background").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Fame_Btn").FindChild("label1").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Fame_Btn").FindChild("label2").gameObject.SetActive(false);

        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Best_Btn").FindChild("background").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Best_Btn").FindChild("label1").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Best_Btn").FindChild("label2").gameObject.SetActive(true);
    }

    /// <summary>
    /// Despite its name, this shows the Best_Scr_Mgr list and makes Tap_Best_Btn the active tab.
    /// The best list is fetched lazily on the first visit after each panel open.
    /// </summary>
    public void Fame_Tap_Btn_Open()
    {

        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Fame_Scr_Mgr").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Best_Scr_Mgr").gameObject.SetActive(true);

        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Fame_Btn").GetComponent<BoxCollider2D>().enabled = true;
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Best_Btn").GetComponent<BoxCollider2D>().enabled = false;

        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Fame_Btn").FindChild("background").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Fame_Btn").FindChild("label1").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Fame_Btn").FindChild("label2").gameObject.SetActive(true);

        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Best_Btn").FindChild("background").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Best_Btn").FindChild("label1").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Fame").FindChild("Tap_Best_Btn").FindChild("label2").gameObject.SetActive(false);


        // http_best_list_chk is reset in WorldFame_Btn_Open, so at most one best-list request is
        // sent per opening unless the flag stays false.
        if (!GameHttpResult_Scr.instance.http_best_list_chk)
        {
            GameHttpResult_Scr.instance.World_Best_List_Http();
        }
        
    }

    #endregion


    /// <summary>
    /// Fills the fame popup from the caller's strings in order: the first goes to title_label, the
    /// next five to rank_label1 through rank_label5. The labels are written before SetActive(true),
    /// so the popup never appears with old text.
    /// </summary>
    public void World_Fame_Popup_Open(string temp_str0, string temp_str1, string temp_str2, string temp_str3, string temp_str4, string temp_str5)
    {
        GameMgr.instance.System_Backkey_insert(30);
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("title_label").GetComponent<UILabel>().text = temp_str0;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label1").GetComponent<UILabel>().text = temp_str1;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label2").GetComponent<UILabel>().text = temp_str2;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label3").GetComponent<UILabel>().text = temp_str3;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label4").GetComponent<UILabel>().text = temp_str4;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label5").GetComponent<UILabel>().text = temp_str5;

        PrefabRank.transform.FindChild("Rank_Fame_Popup").gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the popup, then clears its labels, so the next open starts from empty text even if the
    /// caller passes fewer meaningful values.
    /// </summary>
    public void World_Fame_Popup_Close()
    {
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.FindChild("Rank_Fame_Popup").gameObject.SetActive(false);
        World_Fame_Popup_Init();
    }

    /// <summary>
    /// Clears all six popup labels. It is called on both panel open and popup close, so the labels
    /// are empty whenever the popup is hidden.
    /// </summary>
    public void World_Fame_Popup_Init()
    {
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("title_label").GetComponent<UILabel>().text = string.Empty;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label1").GetComponent<UILabel>().text = string.Empty;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label2").GetComponent<UILabel>().text = string.Empty;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label3").GetComponent<UILabel>().text = string.Empty;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label4").GetComponent<UILabel>().text = string.Empty;
        PrefabRank.transform.FindChild("Rank_Fame_Popup").FindChild("rank_label5").GetComponent<UILabel>().text = string.Empty;
    }

    #endregion

    #region WorldHelp

    /// <summary>
    /// Opens the help panel in the same way as the fame panel: register the back key, swap panels,
    /// clear the popup text, then request the help content.
    /// </summary>
    public void World_Help_Btn_Open()
    {
        GameMgr.instance.System_Backkey_insert(14);
        PrefabRank.transform.FindChild("Rank_Center").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Rank_Help").gameObject.SetActive(true);

        World_Help_Popup_Init();

        GameHttpResult_Scr.instance.World_Help_Http();
    }

    public void World_Help_Btn_Close()
    {
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.FindChild("Rank_Center").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Rank_Help").gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the help popup's title and body from the two arguments before showing it, and registers
    /// its own back-key entry on top of the help panel's.
    /// </summary>
    public void World_Help_Popup_Open(string temp_str0, string temp_str1)
    {
        GameMgr.instance.System_Backkey_insert(31);
        PrefabRank.transform.FindChild("Rank_Help_Popup").FindChild("title_label").GetComponent<UILabel>().text = temp_str0;
        PrefabRank.transform.FindChild("Rank_Help_Popup").FindChild("content_label").GetComponent<UILabel>().text = temp_str1;

        PrefabRank.transform.FindChild("Rank_Help_Popup").gameObject.SetActive(true);
    }

    /// <summary>
    /// The popup's back-key entry is removed before it hides. The help panel's entry, added in
    /// World_Help_Btn_Open, stays in place.
    /// </summary>
    public void World_Help_Popup_Close()
    {
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.FindChild("Rank_Help_Popup").gameObject.SetActive(false);
        World_Help_Popup_Init();
    }

    public void World_Help_Popup_Init()
    {
        PrefabRank.transform.FindChild("Rank_Help_Popup").FindChild("title_label").GetComponent<UILabel>().text = string.Empty;
        PrefabRank.transform.FindChild("Rank_Help_Popup").FindChild("content_label").GetComponent<UILabel>().text = string.Empty;
    }

    #endregion

    #region WorldCommunity

    /// <summary>
    /// The community list does not open; this only shows a toast. The matching close method is
    /// empty, so no back-key entry is added or removed for it.
    /// </summary>
    public void World_Commu_List_Btn_Open()
    {
        GameMain_Scr.instance.ShowToast_Text("준비 중입니다...");
    }

    public void World_Commu_List_Btn_Close()
    {
    }


    #region Commu_Tap

    /// <summary>
    /// Shows the community list and hides the write form, using the same collider and label swap as
    /// the ranking tabs.
    /// </summary>
    public void World_Commu_List_Tab_Open()
    {

        PrefabRank.transform.FindChild("Comu_All_List").FindChild("List_Scr_Mgr").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Comu_Write").gameObject.SetActive(false);

        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_List_Btn").GetComponent<BoxCollider2D>().enabled = false;
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_My_Btn").GetComponent<BoxCollider2D>().enabled = true;

        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_List_Btn").FindChild("background").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_List_Btn").FindChild("label1").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_List_Btn").FindChild("label2").gameObject.SetActive(false);

        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_My_Btn").FindChild("background").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_My_Btn").FindChild("label1").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_My_Btn").FindChild("label2").gameObject.SetActive(true);
    }

    /// <summary>
    /// Switches to the write form, enabling the list tab and disabling the My tab. Both input
    /// fields are cleared on every switch, so a draft is lost when the user leaves this tab and
    /// comes back.
    /// </summary>
    public void World_Commu_Wirte_Tab_Open()
    {

        PrefabRank.transform.FindChild("Comu_All_List").FindChild("List_Scr_Mgr").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Comu_Write").gameObject.SetActive(true);

        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_List_Btn").GetComponent<BoxCollider2D>().enabled = true;
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_My_Btn").GetComponent<BoxCollider2D>().enabled = false;

        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_List_Btn").FindChild("background").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_List_Btn").FindChild("label1").gameObject.SetActive(false);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_List_Btn").FindChild("label2").gameObject.SetActive(true);

        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_My_Btn").FindChild("background").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_My_Btn").FindChild("label1").gameObject.SetActive(true);
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Tap_My_Btn").FindChild("label2").gameObject.SetActive(false);

        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Comu_Write").FindChild("TitleSub_Input").GetComponent<UIInput>().value = string.Empty;
        PrefabRank.transform.FindChild("Comu_All_List").FindChild("Comu_Write").FindChild("Content_Input").GetComponent<UIInput>().value = string.Empty;


    }

    #endregion

    /// <summary>
    /// Shows the post-content view on top of the current panel without hiding Rank_Center or the
    /// list, and registers a back-key entry that its close removes.
    /// </summary>
    public void World_Comu_Contents_Btn_Open()
    {
        GameMgr.instance.System_Backkey_insert(15);
        PrefabRank.transform.FindChild("Comu_Contents").gameObject.SetActive(true);
    }

    public void World_Comu_Contents_Btn_Close()
    {
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.FindChild("Comu_Contents").gameObject.SetActive(false);
    }

    #endregion


    /// <summary>
    /// Root of the ranking UI hierarchy. Every FindChild path in this class starts from it, so its
    /// child names must match the strings used here exactly.
    /// </summary>
    public GameObject PrefabRank;

    /// <summary>
    /// Cache behind the instance getter. It stays null until the first access, and is reset to null
    /// at application quit.
    /// </summary>
    private static WorldRank_Scr s_Instance = null;
}

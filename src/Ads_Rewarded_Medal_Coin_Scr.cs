/*
 * Subclasses of TnkAd.EventHandler respond to ad callbacks from the TnkAd plugin, one class per
 * use. The exit handler shows the "on_app_exit" interstitial once it loads. It shares
 * GameMain_Scr.instance.tnkad_exit_prepare_chk between its callbacks to decide whether a failure
 * falls back to the game's own quit popup. The world handler shows "frame_portrait" after loading,
 * the game handler ignores every callback, and the item handler credits returned points as gold
 * medals.
 */
using UnityEngine;
using P31RestKit;
using JsonFx.Json;
using System;


public class ExitTnkHandler : TnkAd.EventHandler
{
    #region EventHandler method
    public override void onClose(int type)
    {
        // Clearing the flag here means a later failure of this exit ad opens the fallback quit
        // popup again.
        GameMain_Scr.instance.tnkad_exit_prepare_chk = false;
        // A close type of 2 ends the process; any other type leaves the game running.
        if (type.Equals(2))
        { //게시물 XXX
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                Application.Quit();
        }
        else
        { //닫힘
        }
    }

    public override void onFailure(int errCode)
    {
        //게시물 XXX, 에러코드 errCode
        GameMgr.instance.Progress_Bar_Close();
        // The popup appears only if the ad had not loaded, because onLoad sets the flag.
        if (GameMain_Scr.instance.tnkad_exit_prepare_chk == false)
        {
            GlobalVars.Gpopup_num = 1;
            GameMgr.instance.Popup1(false, false, true, true, "게임을 종료하시겠습니까?");
        }
    }

    public override void onLoad()
    {//게시물 OOO
        GameMgr.instance.Progress_Bar_Close();
        // The flag is set before showing, so a failure from here on does not open the quit popup.
        GameMain_Scr.instance.tnkad_exit_prepare_chk = true;

        TnkAd.Plugin.Instance.showInterstitialAd("on_app_exit");
    }

    public override void onShow()
    {//게시물 OOO
    }
    #endregion
}

public class GameTnkHandler : TnkAd.EventHandler
{
    #region EventHandler method
    public override void onClose(int type)
    {
        
    }

    public override void onFailure(int errCode)
    {
        //게시물 XXX, 에러코드 errCode
    }

    public override void onLoad()
    {//게시물 OOO
    }

    public override void onShow()
    {//게시물 OOO
    }
    #endregion
}

public class WorldTnkHandler : TnkAd.EventHandler
{
    #region EventHandler method
    public override void onClose(int type)
    {

    }

    public override void onFailure(int errCode)
    {
        //게시물 XXX, 에러코드 errCode
        GameMain_Scr.instance.HideProgress_Dialog();
    }

    public override void onLoad()
    {//게시물 OOO
        GameMain_Scr.instance.HideProgress_Dialog();
        TnkAd.Plugin.Instance.showInterstitialAd("frame_portrait");
    }

    public override void onShow()
    {//게시물 OOO
    }
    #endregion
}

public class ItemTnkHandler : TnkAd.EventHandler
{
    #region EventHandler method
    public override void onClose(int type)
    {
        GameMgr.instance.Background_Close();
    }

    public override void onShow()
    {
        // Guarded because no background object may be open when the ad appears.
        if (GameMgr.instance.temp_background_obj != null)
            GameMgr.instance.temp_background_obj.transform.FindChild("Contents").gameObject.SetActive(false);
    }

    public override void onReturnWithdrawPoints(int point)
    { //현금처럼 소모되는 경우 차감된 포인트 처리실패 시 point에 -1값이 넘어옴. point에 -1값이 넘어오는 경우의 예시로 기기변경의 이유로 기존에 포인트를 적립하던 매체사로부터 포인트를 조회할 수 없는 경우 등이 있음.
        GameMain_Scr.instance.Progress_Bar_Cancel();
        // Both 0 and the -1 failure value lead to the no-medal popup.
        if (point <= 0)
        {
            GameMain_Scr.instance.Nmart_Sound_On(5);
            GameMgr.instance.Popup1(false, false, false, false, "무료 충전소에서 받은 메달이 없습니다.");
        }
        else if (point > 0)
        {
            GameMgr.instance.gamesave_information();
            if (GameMgr.instance.Hack_Prevent_Medal_Chk())
            { GameMgr.instance.Hack_Prevent_Medal_Init(); }
            // The new total is the held medals plus point, so 50 held and 20 returned stores 70;
            // the hack-check value is rebuilt only after this write.
            PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal + point);
            GameMgr.instance.Hack_Prevent_Medal_Make();

            GameMain_Scr.instance.Nmart_Sound_On(4);
            // Labels are reloaded after the write so the new total shows before the popup.
            GameMain_Scr.instance.Game_Info_Label_Load2();
            GameMgr.instance.Popup2(false, false, false, false, "메달 정산", "금메달 " + point + " 개가 충전 되었습니다.");
        }
    }
    #endregion
}

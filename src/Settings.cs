/*
 * Handles in-game settings and rewards. These are a rewarded-ad award with a cooldown and a daily
 * cap, a daily share award and a one-time review award. Sound, music and autosave toggles are kept
 * as "yes"/"no" PlayerPrefs strings, and the component also switches background music. Start
 * caches the "Game" and "Canvas/UI" transforms in static fields that the static methods rely on.
 * While GameLogic.TimeGo is true, Update runs CheckAward and CheckAutoSave once every
 * GameDefine.perWorldTime seconds. The ad award moves through viewAD_Award: -1 idle, 0 after
 * ViewAd starts an ad, 1 after ViewAdSuccess, and back to -1 when GetADAward pays out.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;

public class Settings : MonoBehaviour
{
    public static Transform Game;
    public static Transform GameUI;
    public Transform Award;

    public static int viewAD_Award = -1;
    public static bool IsVungleReady = true;
    private float timekeeping;
    /// <summary>
    /// Counts CheckAutoSave calls, not seconds.
    /// </summary>
    private float timekeeping_autosave;

    private void CheckAward()
    {
        Award.Find("time").gameObject.SetActive(true);
        // When GameData.IsTimeReady reports the cooldown since ADAward_Time has run out, the time
        // is cleared to "", which marks the award available.
        if (GameData.IsTimeReady(GameData.Player.ADAward_Time, GameDefine.awardTime))
        {
            GameData.Player.ADAward_Time = "";
        }
        if (GameData.Player.ADAward_Time == "")
        {
            GameLogic.ShowBtns();
            Award.Find("time").gameObject.SetActive(false);
            // The Animator is touched only while both the award object and its parent are active.
            // "canget" stays false once today's count reaches the daily maximum.
            if (Award.parent.gameObject.activeSelf && Award.gameObject.activeSelf)
            {
                bool canget = true;
                if (GameData.Player.ADAward_Count >= GameDefine.MaxGetAwardGemCount_OneDay)
                {
                    canget = false;
                }
                Award.GetComponent<Animator>().SetBool("canget", canget);
            }   
        }
        else
        {
            if (Award.parent.gameObject.activeSelf && Award.gameObject.activeSelf)
            {
                Award.GetComponent<Animator>().SetBool("canget", false);
            }     
        }
        // For example, awardTime 600 with GetRealTimeLong returning 150 leaves 450, which
        // Base.GetCountdown formats for the label.
        float seconds = GameDefine.awardTime - GameLogic.GetRealTimeLong(GameData.Player.ADAward_Time);
        Award.Find("time").GetComponent<Text>().text = Base.GetCountdown(seconds);
    }

    public void ViewAd(int viewType)
    {
        string date = DateTime.Today.ToString("yyyy-MM-dd");
        // The first call on a new local day records the date and zeroes the count, so the daily
        // cap is checked only on later calls that same day.
        if (GameData.Player.ADAward_TimeRecord != date)
        {
            GameData.Player.ADAward_TimeRecord = date;
            GameData.Player.ADAward_Count = 0;
        }
        else if (GameData.Player.ADAward_Count >= GameDefine.MaxGetAwardGemCount_OneDay)
        {
            GameTip.SystemMsg(LanguageBase.GetString(748));
            return;
        }

        bool canview = false;
        // Only viewType 0 is handled, so any other value leaves canview false and shows nothing.
        if (viewType == 0)
        {
            if (GameData.Player.ADAward_Time == "")
            {
                viewAD_Award = 0;
                canview = true;
            }
            else
            {
                float left = GameDefine.awardTime - GameLogic.GetRealTimeLong(GameData.Player.ADAward_Time);
                // A negative remainder means the cooldown is over even if CheckAward has not
                // cleared ADAward_Time yet. A remainder of exactly 0 is still refused.
                if (left < 0)
                {
                    viewAD_Award = 0;
                    canview = true;
                }
                else
                {
                    // The remaining time is shown truncated to whole seconds.
                    GameTip.SystemMsg(string.Format(LanguageBase.GetString(806), (int)left));
                }
                       
            }
        }
        if (canview == true)
        {
            // No reward is granted here; payout waits for ViewAdSuccess and then GetADAward.
            Ads.ShowRewardedAd();
        }
    }

    public static void ViewAdSuccess()
    {
        // Only the 0 to 1 step happens here, so a success callback with no pending ViewAd, or a
        // repeated one, changes nothing.
        if (viewAD_Award == 0)
        {
            viewAD_Award = 1;
            RefreshADAwardUI();
        } 
    }

    public void GetADAward()
    {
        // The state is reset to -1 before paying, so a second call for the same ad pays nothing.
        if (viewAD_Award != 1)
        {
            return;
        }
        viewAD_Award = -1; 
        // Restarts the cooldown that CheckAward and ViewAd measure against.
        GameData.Player.ADAward_Time = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
        int award_money = Base.GetAdRewardNum(0);
        int award_wuzi = Base.GetAdRewardNum(1);
        int award_gem = Base.GetAdRewardNum(2);
        GameData.SetMoney(award_money);
        GameData.SetWuzi(award_wuzi);
        GameData.SetGem(award_gem);
        GameData.Player.ViewADCount++;
        GameData.Player.ADAward_Count++;
        GameTip.SystemMsg_Big(LanguageBase.GetString(807));
        GameLogic.RefreshInformation();

        UploadADCount();

        // The current ad is disposed, and a new express reward ad is requested at once and again
        // after 3 seconds through LoadAd.
        GameObject.Find("BUAd").GetComponent<Example>().DisposeAds();
        Invoke("LoadAd", 3f);
        GameObject.Find("BUAd").GetComponent<Example>().LoadExpressRewardAd();
    }

    void LoadAd()
    {
        GameObject.Find("BUAd").GetComponent<Example>().LoadExpressRewardAd();
    }

    void UploadADCount()
    {
        // 通过服务端脚本把我看广告的成功次数上传到服务器
        string deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        // The request is a plain GET keyed by the device identifier, and SendGet_Score only logs
        // the reply or error, with no retry.
        string url = GameDefine.ServerUrl + "/testdb_ad/" + deviceUniqueIdentifier;
        StartCoroutine(SendGet_Score(url));
    }

    IEnumerator SendGet_Score(string _url)
    {
        WWW getData = new WWW(_url);
        // Yields until the WWW request has finished, so the error and text checks below see the
        // final result.
        yield return getData;

        if (getData.error != null)
        {
            Debug.Log(getData.error);
        }
        else
        {         
            Debug.Log(getData.text);
        }
    }

    public static void RefreshADAwardUI()
    {
        // The award window is refreshed only while it is open.
        if (Game.GetComponent<UI_Award>().thisUI.gameObject.activeSelf)
        {
            Game.GetComponent<UI_Award>().CloseChoice();
            Game.GetComponent<UI_Award>().RefreshUI();
        }
    }

    public static bool IsADRemoved()
    {
        return false;
    }

    //-----------------分享---------------------//

    public static void InitShare()
    {
        // Writes "canget" under today's date key and the following days, so shareAwardTimes 3
        // marks today and the next two days. Each day key is a bare "yyyy-MM-dd" string holding
        // "", "canget" or "got".
        for (int i = 0; i < GameDefine.shareAwardTimes; i++)
        {
            DateTime dt = DateTime.Today.AddDays(i);
            PlayerPrefs.SetString(dt.ToString("yyyy-MM-dd"), "canget");
        }
    }

    public static void FinishShare()
    {
        // GetShareAward does no checks of its own, which makes this the guarded entry point.
        if (CanGetShareAwardToday())
        {
            GetShareAward();
        }
    }


    public static bool GotShareAwardToday()
    {
        string record = PlayerPrefs.GetString(System.DateTime.Today.ToString("yyyy-MM-dd"));
        if (record == "got")
        {
            return true;
        }
        return false;
    }

    public static bool CanGetShareAwardToday()
    {
        // Both a positive ShareAwardLeft and a "canget" mark on today's key are required.
        if (GameData.Player.ShareAwardLeft > 0)
        {
            string record = PlayerPrefs.GetString(System.DateTime.Today.ToString("yyyy-MM-dd"));
            if (record == "canget")
            {
                return true;
            }
        }
        return false;
    }

    public static void GetShareAward()
    {
        GameData.SetGem(GameDefine.shareAwardGem);
        GameData.Player.ShareAwardLeft--;
        GameTip.SystemTip(string.Format(LanguageBase.GetString(808), GameDefine.shareAwardGem));
        // Marking today "got" blocks a second award the same day, and the save persists it at
        // once.
        PlayerPrefs.SetString(System.DateTime.Today.ToString("yyyy-MM-dd"), "got");
        GameData.Save();

        CheckShare();
    }

    public static void CheckShare()
    {
        // The focus button and its tips are shown only while GetFocusAward is 0, and only when
        // GameData.IsTipTime() allows it.
        if (GameData.IsTipTime())
        {
            if (GameData.Player.GetFocusAward == 0)
            {
                GameUI.Find("ui_setting/window/btns/btn_focus").gameObject.SetActive(true);
                GameUI.Find("ui_setting/window/btns/btn_focus/tip").gameObject.SetActive(true);
                GameUI.Find("mainUI/function/img_back/btns/btn_setting/tip").gameObject.SetActive(true);
            }
            else
            {
                GameUI.Find("ui_setting/window/btns/btn_focus/tip").gameObject.SetActive(false);
                GameUI.Find("mainUI/function/img_back/btns/btn_setting/tip").gameObject.SetActive(false);
            }
       
        }
        // A day with no key at all means the run of marked days has ended, so ShareAwardLeft drops
        // to 0 and share awards stop.
        if (PlayerPrefs.GetString(System.DateTime.Today.ToString("yyyy-MM-dd")) == "")
        {       
            GameData.Player.ShareAwardLeft = 0;     
        }
    }

    /// <summary>
    /// Instance wrapper that OnApplicationPause schedules by name.
    /// </summary>
    private void CheckShare2()
    {
        CheckShare();
    }

    //-----------------设置---------------------//

    public static bool IsSoundOn()
    {
        // Only the exact string "yes" counts as on, so a missing key reads as off. Loading writes
        // "yes" defaults on first run.
        if (PlayerPrefs.GetString("SoundOn") == "yes")
        {
            return true;
        }
        return false;
    }

    public static bool IsMusicOn()
    {
        if (PlayerPrefs.GetString("MusicOn") == "yes")
        {
            return true;
        }
        return false;
    }

    public void SoundOn(bool state)
    {
        if (state == true)
        {
            PlayerPrefs.SetString("SoundOn", "yes");
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "no");
        }
    }

    public void MusicOn(bool state)
    {
        if (state == true)
        {
            PlayerPrefs.SetString("MusicOn", "yes");
            // Unlike SoundOn, this also applies the setting to the BackgroundMusic source right
            // away.
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().mute = false;
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "no");
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().mute = true;
        }
    }

    public static void MusicInit()
    {
        if (IsMusicOn() == true)
        {
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().mute = false;
        }
        else
        {
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().mute = true;
        }
    }

    public void AutoSaveOn(bool state)
    {
        if (state == true)
        {
            PlayerPrefs.SetString("AutoSaveOn", "yes");
        }
        else
        {
            PlayerPrefs.SetString("AutoSaveOn", "no");
        }
    }

    public static bool IsAutoSaveOn()
    {
        if (PlayerPrefs.GetString("AutoSaveOn") == "yes")
        {
            return true;
        }
        return false;
    }

    public void ContactUs()
    {
        GameTip.SystemTip_Normal(LanguageBase.GetString(809));
    }

    public void QuitApp()
    {
        Application.Quit();
    }

    void CheckAutoSave()
    {
        // Adds 1 per call. Because Update calls this once every perWorldTime seconds, saves come
        // roughly every perAutoSaveTime × perWorldTime seconds, for example every 60 seconds with
        // values 1 and 60. With autosave off the counter keeps growing, so a save happens on the
        // first tick after it is turned on.
        timekeeping_autosave += 1.0f;
        if (timekeeping_autosave >= GameDefine.perAutoSaveTime && IsAutoSaveOn())
        {
            timekeeping_autosave = 0.0f;
            GameData.Save();
        }
    }

    public static void ChangeBackgroundMusic(string music)
    {
        // Returns early when the requested clip name is already loaded, so the same track is not
        // restarted.
        if (GameObject.Find("BackgroundMusic").gameObject.GetComponent<AudioSource>().clip.name == music)
        {
            return;
        }
        // The clip is loaded from Resources under "sound/" followed by the given name, and the as
        // cast yields null if nothing matching is found.
        AudioClip clipOrigin = Resources.Load("sound/" + music) as AudioClip;
        GameObject.Find("BackgroundMusic").gameObject.GetComponent<AudioSource>().clip = clipOrigin;
        GameObject.Find("BackgroundMusic").gameObject.GetComponent<AudioSource>().Play();
    }

    //-----------------好评---------------------//

    public void ToReview()
    {
        PlayerPrefs.SetString("review", "yes");
        Debug.Log("ToReview");
        GameUI.Find("ui_setting/window/btns/btn_review/tip").gameObject.SetActive(false);
        CheckShare();
        // The review window reloads its data 2 seconds later.
        Invoke("RefreshReviewUI", 2f);
    }

    void RefreshReviewUI()
    {
        Game.GetComponent<UI_Review>().LoadData();     
    }

    public void GetReviewaward()
    {
        // The flag is set before money is granted, and the window closes whether or not anything
        // was paid.
        if (IsPlayerReview() == true && IsPlayerGetReviewAward() == false)
        {
            PlayerPrefs.SetString("getreviewaward", "yes");
            GameData.SetMoney(GameDefine.reviewAwardMoney);
        }

        Game.GetComponent<UI_Review>().CloseWindow();
    }

    public static bool IsPlayerReview()
    {
        if (PlayerPrefs.GetString("review") == "yes")
        {
            return true;
        }
        return false;
    }

    public static bool IsPlayerGetReviewAward()
    {
        if (PlayerPrefs.GetString("getreviewaward") == "yes")
        {
            return true;
        }
        return false;
    }

    public void CheckOpenReivewUI()
    {
    }

    public void OpenReivewUI()
    {
        Game.GetComponent<UI_Review>().OpenWindow();
    }

    public void CloseReivewUI()
    {
        Game.GetComponent<UI_Review>().CloseWindow();
    }

    //-----------------------其它-----------------------//

    void InitUI()
    {
        CheckShare();
        MusicInit();
    }

    void OnApplicationPause(bool paused)
    {
        // Called with false when the app resumes. CheckShare then re-reads today's key, which may
        // belong to a different day than before the pause.
        if (!paused)    //OnApplicationResume
        {
            Invoke("CheckOpenReivewUI", 1.5f);

            Invoke("CheckShare2", 1.0f);
        }
    } 

    void Start ()
    {
        timekeeping_autosave = 0.0f;
        viewAD_Award = -1;
        // These static fields must be set before static methods such as RefreshADAwardUI or
        // CheckShare run.
        Game = GameObject.Find("Game").transform;
        GameUI = GameObject.Find("Canvas/UI").transform;
        Invoke("InitUI", 0.5f);
        Invoke("CheckOpenReivewUI", 1.5f);
    }

    void Update ()
    {
        // While TimeGo is false, neither the award countdown check nor autosave advances.
        if (GameLogic.TimeGo == true)
        {     
            timekeeping += Time.deltaTime;
            if (timekeeping >= GameDefine.perWorldTime)
            {
                timekeeping = 0.0f;
                CheckAward();
                CheckAutoSave();
            }
        }    
    }
}

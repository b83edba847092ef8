/*
 * Holds the whole game state in static fields, saves it to and loads it from PlayerPrefs, and
 * applies the money, gem and supply changes that the rest of the game asks for. Player, Yiyuan,
 * World and News are static holders shared by every caller; GameData adds helpers and the save
 * layout. On Start the component either builds a fresh save (InitData, InitOther(true), Save) or
 * restores one (Load, InitOther(false), Repair). Save and Load must use the same keys, each built
 * as "save" + SaveIndex + field name. A save also runs whenever the application is paused.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;


// 系统数据
public class GameData : MonoBehaviour
{
    /// <summary>
    /// Every per-save key starts with "save" + SaveIndex, so this value picks the slot. Start
    /// overwrites it from PlayerPrefs before any load or save runs.
    /// </summary>
    public static string SaveIndex = "0";//当前存储的档位


    #region "玩家"
    /// <summary>
    /// Static scalars for one playthrough; InitData resets them and Load overwrites them. The
    /// initial values here can differ from InitData's (QuezhenNum starts at 0 here but 2 there), so
    /// a new game uses InitData's values.
    /// </summary>
    public class Player
    {
        public static int FirstEnter = 0; // 第一次进入游戏
        public static string Name = "点点医院";//医院名
        public static int Icon = 0;//头像
        /// <summary>
        /// The long fields are written as strings in Save and read back with long.Parse in Load,
        /// because PlayerPrefs has no long type.
        /// </summary>
        public static long Money = 0;               //目前资金
        public static long AllMoney = 0;            //累计获得金钱
        public static long EarnMoney = 0;           //单秒收入
        public static long MonthMoney = 0;          //一个月收入
        public static long LastYearMoney = 0;       //上一年收入
        public static long YearMoney = 0;           //一年收入
        public static int Gem = 0;                  //目前钻石
        public static int AllGem = 0;               //累计获得钻石

        public static int AwardLeftTime = 180;       //获得奖励剩余等待时间
        
        public static string ADAward_Time = "";         //看完广告的时间
        public static string ADAward_TimeRecord = "";   //看广告记录的时间
        public static int ADAward_Count = 0;            //看广告的次数
        public static int ShareAwardLeft = 3;       //分享奖励剩余次数

        /// <summary>
        /// Each entry is one goal's state; GetAllGoalProgress counts an entry as done when it is 1
        /// or more. VerifyData pads this list with zeros to the configured goal count.
        /// </summary>
        public static List<int> Goal = new List<int>();//目标达成列表
        public static int ChouLeftTime = 300;//抽卡剩余时间
        public static int GuideTipIndex = 0;//引导语句
        public static int AllDone = 0;//是否完成所有目标
        public static string LeaveGame_Time = ""; //退出游戏时间点
        public static int GetFocusAward = 0;//是否领取关注奖励
        public static int ViewADCount = 0;//观看广告次数
        public static int Feisheng_Time = -1;//飞升时间
        
        public static int Max_ZhiyuTime = 0;//最高治愈时间

        public static int Wuzi = 0;//物资

        #region "城市"
        public static int ZhiyuNum = 0;//治愈数量
        public static int ZhiyuNum_Texiao = 0;//用于特效的治愈数量
        public static int SiwangNum = 0;//死亡数量
        public static int YisiNum = 0;//疑似数量
        public static int QuezhenNum = 0;//确诊数量
        public static int QuezhenAllNum = 0;//累计确诊数量
        #endregion

        #region "消息"
        public static int JianchaLevel = 0;//检查力度等级
        public static int ZhiliaoLevel = 0;//治疗能力等级
        public static int Texiao = 0;//特效数量
        public static int TexiaoLevel = 0;//特效等级
        public static int TexiaoProgress = 0;//特效进度
        public static int CurZhiyuNum = 0;//目前治愈人数
        public static int CurSiwangNum = 0;//目前死亡人数
        public static int CurQuezhenNum = 0;//目前确诊数量
        public static int Jiancha = 0;//检查数量
        public static int Click1Level = 0;//点击获得金币等级
        public static int Click2Level = 0;//点击获得金币2等级
        public static int Click2LeftTime = 0;//点击获得金币2等级剩余时间

        #endregion

        #region "病房"
        /// <summary>
        /// Saved and loaded whole as an int array. Load replaces the array object instead of
        /// copying into this one.
        /// </summary>
        public static int[] BingfangState = new int[] { 1, 0, 0, 0 };   //病房状态
        #endregion

        #region "医院"
        public static int WeizhiliaoNum = 0;   //未治疗人数
        #endregion


    }
    #endregion

    #region "医院信息"
    /// <summary>
    /// Hospital data kept as separate lists, each saved and loaded under its own key. Nothing in
    /// this class checks that their lengths match, so code that adds an entry to one list has to
    /// keep the others in step.
    /// </summary>
    public class Yiyuan
    {
        public static List<string> Name = new List<string>();          //名称
        public static List<int> IconId = new List<int>();              //图标id
        public static List<int> ZhiliaoState = new List<int>();//治疗状态 -1=未解锁,0=治疗中,1=治疗好
        public static List<int> ZhiliaoType = new List<int>();//治疗方式 0=药物治疗
        public static List<int> YongyaoTime = new List<int>();//用药时间
        public static List<int> Ehua = new List<int>();//饿化程度
        public static List<int> Progress = new List<int>(); //进度
        public static List<int> Auto = new List<int>(); //是否自动治疗 0=关闭,1=打开
        public static List<int> JiesuoState = new List<int>();    //   医院是否解锁状态 -1=未解锁,1=解锁
    }
    #endregion

    #region "世界信息"
    public class World
    {
        /// <summary>
        /// Index 0 is the year and index 1 the month. WorldTimeGo advances it, and GetMoneyScale
        /// and IsTipTime read index 0.
        /// </summary>
        public static int[] Time = new int[] { 1, 1 };//时间[年,月]
    }

    /// <summary>
    /// Message data split into separate lists, each saved under its own key. EffectiveTime is the
    /// only one stored as a float array.
    /// </summary>
    public class News
    {
        public static List<string> Info = new List<string>();//消息[内容]
        public static List<int> State = new List<int>();//消息[状态]
        public static List<int> EffectType = new List<int>();//消息[效果类型]
        public static List<int> Effect = new List<int>();//消息[效果数值]
        public static List<string> CreateTime = new List<string>();//消息[创建日期]
        public static List<float> EffectiveTime = new List<float>();//消息[生效时间]
    }
    #endregion

    /// <summary>
    /// 将字符串List转换为长整型List
    /// </summary>
    /// <param name="s">要转换的字符串List</param>
    /// <returns></returns>
    public static List<long> ChangeStringListToLongList(List<string> s)
    {
        // Parses each string in order, so the result has the same count and order as the input. A
        // string that is not a valid long makes long.Parse throw, and no partial list is returned.
        List<long> ls = new List<long>();
        for (int i = 0; i < s.Count; i++)
        {
            ls.Add(long.Parse(s[i]));
        }

        return ls;
    }

    public static List<string> ChangeLongListToStringList(List<long> l)
    {
        // Inverse of ChangeStringListToLongList. Uses default ToString, so the output parses back
        // to the same values with long.Parse.
        List<string> ss = new List<string>();
        for (int i = 0; i < l.Count; i++)
        {
            ss.Add(l[i].ToString());
        }

        return ss;
    }

    /// <summary>
    /// 将整型数组转换为浮点List
    /// </summary>
    /// <param name="ia">要转换的整型数组</param>
    /// <returns></returns>
    public static List<float> ChangeIntArrayToFloatList(int[] ia)
    {
        // Each int is widened to float. Ints above 2^24 in magnitude may lose precision, e.g.
        // 16777217 becomes 16777216.
        List<float> fs = new List<float>();
        for (int i = 0; i < ia.Length; i++)
        {
            fs.Add(ia[i]);
        }

        return fs;
    }

    #region "目标进度"
    public static float GetAllGoalProgress()
    {
        // Float counters keep the division below fractional. With Goal = {1, 0, 2, 0}, done = 2
        // and all = 4, so the result is 0.5.
        float all = 0;
        float done = 0;
        for (int i = 0; i < Player.Goal.Count; i++)
        {
            if(Player.Goal[i] >= 1)
            {
                done++;
            }
            all++;
        }


        // With an empty Goal list, all stays 0 and 0f/0f gives NaN instead of throwing.
        return done/all;
    }
    #endregion

    #region "计时器"
    public static bool IsTimeReady(string starttime, float timeneed)
    {
        // True once the value that GameLogic.GetRealTimeLong returns for starttime reaches
        // timeneed. Equality counts as ready.
        if (GameLogic.GetRealTimeLong(starttime) >= timeneed)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region "提示时间"
    public static bool IsTipTime()
    {
        bool isTip = false;
        // Compares only the year (index 0) against GameDefine.reviewTime[0]. The month does not
        // matter, so the result turns true from the first month of that year.
        if (GameData.World.Time[0] >= GameDefine.reviewTime[0])
        {
            isTip = true;
        }
        return isTip;
    }
    #endregion


    // 数值变化
    #region "数值变化"

    #region "获得奖励"
    public static void GetAward(int awardType,int num)
    {
        // Only type 0 goes to money. Every other value, not just 1, falls through to SetGem.
        if (awardType == 0)
        {//0=钱
            SetMoney(num);
            return;
        }

        //1=钻石
        SetGem(num);


    }
    #endregion

    #region "获得奖励--金币倍数"

    public static float GetMoneyScale()
    {
        // Years elapsed since GameDefine.worldStartTime[0] select the multiplier, clamped to the
        // last entry. With 5 entries and 7 years elapsed, 7 > 4, so MoneyScale[4] is used. There
        // is no lower clamp, so the current year must not be before the start year.
        int scalenum = GameData.World.Time[0] - GameDefine.worldStartTime[0];
        if (scalenum > GameDefine.MoneyScale.Length - 1)
        {
            scalenum = GameDefine.MoneyScale.Length - 1;
        }

        return GameDefine.MoneyScale[scalenum];


    }
    #endregion

    // 点击获得金钱
    #region "点击获得金钱"

    public static void SetMoney(int add)
    {
        // A negative add spends money. Only positive amounts raise the lifetime total AllMoney,
        // which is capped at GameDefine.maxMoney.
        Player.Money += add;

        if (add > 0)
        {
            Player.AllMoney += add;
            if (Player.AllMoney > GameDefine.maxMoney)
            {
                Player.AllMoney = GameDefine.maxMoney;
            }

            // The record key has no SaveIndex prefix, so one record is shared by every slot. The
            // long total is cast to int for storage.
            if(Player.AllMoney > PlayerPrefs.GetInt("record_maxmoney"))
            {
                PlayerPrefs.SetInt("record_maxmoney", (int)Player.AllMoney);
            }
        }

        // The UI refresh runs after the fields change, so it shows the new totals. The fly
        // animation gets the signed amount plus GameLogic.IsGetBigMoney.
        GameLogic.RefreshInformation();
        GameTip.PlayUIAni((int)Tip_FlyType.getmoney, add,GameLogic.IsGetBigMoney);
    }

    public static void SetMoney_ClickGetMoney(int add)
    {
        // Same bookkeeping as SetMoney: balance, capped lifetime total and shared record.
        Player.Money += add;

        if (add > 0)
        {
            Player.AllMoney += add;
            if (Player.AllMoney > GameDefine.maxMoney)
            {
                Player.AllMoney = GameDefine.maxMoney;
            }

            if (Player.AllMoney > PlayerPrefs.GetInt("record_maxmoney"))
            {
                PlayerPrefs.SetInt("record_maxmoney", (int)Player.AllMoney);
            }
        }

        GameLogic.RefreshInformation();
        // Uses the getmoney2 fly type and always passes false where SetMoney passes
        // GameLogic.IsGetBigMoney.
        GameTip.PlayUIAni((int)Tip_FlyType.getmoney2, add, false);
    }

    static void MoneyAnalitics()
    {
        string name = "AllMoney";
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("num", Player.AllMoney);
        Analytics.CustomEvent(name, data);
    }
    #endregion
    // 钻石
    #region "钻石"

    public static void SetGem(int add)
    {
        // Same pattern as SetMoney for gems: only positive amounts add to AllGem, which is capped
        // at GameDefine.maxGem. Gems are plain ints, so no cast is needed for the record.
        Player.Gem += add;

        if (add > 0)
        {
            Player.AllGem += add;
            if (Player.AllGem > GameDefine.maxGem)
            {
                Player.AllGem = GameDefine.maxGem;
            }

            if (Player.AllGem > PlayerPrefs.GetInt("record_maxgem"))
            {
                // Like record_maxmoney, this key is shared across all save slots.
                PlayerPrefs.SetInt("record_maxgem", Player.AllGem);
            }
        }

        GameLogic.RefreshInformation();
        GameTip.PlayUIAni((int)Tip_FlyType.getgem, add, GameLogic.IsGetBigMoney);
    }
    #endregion

    #region "物资"

    public static void SetWuzi(int add)
    {
        // Capped above at 999999999, but there is no lower bound, so a large negative add can
        // leave Wuzi below zero. Unlike money and gems, no lifetime total or record is kept.
        Player.Wuzi += add;

        if (Player.Wuzi > 999999999)
        {
            Player.Wuzi = 999999999;
        }

        GameLogic.RefreshInformation();
        GameTip.PlayUIAni((int)Tip_FlyType.getwuzi, add, GameLogic.IsGetBigMoney);
    }


    #endregion

    #endregion

    //退出游戏时间点
    #region "退出游戏时间点"

    public static void SetLeaveGameTime()
    {
        // Written to a global key without the SaveIndex prefix, so it is separate from
        // Player.LeaveGame_Time, which Save stores per slot. The time is UTC in a fixed 24-hour
        // format.
        PlayerPrefs.SetString("LeaveGame_Time", System.DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
    }
    #endregion

    //游戏时间进行
    #region "游戏时间进行"

    public static void WorldTimeGo()
    {
        // Each call advances one month step. A year rolls over only after the month index passes
        // 36*5 = 180.
        GameData.World.Time[1]++;

        // With Time = {3, 180}, the increment gives 181, which is above 180. CurDayEnd then runs
        // while the year is still 3, the year becomes 4 and the month resets to
        // GameDefine.worldStartTime[1]. NewDay runs after the new year is set, so it sees the new
        // year.
        if (GameData.World.Time[1] > 36*5)
        {
            //月底收入汇算
            GameLogic.CurDayEnd();

            GameData.World.Time[0]++;
            GameData.World.Time[1] = GameDefine.worldStartTime[1];

            //天开始结算
            GameLogic.NewDay();
        }
    }
    #endregion


    //存储
    #region "存储"

    public static void Save()
    {
        //Player
        PlayerPrefs.SetInt("save" + SaveIndex + "FirstEnter", Player.FirstEnter);
        // Every key here must match the one Load reads. Renaming a key without changing Load loses
        // that value on the next load.
        PlayerPrefs.SetString("save" + SaveIndex + "Name", Player.Name);
        // Appending "" converts the long to its decimal string; Load reverses this with
        // long.Parse.
        PlayerPrefs.SetString("save" + SaveIndex + "Money", Player.Money+"");
        PlayerPrefs.SetString("save" + SaveIndex + "AllMoney", Player.AllMoney + "");
        PlayerPrefs.SetString("save" + SaveIndex + "EarnMoney", Player.EarnMoney + "");
        PlayerPrefs.SetString("save" + SaveIndex + "MonthMoney", Player.MonthMoney + "");
        PlayerPrefs.SetString("save" + SaveIndex + "LastYearMoney", Player.LastYearMoney + "");
        PlayerPrefs.SetString("save" + SaveIndex + "YearMoney", Player.YearMoney + "");
        PlayerPrefs.SetInt("save" + SaveIndex + "Gem", Player.Gem);
        PlayerPrefs.SetInt("save" + SaveIndex + "AllGem", Player.AllGem);
        PlayerPrefs.SetInt("save" + SaveIndex + "AwardLeftTime", Player.AwardLeftTime);
        PlayerPrefs.SetString("save" + SaveIndex + "ADAward_Time", Player.ADAward_Time);
        PlayerPrefs.SetString("save" + SaveIndex + "ADAward_TimeRecord", Player.ADAward_TimeRecord);
        PlayerPrefs.SetInt("save" + SaveIndex + "ADAward_Count", Player.ADAward_Count);
        PlayerPrefs.SetInt("save" + SaveIndex + "ShareAwardLeft", Player.ShareAwardLeft);
        // Lists go through PlayerPrefsX array setters via ToArray, which writes a snapshot of the
        // current contents.
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "Goal", Player.Goal.ToArray());
        PlayerPrefs.SetInt("save" + SaveIndex + "ChouLeftTime", Player.ChouLeftTime);
        PlayerPrefs.SetInt("save" + SaveIndex + "GuideTipIndex", Player.GuideTipIndex);
        PlayerPrefs.SetInt("save" + SaveIndex + "AllDone", Player.AllDone);
        PlayerPrefs.SetString("save" + SaveIndex + "LeaveGame_Time", Player.LeaveGame_Time);
        PlayerPrefs.SetInt("save" + SaveIndex + "GetFocusAward", Player.GetFocusAward);
        PlayerPrefs.SetInt("save" + SaveIndex + "ViewADCount", Player.ViewADCount);
        PlayerPrefs.SetInt("save" + SaveIndex + "Feisheng_Time", Player.Feisheng_Time);
        PlayerPrefs.SetInt("save" + SaveIndex + "Max_ZhiyuTime", Player.Max_ZhiyuTime);
        PlayerPrefs.SetInt("save" + SaveIndex + "Wuzi", Player.Wuzi);//物资

        //Player -- 城市
        PlayerPrefs.SetInt("save" + SaveIndex + "ZhiyuNum", Player.ZhiyuNum);
        PlayerPrefs.SetInt("save" + SaveIndex + "ZhiyuNum_Texiao", Player.ZhiyuNum_Texiao);
        PlayerPrefs.SetInt("save" + SaveIndex + "SiwangNum", Player.SiwangNum);
        PlayerPrefs.SetInt("save" + SaveIndex + "YisiNum", Player.YisiNum);
        PlayerPrefs.SetInt("save" + SaveIndex + "QuezhenNum", Player.QuezhenNum);
        PlayerPrefs.SetInt("save" + SaveIndex + "QuezhenAllNum", Player.QuezhenAllNum);

        //Player -- 消息
        PlayerPrefs.SetInt("save" + SaveIndex + "JianchaLevel", Player.JianchaLevel);
        PlayerPrefs.SetInt("save" + SaveIndex + "ZhiliaoLevel", Player.ZhiliaoLevel);
        PlayerPrefs.SetInt("save" + SaveIndex + "Texiao", Player.Texiao);
        PlayerPrefs.SetInt("save" + SaveIndex + "TexiaoLevel", Player.TexiaoLevel);
        PlayerPrefs.SetInt("save" + SaveIndex + "TexiaoProgress", Player.TexiaoProgress);
        PlayerPrefs.SetInt("save" + SaveIndex + "Click1Level", Player.Click1Level);
        PlayerPrefs.SetInt("save" + SaveIndex + "Click2Level", Player.Click2Level);
        PlayerPrefs.SetInt("save" + SaveIndex + "Click2LeftTime", Player.Click2LeftTime);
        PlayerPrefs.SetInt("save" + SaveIndex + "CurZhiyuNum", Player.CurZhiyuNum);
        PlayerPrefs.SetInt("save" + SaveIndex + "CurSiwangNum", Player.CurSiwangNum);
        PlayerPrefs.SetInt("save" + SaveIndex + "CurQuezhenNum", Player.CurQuezhenNum);
        PlayerPrefs.SetInt("save" + SaveIndex + "Jiancha", Player.Jiancha);

        //Player -- 病房
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "BingfangState", Player.BingfangState);

        //Player -- 医院
        PlayerPrefs.SetInt("save" + SaveIndex + "WeizhiliaoNum", Player.WeizhiliaoNum);

        


        //Yiyuan
        PlayerPrefsX.SetStringArray("save" + SaveIndex + "Yiyuan-Name", Yiyuan.Name.ToArray());          //名称
        // Each Yiyuan list is written independently, so lists of different lengths are stored
        // exactly as they are.
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "Yiyuan-IconId", Yiyuan.IconId.ToArray());              //图标id
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "Yiyuan-ZhiliaoState", Yiyuan.ZhiliaoState.ToArray());//治疗状态
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "Yiyuan-ZhiliaoType", Yiyuan.ZhiliaoType.ToArray());//治疗方式 0=药物
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "Yiyuan-YongyaoTime", Yiyuan.YongyaoTime.ToArray());//用药时间
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "Yiyuan-Ehua", Yiyuan.Ehua.ToArray());//饿化程度
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "Yiyuan-Progress", Yiyuan.Progress.ToArray());//进度
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "Yiyuan-Auto", Yiyuan.Auto.ToArray());//是否自动治疗
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "Yiyuan-JiesuoState", Yiyuan.JiesuoState.ToArray());    //   医院是否解锁状态 -1=未解锁,1=解锁

        //World
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "WorldTime", World.Time);//时间[年,月]

        //News
        PlayerPrefsX.SetStringArray("save" + SaveIndex + "News_Info", News.Info.ToArray());//清单：消息[内容]
        // The News lists are stored the same way: one key per list, in the same key style as Load.
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "News_State", News.State.ToArray());//清单：状态[是否开始]
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "News_EffectType", News.EffectType.ToArray());//清单：效果类型
        PlayerPrefsX.SetIntArray("save" + SaveIndex + "News_Effect", News.Effect.ToArray());//清单：效果数值
        PlayerPrefsX.SetStringArray("save" + SaveIndex + "News_CreateTime", News.CreateTime.ToArray());//清单：创建日期
        PlayerPrefsX.SetFloatArray("save" + SaveIndex + "News_EffectiveTime", News.EffectiveTime.ToArray());//清单：生效时间（秒）
    }

    public void SaveGame()
    {
        // Instance wrapper around the static Save that also shows the system message LanguageBase
        // returns for id 810.
        Save();
        GameTip.SystemMsg(LanguageBase.GetString(810));
    }
    #endregion

    //验证玩家数据格式
    #region "验证玩家数据格式"

    public static void VerifyData(string data)
    {
        // Only the "Goal" tag is handled; any other string does nothing.
        if(data == "Goal")
        {
            for (int i = 0; i < GameConfig.Goal.Info.Length; i++)
            {
                // Appends zeros until the list has one entry per configured goal. A save with 5
                // entries and 8 configured goals gains 3 zeros. Extra saved entries are never
                // removed.
                if (Player.Goal.Count < i + 1)
                {
                    Player.Goal.Add(0);
                }
            }
        }
    }
    #endregion

    #region "存取"

    public static void Load()
    {
        #region "Player"

        #region "基础信息"
        // Reads back every key Save writes, in the same groups. Each collection is replaced by a
        // new object, so a list or array reference taken before Load does not see the loaded data.
        Player.FirstEnter  = PlayerPrefs.GetInt("save" + SaveIndex + "FirstEnter");
        Player.Name = PlayerPrefs.GetString("save" + SaveIndex + "Name");
        // long.Parse throws on a missing or non-numeric string, so these money keys must have been
        // written by Save before Load runs.
        Player.Money = long.Parse(PlayerPrefs.GetString("save" + SaveIndex + "Money"));

        Player.AllMoney = long.Parse(PlayerPrefs.GetString("save" + SaveIndex + "AllMoney"));
        Player.EarnMoney  = long.Parse(PlayerPrefs.GetString("save" + SaveIndex + "EarnMoney"));
        Player.MonthMoney  = long.Parse(PlayerPrefs.GetString("save" + SaveIndex + "MonthMoney"));
        Player.LastYearMoney = long.Parse(PlayerPrefs.GetString("save" + SaveIndex + "LastYearMoney"));
        Player.YearMoney = long.Parse(PlayerPrefs.GetString("save" + SaveIndex + "YearMoney"));


        Player.Gem = PlayerPrefs.GetInt("save" + SaveIndex + "Gem");

        Player.AllGem = PlayerPrefs.GetInt("save" + SaveIndex + "AllGem");
        Player.AwardLeftTime = PlayerPrefs.GetInt("save" + SaveIndex + "AwardLeftTime");

        Player.ADAward_Time = PlayerPrefs.GetString("save" + SaveIndex + "ADAward_Time");
        Player.ADAward_TimeRecord = PlayerPrefs.GetString("save" + SaveIndex + "ADAward_TimeRecord");
        Player.ADAward_Count = PlayerPrefs.GetInt("save" + SaveIndex + "ADAward_Count");
        Player.ShareAwardLeft = PlayerPrefs.GetInt("save" + SaveIndex + "ShareAwardLeft");


        Player.Goal = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "Goal"));
        // Must run after Goal is reassigned, since it pads the newly loaded list.
        VerifyData("Goal");

        Player.ChouLeftTime = PlayerPrefs.GetInt("save" + SaveIndex + "ChouLeftTime");
        Player.GuideTipIndex = PlayerPrefs.GetInt("save" + SaveIndex + "GuideTipIndex");
        Player.AllDone = PlayerPrefs.GetInt("save" + SaveIndex + "AllDone");
        Player.LeaveGame_Time = PlayerPrefs.GetString("save" + SaveIndex + "LeaveGame_Time");
        Player.GetFocusAward = PlayerPrefs.GetInt("save" + SaveIndex + "GetFocusAward");
        Player.ViewADCount = PlayerPrefs.GetInt("save" + SaveIndex + "ViewADCount");
        Player.Feisheng_Time = PlayerPrefs.GetInt("save" + SaveIndex + "Feisheng_Time");
        Player.Max_ZhiyuTime = PlayerPrefs.GetInt("save" + SaveIndex + "Max_ZhiyuTime");
        Player.Wuzi = PlayerPrefs.GetInt("save" + SaveIndex + "Wuzi");


        #endregion

        #region "城市"

        Player.ZhiyuNum = PlayerPrefs.GetInt("save" + SaveIndex + "ZhiyuNum");
        Player.ZhiyuNum_Texiao = PlayerPrefs.GetInt("save" + SaveIndex + "ZhiyuNum_Texiao");
        Player.SiwangNum = PlayerPrefs.GetInt("save" + SaveIndex + "SiwangNum");
        Player.YisiNum = PlayerPrefs.GetInt("save" + SaveIndex + "YisiNum");
        Player.QuezhenNum = PlayerPrefs.GetInt("save" + SaveIndex + "QuezhenNum");
        Player.QuezhenAllNum = PlayerPrefs.GetInt("save" + SaveIndex + "QuezhenAllNum");
        #endregion

        #region "消息"

        Player.JianchaLevel = PlayerPrefs.GetInt("save" + SaveIndex + "JianchaLevel");
        Player.ZhiliaoLevel = PlayerPrefs.GetInt("save" + SaveIndex + "ZhiliaoLevel");
        Player.Texiao = PlayerPrefs.GetInt("save" + SaveIndex + "Texiao");
        Player.TexiaoLevel = PlayerPrefs.GetInt("save" + SaveIndex + "TexiaoLevel");
        Player.TexiaoProgress = PlayerPrefs.GetInt("save" + SaveIndex + "TexiaoProgress");
        Player.Click1Level = PlayerPrefs.GetInt("save" + SaveIndex + "Click1Level");
        Player.Click2Level = PlayerPrefs.GetInt("save" + SaveIndex + "Click2Level");
        Player.Click2LeftTime = PlayerPrefs.GetInt("save" + SaveIndex + "Click2LeftTime");

        Player.CurZhiyuNum = PlayerPrefs.GetInt("save" + SaveIndex + "CurZhiyuNum");
        Player.CurSiwangNum = PlayerPrefs.GetInt("save" + SaveIndex + "CurSiwangNum");
        Player.CurQuezhenNum = PlayerPrefs.GetInt("save" + SaveIndex + "CurQuezhenNum");
        Player.Jiancha = PlayerPrefs.GetInt("save" + SaveIndex + "Jiancha");
        #endregion

        #region "病房"
        // Assigns whatever array was stored; its length is not checked against the initial four
        // entries.
        Player.BingfangState = PlayerPrefsX.GetIntArray("save" + SaveIndex + "BingfangState");
        #endregion

        #region "医院"
        Player.WeizhiliaoNum = PlayerPrefs.GetInt("save" + SaveIndex + "WeizhiliaoNum");
        #endregion

        #endregion


        #region "World"

        // Replaces the year/month array; WorldTimeGo and the year checks then read indexes 0 and 1
        // of this new array.
        World.Time = PlayerPrefsX.GetIntArray("save" + SaveIndex + "WorldTime");
        #endregion

        #region "Yiyuan"

        // Each list is rebuilt from its stored array on its own, so the lengths match only if they
        // matched when saved.
        Yiyuan.Name = new List<string>(PlayerPrefsX.GetStringArray("save" + SaveIndex + "Yiyuan-Name"));          //名称
        Yiyuan.IconId = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "Yiyuan-IconId"));              //图标id
        Yiyuan.ZhiliaoState = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "Yiyuan-ZhiliaoState"));//治疗状态
        Yiyuan.ZhiliaoType = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "Yiyuan-ZhiliaoType"));//治疗方式 0=药物
        Yiyuan.YongyaoTime = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "Yiyuan-YongyaoTime"));//用药时间
        Yiyuan.Ehua = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "Yiyuan-Ehua"));//饿化程度
        Yiyuan.Progress = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "Yiyuan-Progress"));
        Yiyuan.Auto = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "Yiyuan-Auto"));
        Yiyuan.JiesuoState = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "Yiyuan-JiesuoState"));    //   医院是否解锁状态 -1=未解锁,1=解锁

        #endregion

        #region "News"

        // Rebuilds the News lists the same way: one stored array per list.
        News.Info = new List<string>(PlayerPrefsX.GetStringArray("save" + SaveIndex + "News_Info"));//消息[内容]
        News.State = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "News_State"));//状态[是否开始]
        News.EffectType = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "News_EffectType"));
        News.Effect = new List<int>(PlayerPrefsX.GetIntArray("save" + SaveIndex + "News_Effect"));
        News.CreateTime = new List<string>(PlayerPrefsX.GetStringArray("save" + SaveIndex + "News_CreateTime"));//创建日期
        News.EffectiveTime = new List<float>(PlayerPrefsX.GetFloatArray("save" + SaveIndex + "News_EffectiveTime"));
        #endregion
    }
    #endregion


    //初始化系统数值
    #region "初始化系统数值"

    public static void InitData()
    {

        #region "Player"

        // Resets every shared value to new-game defaults. Start values for money, gems, award
        // timer, share count and supplies come from GameDefine; the rest are written here.
        Player.FirstEnter = 0;
        Player.Name = "点点医院";
        Player.Money = GameDefine.startMoney;
        Player.AllMoney = 0;
        Player.EarnMoney = 0;
        Player.MonthMoney = 0;
        Player.LastYearMoney = 0;
        Player.YearMoney = 0;
        Player.Gem = GameDefine.startGem;
        Player.AllGem = 0;

        Player.AwardLeftTime = GameDefine.awardTime;
        Player.ADAward_Time = "";
        Player.ADAward_TimeRecord = "";
        Player.ADAward_Count = 0;
        Player.ShareAwardLeft = GameDefine.shareAwardTimes;

        // Copies GameConfig.Goal.InitGoal into a new list, so later changes to Player.Goal do not
        // touch the config source.
        Player.Goal = new List<int>(GameConfig.Goal.InitGoal);
        Player.ChouLeftTime = 300;
        Player.GuideTipIndex = 0;
        Player.AllDone = 0;
        Player.LeaveGame_Time = "";
        Player.GetFocusAward = 0;
        Player.ViewADCount = 0;
        Player.Feisheng_Time = -1;
        Player.Max_ZhiyuTime = 0;
        Player.Wuzi = GameDefine.startWuzi;
        #region "城市"
        Player.ZhiyuNum = 0;
        Player.ZhiyuNum_Texiao = 0;
        Player.SiwangNum = 0;
        Player.YisiNum = 0;
        // A new game starts with 2 confirmed cases, 2 cumulative cases and, further down,
        // WeizhiliaoNum = 2.
        Player.QuezhenNum = 2;
        Player.QuezhenAllNum = 2;
        #endregion

        #region "消息"
        Player.JianchaLevel = 0;
        Player.ZhiliaoLevel = 0;
        Player.Texiao = 0;
        Player.TexiaoLevel = 0;
        Player.TexiaoProgress = 0;
        Player.CurZhiyuNum = 0;
        Player.CurSiwangNum = 0;
        Player.CurQuezhenNum = 0;
        Player.Jiancha = 0;
        Player.Click1Level = 0;
        Player.Click2Level = 0;
        Player.Click2LeftTime = 0;
        #endregion

        #region "病房"
        Player.BingfangState = new int[] { 1, 0, 0, 0 };
        #endregion

        #region "医院"
        Player.WeizhiliaoNum = 2;
        #endregion

        #endregion




        #region "World"
        // Resets to year 1, month 1, regardless of GameDefine.worldStartTime.
        World.Time = new int[] { 1,1};
        #endregion




        #region "Yiyuan"

        // Yiyuan is left empty here. When called from NewSave, InitOther(true) runs next and calls
        // GameLogic.InitYiyuan.
        Yiyuan.Name = new List<string>();          //名称
        Yiyuan.IconId = new List<int>();              //图标id
        Yiyuan.ZhiliaoState = new List<int>();//治疗状态 -1=未解锁,0=治疗中,1=治疗好
        Yiyuan.ZhiliaoType = new List<int>();//治疗方式 0=药物治疗
        Yiyuan.YongyaoTime = new List<int>();//用药时间
        Yiyuan.Ehua = new List<int>();//饿化程度
        Yiyuan.Progress = new List<int>(); //进度
        Yiyuan.Auto = new List<int>(); //是否自动治疗 0=关闭,1=打开
        Yiyuan.JiesuoState = new List<int>();    //   医院是否解锁状态 -1=未解锁,1=解锁

        #endregion

        #region "News"

        News.Info = new List<string>();//消息[内容]
        News.State = new List<int>();//消息[状态]
        News.EffectType = new List<int>();//消息[效果类型]
        News.Effect = new List<int>();//消息[效果数值]
        News.CreateTime = new List<string>();//消息[创建日期]
        News.EffectiveTime = new List<float>();//消息[生效时间]


        #endregion 
    }
    #endregion

    //初始化系统其他数值（一般需要程序运时运行脚本的数据初始化）
    #region "初始化系统其他数值"

    public static void InitOther(bool first)
    {
        // Only the first-time path calls the two init methods. InitOther(false) does nothing.
        if(first == true)
        {
            GameLogic.InitYiyuan();
            Settings.InitShare();

        }
    }
    #endregion

    //启用脚本时
    #region "启用脚本时"
    // Use this for initialization
    void Start()
    {
        // Reads the active slot first, because Load, Save and the "SaveIndex-" flag all depend on
        // it.
        SaveIndex = PlayerPrefs.GetString("SaveIndex");

        // The global "DearPlayer" flag marks that the game has run before on this device. Without
        // it, a fresh save is always created.
        if (PlayerPrefs.GetString("DearPlayer") == "yes")
        {
            // Only the exact value "no" forces a new save for this slot. Any other value,
            // including an unset one, leads to Load.
            if(PlayerPrefs.GetString("SaveIndex-"+SaveIndex) == "no")
            {
                NewSave();
                return;
            }
            else
            {
                // InitOther(false) does nothing, so the loaded data is used as stored before
                // Repair runs.
                Load();
                InitOther(false);
                Repair();//修正之前版本的数据

                return;
            }
        }
        else
        {
            // The flag is set after NewSave, so "DearPlayer" is only marked once the first save
            // has been written.
            NewSave();
            PlayerPrefs.SetString("DearPlayer", "yes");
        }
    }

    #region "创建新存档"

    void NewSave()
    {
        // InitData must come before InitOther(true) so that the hospital setup starts from empty
        // lists. Save runs last so the stored slot holds the initialized data.
        InitData();
        InitOther(true);
        // Marks this slot as existing, so the next Start takes the Load path for it.
        PlayerPrefs.SetString("SaveIndex-" + SaveIndex , "yes");
        Save();
    }
    #endregion 
    #endregion

    //游戏暂停时
    #region "游戏暂停时"

    void OnApplicationPause(bool paused)
    {
        // Only the pause event (paused == true) writes anything. The global leave time is written
        // first, then the whole slot is saved.
        if (paused)
        {
            SetLeaveGameTime();

            Save();
            
        }
    }
    #endregion

    //修正老版本数据
    void Repair()
    {

    }


}

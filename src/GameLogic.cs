/*
 * Runs the hospital simulation and its main screen. While TimeGo is set, Update gathers real time.
 * Each perWorldTime interval advances world time and calls Going, which moves every bed forward
 * through CheckYiyuan, refreshes the UI, and checks bed progress and the end of the game. The
 * player's click handlers (unlocking, medicine, special medicine, automation) change the same
 * GameData lists, which are indexed by global bed number, and then call RefreshMainUI. Start
 * assigns the static GameUI and Game transforms and loads Icons, so the static helpers need Start
 * to have run first. Coroutines poll the server for a news count and for the ad-button flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameLogic : MonoBehaviour{

    /// <summary>
    /// Gate checked by Update: while false, no timer advances and the world is frozen. Windows
    /// toggle it through WorldTimePause and WorldTimeContinue.
    /// </summary>
    public static bool TimeGo = false;

    public static int OpenUICount = 0;
    public static bool IsGetBigMoney = false;
   
    public static int Ani_SkillMsg = 0;
    public static int Ani_Msg = 0;

    /// <summary>
    /// Assigned in Start. Static helpers such as RefreshInformation, CheckGoal and ShowBtns call
    /// Find on GameUI, so they depend on Start having run.
    /// </summary>
    public static Transform GameUI;
    public static Transform Game;
    public static Transform World;
    
    public Transform UICamera;

    /// <summary>
    /// Filled by LoadIcons in the order of GameConfig.Icon.iconPath. Patient IconId values,
    /// GameDefine.YaoIcons entries and goal icons are all indexes into this list.
    /// </summary>
    public static List<Sprite> Icons;

    private Transform Jiancha;
    private Transform Bingfang;

    /// <summary>
    /// Counts toward GameDefine.perWorldTime; Update runs one world tick each time it gets there.
    /// </summary>
    private float timekeeping = 0;
    /// <summary>
    /// Counts toward perWorldTime_Special, the shorter cycle that advances examination progress in
    /// Update.
    /// </summary>
    private float timekeeping_special = 0;
    /// <summary>
    /// Cooldown counter for the manual donation button. InitVariable starts it at the full cooldown
    /// so the first click is accepted.
    /// </summary>
    private float timekeeping_clickgetmoney = 0;
    /// <summary>
    /// Triggers GetServerData and CheckADState each time it reaches 60 seconds.
    /// </summary>
    private float timekeeping_getserverdata = 0;

    /// <summary>
    /// CurBingfang is the ward whose beds are instantiated on screen. Curchuang is the global index
    /// of the selected bed, which Zhiliao, Texiao and ToAuto act on. Static fields keep their
    /// values across scene loads, so InitVariable resets both.
    /// </summary>
    private static int CurBingfang = 0;
    private static int Curchuang = 0;

    /// <summary>
    /// ShowADBtn starts true and is overwritten only by a successful SendGet_AD reply. ShowBtns
    /// reads it when deciding on the reward button.
    /// </summary>
    static bool NeedGetADState = false;
    private static bool ShowADBtn = true;

    /// <summary>
    /// Filled by LoadSound with three clips from Resources.
    /// </summary>
    private List<AudioClip> pkFightSound;

    #region 医院

    //初始化医院
    public static void InitYiyuan()
    {
        // Appends one entry per bed to each of nine parallel lists. GameConfig.Yiyuan.Bingfang
        // maps each global bed index to its ward. All lists grow in step and share one index, so
        // the method expects them to start empty. IconId -1 marks an empty bed and ZhiliaoType -1
        // marks a patient who needs no medicine.
        for (int i = 0; i < GameConfig.Yiyuan.Bingfang.Length; i++)
        {
            GameData.Yiyuan.Name.Add("");
            GameData.Yiyuan.IconId.Add(-1);
            GameData.Yiyuan.ZhiliaoState.Add(0);
            GameData.Yiyuan.ZhiliaoType.Add(-1);
            GameData.Yiyuan.YongyaoTime.Add(0);
            GameData.Yiyuan.Ehua.Add(0);
            GameData.Yiyuan.Progress.Add(0);
            GameData.Yiyuan.Auto.Add(0);
            GameData.Yiyuan.JiesuoState.Add(0);
        }

        // Ward 0 opens with its free beds, then the first day's suspected cases are added.
        JiesuoBingfang(0);
        YisiAdd();
    }

    /// <summary>
    /// Marks the ward unlocked and unlocks only its beds whose GameConfig.Yiyuan.Jiesuo cost is 0;
    /// priced beds stay locked until bought. CheckGoal follows because type-3 goals watch
    /// BingfangState.
    /// </summary>
    public static void JiesuoBingfang(int Index)  {
        GameData.Player.BingfangState[Index] = 1;

        for (int i = 0; i < GameData.Yiyuan.JiesuoState.Count; i++)
        {
            if(GameConfig.Yiyuan.Bingfang[i] == Index && GameConfig.Yiyuan.Jiesuo[i] == 0)
            {
                GameData.Yiyuan.JiesuoState[i] = 1;
            }
        }

        CheckGoal();
    }

    /// <summary>
    /// Returns true when the ward is already open or has just been bought, and false with a tip
    /// otherwise. Checks run in order: invalid ID, already open, previous ward still locked,
    /// previous ward with any locked bed, then money. For example, buying ward index 2 needs ward 1
    /// open and every bed whose Bingfang value is 1 unlocked.
    /// </summary>
    public bool Click_JiesuoBingfang(GameObject obj)
    {
        int index = obj.GetComponent<OptionData>().ID;
        if(index <= -1)
        {
            return false;
        }

        if(GameData.Player.BingfangState[index] == 1)
        {
            return true;
        }

        if (index > 0 && GameData.Player.BingfangState[index - 1] == 0)
        {
            GameTip.SystemTip("请先解锁前面的病房");
            return false;
        }

        //新病房解锁唯一条件（2019.9.26调整）
        bool can = true;
        if (index > 0)
        {
            for (int i = 0; i < GameData.Yiyuan.JiesuoState.Count; i++)
            {
                if (GameConfig.Yiyuan.Bingfang[i] == index - 1 && GameData.Yiyuan.JiesuoState[i] == 0)
                {
                    can = false;
                    break;
                }
            }
        }

        if (!can)
        {
            // index is printed unchanged because the previous ward's displayed number is (index -
            // 1) + 1. Buying ward index 2 names ward 2, which is index 1.
            GameTip.SystemTip(string.Format("请先解锁{0}号病房的全部病床", index));
            return false;
        }

        int cost = GameConfig.Yiyuan.Bingfangjiesuo[index];
        if (GameData.Player.Money < cost)
        {
            GameTip.SystemTip(string.Format("资金不足{0}，无法解锁新的病房", cost));
            return false;
        }

        // SetMoney takes a signed change, so a negative cost deducts it before the unlock is
        // applied.
        GameData.SetMoney(-cost);
        JiesuoBingfang(index);
        GameTip.SystemMsg("新的病房已解锁");
        RefreshMainUI();

        return true;
    }
    
    /// <summary>
    /// Performs no checks of its own; Click_JiesuoBingchuang validates order and money first.
    /// </summary>
    public static void JiesuoBingchuang(int Index)
    {
        GameData.Yiyuan.JiesuoState[Index] = 1;
    }

    /// <summary>
    /// Also serves as the gate for SelectBingchuang: it returns true at once for an unlocked bed,
    /// so selecting such a bed costs nothing. Beds must be bought in global index order, and the
    /// index - 1 check crosses ward boundaries. For example, bed index 8 requires bed 7 to be
    /// unlocked.
    /// </summary>
    public bool Click_JiesuoBingchuang(GameObject obj)
    {
        int index = obj.GetComponent<OptionData>().ID;
        if (index <= -1)
        {
            return false;
        }

        if (GameData.Yiyuan.JiesuoState[index] == 1)
        {
            return true;
        }

        if(index>0 && GameData.Yiyuan.JiesuoState[index-1] == 0)
        {
            GameTip.SystemTip("请先解锁前面的病床");
            return false;
        }

        int cost = GameConfig.Yiyuan.Jiesuo[index];
        if (GameData.Player.Money < cost)
        {
            GameTip.SystemTip(string.Format("资金不足{0}，无法解锁该病床", cost));
            return false;
        }

        GameData.SetMoney(-cost);
        JiesuoBingchuang(index);
        GameTip.SystemMsg("病床已解锁");        
        RefreshMainUI();

        return true;
    }

    //获取昨日疑似病例
    public static int GetYisiNum(int day)
    {
        int num = 0;

        if (day >= 0 && day < GameDefine.Bingren.Length)
        {
            num = GameDefine.Bingren[day];
        }

        return num;
    }

    //今日新增疑似病例
    public static int YisiAdd()
    {

        // Called once from InitYiyuan and then from each NewDay, adding that day's table entry to
        // the suspected pool.
        int num = GetYisiNum(GameData.World.Time[0]-1);

        GameData.Player.YisiNum += num;
        
        return num;
    }

    //确诊
    public static void QuezhenAdd()
    {
        GameData.Player.CurQuezhenNum++;//当日+1
        GameData.Player.QuezhenNum++;//总共+1
        GameData.Player.QuezhenAllNum++;
        GameData.Player.WeizhiliaoNum++;

        GameData.Player.YisiNum--;
    }

    //治愈
    public static void ZhiyuAdd()
    {
        GameData.Player.CurZhiyuNum++;//当日+1
        GameData.Player.ZhiyuNum++;//总共+1

        GameData.Player.QuezhenNum--;

        GameData.SetGem(GameDefine.ZhiyuGem);

        CheckGoal();
    }

    /// <summary>
    /// chuang is a global bed index. The message shows ward Bingfang + 1 and bed chuang - ward * 8
    /// + 1; for example, chuang 11 in ward 1 is reported as ward 2, bed 4. The name is read here,
    /// so callers must call this before ZhiliaoEnd clears it.
    /// </summary>
    public static void SiwangAdd(int chuang)
    {
        //当天上升                               
        GameData.Player.CurSiwangNum++;//当日+1
        GameData.Player.SiwangNum++;//总共+1

        GameData.Player.QuezhenNum--;

        GameTip.SystemTip(string.Format("{0}号病房{1}号病床【{2}】因病情恶化，不幸逝世。", GameConfig.Yiyuan.Bingfang[chuang] + 1, chuang - GameConfig.Yiyuan.Bingfang[chuang] * 8 + 1, GameData.Yiyuan.Name[chuang]));
    }

    //医院每日状态更新
    public static void CheckYiyuan()
    {
        GameData.Player.TexiaoProgress += GameConfig.Yiyuan.Texiao[GameData.Player.TexiaoLevel];
        if (GameData.Player.TexiaoProgress >= GameDefine.TexiaoMaxProgress)
        {
            GameData.Player.Texiao++;
            GameData.Player.TexiaoProgress = 0;

            GameTip.SystemMsg_Special("新的特效药生产成功");
        }

        // Each bed follows a state machine. An empty bed takes a queued patient if it is unlocked.
        // A worsening patient is either auto-treated or loses EhuaSudu progress and dies at 0 or
        // below. A patient waiting for medicine is auto-treated or counts YongyaoTime down, and
        // starts worsening at 0. Otherwise the patient gains progress, is cured at the maximum, or
        // has a medicine requested at the next threshold.
        for (int i = 0; i < GameData.Yiyuan.ZhiliaoState.Count; i++)
        {
            if (GameData.Yiyuan.IconId[i] == -1)
            {//病床为空
                // Each empty bed takes at most one queued patient per tick, and locked beds stay
                // empty however long the queue grows.
                if (GameData.Yiyuan.JiesuoState[i] == 1 && GameData.Player.WeizhiliaoNum > 0){
                    CreateBingren(i);
                    GameData.Player.WeizhiliaoNum--;
                }
                continue;
            }

            if(GameData.Yiyuan.Ehua[i] == 1)
            {
                // Automatic treatment spends one Wuzi per call through Zhiliao_. With Wuzi at 0 an
                // automated bed falls back to the manual path and can worsen.
                if(GameData.Yiyuan.Auto[i] == 1 && GameData.Player.Wuzi > 0)
                {//自动化治疗
                    Zhiliao_(1, i);
                }
                else
                {
                    // Worsening removes progress outright each tick. For example, with progress 30
                    // and EhuaSudu 40 the value becomes -10 and the patient dies this tick.
                    GameData.Yiyuan.Progress[i] -= GameDefine.EhuaSudu;//恶化是瞬间伤害
                    if(GameData.Yiyuan.Progress[i] <= 0)
                    {//病人死亡
                        SiwangAdd(i);  
                        // SiwangAdd goes first so its message can still read the patient's name
                        // before ZhiliaoEnd blanks the slot.
                        ZhiliaoEnd(i);                      
                    }
                }                     
            }else
            {//病情正常
                if (GameData.Yiyuan.ZhiliaoType[i] > -1)
                {
                    if (GameData.Yiyuan.Auto[i] == 1 && GameData.Player.Wuzi > 0)
                    {//自动化治疗
                        Zhiliao_(1, i);
                    }
                    else
                    {//需要用药
                        // YongyaoTime was set to GameDefine.YongyaoTime when the medicine was
                        // requested, so that many ticks without treatment trigger worsening.
                        GameData.Yiyuan.YongyaoTime[i]--; //不用药-1

                        if (GameData.Yiyuan.YongyaoTime[i] <= 0)
                        {//恶化
                            GameData.Yiyuan.Ehua[i] = 1;

                            GameTip.SystemTip(string.Format("{0}号病房{1}号病床病人没有及时用药，病情开始恶化，请尽快用药", GameConfig.Yiyuan.Bingfang[i] + 1, i - GameConfig.Yiyuan.Bingfang[i] * 8 + 1));
                        }
                    }
                }
                else
                {//不需要用药
                    // Progress grows only while no medicine is pending; the player's ZhiliaoLevel
                    // chooses the rate from GameConfig.
                    GameData.Yiyuan.Progress[i] += GameConfig.Yiyuan.Zhiliao[GameData.Player.ZhiliaoLevel];

                    if (GameData.Yiyuan.Progress[i] >= GameDefine.ZhiliaoMaxProgress)
                    {//恢复完成
                        Zhiyu(i);
                    }
                    else
                    {
                        int cur = GameData.Yiyuan.ZhiliaoState[i];
                        // ZhiliaoState counts how many thresholds in ZhiliaoStateProgress have
                        // been passed, and each threshold requests one medicine. Once every
                        // threshold is passed, recovery runs to the end without further requests.
                        // For example, with thresholds {30, 60}, reaching 30 sets state 1 and
                        // requests medicine; 60 triggers the next request.
                        if (cur < GameDefine.ZhiliaoStateProgress.Length && GameData.Yiyuan.Progress[i] >= GameDefine.ZhiliaoStateProgress[cur])
                        {
                            GameData.Yiyuan.ZhiliaoState[i]++;//进度条达到要求，需要用药
                            // The integer Random.Range excludes its upper bound, giving types 0 to
                            // MaxZhiliaoType - 1. These must match the medicine buttons'
                            // OptionData IDs and the indexes into YaoIcons.
                            GameData.Yiyuan.ZhiliaoType[i] = Random.Range(0, GameDefine.MaxZhiliaoType);//随机出需要的药物
                            GameData.Yiyuan.YongyaoTime[i] = GameDefine.YongyaoTime;
                        }
                    }                    
                }
            }            
        }
        
    }

    //治疗
    public void Zhiliao(GameObject obj)
    {
        // Handler for a medicine button on the selected bed. Checks run in order: an occupied bed,
        // stock of Wuzi, a pending request, and a button ID equal to the requested type.
        if(GameData.Yiyuan.IconId[Curchuang] < 0)
        {
            GameTip.SystemMsg("该床位没有病人");
            return;
        }
        if(GameData.Player.Wuzi <= 0)
        {
            GameTip.SystemMsg("医疗物资不足，无法用药");
            return;
        }
        if(GameData.Yiyuan.ZhiliaoType[Curchuang] == -1)
        {
            GameTip.SystemMsg("该病人此时无需用药");
            return;
        }
        if(obj.GetComponent<OptionData>().ID != GameData.Yiyuan.ZhiliaoType[Curchuang])
        {
            GameTip.SystemMsg("请选择正确的药");
            return;
        }

        // Manual treatment (auto = 0) also plays the treatment effect on the bed.
        Zhiliao_(0, Curchuang);

        //随机治愈
        if (GameData.Player.ZhiyuNum >= GameDefine.ZhiliaoToZhiyu_Condition && Random.Range(0f, GameDefine.ZhiliaoToZhiyu_Prob[0]) < GameDefine.ZhiliaoToZhiyu_Prob[1])
        {
            // After enough cures, a chance of ZhiliaoToZhiyu_Prob[1] out of ZhiliaoToZhiyu_Prob[0]
            // cures the patient at once. The name is captured first because Zhiyu clears the slot.
            string name1 = GameData.Yiyuan.Name[Curchuang];
            Zhiyu(Curchuang);
            GameTip.SystemTip(string.Format("病人{0}恢复迅速，直接痊愈了。", name1));//提示信息
        }

        RefreshMainUI();

        //完成第5个引导
        GuideTip.CloseGuideTip(5);
    }

    //治疗特效
    public void ZhiliaoEffect(int chuang)
    {
        // The effect only plays when the bed belongs to the displayed ward, because InitBingfang
        // instantiates bed objects for that ward alone. The hidden ty_treat template under the bed
        // is cloned, played, and removed after 2 seconds by its Destroy component.
        if(chuang<0 || chuang >= GameConfig.Yiyuan.Bingfang.Length)
        {
            return;
        }
        if(GameConfig.Yiyuan.Bingfang[chuang] != CurBingfang)
        {
            return;
        }

        Transform temp = Instantiate(Bingfang.Find("bingchuang/" + chuang + "/ty_treat"));
        temp.SetParent(Bingfang.Find("bingchuang/" + chuang), false);
        temp.gameObject.SetActive(true);
        temp.Find("fx").GetComponent<ParticleSystem>().Play();

        temp.GetComponent<Destroy>().DestroySelf(2f);
    }

    //治疗结果
    public static void Zhiliao_(int auto,int chuang)
    {
        GameData.Player.Wuzi--;

        GameData.Yiyuan.Ehua[chuang] = 0;
        GameData.Yiyuan.ZhiliaoType[chuang] = -1;

        //只有手动点击治疗才有动效
        if (auto == 0)
        {
            Game.GetComponent<GameLogic>().ZhiliaoEffect(chuang);
        }
       
        RefreshInformation();
    }

    //治愈结果
    static void Zhiyu(int Index)
    {
        if (Index < 0 || Index >= GameConfig.Yiyuan.Bingfang.Length)
        {
            return;
        }

        string name = GameData.Yiyuan.Name[Index];
        ZhiliaoEnd(Index);
        ZhiyuAdd();

        GameTip.SystemMsg_Special("有新的病人治愈出院了！");

        ZhiyuRandomEvent(name);
    }

    //治疗结束
    public static void ZhiliaoEnd(int Index)
    {
        if(Index < 0)
        {
            return;
        }

        GameData.Yiyuan.Name[Index] = "";
        GameData.Yiyuan.IconId[Index] = -1;
        GameData.Yiyuan.ZhiliaoState[Index] = 0;
        GameData.Yiyuan.ZhiliaoType[Index] = -1;
        GameData.Yiyuan.YongyaoTime[Index] = 0;
        GameData.Yiyuan.Ehua[Index] = 0;
        GameData.Yiyuan.Progress[Index] = 0;
    }

    /// <summary>
    /// Special medicine cures the selected patient in any state. ZhiyuNum_Texiao is raised before
    /// Zhiyu because Zhiyu reaches CheckGoal through ZhiyuAdd, and type-1 goals read this counter
    /// there.
    /// </summary>
    public void Texiao()
    {
        if (GameData.Yiyuan.IconId[Curchuang] < 0)
        {
            GameTip.SystemMsg("该床位没有病人");
            return;
        }
        if (GameData.Player.Texiao <= 0)
        {
            GameTip.SystemMsg("特效药不足");
            return;
        }

        GameData.Player.Texiao--;
        GameData.Player.ZhiyuNum_Texiao++;//特效药治疗功标志

        Zhiyu(Curchuang);

        GameData.SetGem(GameDefine.TexiaoRewardGem);
        GameTip.SystemMsg("用药成功，病人已痊愈");        

        RefreshInformation();
        RefreshMainUI();
    }

    //天数结束
    public static void CurDayEnd()
    {
        // Uses the same Bingren index as YisiAdd for the current day. It must run before NewDay
        // clears the Cur counters, or it reports zeros. It stays silent when all three numbers are
        // 0.
        int num = GetYisiNum(GameData.World.Time[0]-1); 
        if(num == 0 && GameData.Player.CurQuezhenNum == 0 && GameData.Player.CurZhiyuNum == 0)
        {
            return;
        }
        GameTip.SystemTip(string.Format("昨日疫情：\n疑似{0}、确诊{1}、治愈{2}", num, GameData.Player.CurQuezhenNum, GameData.Player.CurZhiyuNum)); 
    }

    //新的一天
    public static void NewDay()
    {
        // Adds the new day's suspected cases, then zeroes the per-day counters that CurDayEnd
        // reports.
        YisiAdd();

        GameData.Player.CurQuezhenNum = 0;//重置每日确诊记录
        GameData.Player.CurZhiyuNum = 0;//重置每日治愈记录
        GameData.Player.CurSiwangNum = 0;//重置每日死亡记录
    }

    //获取自动化治疗的费用
    int GetToAutoCost()
    {
        // The price rises with every automated bed across all wards. For example, with base 100,
        // increment 50 and two beds already automated, the next one costs 200.
        int cost = GameDefine.AutoCost;
        int num = 0;//已开启的自动化数量
        for (int i = 0; i < GameData.Yiyuan.Auto.Count; i++) { if (GameData.Yiyuan.Auto[i] == 1) { num++; } }

        return cost + num * GameDefine.AutoCost_Add;
    }

    //开启自动化治疗
    public void ToAuto()
    {
        // Charges GetToAutoCost and automates the selected bed. RefreshBingchuangInfo hides this
        // button on beds already automated.
        int cost = GetToAutoCost();
        if (GameData.Player.Money < cost)
        {
            GameTip.SystemMsg("资金不足");
            return;
        }

        GameData.SetMoney(-cost);
        GameData.Yiyuan.Auto[Curchuang] = 1;
        GameTip.SystemMsg("该床位已开始自动化治疗");     

        RefreshMainUI();
    }

    //购买物资
    public void BuyWuzi()
    {
        // Buys one Wuzi for WuziCostGem gems, refusing when gems fall short.
        if (GameData.Player.Gem < GameDefine.WuziCostGem)
        {
            GameTip.SystemMsg("爱心不足");
            return;
        }

        GameData.SetGem(-GameDefine.WuziCostGem);
        GameData.SetWuzi(1);

        RefreshMainUI();
    }

    //随机出病人
    public static void CreateBingren(int Index)
    {
        // sex is 0 or 1 and chooses both the icon range, whose upper bound is excluded, and the
        // given-name list. The surname comes from a shared list.
        int sex = Random.Range(0,2);
        int IconId = Random.Range(GameDefine.BingrenIcons[sex][0], GameDefine.BingrenIcons[sex][1]);
        string name = GameDefine.BingrenXing[Random.Range(0, GameDefine.BingrenXing.Length)] + GameDefine.BingrenMing[sex][Random.Range(0, GameDefine.BingrenMing[sex].Length)];

        GameData.Yiyuan.Name[Index] = name;
        GameData.Yiyuan.IconId[Index] = IconId;

        //游戏中出现病人，自动解除黑屏
        GameData.Player.FirstEnter = 1;
    }

    //初始化病房界面
    void InitMainUI ()
    {
        foreach (Transform child in Bingfang.Find("tab"))
        {//解锁病房所需金钱赋值
            int id = child.GetComponent<OptionData>().ID;
            if(id > -1)
            {
                if (GameData.Player.BingfangState[id] == 0)
                {
                    child.Find("lock/cost/num").GetComponent<Text>().text = GameConfig.Yiyuan.Bingfangjiesuo[id].ToString();
                }
            }
            
        }

        InitBingfang();

        RefreshMainUI();//刷新医院信息        
        OpenBingfang_(0);//打开第一个病房
        SelectBingchuang_(0);//选择第一个床位
    }

    //初始化病床
    void InitBingfang()
    {
        for (int i = 0; i < GameConfig.Yiyuan.Bingfang.Length; i++)
        {
            if (GameConfig.Yiyuan.Bingfang[i] == CurBingfang)
            {
                Curchuang = i;

                Transform temp = Instantiate(Bingfang.Find("bingchuang/child"));
                temp.SetParent(Bingfang.Find("bingchuang"), false);
                temp.GetComponent<OptionData>().ID = i;
                temp.name = i.ToString();
                temp.gameObject.SetActive(true);

            }
        }        
    }

    //清理病床数据
    void DealWithData()
    {
        // The template carries ID -99 and is kept as the source for future clones; every other bed
        // object is destroyed.
        foreach (Transform child in Bingfang.Find("bingchuang"))
        {
            if(child.GetComponent<OptionData>().ID == -99)
            {
                continue;
            }

            Destroy(child.gameObject);
        }
    }   

    /// <summary>
    /// Worsening outranks a pending medicine, which outranks recovery. An empty bed gives an empty
    /// string.
    /// </summary>
    string GetBingrenState(int Index)
    {
        string reply = "";

        if(GameData.Yiyuan.IconId[Index] > -1)
        {
            if (GameData.Yiyuan.Ehua[Index] == 1)
            {
                reply = "病情恶化，需马上用药";
            }
            else if (GameData.Yiyuan.ZhiliaoType[Index] > -1)
            {
                reply = "需要用药";
            }
            else
            {
                reply = "正在恢复";
            }
        }

        return reply;
    }

    //刷新检查界面
    void RefreshJiancha()
    {
        // Shows examination progress as a percentage with one decimal; for example, Jiancha 45 out
        // of a maximum of 300 displays 15.0%.
        Jiancha.Find("yisi").GetComponent<Text>().text = "疑似病人：" + GameData.Player.YisiNum;
        Jiancha.Find("quezhen").GetComponent<Text>().text = "确诊病人：" + GameData.Player.QuezhenNum;
        Jiancha.Find("txt_jiancha").GetComponent<Text>().text = "正在检查 " + ((float)GameData.Player.Jiancha / GameDefine.JianchaMaxProgress * 100).ToString("f1") + "%";
    }

    //刷新医院界面
    void RefreshMainUI()
    {
        // Updates, in order: the automation price, every bed object of the current ward, the
        // selected-bed panel, the ward tabs, and the special medicine counter and progress.
        int cost = GetToAutoCost();
        Bingfang.Find("info/btn_auto/cost/num").GetComponent<Text>().text = cost.ToString();

        foreach (Transform child in Bingfang.Find("bingchuang"))
        {//刷新当前病房信息
            int id = child.GetComponent<OptionData>().ID;
            if(id > -1)
            {
                bool hasBingren = false;
                bool isAuto = false;
                bool isLocked = false;
                bool needYao = false;
                if (GameData.Yiyuan.IconId[id] > -1)
                {
                    hasBingren = true;
                    child.Find("icon").GetComponent<Image>().sprite = Icons[GameData.Yiyuan.IconId[id]];
                    child.Find("state").GetComponent<Text>().text = GetBingrenState(id);
                    // Bed number inside its ward, assuming each ward's beds start at global index
                    // ward * 8; bed 10 in ward 1 shows as 3.
                    child.Find("index").GetComponent<Text>().text = (id - GameConfig.Yiyuan.Bingfang[id] * 8 + 1).ToString();
                    child.Find("Slider").GetComponent<Slider>().value = (float)GameData.Yiyuan.Progress[id] / GameDefine.ZhiliaoMaxProgress;
                    if (GameData.Yiyuan.ZhiliaoType[id] > -1)
                    {
                        needYao = true;
                        child.Find("yao").GetComponent<Image>().sprite = Icons[GameDefine.YaoIcons[GameData.Yiyuan.ZhiliaoType[id]]];
                    }

                }

                if (GameData.Yiyuan.Auto[id] == 1)
                {
                    isAuto = true;
                }

                if (GameData.Yiyuan.JiesuoState[id] == 0)
                {
                    isLocked = true;
                }

                child.Find("icon").gameObject.SetActive(hasBingren);
                child.Find("state").gameObject.SetActive(hasBingren);
                child.Find("Slider").gameObject.SetActive(hasBingren);
                child.Find("auto").gameObject.SetActive(isAuto);
                child.Find("lock").gameObject.SetActive(isLocked);
                child.Find("yao").gameObject.SetActive(needYao);
            }            
        }

        RefreshBingchuangInfo();//刷新当前病床信息

        //更新其他病房info
        int[] chuang_need_medicine = new int[4];
        for (int i = 0; i < GameData.Yiyuan.ZhiliaoType.Count; i++)
        {
            if (GameData.Yiyuan.ZhiliaoType[i] > -1)
            {
                chuang_need_medicine[GameConfig.Yiyuan.Bingfang[i]] = 1;
            }
        }
       
        foreach (Transform child in Bingfang.Find("tab"))
        {
            int id = child.GetComponent<OptionData>().ID;
            if(id > -1)
            {
                bool isLocked = false;
                bool needYao = false;
                if(GameData.Player.BingfangState[id] == 0)
                {
                    isLocked = true;
                }
                // The tip is shown only for other wards, because beds of the current ward show
                // their own medicine icons.
                if(chuang_need_medicine[id] == 1 && CurBingfang != id)
                {
                    needYao = true;
                }

                child.Find("lock").gameObject.SetActive(isLocked);
                child.Find("tip").gameObject.SetActive(needYao);
            }            
        }

        //特效药数量
        Bingfang.Find("info/btn_texiaoyao/cost/num").GetComponent<Text>().text = "1/" + GameData.Player.Texiao.ToString();
        // Both the counter and the slider are driven from the same fields that CheckYiyuan updates
        // each tick.
        Bingfang.Find("info/btn_texiaoyao/Slider").GetComponent<Slider>().value = (float)GameData.Player.TexiaoProgress / GameDefine.TexiaoMaxProgress;
    }

    //打开病房入口
    public void OpenBingfang(GameObject obj)
    {
        // A locked tab first tries to buy the ward and stops if that fails. The order below
        // matters: OpenBingfang_ sets CurBingfang, which InitBingfang filters on. Old bed objects
        // are removed before new ones are built. The ward's first bed is then selected at global
        // index ward * 8.
        int index = obj.GetComponent<OptionData>().ID;

        if(GameData.Player.BingfangState[index] == 0)
        {
            if (!Click_JiesuoBingfang(obj))
            {
                return;
            }
        }

        OpenBingfang_(index);

        DealWithData();
        InitBingfang();
        SelectBingchuang_(CurBingfang * 8);//选定病床
        RefreshMainUI();
    }

    //打开病房
    void OpenBingfang_(int Index)
    {        
        // Restores the previously active tab to white before CurBingfang changes, then tints the
        // new one.
        Bingfang.Find("tab/" + CurBingfang).GetComponent<Image>().color = new Color(1, 1, 1);//原先病房的tab恢复白色
        CurBingfang = Index;
        Bingfang.Find("tab/" + CurBingfang).GetComponent<Image>().color = new Color(0, 1, 1);//新病房的tab变成亮蓝色
    }

    //选定病床入口
    public void SelectBingchuang(GameObject obj)
    {
        // Clicking a locked bed tries to buy it; the bed is selected only if it is already
        // unlocked or the purchase succeeds.
        if(!Click_JiesuoBingchuang(obj))
        {
            return;
        }

        int index = obj.GetComponent<OptionData>().ID;
        SelectBingchuang_(index);

        //完成第4个引导
        GuideTip.CloseGuideTip(4);
    }

    //选定病床界面
    void SelectBingchuang_(int Index)
    {
        // The previous Curchuang must still have an object under bingchuang; InitBingfang sets it
        // to a bed of the current ward for this reason.
        Bingfang.Find("bingchuang/" + Curchuang + "/chuang").GetComponent<Image>().color = new Color(1, 1, 1);//当前病床恢复色
        Bingfang.Find("bingchuang/" + Curchuang + "/deng").GetComponent<Image>().color = new Color(1, 1, 1);//当前病床的deng恢复色
        Bingfang.Find("bingchuang/" + Curchuang + "/state").GetComponent<Text>().color = new Color(1, 1, 1);//当前病床恢复色
        Curchuang = Index;
        Bingfang.Find("bingchuang/" + Curchuang + "/chuang").GetComponent<Image>().color = new Color(1, 1, 0.69411765f);//选定病床的chuang高亮色
        Bingfang.Find("bingchuang/" + Curchuang + "/deng").GetComponent<Image>().color = new Color(1, 1, 0.69411765f);//选定病床的deng高亮色
        Bingfang.Find("bingchuang/" + Curchuang + "/state").GetComponent<Text>().color = new Color(1, 1, 0.29019607f);//选定病床的state高亮色

        RefreshBingchuangInfo();
    }

    //刷新当前病床信息
    void RefreshBingchuangInfo()
    {
        // The bed number is shown relative to the current ward. The automation button is shown
        // only while the selected bed is not yet automated, empty or not.
        bool showAuto = false;

        if (GameData.Yiyuan.IconId[Curchuang] > -1)
        {
            Bingfang.Find("info/name").GetComponent<Text>().text = (Curchuang - CurBingfang * 8 + 1).ToString() + "号病床：" + GameData.Yiyuan.Name[Curchuang];
            Bingfang.Find("info/jindu").GetComponent<Text>().text = "康复进度：" + ((float)GameData.Yiyuan.Progress[Curchuang] / GameDefine.ZhiliaoMaxProgress * 100).ToString("f1") +"%";
        }
        else
        {
            Bingfang.Find("info/name").GetComponent<Text>().text = (Curchuang - CurBingfang * 8 + 1).ToString() + "号病床";
            Bingfang.Find("info/jindu").GetComponent<Text>().text = "";
        }

        if (GameData.Yiyuan.Auto[Curchuang] != 1)
        {
            showAuto = true;
        }

        Bingfang.Find("info/btn_auto").gameObject.SetActive(showAuto);

    }

    #endregion

    //获取更多资金的提示
    public void GetMoreMoneyTip(int type)
    {
        // Type 0 explains money, 1 explains gems, and 2 offers to buy supplies at WuziCostGem; any
        // other value shows nothing.
        if(type == 0)
        {
            GameTip.SystemTip("通过【收获捐赠】可获得资金");
        }
        else if(type == 1)
        {
            GameTip.SystemTip("通过【治愈病人】和【礼盒】可获得爱心");
        }
        else if(type == 2)
        {
            GameTip.SystemTip_GetWuzi(string.Format("通过【收获物资】可以获得医疗物资，也可以花费{0}爱心购买1个医疗物资，确定要购买吗？", GameDefine.WuziCostGem));
        }
    }
    
    //游戏进度检查
    void CheckChuangProgress()
    {
        // Compares unlocked beds with the count GameDefine.ChuangProgress expects for the current
        // day; later days are clamped to the last entry. Falling short risks a gem loss capped at
        // the player's gems. For example, on day 3 with ChuangProgress[2] at 6 and 5 beds
        // unlocked, the random loss is rolled. The check is skipped once the game is done or gems
        // are 0.
        if(GameData.Player.AllDone == 1)
        {
            return;
        }
        if (GameData.Player.Gem <= 0)
        {//若玩家爱心数量为0，可以不再检测
            return;
        }

        int curday = GameData.World.Time[0];
        if (curday > GameDefine.ChuangProgress.Length)
        {
            curday = GameDefine.ChuangProgress.Length;
        }

        int num = 0;
        for (int i = 0; i < GameData.Yiyuan.JiesuoState.Count; i++)
        {
            if (GameData.Yiyuan.JiesuoState[i] == 1)
            {
                num++;
            }
        }

        if (num >= GameDefine.ChuangProgress[curday-1])
        {
            return;
        }

        //概率通知
        if (Random.Range(0f, GameDefine.ChuangProgressNotFinish_Prob[0]) < GameDefine.ChuangProgressNotFinish_Prob[1])
        {
            int gem = Mathf.Min(GameDefine.ChuangProgressNotFinish_CostGem, GameData.Player.Gem);
            GameData.SetGem(-gem);
            GameTip.SystemTip(string.Format("因大量病人排队等待无法及时治疗，损失了{0}爱心，请解锁更多床位接纳更多病人或加快确诊速度。", gem));
        }

    }

    //全部完成检测
    void CheckAllDone()
    {
        // The game ends once the case table has run out and no suspected or confirmed patients
        // remain; deaths do not block it. It marks AllDone, opens the over window, keeps the best
        // day count in PlayerPrefs and uploads the scores.
        if(GameData.Player.AllDone == 1)
        {
            return;
        }

        if(GameData.World.Time[0] >= GameDefine.Bingren.Length && GameData.Player.YisiNum == 0 && GameData.Player.QuezhenNum == 0)
        {
            GameData.Player.AllDone = 1;
            Game.GetComponent<UI_Over>().OpenWindow();

            if (GameData.World.Time[0] > PlayerPrefs.GetInt("record_normaltime"))
            {
                PlayerPrefs.SetInt("record_normaltime", GameData.World.Time[0]);
            }

            UploadScore();
        }
    }

    //世界检测
    void CheckWorld()
    {
        // Both checks run after the tick's bed updates, so they see this tick's counts.
        CheckChuangProgress();
        CheckAllDone();
    }

    #region 点击收获与爱心
    //点击收获1-人工
    public void ClickGetMoney()
    {
        // The amount is level rate × random factor × cooldown, rounded; for example, rate 10,
        // factor 1.2 and cooldown 5 give 60. Below AutoClickGetMoneyLevel it plays a one-shot
        // animation and shows the cooldown slider. At or above that level it keeps a looping
        // animation and credits through SetMoney_ClickGetMoney, and Update calls it whenever the
        // cooldown is reached.
        if(timekeeping_clickgetmoney < GameDefine.ClickGetMoney_cooldown)
        {
            return;           
        }

        int get = Mathf.RoundToInt(GameConfig.Click1.Money[GameData.Player.Click1Level] * Random.Range(GameDefine.ClickGetMoney_range[0], GameDefine.ClickGetMoney_range[1]) * GameDefine.ClickGetMoney_cooldown);

        if (GameData.Player.Click1Level < GameDefine.AutoClickGetMoneyLevel)
        {
            GameUI.Find("mainUI/function/img_back/btns/btn_getmoney").GetComponent<Animator>().SetTrigger("get");
        }
        else
        {
            GameUI.Find("mainUI/function/img_back/btns/btn_getmoney/wa").gameObject.SetActive(true);
            GameUI.Find("mainUI/function/img_back/btns/btn_getmoney/wa").GetComponent<Animator>().SetBool("auto", true);

        }


        // A chance of ClickGetMoney_GemProb[1] out of ClickGetMoney_GemProb[0] adds a fixed gem
        // bonus.
        if (Random.Range(0f, GameDefine.ClickGetMoney_GemProb[0]) < GameDefine.ClickGetMoney_GemProb[1])
        {//概率获得爱心
            GameData.SetGem(GameDefine.ClickGetMoney_Gem);
            GameTip.SystemTip(string.Format("收获捐赠时额外获得了{0}爱心", GameDefine.ClickGetMoney_Gem));
        }

        // Update counts this back up to the cooldown, at which point the next click is accepted.
        timekeeping_clickgetmoney = 0f;//计时归零

        if (GameData.Player.Click1Level < GameDefine.AutoClickGetMoneyLevel)
        {
            GameUI.Find("mainUI/function/img_back/btns/btn_getmoney/Slider").gameObject.SetActive(true);
            // ClickGetMoneyAniOver hides the slider once the cooldown has elapsed.
            Invoke("ClickGetMoneyAniOver", GameDefine.ClickGetMoney_cooldown);

            //播放了本方法中所有对应动效及计时后，再添加资金（此处谨记，解决闪烁问题）
            GameData.SetMoney(get);
        }
        else
        {
            GameData.SetMoney_ClickGetMoney(get);
        }

        GuideTip.CloseGuideTip(0);
    }

    void ClickGetMoneyAniOver()
    {
        GameUI.Find("mainUI/function/img_back/btns/btn_getmoney/Slider").gameObject.SetActive(false);
    }

    //点击收获2-物资
    public void ClickGetMoney2()
    {
        // Blocked while Click2LeftTime is positive. The amount is truncated by the cast, unlike
        // the rounding in ClickGetMoney. Click2LeftTime is set to the cooldown, and
        // CheckClickGetMoney then takes one off at once. For example, cooldown 5 leaves 4, and
        // each world tick takes one more.
        if (GameData.Player.Click2LeftTime > 0)
        {
            return;
        }

        int get = (int)(GameConfig.Click2.Money[GameData.Player.Click2Level] * Random.Range(GameDefine.ClickGetMoney2_range[0], GameDefine.ClickGetMoney2_range[1]) * GameDefine.ClickGetMoney2_cooldown);

        GameUI.Find("mainUI/function/img_back/btns/btn_getmoney2").GetComponent<Animator>().SetTrigger("get");

        GameData.SetMoney(get);
        GameData.SetWuzi(GameConfig.Click2.Wuzi[GameData.Player.Click2Level]);
        GameData.Player.Click2LeftTime = GameDefine.ClickGetMoney2_cooldown;

        RefreshInformation();

        CheckClickGetMoney();

        //完成引导2-1，打开系统通知
        GuideTip.CloseGuideTip(1);
    }
    /// <summary>
    /// Called every world tick from Going and once right after a supplies harvest. At 0 or below it
    /// hides the slider and, at the auto level, harvests again. ClickGetMoney2 then resets the
    /// timer above 0, so the nested call ends after one pass. Below the auto level the counter
    /// keeps falling while idle, and the &gt; 0 test in ClickGetMoney2 still lets the next click
    /// through.
    /// </summary>
    private void CheckClickGetMoney()
    {
        GameData.Player.Click2LeftTime--;
        if (GameData.Player.Click2LeftTime <= 0)
        {
            GameUI.Find("mainUI/function/img_back/btns/btn_getmoney2/Slider").gameObject.SetActive(false);

            //自动收货
            if (GameData.Player.Click2Level >= GameDefine.AutoClick2GetMoneyLevel)
            {
                ClickGetMoney2();
            }
        }
        else
        {
            GameUI.Find("mainUI/function/img_back/btns/btn_getmoney2/Slider").GetComponent<Slider>().value = (float)GameData.Player.Click2LeftTime / GameDefine.ClickGetMoney2_cooldown;

            GameUI.Find("mainUI/function/img_back/btns/btn_getmoney2/Slider").gameObject.SetActive(true);

            RefreshInformation();
        }

    }
    #endregion

    //检测奖杯
    public static void CheckGoal()
    {
        bool have = false;

        for (int i = 0; i < GameData.Player.Goal.Count; i++)
        {
            if(GameData.Player.Goal[i] == 0)
            {
                int type = GameConfig.Goal.Type[i];

                if(type == 0)
                {
                    if(GameData.Player.ZhiyuNum >= GameConfig.Goal.Param[i])
                    {
                        GameData.Player.Goal[i] = (int)Goal_State.keyi;
                    }
                }
                else if(type == 1)
                {
                    if (GameData.Player.ZhiyuNum_Texiao >= GameConfig.Goal.Param[i])
                    {
                        GameData.Player.Goal[i] = (int)Goal_State.keyi;
                    }
                }
                else if(type == 2)
                {
                    if (GameData.World.Time[0] >= GameDefine.Bingren.Length && GameData.Player.YisiNum == 0 && GameData.Player.QuezhenNum == 0 && GameData.Player.SiwangNum == 0)
                    {
                        GameData.Player.Goal[i] = (int)Goal_State.keyi;

                        // Stores the day the no-death finish was reached and keeps the best in
                        // PlayerPrefs under record_maxtime, which UploadScore sends as its first
                        // score.
                        GameData.Player.Max_ZhiyuTime = GameData.World.Time[0];
                        if (GameData.Player.Max_ZhiyuTime > PlayerPrefs.GetInt("record_maxtime"))
                        {
                            PlayerPrefs.SetInt("record_maxtime", GameData.Player.Max_ZhiyuTime);
                        }

                        // Being static, this reaches the instance through the component on Game to
                        // start the upload coroutine.
                        Game.GetComponent<GameLogic>().UploadScore();
                    }
                }
                else if(type == 3)
                {
                    if(GameData.Player.BingfangState[GameConfig.Goal.Param[i]] == 1)
                    {
                        GameData.Player.Goal[i] = (int)Goal_State.keyi;
                    }
                }
            }

            if(GameData.Player.Goal[i] == (int)Goal_State.keyi)
            {
                have = true;
            }
        }


        GameUI.Find("mainUI/function/img_back/btns/btn_goal/tip").gameObject.SetActive(have);
    }
    #region 随机事件

    //检测随机事件
    void CheckEvent()
    {
        CheckHappeningEvent();
    }
    void CheckHappeningEvent()
    {
    }

    /// <summary>
    /// A chance of ZhiyuAward_Prob[1] out of ZhiyuAward_Prob[0] pays ZhiyuAward_Money times a
    /// random factor, truncated, and names the patient in the message.
    /// </summary>
    static void ZhiyuRandomEvent(string name)
    {
        //事件1-治愈额外资金
        if (Random.Range(0f, GameDefine.ZhiyuAward_Prob[0]) < GameDefine.ZhiyuAward_Prob[1])
        {
            int mcoin = (int)(GameDefine.ZhiyuAward_Money * Random.Range(GameDefine.ZhiyuAward_MoneyRange[0], GameDefine.ZhiyuAward_MoneyRange[1]));

            GameData.SetMoney(mcoin);

            GameTip.SystemTip(string.Format("病人{0}治愈出院后送来{1}资金以示感谢：感谢奋战在一线的医疗工作者，你们辛苦了！",name, mcoin));
        }
    }
    #endregion

    #region 界面刷新
    //刷新信息界面
    public static void RefreshInformation()
    {
        // Static so the static bed and treatment helpers can refresh the top bar; each count is
        // formatted by GameTip.GetPopularMoneyNumber.
        GameUI.Find("information/img_back/money/num").GetComponent<Text>().text = GameTip.GetPopularMoneyNumber(GameData.Player.Money.ToString());
        GameUI.Find("information/img_back/gem/num").GetComponent<Text>().text = GameTip.GetPopularMoneyNumber(GameData.Player.Gem.ToString());
        GameUI.Find("information/img_back/wuzi/num").GetComponent<Text>().text = GameTip.GetPopularMoneyNumber(GameData.Player.Wuzi.ToString());

        GameUI.Find("information/img_back/time/year").GetComponent<Text>().text = string.Format("第{0}天", GameData.World.Time[0].ToString());

        GameUI.Find("information/img_back/time/renshu").GetComponent<Text>().text = string.Format("治愈：{0}    重症：{1}", GameData.Player.ZhiyuNum, GameData.Player.SiwangNum );

        GameUI.Find("information/img_back/img_name/name").GetComponent<Text>().text = GameData.Player.Name;
    }

    //刷新时间进度条
    void RefreshTimeSlider()
    {
        // Maps Time[1] onto the slider as (Time[1] - 1) / 180; for example, Time[1] = 91 fills
        // half of it.
        GameUI.Find("information/img_back/time/Slider").GetComponent<Slider>().value = (GameData.World.Time[1] - 1) / 180f;
    }


    //判断是否显示广告
    public static void ShowBtns()
    {
        // The reward button stays hidden before day showAwardShareBtnTime; after that it follows
        // ShowADBtn.
        if (GameData.World.Time[0] >= GameDefine.showAwardShareBtnTime)
        {
            GameUI.Find("mainUI/btn_award").gameObject.SetActive(ShowADBtn);
        }
        else
        {
            GameUI.Find("mainUI/btn_award").gameObject.SetActive(false);
        }

    }

    #endregion

    #region 检查流程控制相关

    void LastCheck()
    {
    }

    #endregion

    #region 获取和上传服务器数据相关

    void GetServerData()
    {
        // Requests the server's count for ShowServerData; Update calls this every 60 seconds of
        // running time.
        string url = GameDefine.ServerUrl + "/getdata";

        StartCoroutine(SendGet_Rank(url));

    }

    IEnumerator SendGet_Rank(string _url)
    {
        WWW getData = new WWW(_url);
        // Yielding the WWW object suspends the coroutine until the request finishes. Errors are
        // only logged, and the reply text goes to ShowServerData.
        yield return getData;
        if (getData.error != null)
        {
            Debug.Log(getData.error);
        }
        else
        {
            Debug.Log(getData.text);
            ShowServerData(getData.text);
        }
        getData.Dispose();
    }

    void ShowServerData(string data)
    {
        int num = 0;
        if (!int.TryParse(data, out num))
        {
            return;
        }

        if (GameData.Player.AllDone == 1)
        {
            return;
        }

        //若时间在第5天前，不显示条目
        if (num < 10 || GameData.World.Time[0] < 5)
        {
            return;
        }

        if (num <= PlayerPrefs.GetInt("finish_player_count"))
        {
            return;
        }
        PlayerPrefs.SetInt("finish_player_count", num);

        // The news line replaces the usual tip, and ReShowMainUITips swaps them back after 15.5
        // seconds.
        GameUI.Find("mainUI/tips/tip").gameObject.SetActive(false);
        GameUI.Find("mainUI/tips/news").GetComponent<Text>().text = string.Format("目前已有{0}家医院（玩家）渡过疫情，请继续加油！", num);

        GameUI.Find("mainUI/tips/news").gameObject.SetActive(true);

        //等滚动结束，恢复
        Invoke("ReShowMainUITips", 15.5f);
    }
    
    void ReShowMainUITips()
    {
        GameUI.Find("mainUI/tips/tip").gameObject.SetActive(true);
        GameUI.Find("mainUI/tips/news").gameObject.SetActive(false);
    }

    public void UploadScore()
    {
        // The device ID and four PlayerPrefs records form the URL path. PlayerPrefs.GetInt returns
        // 0 for any record not yet written.
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        int score1 = PlayerPrefs.GetInt("record_maxtime");
        int score2 = PlayerPrefs.GetInt("record_maxmoney");
        int score3 = PlayerPrefs.GetInt("record_maxgem");
        int score4 = PlayerPrefs.GetInt("record_normaltime");

        string url = GameDefine.ServerUrl + string.Format("/testdb/{0}/{1}/{2}/{3}/{4}", deviceId, score1, score2, score3, score4);

        StartCoroutine(SendGet_Score(url));
    }

    IEnumerator SendGet_Score(string _url)
    {
        // Like SendGet_Rank, but the reply is only logged.
        WWW getData = new WWW(_url);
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

    #endregion

    #region 广告或分享类相关

    //判断是否应该获取广告状态
    bool IsAdTime()
    {
        // Returns true when today is on or after the date in GameDefine.ShowADTime (year, month,
        // day). For example, with {Y, 3, 10}: April of year Y gives true, and March 9 gives false.
        bool should = false;
        if (System.DateTime.Now.Year > GameDefine.ShowADTime[0])
        {
            should = true;
        }
        else
        {
            if (System.DateTime.Now.Year == GameDefine.ShowADTime[0])
            {
                if (System.DateTime.Now.Month > GameDefine.ShowADTime[1])
                {
                    should = true;
                }
            }

            if (System.DateTime.Now.Year == GameDefine.ShowADTime[0])
            {
                if (System.DateTime.Now.Month == GameDefine.ShowADTime[1])
                {
                    if (System.DateTime.Now.Day >= GameDefine.ShowADTime[2])
                    {
                        should = true;
                    }
                }
            }
        }

        return should;
    }

    //获取广告状态(show and others)
    void GetServerData_AD()
    {
        string url = GameDefine.ServerUrl + "/getdata_ad";

        StartCoroutine(SendGet_AD(url));

    }

    IEnumerator SendGet_AD(string _url)
    {
        WWW getData = new WWW(_url);
        // Only the exact reply show enables the button; any other text disables it, and a request
        // error leaves ShowADBtn as it was.
        yield return getData;
        if (getData.error != null)
        {
            Debug.Log(getData.error);
        }
        else
        {
            Debug.Log(getData.text);

            if (getData.text == "show")
            {
                ShowADBtn = true;
            }
            else
            {
                ShowADBtn = false;
            }
        }
        getData.Dispose();
    }

    //检查广告展示状态
    void CheckADState()
    {
        // The server is polled only while IsAdTime is false. On or after the configured date
        // ShowADBtn keeps its last value.
        if (!IsAdTime())
        {
            NeedGetADState = true;
        }
        else
        {
            NeedGetADState = false;
        }

        if (NeedGetADState)
        {
            GetServerData_AD();
        }
    }

    #endregion

    //游戏流程
    void Going()
    {
        // Beds are updated first so the refreshes show the new state; CheckClickGetMoney runs each
        // tick to count down the supplies cooldown, and CheckWorld comes last.
        CheckYiyuan();
        CheckClickGetMoney();
        RefreshInformation();
        RefreshTimeSlider();

        RefreshMainUI();

        CheckEvent();

        LastCheck();

        CheckWorld();
    }

    //初始化游戏界面
    void InitUI()
    {
        //新手引导
        CheckFirstEnter();

        RefreshInformation();
        RefreshTimeSlider();
        // InitMainUI needs Bingfang, found in Start, and Icons, loaded by LoadIcons; Start reaches
        // this through Invoke 0.5 seconds later.
        InitMainUI();

        RefreshMainUI();
        ShowBtns();
        CheckGoal();
    }

    //初始游戏变量
    void InitVariable()
    {
        // Called at the top of Start, before GameUI is found; nothing here touches the UI
        // transforms.
        timekeeping = 0;
        timekeeping_special = 0;
        timekeeping_clickgetmoney = GameDefine.ClickGetMoney_cooldown;
        timekeeping_getserverdata = 0;

        CurBingfang = 0;
        Curchuang = 0;

        NeedGetADState = false;
        CheckADState();
    }

    //展示UI保护
    public void ShowUICover(float time)
    {
        // Shows the ui_cover object for the given number of seconds, then hides it through Invoke.
        GameUI.Find("ui_cover").gameObject.SetActive(true);
        Invoke("HideUICover", time);
    }

    //隐藏UI保护
    public void HideUICover()
    {
        GameUI.Find("ui_cover").gameObject.SetActive(false);
    }

    //加载头像图片
    void LoadIcons() {
        // Each path is loaded from Resources as a Texture2D and wrapped in a sprite covering the
        // whole texture with a centred pivot.
        Icons = new List<Sprite>();

        for (int i = 0; i < GameConfig.Icon.iconPath.Length; i++)
        {
            Texture2D texture = (Texture2D)Resources.Load(GameConfig.Icon.iconPath[i]);
            Sprite sprite = Sprite.Create(texture, new Rect(new Vector2(0, 0), new Vector2(texture.width, texture.height)), new Vector2(0.5f, 0.5f));

            Icons.Add(sprite);
        }
    }

    //加载声音
    void LoadSound()
    {
        pkFightSound = new List<AudioClip>();

        pkFightSound.Add((AudioClip)Resources.Load("sound/pk_fight"));
        pkFightSound.Add((AudioClip)Resources.Load("sound/pk_fight2"));
        pkFightSound.Add((AudioClip)Resources.Load("sound/pk_fight3"));
    }

    //游戏时间接触暂停
    public static void WorldTimeContinue()
    {
        // Setting TimeGo is enough, because Update checks it every frame.
        TimeGo = true;
    }
    public static void WorldTimePause()
    {
        TimeGo = false;
    }
    /// <summary>
    /// Instance wrapper for the static method, so Unity event bindings and Invoke, which need
    /// instance methods, can resume time.
    /// </summary>
    public void WorldTimeContinue2()
    {
        WorldTimeContinue();
    }

    //根据游戏时间，获取时间长度，单位：分钟
    public static int GetTimeLong(int[] time)
    {
        // Each whole day counts as 60 units of Time[1]. For example, from {2, 50} to the current
        // {3, 10} the result is 60 + 10 - 50 = 20.
        return (GameData.World.Time[0] - time[0]) * 60 + GameData.World.Time[1] - time[1];
    }

    //根据实际时间，获取距离现在的时间长度，单位：秒
    public static float GetRealTimeLong(string time)
    {
        // An empty string gives 0. The parsed time is compared with UtcNow, and Duration makes the
        // gap positive whether it lies in the past or future. Convert.ToDateTime throws on text it
        // cannot parse.
        if(time == "")
        {
            return 0f;
        }

        System.DateTime myDateTime = System.Convert.ToDateTime(time);

        return (float)myDateTime.Subtract(System.DateTime.UtcNow).Duration().TotalSeconds;
    }

    //判断玩家离开时间
    public static float GetRealTimeLong_BJ(string BJtime)
    {
        if (BJtime == "")
        {
            return 0f;
        }

        // Shifts the parsed time back eight hours before comparing, so the stored string is read
        // as a clock eight hours ahead of UTC.
        System.DateTime myDateTime = System.Convert.ToDateTime(BJtime).AddHours(-8);

        return (float)myDateTime.Subtract(System.DateTime.UtcNow).Duration().TotalSeconds;
    }

    //打开昵称设置界面
    public void OpenWindow_ChangeName()
    {
        GameUI.Find("changename").gameObject.SetActive(true);
    }

    //为了防止输入错误导致盖过错误值
    public void CheckBadWords(InputField input)
    {
        // Only an exact match of the whole text against a listed word clears the field.
        for (int i = 0; i < GameDefine.BadWords.Length; i++)
        {
            if(input.text == GameDefine.BadWords[i])
            {
                input.text = "";
                return;
            }
        }
    }

    //修改昵称界面-玩家
    public void ChangeName_Player(Text name)
    {
        // An empty name shows localized string 784. A listed word clears both this Text and its
        // parent InputField. Otherwise the name is saved, the input cleared, the window closed and
        // the top bar refreshed.
        if (name.text == "")
        {
            GameTip.SystemMsg(LanguageBase.GetString(784));
            return;
        }

        for (int i = 0; i < GameDefine.BadWords.Length; i++)
        {
            if(name.text == GameDefine.BadWords[i])
            {
                name.text = "";
                name.transform.parent.GetComponent<InputField>().text = "";
                GameTip.SystemMsg("词语不适，请重新输入");
                return;
            }
        }

        GameData.Player.Name = name.text;
        name.transform.parent.GetComponent<InputField>().text = "";
        CloseWindow_ChangeName();
        RefreshInformation();
        GameTip.SystemMsg(LanguageBase.GetString(786));
    }

    //关闭昵称设置界面
    public void CloseWindow_ChangeName()
    {
        GameUI.Find("changename").gameObject.SetActive(false);
    }

    void ChangeScene()
    {
        SceneManager.LoadSceneAsync("menu");
    }

    //切换到主菜单界面
    public void EnterMenu()
    {
        // Saves and pauses first, shows the loading screen, and loads the menu scene after
        // loadingTime seconds.
        GameData.Save();
        WorldTimePause();

        Invoke("ChangeScene", GameDefine.loadingTime);
       
        ShowLoading();

    }

    //屏幕加载效果
    void ShowLoading()
    {
        GameUI.Find("loading").gameObject.SetActive(true);
    }

    //屏幕加载效果结束
    void HideLoading()
    {
        GameUI.Find("loading").gameObject.SetActive(false);
    }

    //切换页面时模糊效果
    public void ChangeSceneEffect(float time)
    {
        // Pauses the world and enables both camera effects for the given seconds.
        // ChangeSceneEffectOver then resumes time and turns the effects off.
        WorldTimePause();//过场景时，要暂停计时器

        UICamera.gameObject.GetComponent<WaterWaveScript>().enabled = true;
        UICamera.gameObject.GetComponent<BlurScript>().enabled = true;

        ShowUICover(time);
        Invoke("ChangeSceneEffectOver", time);
    }
    public void ChangeSceneEffectOver()
    {
        WorldTimeContinue();

        UICamera.gameObject.GetComponent<WaterWaveScript>().enabled = false;
        UICamera.gameObject.GetComponent<BlurScript>().enabled = false;
    }

    //是否是初次进入游戏，若是，则打开初始界面
    void CheckFirstEnter()
    {
        // FirstEnter 1 skips the intro. UI_Start.OpenWindow sets it to 2 and CreateBingren sets it
        // to 1, so the intro and name windows reopen on each start until the first patient
        // arrives.
        if(GameData.Player.FirstEnter == 1)
        {
            return;
        }

        Game.GetComponent<UI_Start>().OpenWindow();
        OpenWindow_ChangeName();
    }

    #region 测试相关
    public void Test()
    {
        Game.GetComponent<UI_Over>().OpenWindow();
    }
    public void Test2()
    {
    }
    public void Test3()
    {
    }

    public void Test4(Text num)
    {
    }

    #endregion

    #region Unity方法

    void Start ()
    {
        InitVariable();
        
        //加载主要游戏对象
        Game = GameObject.Find("Game").transform;
        GameUI = GameObject.Find("Canvas/UI").transform;
        World = GameObject.Find("Canvas/UI/world").transform;

        Jiancha = GameObject.Find("Canvas/UI/mainUI/jiancha").transform;
        Bingfang = GameObject.Find("Canvas/UI/mainUI/bingfang").transform;

        //设置屏幕适配
        if(((float)Screen.height /Screen.width) > 16f / 9f) {
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = (float)Screen.height / Screen.width / (16f / 9f) * 6.6f;
        }

        //加载界面
        ShowLoading();
        LoadIcons();
        LoadSound();

        Invoke("HideLoading", GameDefine.loadingTime);

        Invoke("InitUI", 0.5f);
        // The world clock starts right away, while the loading screen is still showing.
        WorldTimeContinue();

    }

    void Update()
    {
        if(TimeGo){
            timekeeping += Time.deltaTime;
            timekeeping_special += Time.deltaTime;
            timekeeping_getserverdata += Time.deltaTime;

            if (timekeeping >= GameDefine.perWorldTime)
            {
                timekeeping = 0f;

                GameData.WorldTimeGo();                

                Going();
            }

            if (timekeeping_special >= GameDefine.perWorldTime_Special)
            {
                timekeeping_special = 0f;

                //检查
                if (GameData.Player.YisiNum > 0)
                {
                    // Scaling by the ratio of the two intervals keeps the rate per world tick
                    // fixed. For example, rate 10 with intervals 0.5 and 2 adds (int)2.5 = 2 per
                    // cycle. When progress fills it restarts at 0 and one case is confirmed; no
                    // progress accrues without suspected cases.
                    GameData.Player.Jiancha += (int)(GameConfig.Yiyuan.Jiancha[GameData.Player.JianchaLevel] * GameDefine.perWorldTime_Special/ GameDefine.perWorldTime);

                    if (GameData.Player.Jiancha >= GameDefine.JianchaMaxProgress)
                    {
                        GameData.Player.Jiancha = 0;
                        QuezhenAdd();
                    }
                }

                RefreshJiancha();
            }

            //自动化点击click1
            if (timekeeping_clickgetmoney < GameDefine.ClickGetMoney_cooldown)
            {
                timekeeping_clickgetmoney += Time.deltaTime;
            }
            else
            {
                if(GameData.Player.Click1Level >= GameDefine.AutoClickGetMoneyLevel)
                {
                    ClickGetMoney();
                }
            }

            //游戏过程中持续获取广告状态
            if (timekeeping_getserverdata >= 60)
            {
                timekeeping_getserverdata = 0f;
                GetServerData();
                CheckADState();
            }
        }
    }

    #endregion

}

/*
 * Holds tuning values as public static fields. The fields are writable, and Program sets ServerUrl
 * again before the first scene loads. Most arrays are indexed by day, level or type and run in
 * parallel with tables in GameConfig: the daily arrays have 20 entries, the drug checkpoints count
 * three like MaxZhiliaoType, and the skill arrays have five entries each. The *_Prob fields share
 * a two-value shape with 100 as the first value.
 */
using UnityEngine;

// 系统设定
public class GameDefine
{
    /// <summary>
    /// Replaced by Program's own default or by --server.
    /// </summary>
    public static string ServerUrl = "http://203.0.113.10:8089";//服务器地址

    #region "时间"
    public static float perWorldTime = 1f;              //世界时间一次跳动（秒）
    public static float perWorldTime_Special = 0.5f;    //检查一次跳动（秒）
    public static float loadingTime = 1.5f;             //加载界面时间
    public static int perAutoSaveTime = 60;             //自动存档间隔
    /// <summary>
    /// Pair of day and hour.
    /// </summary>
    public static int[] worldStartTime = new int[] { 1, 1 };//世界开始时间[天,时刻]
    #endregion

    #region "存档与引导"
    public static int MaxSaveIndex = 3;     //存档位数量
    public static int MaxGuideTipNum = 6;   //最后一个引导编号
    #endregion

    #region "疫情"
    /// <summary>
    /// One entry per day, 20 days.
    /// </summary>
    public static int[] Bingren = new int[] { 2, 3, 4, 6, 8, 10, 12, 14, 15, 16, 15, 14, 12, 10, 8, 6, 4, 2, 0, 0 };//每天新增疑似病例
    /// <summary>
    /// Also 20 entries, one per day, to line up with Bingren.
    /// </summary>
    public static int[] ChuangProgress = new int[] { 2, 3, 4, 5, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 32, 32 };//每天需要的床位
    public static float[] ChuangProgressNotFinish_Prob = new float[] { 100f, 5f };//床位不足时损失爱心的概率
    public static int ChuangProgressNotFinish_CostGem = 1;//床位不足时损失的爱心
    #endregion

    #region "检查与治疗"
    public static int JianchaMaxProgress = 1000;    //确诊所需检查进度
    public static int ZhiliaoMaxProgress = 100;     //康复所需进度
    /// <summary>
    /// Three checkpoints, one per drug type.
    /// </summary>
    public static int[] ZhiliaoStateProgress = new int[] { 30, 60, 90 };//需要用药的进度
    public static int MaxZhiliaoType = 3;           //药物种类
    public static int YongyaoTime = 20;             //用药等待时间
    public static int EhuaSudu = 5;                 //恶化速度
    public static int TexiaoMaxProgress = 100;      //特效药生产进度
    public static int ZhiliaoToZhiyu_Condition = 10;//随机治愈所需治愈人数
    public static float[] ZhiliaoToZhiyu_Prob = new float[] { 100f, 10f };//用药后直接治愈的概率
    public static int ZhiyuGem = 1;                 //治愈获得爱心
    public static int TexiaoRewardGem = 2;          //特效药治愈获得爱心
    public static float[] ZhiyuAward_Prob = new float[] { 100f, 20f };//治愈后送来感谢资金的概率
    public static int ZhiyuAward_Money = 500;       //感谢资金
    public static float[] ZhiyuAward_MoneyRange = new float[] { 0.5f, 1.5f };//感谢资金浮动
    public static int AutoCost = 2000;              //自动化治疗费用
    public static int AutoCost_Add = 1000;          //每多一张自动化床位增加的费用
    public static int WuziCostGem = 2;              //购买物资花费爱心
    #endregion

    #region "收获"
    public static float ClickGetMoney_cooldown = 3f;//收获捐赠冷却（秒）
    public static float[] ClickGetMoney_range = new float[] { 0.8f, 1.2f };//收获捐赠浮动
    public static float[] ClickGetMoney_GemProb = new float[] { 100f, 10f };//收获捐赠获得爱心的概率
    public static int ClickGetMoney_Gem = 1;        //收获捐赠获得爱心
    public static int AutoClickGetMoneyLevel = 3;   //自动收获捐赠等级
    public static int ClickGetMoney2_cooldown = 30; //收获物资冷却（跳动次数）
    public static float[] ClickGetMoney2_range = new float[] { 0.8f, 1.2f };//收获物资资金浮动
    public static int AutoClick2GetMoneyLevel = 3;  //自动收获物资等级
    #endregion

    #region "初始与上限"
    public static int startMoney = 1000;
    public static int startGem = 10;
    public static int startWuzi = 10;
    /// <summary>
    /// Held as long because the cap is beyond int's range of about 2.1 billion.
    /// </summary>
    public static long maxMoney = 999999999999;
    /// <summary>
    /// Fits in an int.
    /// </summary>
    public static int maxGem = 999999999;
    #endregion

    #region "奖励"
    public static int awardTime = 600;                  //广告奖励间隔（秒）
    public static int MaxGetAwardGemCount_OneDay = 10;  //每日广告奖励次数
    /// <summary>
    /// Base.GetAdRewardNum scales index 0 by GameData.GetMoneyScale and uses indexes 1 and 2 as
    /// they are.
    /// </summary>
    public static int[] AdRewardNum = new int[] { 5000, 5, 10 };//广告奖励[资金,物资,爱心]
    /// <summary>
    /// Year, month and day, in that order.
    /// </summary>
    public static int[] ShowADTime = new int[] { 2027, 6, 1 };//此日期前向服务器获取广告状态[年,月,日]
    public static int showAwardShareBtnTime = 3;        //第几天起显示奖励按钮
    public static int[] reviewTime = new int[] { 3, 1 };//第几天起提示好评和关注
    public static int shareAwardTimes = 3;              //分享奖励天数
    public static int shareAwardGem = 20;               //分享奖励爱心
    public static int reviewAwardMoney = 5000;          //好评奖励资金
    public static int focusAwardMoney = 10000;          //关注奖励资金
    public static string focusCode = "2020";            //关注码
    /// <summary>
    /// Ten multipliers.
    /// </summary>
    public static float[] MoneyScale = new float[] { 1f, 1.2f, 1.5f, 2f, 2.5f, 3f, 4f, 5f, 6f, 8f };//奖励资金倍数
    #endregion

    #region "名称"
    public static string[] BadWords = new string[] { "傻瓜", "笨蛋", "白痴", "蠢货" };
    public static string[] BingrenXing = new string[] { "王", "李", "张", "刘", "陈", "杨", "赵", "黄", "周", "吴", "徐", "孙", "胡", "朱", "高", "林", "何", "郭", "马", "罗" };
    public static string[][] BingrenMing = new string[][]
    {
        new string[] { "伟", "强", "磊", "军", "勇", "杰", "涛", "明", "超", "刚", "建国", "志强", "文斌", "浩然" },//男
        new string[] { "芳", "娜", "敏", "静", "丽", "艳", "娟", "霞", "婷", "雪", "秀英", "桂兰", "玉梅", "雨欣" } //女
    };
    #endregion

    #region "图标"
    /// <summary>
    /// Ranges with the maximum excluded: men use icons 3 to 5 and women use 6 to 8, as listed in
    /// GameConfig.Icon.
    /// </summary>
    public static int[][] BingrenIcons = new int[][] { new int[] { 3, 6 }, new int[] { 6, 9 } };//病人头像[男,女]（不含最大值）
    public static int[] YaoIcons = new int[] { 9, 10, 11 };        //药物
    public static int[] MoneyIcons = new int[] { 0, 1 };           //资金,爱心
    public static int[] SkillIcons = new int[] { 12, 13, 14, 15, 16 };//技能
    /// <summary>
    /// Parallel to SkillIcons; each value indexes MoneyIcons.
    /// </summary>
    public static int[] SkillCostIcons = new int[] { 0, 0, 1, 1, 0 };//技能花费 0=资金,1=爱心
    #endregion

    #region "技能说明"
    /// <summary>
    /// The placeholders are filled with string.Format-style arguments. Only the two harvest entries
    /// take a second argument, the auto level.
    /// </summary>
    public static string[] SkillInfos = new string[]
    {
        "每{0}秒确诊一名疑似病人",
        "病人康复约需{0}秒",
        "每{0}秒生产一支特效药",
        "每次收获{0}资金，{1}级起自动收获",
        "每次收获{0}物资，{1}级起自动收获"
    };
    public static string[] SkillNextInfos = new string[]
    {
        "确诊时间缩短{0}秒",
        "康复时间缩短{0}秒",
        "生产时间缩短{0}秒",
        "每次收获资金增加{0}",
        "每次收获物资增加{0}"
    };
    #endregion

    #region "颜色"
    public static Color Text_CostNormal = new Color(1, 1, 1);      //花费足够
    public static Color Text_CostNotEnough = new Color(1, 0, 0);   //花费不足
    /// <summary>
    /// Five text colours.
    /// </summary>
    public static Color[] Text_Money = new Color[]
    {
        new Color(1, 1, 1),
        new Color(0.5f, 1, 0.5f),
        new Color(0.4f, 0.7f, 1),
        new Color(0.8f, 0.5f, 1),
        new Color(1, 0.6f, 0.2f)
    };
    #endregion
}

// 配置表
public class GameConfig
{
    #region "医院"
    /// <summary>
    /// Tables indexed by bed 0 to 31. Bingfang gives each bed's ward, so bed 10 is in ward 1, and
    /// Jiesuo leaves the first two beds free.
    /// </summary>
    public class Yiyuan
    {
        //每张病床所属病房（4个病房，每个8张床）
        public static int[] Bingfang = new int[]
        {
            0, 0, 0, 0, 0, 0, 0, 0,
            1, 1, 1, 1, 1, 1, 1, 1,
            2, 2, 2, 2, 2, 2, 2, 2,
            3, 3, 3, 3, 3, 3, 3, 3
        };
        //病床解锁费用
        public static int[] Jiesuo = new int[]
        {
            0, 0, 300, 500, 800, 1000, 1500, 2000,
            2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000,
            6500, 7000, 7500, 8000, 9000, 10000, 11000, 12000,
            13000, 14000, 15000, 16000, 18000, 20000, 22000, 25000
        };
        /// <summary>
        /// One unlock cost per ward, four in all. Ward 0 is free.
        /// </summary>
        public static int[] Bingfangjiesuo = new int[] { 0, 5000, 20000, 50000 };//病房解锁费用

        /// <summary>
        /// Each five-level table has a cost table with four entries, one per step between levels.
        /// </summary>
        public static int[] Jiancha = new int[] { 100, 125, 160, 200, 250 };//每次跳动的检查进度
        public static int[] JianchaCost = new int[] { 1000, 3000, 8000, 20000 };//升级费用（资金）
        public static int[] Zhiliao = new int[] { 2, 3, 4, 5, 6 };//每次跳动的康复进度
        public static int[] ZhiliaoCost = new int[] { 1000, 3000, 8000, 20000 };//升级费用（资金）
        public static int[] Texiao = new int[] { 1, 2, 3, 4, 5 };//每次跳动的特效药进度
        public static int[] TexiaoCost = new int[] { 10, 20, 40, 80 };//升级费用（爱心）
    }
    #endregion

    #region "收获"
    public class Click1
    {
        /// <summary>
        /// Six levels, matched by the five costs below.
        /// </summary>
        public static int[] Money = new int[] { 10, 15, 20, 30, 40, 60 };//每秒捐赠资金
        public static int[] Cost = new int[] { 5, 10, 20, 40, 80 };//升级费用（爱心）
    }

    public class Click2
    {
        public static int[] Money = new int[] { 5, 8, 12, 16, 20 };//每次跳动资金
        public static int[] Wuzi = new int[] { 3, 4, 5, 6, 8 };//每次收获物资
        /// <summary>
        /// Five levels, four upgrade costs.
        /// </summary>
        public static int[] Cost = new int[] { 2000, 5000, 10000, 20000 };//升级费用（资金）
    }
    #endregion

    #region "目标"
    public class Goal
    {
        public static string[] Info = new string[] { "累计治愈10名病人", "累计治愈50名病人", "用特效药治愈5名病人", "解锁2号病房", "解锁4号病房", "疫情结束时无人死亡" };
        /// <summary>
        /// Parallel to Info, Param, Reward, Icon and InitGoal, six entries each.
        /// </summary>
        public static int[] Type = new int[] { 0, 0, 1, 3, 3, 2 };//0=治愈,1=特效药治愈,2=无死亡结束,3=解锁病房
        /// <summary>
        /// For type 3 this is a zero-based ward index, so 1 and 3 are the second and fourth wards
        /// in Info.
        /// </summary>
        public static int[] Param = new int[] { 10, 50, 5, 1, 3, 0 };
        public static int[] Reward = new int[] { 5, 10, 10, 10, 20, 50 };//奖励爱心
        /// <summary>
        /// Indexes into iconPath below.
        /// </summary>
        public static int[] Icon = new int[] { 3, 6, 11, 0, 0, 1 };
        public static int[] InitGoal = new int[] { 0, 0, 0, 0, 0, 0 };
    }
    #endregion

    #region "图标"
    /// <summary>
    /// Entry N is "icon/N", for 17 icons from 0 to 16.
    /// </summary>
    public class Icon
    {
        //0资金 1爱心 2物资 3-5男病人 6-8女病人 9-11药物 12-16技能
        public static string[] iconPath = new string[]
        {
            "icon/0", "icon/1", "icon/2", "icon/3", "icon/4", "icon/5", "icon/6", "icon/7", "icon/8",
            "icon/9", "icon/10", "icon/11", "icon/12", "icon/13", "icon/14", "icon/15", "icon/16"
        };
    }
    #endregion

    #region "引导"
    public class Guide
    {
        /// <summary>
        /// Seven steps, 0 to 6. The last index equals GameDefine.MaxGuideTipNum.
        /// </summary>
        public static string[] Path = new string[]
        {
            "Canvas/UI/guide/0", "Canvas/UI/guide/1", "Canvas/UI/guide/2", "Canvas/UI/guide/3",
            "Canvas/UI/guide/4", "Canvas/UI/guide/5", "Canvas/UI/guide/6"
        };
    }
    #endregion

    #region "公告"
    public class News
    {
        /// <summary>
        /// A single news entry. The four arrays run in parallel.
        /// </summary>
        public static int[] InfoId = new int[] { 900 };
        public static int[] EffectType = new int[] { 0 };
        public static int[] Effect = new int[] { 0 };
        public static float[] EffectiveTime = new float[] { 0f };
    }
    #endregion

    public static string[] holdMedal = new string[] { "抗疫英雄", "最美逆行者", "白衣天使" };//称号
}

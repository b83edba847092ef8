// 飞入动效类型
public enum Tip_FlyType
{
    /// <summary>
    /// Values start at 1, so 0 is not a defined fly type.
    /// </summary>
    getmoney = 1,   //资金
    getgem = 2,     //爱心
    getwuzi = 3,    //物资
    getmoney2 = 4   //收获捐赠
}

// 目标状态（0=未完成）
public enum Goal_State
{
    /// <summary>
    /// No member has the value 0; an unfinished goal has the default value 0.
    /// </summary>
    keyi = 1,       //可领取
    yilingqu = 2    //已领取
}

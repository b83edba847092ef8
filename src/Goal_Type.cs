// 目标类型
public enum Goal_Type
{
    /// <summary>
    /// The values 0, 1 and 3 match the codes in GameConfig.Goal.Type.
    /// </summary>
    zhiyu = 0,          //治愈
    zhiyuTexiao = 1,    //特效药治愈
    summonPetType3 = 3, //解锁病房
    yaoqingTpye6 = 6
}

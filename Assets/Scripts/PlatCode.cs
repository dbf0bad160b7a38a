/// <summary>
/// 平台对应的账号和令牌标识
/// </summary>
public class PlatCode
{

    //友方账号平台
    public const int OurPlat = 1888;
    /// <summary>
    /// Platform ids must stay distinct so each login platform can be told apart.
    /// </summary>
    public const int OurAndriodPlat = 1111;

    //异界对方平台
    public const int SDK_YiJieIOS = 3006;

    //应用宝
    public const int SDK_YingYongBao = 4000;

    //异界
    public const int SDK_YiJie = 5000;

    //快以玩
    public const int SDK_Quick = 8000;
}

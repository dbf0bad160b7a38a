/// <summary>
/// 星门列表显示的类型
/// </summary>
public enum LeagueGateWinType
{
    ALL = 1,//全部
    MY = 2,//我名下的
}

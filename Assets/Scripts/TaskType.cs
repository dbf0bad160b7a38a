/// <summary>
/// 任务种类
/// </summary>
public class TaskType
{
    /// <summary>
    /// Integer codes for task kinds, numbered 1 to 5 in a row.
    /// </summary>
    public const int Achieve = 1;
    public const int Daily = 2;
    public const int Main = 3;
    public const int Interior = 4;
    public const int LeagueInterior = 5;
}

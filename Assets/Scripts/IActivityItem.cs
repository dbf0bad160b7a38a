/// <summary>
/// 活动列表的一行；ActivityWin 按 _state 排序（2 排到最后）
/// </summary>
public interface IActivityItem
{
    int _state { get; set; }
}

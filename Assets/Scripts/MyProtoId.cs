/// <summary>
/// 维修的消息号
/// </summary>
public class MyProtoId
{
    public const ushort GET_REPAIR_RIG_LIST = 11600;//get_repair_rig_list

    public const ushort OVER_REPAIR_RIG = 11603;//over_repair_rig

    public const ushort AUTO_REPAIR = 11604;//send_auto_repair

    public const ushort ETIE_REPAIR_RIG_LINE = 11605;//etie_repair_rig_line

    /// <summary>
    /// Sent when the repair window closes; despite the shared name prefix, its head differs from
    /// GET_REPAIR_RIG_LIST.
    /// </summary>
    public const ushort GET_REPAIR_RIG_LIST_OVEN = 11606;//send_repair_rig_ui_log_out，关闭维修窗口
}

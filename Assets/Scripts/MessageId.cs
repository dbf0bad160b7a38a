/// <summary>
/// 战报、战斗科技的消息号
/// </summary>
public class MessageId
{
    /// <summary>
    /// The send and the reply share head 11100, so only one of this pair can be a case label in a
    /// switch.
    /// </summary>
    public const ushort send_science_science_list = 11100;

    public const ushort recv_science_science_list = 11100;

    /// <summary>
    /// Its reply, recv_science_ref, uses the next head, 11102, unlike the same-number pairs around
    /// it.
    /// </summary>
    public const ushort send_science_up_science = 11101;

    public const ushort recv_science_ref = 11102;

    public const ushort send_reset_science = 11103;

    public const ushort recv_reset_science = 11103;

    public const ushort send_report_info = 11300;//send_get_battle_report

    public const ushort recv_report_info = 11300;//recv_get_battle_report

    public const ushort send_report_video = 11301;//send_get_video_report

    public const ushort recv_report_video = 11301;//recv_get_video_report
}

/// <summary>
/// 竞技场、自动商店的消息号
/// </summary>
public class NetConfig
{
    public const ushort GETARENAINFO = 13800;//arean_info，也带历史列表 log_list

    /// <summary>
    /// Equal to GETARENAINFO, so asking for history sends the info request, and the two cannot be
    /// separate case labels.
    /// </summary>
    public const ushort GETARENAHISTORYLIST = 13800;//历史列表在 13800 的回包里

    public const ushort ARENARECEIVEGIFT = 13801;//arean_lib_receive_goods

    public const ushort GETARENARANKLIST = 13803;//arean_lib_get_rank_list

    public const ushort SENDARENABUYBATTLE = 13805;//buy_arean_num

    public const ushort SENDREPORTSHAREBATTLE = 11401;//send_report_share_battle

    /// <summary>
    /// The shop pair sits in the 109xx block, apart from the arena heads.
    /// </summary>
    public const ushort AUTO_SHOP = 10904;//lottery_prize_game_money

    public const ushort AUTO_SHOP_LIST = 10905;//lottery_get_prize_list
}

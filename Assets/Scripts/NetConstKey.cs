/// <summary>
/// 地图操作的消息号
/// </summary>
public class NetConstKey
{
    /// <summary>
    /// Each name repeats its number, so a changed value needs a new name; values here span 108xx,
    /// 165xx and 200xx.
    /// </summary>
    public const ushort SEND_10802 = 10802;//send_map_ui_is_head_off

    public const ushort SEND_10807 = 10807;//send_map_ui_move_user_city

    public const ushort SEND_10808 = 10808;//send_move_user_city_paymoney

    public const ushort SEND_10810 = 10810;//send_map_ui_stop_user_city

    public const ushort SEND_16501 = 16501;//send_edit_record_posi

    public const ushort SEND_20019 = 20019;//send_re_call
}

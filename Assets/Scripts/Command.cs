/// <summary>
/// vip、重连的消息号
/// </summary>
public class Command
{
    /// <summary>
    /// Each name is its number, so value and name change together.
    /// </summary>
    public const ushort _13000 = 13000;//get_vip_info

    public const ushort _13001 = 13001;//re_vip_goods

    public const ushort _20021 = 20021;//send_reconnection
}

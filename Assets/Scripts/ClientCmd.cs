/// <summary>
/// 背包的消息号
/// </summary>
public class ClientCmd
{
    /// <summary>
    /// ushort, matching the head type ChatWin.requestData switches on.
    /// </summary>
    public const ushort SELL_GOODS = 12703;//sell_goods

    public const ushort USE_GOODS = 12704;//use_goods
}

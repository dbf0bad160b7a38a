/// <summary>
/// Holds the sbyte codes that say how an item was obtained: battles, daily, seven-day, online and
/// top-up events, card draws, selling for gold, using items, shops, tasks, mail, building,
/// decomposing, making, repair, GM grants and the hero screen. The values are not contiguous. 12
/// and 21 to 23 are unused, and after 20 the codes jump to 24, 73 and 88. Callers should compare
/// against these constants instead of assuming a dense range. Any new code must stay within sbyte's
/// limit of 127.
/// </summary>
public class GetItemWayType {

    public const sbyte None = 0;
    public const sbyte Battle = 1; //战斗获得的东西
    public const sbyte Activity_Rec_Day = 2; //每日签到领取
    public const sbyte Activity_7Day = 3; //7天登陆有礼
    public const sbyte Activity_Online = 4; //活动 在线有礼
    public const sbyte Card = 5; //抽卡得到的
    public const sbyte Goods_Sell = 6; //出售物品，获得gold
    public const sbyte UseItem = 7; //使用物品，原物品消失


    public const sbyte Activity_Pay = 8;//活动 累充有礼
    public const sbyte BuyGoods = 9;//商店购买
    public const sbyte ReceiveActive = 10;//任务领取
    public const sbyte ReceiveMailGoods = 11;//领取邮件物品

    public const sbyte BuildRes = 13;//建造资源

    public const sbyte Decompose =14;//分解
    public const sbyte Make=15;//制造
    public const sbyte Repair = 16;//维修

    public const sbyte Gm = 17;//gm

    public const sbyte HeroUI = 18;//英雄界面

    public const sbyte Task = 19;//任务类快捷跳转 由于无任务中无直接获取途径仅仅备注使用！
    public const sbyte ShopMystery = 20;//神秘商店

    public const sbyte VipDay = 24;//vip每天领取的item
    public const sbyte AutoShop = 73;//自动商店

    public const sbyte guild_buy_shop=88;//行会商店
}

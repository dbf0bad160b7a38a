using Xunit;

// J21 bag, J22 gold shop, J23 lotteries, J24 special shop, J25 pay, J26 pay offers, J27 VIP and daily
// gifts, J28 activities and the event calendar, J29 tasks: each window opened from the city as a
// player opens it, its lists filled from the server's replies and the design tables, its actions
// sent and their replies applied.
public class ItemsTests
{
    const string Bag = "click UIRoot/SysWin/AnchorBottomRight/functionBox/functionListBox/functionList/bagBt\nwait 2\nclick UIRoot/BagWin/itemTypeBt\n";
    const string FirstBagRow = "click UIRoot/BagWin/bagListBox/bagListGridBox/bagList/ItemBagWinBagList\n";

    [Fact]
    public void The_bag_sells_and_uses_items_and_shows_where_to_get_them()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + Bag + FirstBagRow + "show UIRoot/BagWin/goodsInfoBox\n"
                + "click UIRoot/BagWin/goodsInfoBox/sellBt\nclick UIRoot/BagWin/sellBox/maxBt\nshow UIRoot/BagWin/sellBox\nclick UIRoot/BagWin/sellBox/sellBt\nwait 2\nshow UIRoot/BagWin/bagListBox\n"
                + FirstBagRow + "click UIRoot/BagWin/goodsInfoBox/useBt\nclick UIRoot/BagWin/useBox/useBt\nwait 2\nshow UIRoot/BagWin/bagListBox\nshow UIRoot/SysWin/AnchorTop\nshow UIRoot/NewItemWin\n"
                + "click UIRoot/BagWin/goodsInfoBox/itemGoods\nwait 1\nshow UIRoot/ItemGoodsWin\nclick UIRoot/ItemGoodsWin/goodsPlaceBt1\nwait 6\nshow Map\n");

            string info = Play.After(t, "show UIRoot/BagWin/goodsInfoBox");
            Assert.Contains("nameLab  [UILabel \"Build speed-up 5m\"]", info);
            Assert.Contains("goodsNum  [UILabel \"Owned: 5\"]", info);
            string sell = Play.After(t, "show UIRoot/BagWin/sellBox");
            Assert.Contains("sellNum  [UILabel \"5/5\"]", sell);
            Assert.Contains("sellPriceNumLab  [UILabel \"50\"]", sell);
            Assert.Contains("<- 12703 send_sell_goods {\"user_bag_id\":501,\"num\":5}", play.ServerLog);
            // the sold stack is gone from the list, the money it gave is on the bar
            string afterSell = Play.After(t, "show UIRoot/BagWin/bagListBox");
            Assert.DoesNotContain("item1", afterSell);
            Assert.Contains("goodsImg  [UISprite item2]", afterSell);
            Assert.Contains("<- 12704 send_use_goods {\"user_bag_id\":502,\"num\":1}", play.ServerLog);
            Assert.Contains("goodsNum  [UILabel \"2\"]", Play.After(t, "show UIRoot/BagWin/bagListBox", 1));
            Assert.Contains("metalNumLab  [UILabel \"35500\"]", Play.After(t, "show UIRoot/SysWin/AnchorTop"));
            Assert.Contains("rigName  [UILabel \"Swift\"]", Play.After(t, "show UIRoot/NewItemWin"));
            string where = Play.After(t, "show UIRoot/ItemGoodsWin");
            Assert.Contains("goodsName  [UILabel \"Supply crate\"]", where);
            Assert.Contains("goodsPlace  [UILabel \"Raider outpost\"]", where);
            Assert.Contains("goodsPlace  [UILabel \"Gold shop\"]", where);
            // the outpost's place is asked of the server, and the map opens on it
            Assert.Contains("<- 20092 send_get_goods_x_y {\"guild_id\":1}", play.ServerLog);
            Assert.Contains("mainLayer", Play.After(t, "show Map"));
        }
    }
}

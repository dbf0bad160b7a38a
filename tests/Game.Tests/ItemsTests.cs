/*
 * Runs the game client through scripted player sessions and checks what its windows show and what
 * it sends to the server. Each test builds a Play, sometimes passing a lambda that edits the
 * scripted server replies (keyed by message code under s["tcp"]) before the run. Play.Run executes
 * a command list of clicks, waits, types and shows, starting with Play.Login, and returns the
 * transcript. Play.After picks out what a given show printed, and play.ServerLog holds the
 * outgoing messages as "<- code name json". PayTests set process-wide state, so they run one at a
 * time, and the receipt test drives the engine loop and networking itself before putting the
 * shared handlers back.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// J21 bag, J22 gold shop, J23 lotteries, J24 special shop, J25 pay, J26 pay offers, J27 VIP and daily
// gifts, J28 activities and the event calendar, J29 tasks: each window opened from the city as a
// player opens it, its lists filled from the server's replies and the design tables, its actions
// sent and their replies applied.
public class ItemsTests
{
    /// <summary>
    /// Opens the bag from the function bar. The trailing wait lets the bag's list be filled from
    /// the server reply before the next command clicks a row.
    /// </summary>
    const string Bag = "click UIRoot/SysWin/AnchorBottomRight/functionBox/functionListBox/functionList/bagBt\nwait 2\n";
    /// <summary>
    /// Always clicks the first row of the bag list. After a sale that row is a different stack,
    /// which is why the sell sends user_bag_id 501 and the later use sends 502.
    /// </summary>
    const string FirstBagRow = "click UIRoot/BagWin/bagListBox/bagListGridBox/bagList/ItemBagWinBagList\n";

    /// <summary>
    /// Sells the whole first stack, uses one item of the stack that then heads the list, and
    /// follows the item's "where to get it" link onto the map. The assertions read the transcript
    /// in the same order as the commands.
    /// </summary>
    [Fact]
    public void The_bag_sells_and_uses_items_and_shows_where_to_get_them()
    {
        // Play is disposable and every test wraps it in using, so each session is torn down even
        // when an assertion throws.
        using (Play play = new Play())
        {
            // maxBt sets the sale count to everything owned, so the sell box reads 5/5 and the
            // message carries num 5. The second FirstBagRow and useBt then act on the new first
            // stack with the use box's count of 1.
            string t = play.Run(Play.Login + Bag + FirstBagRow + "show UIRoot/BagWin/goodsInfoBox\n"
                + "click UIRoot/BagWin/goodsInfoBox/sellBt\nclick UIRoot/BagWin/sellBox/maxBt\nshow UIRoot/BagWin/sellBox\nclick UIRoot/BagWin/sellBox/sellBt\nwait 2\nshow UIRoot/BagWin/bagListBox\n"
                + FirstBagRow + "click UIRoot/BagWin/goodsInfoBox/useBt\nclick UIRoot/BagWin/useBox/useBt\nwait 2\nshow UIRoot/BagWin/bagListBox\nshow UIRoot/SysWin/AnchorTop\nshow UIRoot/NewItemWin\n"
                + "click UIRoot/BagWin/goodsInfoBox/itemGoods\nwait 1\nshow UIRoot/ItemGoodsWin\nclick UIRoot/ItemGoodsWin/goodsPlaceBt1\nwait 6\nshow Map\n");

            // With no index, After returns what the first show of this path printed, which here is
            // before anything is sold.
            string info = Play.After(t, "show UIRoot/BagWin/goodsInfoBox");
            Assert.Contains("nameLab  [UILabel \"Build speed-up 5m\"]", info);
            Assert.Contains("goodsNum  [UILabel \"Owned: 5\"]", info);
            string sell = Play.After(t, "show UIRoot/BagWin/sellBox");
            // The count follows the max button: the whole stack of 5 out of the 5 owned.
            Assert.Contains("sellNum  [UILabel \"5/5\"]", sell);
            // The price label is for the whole 5-item sale, not for a single item.
            Assert.Contains("sellPriceNumLab  [UILabel \"50\"]", sell);
            // The sell message names the stack by its bag id rather than by item type, together
            // with the count chosen in the box.
            Assert.Contains("<- 12703 send_sell_goods {\"user_bag_id\":501,\"num\":5}", play.ServerLog);
            // the sold stack is gone from the list, the money it gave is on the bar
            string afterSell = Play.After(t, "show UIRoot/BagWin/bagListBox");
            // The sold stack's sprite is absent from the entire list, so the stack was removed
            // rather than left with a count of zero.
            Assert.DoesNotContain("[UISprite item7]", afterSell);
            Assert.Contains("goodsImg  [UISprite item2]", afterSell);
            // This is the second stack (502), used once.
            Assert.Contains("<- 12704 send_use_goods {\"user_bag_id\":502,\"num\":1}", play.ServerLog);
            // Index 1 is the second show of the bag list, taken after the use. The used stack is
            // still listed, now showing a count of 2.
            Assert.Contains("goodsImg  [UISprite item2]\n          goodsNum  [UILabel \"2\"]", Play.After(t, "show UIRoot/BagWin/bagListBox", 1));
            // The resource bar is refreshed from the use's reply, so the item's effect shows up as
            // metal.
            Assert.Contains("metalNumLab  [UILabel \"35500\"]", Play.After(t, "show UIRoot/SysWin/AnchorTop"));
            // Using the item grants a unit, so the new-item window opens on its own and names it.
            Assert.Contains("rigName  [UILabel \"Swift\"]", Play.After(t, "show UIRoot/NewItemWin"));
            // The where-to-get window lists every source of the item: one map place and one shop.
            string where = Play.After(t, "show UIRoot/ItemGoodsWin");
            Assert.Contains("goodsName  [UILabel \"Supply crate\"]", where);
            Assert.Contains("goodsPlace  [UILabel \"Raider outpost\"]", where);
            Assert.Contains("goodsPlace  [UILabel \"Gold shop\"]", where);
            // the outpost's place is asked of the server, and the map opens on it
            Assert.Contains("<- 20092 send_get_goods_x_y {\"guild_id\":1}", play.ServerLog);
            // Clicking the map source leaves the UI and opens the map scene, which is checked here
            // only by its main layer being present.
            Assert.Contains("mainLayer", Play.After(t, "show Map"));
        }
    }

    /// <summary>
    /// Opens the gold shop from the pay bar at the top left. The refusal test reuses this after
    /// other windows are closed.
    /// </summary>
    const string Shop = "click UIRoot/SysWin/AnchorTopLeft/payActiveList/shopBt\nwait 2\n";

    /// <summary>
    /// The shop opens on the gold packs. buyMoneyWinBt switches to the items priced in gold and
    /// buyHonorWinBt to those priced in honor; the purchase is made from the gold-priced tab.
    /// </summary>
    [Fact]
    public void The_gold_shop_lists_gold_and_items_and_buys_with_gold()
    {
        using (Play play = new Play())
        {
            // addBt raises the quantity from 1 to 2 before buying, which is why the box shows 40
            // and the message sends num 2.
            string t = play.Run(Play.Login + Shop + "show UIRoot/ShopWin/shopListBox\nclick UIRoot/ShopWin/buyMoneyWinBt\nshow UIRoot/ShopWin/shopListBox\n"
                + "click UIRoot/ShopWin/shopListBox/shopGridBox/shopList/ItemShopList/moneyBuyBt\nclick UIRoot/ShopWin/buyInfoBox/addBt\nshow UIRoot/ShopWin/buyInfoBox\n"
                + "click UIRoot/ShopWin/buyInfoBox/buyMoneyBt\nwait 2\nshow UIRoot/SysWin/AnchorTop\nclick UIRoot/ShopWin/buyHonorWinBt\nshow UIRoot/ShopWin/shopListBox\n");

            // the gold tab: each pack's gold, free gold and price from pay_game_config
            string pay = Play.After(t, "show UIRoot/ShopWin/shopListBox");
            // Gold, free gold and price each come from a different field of the same pack row.
            Assert.Contains("moneyNumLab  [UILabel \"60\"]", pay);
            Assert.Contains("freeMoneyNumLab  [UILabel \"+30 free\"]", pay);
            Assert.Contains("costMoney  [UILabel \"30 RMB\"]", pay);
            // Each gold pack also names the medal it carries.
            Assert.Contains("medalNameLab  [UILabel \"Bronze medal\"]", pay);
            // Index 1 is the show after switching tabs: the gold-priced items. The relocation pass
            // is priced in honor, so it must not appear on this tab.
            string items = Play.After(t, "show UIRoot/ShopWin/shopListBox", 1);
            Assert.Contains("goodsName  [UILabel \"[5FC3F8]Supply crate[-]\"]", items);
            Assert.DoesNotContain("Relocation pass", items);
            string buy = Play.After(t, "show UIRoot/ShopWin/buyInfoBox");
            // The stock line comes from the shop's row, not from the bag.
            Assert.Contains("goodsExplain  [UILabel \"5 left in stock\"]", buy);
            // With a quantity of 2 the cost doubles to 40, that is 20 gold each.
            Assert.Contains("costMoney  [UILabel \"40\"]", buy);
            // The order carries the shop row id and the quantity chosen with addBt.
            Assert.Contains("<- 11901 send_buy_shop {\"id\":1,\"num\":2}", play.ServerLog);
            // 880 gold before the purchase, minus the 40 spent, leaves 840 on the bar.
            Assert.Contains("moneyNumLab  [UILabel \"840\"]", Play.After(t, "show UIRoot/SysWin/AnchorTop"));
            // the honor tab holds the items priced in honor
            Assert.Contains("goodsName  [UILabel \"[2CFF72]Relocation pass[-]\"]", Play.After(t, "show UIRoot/ShopWin/shopListBox", 2));
        }
    }

    /// <summary>
    /// Covers the card-pack box (free draw, ten-draw prompt, score shop) and then the credit wheel,
    /// which is reached through the city's build panel.
    /// </summary>
    [Fact]
    public void The_card_box_draws_free_and_its_score_shop_converts_and_the_credit_wheel_spins()
    {
        using (Play play = new Play())
        {
            // The ten-draw prompt is cancelled so nothing is bought. onceBt then uses the free
            // draw, and pickCardBt dismisses the drawn card before the score shop is opened.
            string t = play.Run(Play.Login + "click UIRoot/SysWin/AnchorBottomRight/functionBox/functionListBox/functionList/cardBt\nwait 2\nshow UIRoot/BoxWin\n"
                + "click UIRoot/BoxWin/tenBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/cancelBt\n"
                + "click UIRoot/BoxWin/onceBt\nwait 2\nshow UIRoot/BoxWin\nclick UIRoot/BoxWin/cardBox/pickCardBt\nclick UIRoot/BoxWin/cardShopBt\nwait 1\nshow UIRoot/BoxWin/cardShopBox\n"
                + "click UIRoot/BoxWin/cardShopBox/cardShopListBox/cardShopGridBox/cardShopList/ItemCardShopList/buyBt\nshow UIRoot/BoxWin/cardShopBox/buyInfoBox\n"
                + "click UIRoot/BoxWin/cardShopBox/buyInfoBox/buyBt\nwait 2\nshow UIRoot/BoxWin/scoreNumLab\nclick UIRoot/BoxWin/closeBt\nwait 1\n"
                + "click UIRoot/CityWin/buildPanel/movePanel/specialShopBt\nwait 1\nclick UIRoot/CityWin/buildPanel/movePanel/buildButtonList/buildButtonGrid/autoShopBt\nwait 2\n"
                + "show UIRoot/AutoShopWin\nclick UIRoot/AutoShopWin/freeGotoBt\nwait 5\nshow UIRoot/AutoShopWin\n");

            // three card packs in the bag and a free draw ready
            string box = Play.After(t, "show UIRoot/BoxWin");
            // The pack count is taken from the bag at the moment the window opens.
            Assert.Contains("boxNumLab  [UILabel \"3\"]", box);
            // The free-draw marker shows only while a free draw is ready.
            Assert.Contains("freeTipsImg", box);
            // ten draws need seven more packs, offered at their gold price
            Assert.Contains("confirmInfo  [UILabel \"Buy Star card pack for 350 gold?\"]", Play.After(t, "show UIRoot/ConfirmWin"));
            // With a free draw ready, a single draw is sent as free rather than using a pack.
            Assert.Contains("<- 10900 send_lottery_prize {\"is_free\":true,\"num\":1}", play.ServerLog);
            string drawn = Play.After(t, "show UIRoot/BoxWin", 1);
            Assert.Contains("goodsImg  [UISprite item2]", drawn);
            // After the free draw, the countdown to the next one starts again.
            Assert.Contains("countTime  [UILabel \"Free in 00:09:59\"]", drawn);
            string shop = Play.After(t, "show UIRoot/BoxWin/cardShopBox");
            // The list row shows the item's cost in score, and the header shows the player's
            // score.
            Assert.Contains("costScore  [UILabel \"250\"]", shop);
            Assert.Contains("cardScore  [UILabel \"310\"]", shop);
            // The buy box sets one exchange's 100 score against the 310 held.
            Assert.Contains("costScore  [UILabel \"100/310\"]", Play.After(t, "show UIRoot/BoxWin/cardShopBox/buyInfoBox"));
            Assert.Contains("<- 10903 send_convert_goods {\"id\":11,\"num\":1}", play.ServerLog);
            // After the conversion the score label is set from the reply.
            Assert.Contains("scoreNumLab  [UILabel \"200\"]", Play.After(t, "show UIRoot/BoxWin/scoreNumLab"));
            // the credit wheel: four prizes, one free spin that lands on the supply crate
            string wheel = Play.After(t, "show UIRoot/AutoShopWin");
            // The wheel shows its prizes, including goods8.
            Assert.Contains("goodsImg  [UISprite goods8]", wheel);
            // Free spins left out of the maximum; the free spin below takes it from 4/5 to 3/5.
            Assert.Contains("nowNum  [UILabel \"4/5\"]", wheel);
            // Like the card box, the wheel sends is_free while free spins remain.
            Assert.Contains("<- 10904 send_lottery_prize_game_money {\"is_free\":true}", play.ServerLog);
            string spun = Play.After(t, "show UIRoot/AutoShopWin", 1);
            // The cost of a paid spin is shown in credits.
            Assert.Contains("costGameMoney  [UILabel \"2000\"]", spun);
            Assert.Contains("nowNum  [UILabel \"3/5\"]", spun);
        }
    }

    /// <summary>
    /// Buys the second of the shop's offers, then pays gold for a refresh after a confirm.
    /// </summary>
    [Fact]
    public void The_special_shop_sells_its_six_offers_and_refreshes_for_gold()
    {
        using (Play play = new Play())
        {
            // The common prefix of the offer rows, which are addressed by index
            // (itemSpecialShopList1, 2, …).
            string shop = "UIRoot/SpecialShopWin/specialShopListBox/";
            // The special shop sits behind two build-panel buttons, hence the two clicks; the wait
            // of 3 lets the offers arrive before the first show.
            string t = play.Run(Play.Login + "click UIRoot/CityWin/buildPanel/movePanel/specialShopBt\nwait 1\nclick UIRoot/CityWin/buildPanel/movePanel/buildButtonList/buildButtonGrid/specialShopBt\nwait 3\n"
                + "show UIRoot/SpecialShopWin\nclick " + shop + "itemSpecialShopList2/moneyBuyBt\nwait 2\nshow " + shop + "itemSpecialShopList2\n"
                + "click UIRoot/SpecialShopWin/refreshBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow " + shop + "itemSpecialShopList1\nshow UIRoot/SysWin/AnchorTop\n");

            string offers = Play.After(t, "show UIRoot/SpecialShopWin");
            // The discount is shown as a number, next to a price in credits.
            Assert.Contains("discountNum  [UILabel \"80\"]", offers);
            Assert.Contains("costMoney  [UILabel \"20000\"]", offers);
            // unusualBg and haveBuyImg are checked across the whole window, so at least one offer
            // is highlighted and one is already sold before any purchase.
            Assert.Contains("unusualBg", offers);
            Assert.Contains("haveBuyImg", offers);
            // The purchase names the offer by its shop id, not by its row position.
            Assert.Contains("<- 13601 send_mystery_buy_shop {\"shop_id\":32}", play.ServerLog);
            string bought = Play.After(t, "show " + shop + "itemSpecialShopList2");
            Assert.Contains("haveBuyImg", bought);
            // A bought row hides its buy button as well as showing the bought mark.
            Assert.DoesNotContain("moneyBuyBt", bought);
            // The refresh asks for confirmation with its gold price before anything is sent.
            Assert.Contains("confirmInfo  [UILabel \"Refresh the shop for 20 gold?\"]", Play.After(t, "show UIRoot/ConfirmWin"));
            // Only the message code is checked, since the refresh sends no arguments worth
            // matching.
            Assert.Contains("<- 13602", play.ServerLog);
            // After the refresh the first row holds a new offer taken from the refresh reply.
            Assert.Contains("goodsName  [UILabel \"Rename card\"]", Play.After(t, "show " + shop + "itemSpecialShopList1"));
            string bar = Play.After(t, "show UIRoot/SysWin/AnchorTop");
            // The gold and credit totals on the bar are set from the replies to the purchase and
            // the refresh.
            Assert.Contains("moneyNumLab  [UILabel \"830\"]", bar);
            Assert.Contains("gameMoneyNumLab  [UILabel \"44000\"]", bar);
        }
    }

    /// <summary>
    /// The medal window opens on its own after login and is used first. The promotion packs, the
    /// first-pay window and the pushed offer are then opened from the pay bar one after another,
    /// each closed before the next.
    /// </summary>
    [Fact]
    public void Pay_offers_show_their_goods_claim_what_was_paid_and_order_the_rest()
    {
        using (Play play = new Play())
        {
            // The pay bar's path with its trailing slash, so buttons can be appended. TrimEnd
            // removes the slash when the bar itself is shown.
            string pay = "UIRoot/SysWin/AnchorTopLeft/payActiveList/";
            // the medal window opens by itself on the day's first login
            string t = play.Run(Play.Login + "show UIRoot/MedalWin\nclick UIRoot/MedalWin/pickBt1\nwait 2\nshow UIRoot/MedalWin/pickBt1\nclick UIRoot/MedalWin/buyMedalBt2\nwait 1\nclick UIRoot/MedalWin/closeBt\nwait 1\n"
                + "click " + pay + "saleBt\nwait 2\nshow UIRoot/PromotionWin\nclick UIRoot/PromotionWin/giftListBox/giftGridBox/giftList/ItemPromotionWinPromotionBox1/buyBt\nwait 1\nclick UIRoot/PromotionWin/closeBt\nwait 1\n"
                + "click " + pay + "firstPayBt\nwait 2\nshow UIRoot/FirstPayWin\nclick UIRoot/FirstPayWin/pickBt\nwait 2\nshow " + pay.TrimEnd('/') + "\n"
                + "click " + pay + "limitPayBt\nwait 2\nshow UIRoot/PushGiftWin\nclick UIRoot/PushGiftWin/payBt\nwait 1\n");

            // The medal window lists the remaining days of an owned medal, its claim button and
            // the price of a second medal.
            string medals = Play.After(t, "show UIRoot/MedalWin");
            Assert.Contains("dayNum1  [UILabel \"12 days left\"]", medals);
            Assert.Contains("label  [UILabel \"Claim\"]", medals);
            Assert.Contains("price  [UILabel \"68 RMB\"]", medals);
            // Claiming the day's goods sends the medal's shop id.
            Assert.Contains("<- 15401 send_receive_month_goods {\"shop_id\":37}", play.ServerLog);
            // Once claimed, the button stays shown but is disabled for the rest of the day.
            Assert.Contains("pickBt1  [UIButton disabled]", Play.After(t, "show UIRoot/MedalWin/pickBt1"));
            // Buying the second medal places an ordinary pay order with its pay_game_id; the
            // order's name is spelled as the message defines it.
            Assert.Contains("<- 13103 send_pay_moeny {\"pay_game_id\":38}", play.ServerLog);
            // Of the promotion packs, one shows its price and another shows "Bought" in place of a
            // price.
            string packs = Play.After(t, "show UIRoot/PromotionWin");
            Assert.Contains("priceLab  [UILabel \"12 RMB\"]", packs);
            Assert.Contains("priceLab  [UILabel \"Bought\"]", packs);
            Assert.Contains("goodsImg  [UISprite item3]", packs);
            // Buying the first promotion pack also goes through the shared pay order 13103.
            Assert.Contains("<- 13103 send_pay_moeny {\"pay_game_id\":4}", play.ServerLog);
            // The first-pay window describes its reward and lists its goods.
            string first = Play.After(t, "show UIRoot/FirstPayWin");
            Assert.Contains("infoLab  [UILabel \"Top up once to get the Swift and more!\"]", first);
            Assert.Contains("itemGoods2", first);
            // Claiming the first-pay reward sends 11907 with no arguments checked.
            Assert.Contains("<- 11907", play.ServerLog);
            // claimed: the first-pay button goes, the day's offer pushed after it comes
            string bar = Play.After(t, "show " + pay.TrimEnd('/'));
            Assert.DoesNotContain("firstPayBt", bar);
            Assert.Contains("limitPayBt  [UIButton enabled]", bar);
            // The pushed offer shows its current price and its goods, and paying for it sends its
            // own pay_game_id.
            string offer = Play.After(t, "show UIRoot/PushGiftWin");
            Assert.Contains("nowPriceLab  [UILabel \"6 RMB\"]", offer);
            Assert.Contains("goodsImg  [UISprite item4]", offer);
            Assert.Contains("<- 13103 send_pay_moeny {\"pay_game_id\":6}", play.ServerLog);
        }
    }

    /// <summary>
    /// Two city-entry windows are forced on by setting is_show in the 10309 and 10310 replies. The
    /// seven-day gift is claimed for day 3, then the VIP window claims its chest and steps to the
    /// next level.
    /// </summary>
    [Fact]
    public void Vip_levels_show_privileges_and_gifts_and_city_entry_brings_the_days_vip_exp_and_login_gift()
    {
        // the server shows the day's VIP exp and the seven-day gift on entering the city
        using (Play play = new Play(s => { s["tcp"]["10309"][0]["body"]["is_show"] = true; s["tcp"]["10310"][0]["body"]["is_show"] = true; }))
        {
            // The city-entry windows are shown and closed before the VIP button is clicked, so
            // they do not overlap the VIP window.
            string t = play.Run(Play.Login + "show UIRoot/VipExpWin\nshow UIRoot/WeekGiftWin\nclick UIRoot/WeekGiftWin/day3\nwait 2\nshow UIRoot/WeekGiftWin/day3\n"
                + "click UIRoot/WeekGiftWin/closeBt\nclick UIRoot/VipExpWin/closeBt\nclick UIRoot/SysWin/AnchorTopLeft/vipBt\nwait 2\nshow UIRoot/VipWin\n"
                + "click UIRoot/VipWin/pickBt\nwait 2\nshow UIRoot/VipWin/pickBt\nclick UIRoot/VipWin/nextVipBt\nshow UIRoot/VipWin\n");

            // The VIP exp window shows the day's gain and the progress bar toward the next level.
            string exp = Play.After(t, "show UIRoot/VipExpWin");
            Assert.Contains("todayVipExp  [UILabel \"Today: +20 VIP exp\"]", exp);
            // The fill value is the bar's ratio printed to two decimals.
            Assert.Contains("nextVipExpBar  [UISprite  fill 0.33]", exp);
            // The seven-day window lists goods with counts written as "X" followed by the number.
            string week = Play.After(t, "show UIRoot/WeekGiftWin");
            Assert.Contains("goodsName  [UILabel \"Relocation pass\"]", week);
            Assert.Contains("numLab  [UILabel \"X8000\"]", week);
            // Claiming day 3 sends 12604; its arguments are not checked.
            Assert.Contains("<- 12604", play.ServerLog);
            // After the claim, day 3 shows tipsImg1 and no longer tipsImg0.
            string day3 = Play.After(t, "show UIRoot/WeekGiftWin/day3");
            Assert.Contains("tipsImg1", day3);
            Assert.DoesNotContain("tipsImg0", day3);
            // The window opens on the player's own level: its privileges, the exp toward the next
            // level and the level's chest.
            string vip = Play.After(t, "show UIRoot/VipWin");
            Assert.Contains("vipNum  [UILabel \"Privileges of VIP2\"]", vip);
            Assert.Contains("vipExp  [UILabel \"300/1000\"]", vip);
            // Privileges are printed on separate lines, and carriage returns are stripped so the
            // match does not depend on line endings.
            Assert.Contains("Build queues +1\nResource output +5%", vip.Replace("\r", ""));
            // Claiming the chest sends the VIP level whose chest it is.
            Assert.Contains("<- 13001 send_re_vip_goods {\"vip_lv\":2}", play.ServerLog);
            // After the claim the button's label changes to say the chest has been claimed.
            Assert.Contains("label  [UILabel \"The chest has been claimed\"]", Play.After(t, "show UIRoot/VipWin/pickBt"));
            // a level above the player's: privileges greyed, its gift locked
            string next = Play.After(t, "show UIRoot/VipWin", 2);
            // Index 2 is the third show of the window, after nextVipBt; the window now describes
            // level 3.
            Assert.Contains("vipNum  [UILabel \"Privileges of VIP3\"]", next);
            Assert.Contains("label  [UILabel \"Locked\"]", next);
            // Privileges of a level above the player's are wrapped in the grey colour code.
            Assert.Contains("[999999]Build queues +1", next);
        }
    }

    /// <summary>
    /// Signs in for today, fills a missed day for gold and claims an activity reward. The
    /// running-events bar and the event calendar then lead into the escape run's tip window.
    /// </summary>
    [Fact]
    public void Activities_sign_in_and_claim_and_the_event_calendar_leads_to_the_running_event()
    {
        // of the events of 20086 only the escape run is on (the others begin later)
        using (Play play = new Play(s =>
        {
            // Every event other than type 8 that begins before 1765700000 is moved to begin at
            // 1765720000. Events that already begin later are left as they are, so type 8 is the
            // only one running.
            foreach (LitJson.JsonData e in s["tcp"]["20086"][0]["body"]["type_list"])
                if ((int)e["type"] != 8 && (int)e["begin_time"] < 1765700000) e["begin_time"] = 1765720000;
        }))
        {
            // Path prefixes for the activity window and the top-right bar, to which the commands
            // append child paths.
            string act = "UIRoot/ActivityWin/";
            string top = "UIRoot/SysWin/AnchorTopRight/";
            // day3 is clicked first to sign in normally; day2 is a missed day, so clicking it
            // raises the paid confirm before 14406 is sent.
            string t = play.Run(Play.Login + "click UIRoot/SysWin/AnchorTopLeft/payActiveList/activityBt\nwait 3\nshow " + act + "signBox\n"
                + "click " + act + "signBox/day3\nwait 2\nclick " + act + "signBox/day2\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow " + act + "signBox/day2\n"
                + "click " + act + "activityBtBox/activityBtGridBox/activityBtList/ItemActivityBt/activityBt\nwait 2\nshow " + act + "activityListBox\n"
                + "click " + act + "activityListBox/activityGridBox/activityList/ItemActivityList/rewardBt\nwait 2\nclick " + act + "closeBt\nwait 1\n"
                + "click " + top + "activeOpenBt\nwait 2\nshow " + top + "activeOpenBox\nclick " + top + "activeOpenBox/activeOpenBt\nwait 2\nshow UIRoot/ActiveCenterWin\n"
                + "click UIRoot/ActiveCenterWin/activeCenterListBox/activeCenterGridBox/activeCenterList/ItemActiveCenterList/gotoBt\nwait 2\nshow UIRoot/ActiveEscapeTipWin\n");

            // the sign-in calendar: today marked, Monday taken, Tuesday missed
            string sign = Play.After(t, "show " + act + "signBox");
            // The sign-in day's label joins the weekday and its reward.
            Assert.Contains("goodsName  [UILabel \"Wednesday: a supply crate\"]", sign);
            // ListState1 is the background sprite used for today's row.
            Assert.Contains("boxBg  [UISprite ListState1]", sign);
            // The supplement label marks a day that can still be signed in for later.
            Assert.Contains("supplementLab", sign);
            // The ordinary sign-in sends 14405, while the paid one for a missed day sends 14406
            // with its week_day.
            Assert.Contains("<- 14405", play.ServerLog);
            Assert.Contains("confirmInfo  [UILabel \"Sign in for the missed day for 10 gold?\"]", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 14406 send_repair_rec {\"week_day\":2}", play.ServerLog);
            // After the paid sign-in, day 2 shows the taken mark.
            Assert.Contains("pickImg", Play.After(t, "show " + act + "signBox/day2"));
            // The activity rows show the target, the progress toward it and a finished mark.
            string rows = Play.After(t, "show " + act + "activityListBox");
            Assert.Contains("needActivityNum  [UILabel \"Reach level 15\"]", rows);
            Assert.Contains("activityNum  [UILabel \"12/15\"]", rows);
            Assert.Contains("finishImg", rows);
            // The claim names both the activity type and its row.
            Assert.Contains("<- 14402 send_activity_data_receive_goods {\"activity_type_id\":201,\"activity_list_id\":1}", play.ServerLog);
            // the events of 20086: the running ones and the one to come in the bar, then the calendar
            string bar = Play.After(t, "show " + top + "activeOpenBox");
            // The bar lists the running escape run alongside an event still to come, the world
            // boss.
            Assert.Contains("titleLab  [UILabel \"Escape run\"]", bar);
            Assert.Contains("titleLab  [UILabel \"World boss\"]", bar);
            string calendar = Play.After(t, "show UIRoot/ActiveCenterWin");
            // The calendar row for a feature the player has not unlocked shows its level and a
            // disabled goto button.
            Assert.Contains("lockTip  [UILabel \"Opens at level 20\"]", calendar);
            Assert.Contains("gotoBt  [UIButton disabled]", calendar);
            // The goto on the running event opens the escape run's tip window with its area box.
            Assert.Contains("areaTipBox", Play.After(t, "show UIRoot/ActiveEscapeTipWin"));
        }
    }

    /// <summary>
    /// Claims the league gift at login, a task-bar task and a daily task, one activity chest, then
    /// looks at the achievement list, the world task's ranking, and finally follows a task-bar goto
    /// into the bag.
    /// </summary>
    [Fact]
    public void Tasks_are_claimed_from_the_task_bar_and_window_and_world_tasks_rank_commanders()
    {
        // the league-join gift is due at login (special task 4000 finished); the fleet's repair task,
        // first in the task bar, is left out so that the bar starts with these
        using (Play play = new Play(s =>
        {
            // The login reply gets a single finished special task 4000, so the league gift window
            // opens and its claim sends task 4000.
            s["tcp"]["10000"][0]["body"]["user_info"]["special_task_list"] = LitJson.JsonMapper.ToObject("[{\"task_id\": 4000, \"task_type_id\": 5, \"is_finish\": true}]");
            ((System.Collections.IList)s["tcp"]["13100"][0]["body"]["task_list"]).RemoveAt(0);
        }))
        {
            // The task bar's path; its rows are addressed as ItemSysWinTaskList1 and so on.
            string bar = "UIRoot/SysWin/AnchorBottom/taskListBox";
            string daily = "UIRoot/TaskWin/taskBox/";
            // The league gift window is closed first so the task bar's buttons can be reached.
            string t = play.Run(Play.Login + "show UIRoot/LeagueGiftWin\nclick UIRoot/LeagueGiftWin/closeBt\nwait 1\n"
                + "show " + bar + "\nclick " + bar + "/taskList/ItemSysWinTaskList1/pickBt\nwait 2\nshow UIRoot/SysWin/AnchorTop/moneyNumLab\n"
                + "click UIRoot/SysWin/AnchorBottomRight/functionBox/functionListBox/functionList/taskBt\nwait 2\nshow " + daily + "dailyTaskListBox\n"
                + "click " + daily + "dailyTaskListBox/dailyTaskGridBox/dailyTaskList/ItemTaskWinDailyTaskList1/receiveBt\nwait 2\nshow " + daily + "dailyBg\n"
                + "click " + daily + "dailyBg/dailyGoodsBt1\nwait 2\nclick UIRoot/TaskWin/mainTaskBt\nwait 2\nshow UIRoot/TaskWin/achieveTaskListBox\nclick UIRoot/TaskWin/closeBt\nwait 1\n"
                + "click UIRoot/SysWin/AnchorBottomRight/functionBox/functionListBox/functionList/worldTaskBt\nwait 2\nshow UIRoot/WorldTaskWin\n"
                + "click UIRoot/WorldTaskWin/taskRankBox/taskRankBt\nwait 2\nshow UIRoot/WorldTaskWin/taskRankBox/rankBox\nclick UIRoot/WorldTaskWin/closeBt\nwait 1\n"
                + "click " + bar + "/taskList/ItemSysWinTaskList1/gotoBt\nwait 2\nshow UIRoot/BagWin\n");

            // The league gift is claimed as task 4000 by the same 10501 message that the other
            // task claims use.
            Assert.Contains("<- 10501 send_task_receive {\"task_id\":4000}", play.ServerLog);
            string tasks = Play.After(t, "show " + bar);
            // Task rows print the task text with its progress in brackets; the first task is
            // complete at 1/1.
            Assert.Contains("taskInfo  [UILabel \"Open 1 card packs(1/1)\"]", tasks);
            Assert.Contains("taskInfo  [UILabel \"Use Supply crate x3(1/3)\"]", tasks);
            // The first row's pick button claims task 3001.
            Assert.Contains("<- 10501 send_task_receive {\"task_id\":3001}", play.ServerLog);
            // The gold shown after claiming the task is read from the reply.
            Assert.Contains("moneyNumLab  [UILabel \"900\"]", Play.After(t, "show UIRoot/SysWin/AnchorTop/moneyNumLab"));
            string list = Play.After(t, "show " + daily + "dailyTaskListBox");
            // Daily task rows show the task text and the credit reward.
            Assert.Contains("taskDesLab  [UILabel \"Repair ships 2 times\"]", list);
            Assert.Contains("gameMoneyNumLab  [UILabel \"1500\"]", list);
            // claiming a daily task adds its activity and opens the second chest
            Assert.Contains("<- 10501 send_task_receive {\"task_id\":1001}", play.ServerLog);
            // After the claim the activity total reads 50, and chest 2 is enabled.
            string chests = Play.After(t, "show " + daily + "dailyBg");
            Assert.Contains("activeNum  [UILabel \"50\"]", chests);
            Assert.Contains("dailyGoodsBt2  [UIButton enabled]", chests);
            // The first chest's claim sends the activity amount needed to open it, 20.
            Assert.Contains("<- 10503 send_receive_active {\"active_num\":20}", play.ServerLog);
            // mainTaskBt switches to the achievement list.
            Assert.Contains("taskDesLab  [UILabel \"Raise the Core to level 15\"]", Play.After(t, "show UIRoot/TaskWin/achieveTaskListBox"));
            string world = Play.After(t, "show UIRoot/WorldTaskWin");
            // The world task shows its name and the shared progress of all players.
            Assert.Contains("nameLab  [UILabel \"Build the relay\"]", world);
            Assert.Contains("numLab  [UILabel \"3200/5000\"]", world);
            string rank = Play.After(t, "show UIRoot/WorldTaskWin/taskRankBox/rankBox");
            // The ranking is asked for by the world task's id.
            Assert.Contains("<- 16901 send_get_word_task_rank_list {\"task_id\":5001}", play.ServerLog);
            // Ranks past the top three are printed as a number; ListBg1 is one of the row
            // backgrounds.
            Assert.Contains("rankNumLab  [UILabel \"4\"]", rank);
            Assert.Contains("[UISprite ListBg1]", rank);
            // the supplies task leads to the bag
            Assert.Contains("bagListBox", Play.After(t, "show UIRoot/BagWin"));
        }
    }

    /// <summary>
    /// Sets failure codes in the 12703 and 13103 replies, then tries a refused sale, an exchange
    /// beyond the score held, a gold purchase beyond the gold held, and a refused pay order.
    /// </summary>
    [Fact]
    public void Refusals_show_the_games_tips_too_little_gold_or_score_and_refused_sales_and_orders()
    {
        using (Play play = new Play(s =>
        {
            // Result 1701 turns the sale reply into a refusal, which the client shows as text.
            s["tcp"]["12703"][0]["body"]["result"] = 1701;
            // Result 1702 does the same for the pay order.
            s["tcp"]["13103"][0]["body"]["result"] = 1702;
        }))
        {
            // Typing into inputNum sets the quantity directly. The quantities 4 and 50 are chosen
            // to exceed the score and the gold held, so those checks happen in the client before
            // anything is sent.
            string t = play.Run(Play.Login + Bag + FirstBagRow + "click UIRoot/BagWin/goodsInfoBox/sellBt\nclick UIRoot/BagWin/sellBox/sellBt\nwait 2\nshow UIRoot/WordTipWin\nclick UIRoot/BagWin/closeBt\nwait 1\n"
                + "click UIRoot/SysWin/AnchorBottomRight/functionBox/functionListBox/functionList/cardBt\nwait 2\nclick UIRoot/BoxWin/cardShopBt\nwait 1\n"
                + "click UIRoot/BoxWin/cardShopBox/cardShopListBox/cardShopGridBox/cardShopList/ItemCardShopList/buyBt\ntype UIRoot/BoxWin/cardShopBox/buyInfoBox/inputNum 4\n"
                + "click UIRoot/BoxWin/cardShopBox/buyInfoBox/buyBt\nwait 1\nshow UIRoot/WordTipWin\nclick UIRoot/BoxWin/closeBt\nwait 1\n"
                + Shop + "click UIRoot/ShopWin/buyMoneyWinBt\nclick UIRoot/ShopWin/shopListBox/shopGridBox/shopList/ItemShopList/moneyBuyBt\n"
                + "type UIRoot/ShopWin/buyInfoBox/inputNum 50\nclick UIRoot/ShopWin/buyInfoBox/buyMoneyBt\nwait 1\nshow UIRoot/GoBuyRmbWin\n"
                + "click UIRoot/GoBuyRmbWin/confirmBt\nshow UIRoot/ShopWin/shopListBox\nclick UIRoot/ShopWin/shopListBox/shopGridBox/payList/ItemShopRmbList/rmbBuyBt\nwait 2\nshow UIRoot/WordTipWin\n");

            // the server refuses the sale with its text id
            Assert.Contains("tipInfo  [UILabel \"This item cannot be sold.\"]", Play.After(t, "show UIRoot/WordTipWin"));
            // four exchanges of 100 score need more than the 300 the player has: nothing is sent
            Assert.Contains("tipInfo  [UILabel \"Not enough score\"]", Play.After(t, "show UIRoot/WordTipWin", 1));
            // No conversion message was sent, so the score check is made entirely in the client.
            Assert.DoesNotContain("<- 10903", play.ServerLog);
            // fifty speed-ups cost 1000 gold of the 880: the top-up prompt; an order the server refuses
            Assert.Contains("info  [UILabel \"You need 120 more gold. Buy gold?\"]", Play.After(t, "show UIRoot/GoBuyRmbWin"));
            // "Buy gold" turns the open shop to its gold tab
            Assert.Contains("payList", Play.After(t, "show UIRoot/ShopWin/shopListBox"));
            // The shop list now holds the gold packs (payList) and none of the gold-priced items.
            Assert.DoesNotContain("ItemShopList", Play.After(t, "show UIRoot/ShopWin/shopListBox"));
            // No gold purchase was sent.
            Assert.DoesNotContain("<- 11901", play.ServerLog);
            // The gold pack's buy button sends a pay order for pay_game_id 1.
            Assert.Contains("<- 13103 send_pay_moeny {\"pay_game_id\":1}", play.ServerLog);
            // Index 2 is the third tip of the run, the pay refusal's text.
            Assert.Contains("tipInfo  [UILabel \"Top-ups are closed for now.\"]", Play.After(t, "show UIRoot/WordTipWin", 2));
        }
    }
}

// J25 on a phone: the billing stand-in answers unpaid in the Player; a paid receipt is followed in-process.
// These change the process (its environment, the engine's scene), so they run apart from the other tests.
[CollectionDefinition("Pay", DisableParallelization = true)]
public class PayCollection { }

/// <summary>
/// Sets the platform environment variable, runs the scene start-up and uses the networking statics
/// directly, which is why these tests sit in the non-parallel Pay collection.
/// </summary>
[Collection("Pay")]
public class PayTests
{
    // what reads files or the socket completes on other threads: run the engine until it has
    static void RunUntil(Func<bool> done)
    {
        // Sleeps 50 ms and advances the engine by 0.05 s each step, for at most 100 steps (about 5
        // seconds). It returns quietly on timeout, so the following assertions are what fail.
        for (int i = 0; i < 100 && !done(); i++) { System.Threading.Thread.Sleep(50); EngineLoop.Run(0.05f); }
    }

    /// <summary>
    /// With the platform set to a phone, a gold pack sends a pay order. The store's unpaid answer
    /// leads to the failure tip and no client result.
    /// </summary>
    [Fact]
    public void Buying_gold_orders_it_and_the_store_answers_unpaid()
    {
        // the Player stands for an iPhone: SysWin.createOrder places orders on phones only
        Environment.SetEnvironmentVariable("GAME_PLATFORM", "IPhonePlayer");
        // The finally clears GAME_PLATFORM even if an assertion fails, so tests that run later do
        // not see a phone platform.
        try
        {
            using (Play play = new Play())
            {
                // Buys the first gold pack from the gold tab that the shop opens on.
                string t = play.Run(Play.Login + "click UIRoot/SysWin/AnchorTopLeft/payActiveList/shopBt\nwait 2\n"
                    + "click UIRoot/ShopWin/shopListBox/shopGridBox/payList/ItemShopRmbList/rmbBuyBt\nwait 2\nshow UIRoot/WordTipWin\n");

                // The order is placed with the server before the store is asked.
                Assert.Contains("<- 13103 send_pay_moeny {\"pay_game_id\":1}", play.ServerLog);
                Assert.Contains("tipInfo  [UILabel \"The payment did not go through.\"]", Play.After(t, "show UIRoot/WordTipWin"));
                // An unpaid purchase never sends the 20025 client result.
                Assert.DoesNotContain("20025", play.ServerLog);
            }
        }
        finally { Environment.SetEnvironmentVariable("GAME_PLATFORM", null); }
    }

    /// <summary>
    /// A purchase approved while offline is kept under a PlayerPrefs key until a reconnect sends it
    /// and the server's reply removes it.
    /// </summary>
    [Fact]
    public void A_paid_receipt_waits_in_PlayerPrefs_until_the_server_confirms_it()
    {
        // This Play is used only as the server side; its script supplies the port the client
        // connects to below.
        using (Play server = new Play())
        {
            // A fresh temp directory for each run, so nothing from an earlier run's data is read.
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-pay-" + Guid.NewGuid().ToString("N")));
            // Keeps the current LoginWin so the wait below can tell when the scene has made a new
            // one.
            LoginWin before = LoginWin.Instance;
            Program.StartScene();
            // RunUntil lets the start-up complete on the engine loop until the new LoginWin
            // exists.
            RunUntil(() => LoginWin.Instance && LoginWin.Instance != before);
            // logged in as LoginWin.enterGame leaves it (no LoginWin, even one an earlier start left), with the receipts of this server and user
            for (LoginWin w; w = UnityEngine.Object.FindObjectOfType<LoginWin>();) UnityEngine.Object.DestroyImmediate(w.gameObject);
            // The key joins the server id and the user id set just below; the two must agree for
            // the game to find these receipts.
            string receipts = "PayReceipt_1_1001";
            Common.serverId = 1;
            Common.userId = 1001;
            // An empty JSON object means no receipts are pending, and the end of the test waits
            // for this value to come back.
            PlayerPrefs.SetString(receipts, "{}");
            // Maps pay id 1 to the store product gold60, which is also set as the current product
            // and order 7001.
            Common.productIdList.Add(new ProductVo { payGameId = 1, productId = "gold60" });
            Common.productId = "gold60";
            Common.orderId = 7001;

            // the store pays this once; the connection is down, so the receipt stays in PlayerPrefs
            UnityPurchasing.approveNextPurchase = "{\"TransactionID\":\"T7001\",\"Payload\":\"paid-7001\"}";
            // Opens the purchase flow. The approved purchase is recorded under the order id
            // because no connection exists yet.
            IncClass.showBuyRmbWin();
            // One second of engine time lets the purchase callback store the receipt.
            EngineLoop.Run(1f);
            // The order id appears in the stored receipts.
            Assert.Contains("\"7001\"", PlayerPrefs.GetString(receipts));

            // connected again, the game resends it and the server's 20025 clears it
            Common.serverIp = "127.0.0.1";
            // The server's port is read from the running Play's script.
            Common.serverPort = (int)server.Script["game_port"];
            // Constructing Net opens the connection; the finally undoes the handlers and flag this
            // leaves behind.
            new Net();
            // The try makes sure the socket is closed and the shared handlers are restored whether
            // or not the assertions pass.
            try
            {
                // payTimer resends the stored receipts over the new connection.
                Main.Instance.payTimer();
                // The wait ends once the server's reply has emptied the stored receipts.
                RunUntil(() => PlayerPrefs.GetString(receipts) == "{}");
                // The resend carries the order id and the store's payload and transaction id as
                // stored.
                Assert.Contains("<- 20025 send_client_result {\"user_pay_id\":7001,\"payload\":\"paid-7001\",\"transaction_id\":\"T7001\"}", server.ServerLog);
                Assert.Equal("{}", PlayerPrefs.GetString(receipts));
            }
            finally
            {
                // SocketComply's events are the process's own: once this connection's close has gone
                // through them, the other socket tests get them back
                Common.socketVo.socket.Close();
                // Gives the close time to pass through SocketComply's events before the handlers
                // are removed.
                System.Threading.Thread.Sleep(500);
                // Removes the handlers this connection added, and resets Net.isFirst for the next
                // connection in the process.
                SocketComply._serverAcceptEvent -= Net.SocketControlCenter;
                SocketComply._socketCloseEvent -= Net.CloseSocket;
                Net.isFirst = true;
            }
        }
    }
}

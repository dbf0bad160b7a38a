/*
 * Each test builds a Play, optionally edits its scripted server data through the constructor's
 * lambda, runs a newline-separated script of click, show and wait commands, and disposes the Play
 * at the end of the using block. The assertions read two sources. The first is the text printed by
 * each show command, sliced out with Play.After. The second is play.ServerLog, where each request
 * the client sent appears as "<- " followed by its message number, handler name and JSON body. The
 * path constants and the open and UpgradeMine scripts let every test tap the same buildings the
 * same way.
 */
using LitJson;
using Xunit;

// J08 to J14, the city: collect a mine and a wreckage; upgrade, cancel, fortress equipment; speed
// up; buy resources with gold; science and battle science; interior and league build tasks; the
// city defence line-up. Each opens from the city's buildings as a player taps them.
public class CityTests
{
    /// <summary>
    /// Root of the city's building slots; every slot path in these tests hangs off it.
    /// </summary>
    const string City = "UIRoot/CityWin/buildPanel/movePanel";
    /// <summary>
    /// Move ends in a slash so that a slot name such as metalBox or fortress2 can be appended
    /// directly.
    /// </summary>
    const string Move = City + "/";
    /// <summary>
    /// The grid of buttons a tapped building shows; open and the tests append a button name such as
    /// lvUpBt or quickBuildBt.
    /// </summary>
    const string Buttons = Move + "buildButtonList/buildButtonGrid/";

    /// <summary>Typed commands that tap a building and then one button of its button group.</summary>
    static string open(string building, string button)
    {
        // For example, open("coreBox", "buyResBt") yields three commands: a click on
        // coreBox/buildBt, a click on buyResBt in the button grid, and a two-second wait.
        return "click " + Move + building + "/buildBt\nclick " + Buttons + button + "\nwait 2\n";
    }

    /// <summary>
    /// Taps the metal mine, its level-up button and then the level-up button inside BuildInfoWin,
    /// with waits between. The speed-up tests rely on the build it starts, which their log
    /// assertions name as mission 7001.
    /// </summary>
    const string UpgradeMine = "click " + Move + "metalBox/buildBt\nclick " + Buttons + "lvUpBt\nwait 1\nclick UIRoot/BuildInfoWin/lvUpBox/buildLvUpBt\nwait 2\n";

    [Fact]
    public void Collecting_a_mine_and_a_wreckage_fills_the_top_bar()
    {
        // No lambda, so the scripted server data runs unchanged.
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + "show " + Move + "metalBox\nclick " + Move + "metalBox/pickUpBox\nwait 3\n"
                + "click " + Move + "wreckage1/wreckageImg\nwait 14\nshow " + City + "\nshow UIRoot/SysWin/AnchorTop\n");

            // The open quote after 240 makes this a prefix match, so the pick-up label may carry
            // more digits or text after those.
            Assert.Contains("pickUpNum  [UILabel \"240", Play.After(t, "show " + Move + "metalBox"));
            // The mine collection and the wreckage tap each appear as their own request in the
            // server log.
            Assert.Contains("<- 10305 send_get_build_res {\"user_build_id\":2}", play.ServerLog);
            Assert.Contains("<- 20002 send_ref_user_info {\"goods_sort_id\":4}", play.ServerLog);
            Assert.Contains("<- 10317 send_pick_wreckage {\"posi\":1}", play.ServerLog);
            // The trailing newline keeps this marker from matching the earlier "show …/metalBox"
            // command, whose path begins with the same City text.
            string city = Play.After(t, "show " + City + "\n");
            // The collected wreckage is gone from the city while the wreckage3 slot is still
            // there.
            Assert.DoesNotContain("wreckage1", city);
            Assert.Contains("wreckage3", city);
            // every slot the city shows has its building; the fortress slots not built stay hidden
            Assert.Contains("buildName  [UILabel \"Exploration Bay [Lv.5]\"]", city);
            Assert.Contains("buildName  [UILabel \"Special Store [Lv.4]\"]", city);
            Assert.Contains("fortress2", city);
            Assert.DoesNotContain("fortress3", city);
            // The top bar is dumped last, after both collections, so these totals include them.
            string bar = Play.After(t, "show UIRoot/SysWin/AnchorTop");
            Assert.Contains("metalNumLab  [UILabel \"35600\"]", bar);
            Assert.Contains("gameMoneyNumLab  [UILabel \"52500\"]", bar);
        }
    }

    [Fact]
    public void A_full_metal_store_refuses_the_collection()
    {
        // Lowers metal_max in the user_info of the scripted 10000 reply. The mine tap is then
        // refused in the client, and no 10305 request goes out at all.
        using (Play play = new Play(s => s["tcp"]["10000"][0]["body"]["user_info"]["metal_max"] = 35000))
        {
            string t = play.Run(Play.Login + "click " + Move + "metalBox/pickUpBox\nwait 1\nshow UIRoot/WordTipWin\n");

            Assert.Contains("Metal storage is full", Play.After(t, "show UIRoot/WordTipWin"));
            Assert.DoesNotContain("<- 10305", play.ServerLog);
        }
    }

    [Fact]
    public void Upgrading_a_building_then_cancelling_it()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + "click " + Move + "metalBox/buildBt\nclick " + Buttons + "lvUpBt\nwait 1\nshow UIRoot/BuildInfoWin\n"
                + "click UIRoot/BuildInfoWin/lvUpBox/buildLvUpBt\nwait 2\nshow " + Move + "metalBox\nclick " + Move + "metalBox/buildBt\nshow " + Move + "buildButtonList\n"
                + "click " + Buttons + "cancelBuildBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow " + Move + "metalBox\nshow UIRoot/SysWin/AnchorTop\n");

            // The assertions follow the script: the upgrade window, the upgrade request, the
            // running timer, the cancel button that takes the level-up's place, the confirm text
            // and the cancel request.
            string info = Play.After(t, "show UIRoot/BuildInfoWin");
            Assert.Contains("buildTitle  [UILabel \"Metal Mine\"]", info);
            Assert.Contains("nextBuildLv  [UILabel \"Lv.11\"]", info);
            Assert.Contains("lvUpGameMoney  [UILabel \"5000\"]", info);
            Assert.Contains("numInfo  [UILabel \"Metal per hour: 600[2CFF72](+60)[-]\"]", info);
            Assert.Contains("nameLab  [UILabel \"Particle Collector\"]", info);
            Assert.Contains("<- 10303 send_build_up {\"build_id\":8}", play.ServerLog);
            // Only the tens of seconds are matched because the countdown runs on through the
            // waits. "00:09:5" accepts any reading from 00:09:50 to 00:09:59.
            Assert.Contains("lvUpTime  [UILabel \"00:09:5", Play.After(t, "show " + Move + "metalBox"));
            Assert.Contains("cancelBuildBt", Play.After(t, "show " + Move + "buildButtonList"));
            Assert.Contains("Cancel this building work?", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 10306 send_build_cancel_up {\"mission_id\":7001}", play.ServerLog);
            // Index 1 picks the second metalBox dump, taken after the cancel, where the upgrade's
            // lvUpBox is no longer present.
            Assert.DoesNotContain("lvUpBox", Play.After(t, "show " + Move + "metalBox", 1));
            Assert.Contains("gameMoneyNumLab  [UILabel \"52000\"]", Play.After(t, "show UIRoot/SysWin/AnchorTop"));
        }
    }

    [Fact]
    public void Fitting_fortress_equipment_then_upgrading_the_fortress()
    {
        using (Play play = new Play(s =>
        {
            // the first fortress fitted with the top level of the turret (311)
            JsonData first = s["tcp"]["10302"][0]["body"]["build_list"][7];
            first["equip_id_list"] = JsonMapper.ToObject("[311]");
            // The added front_list entry gives that fortress a prerequisite, which the top-level
            // info lists after its effects.
            first["front_list"] = JsonMapper.ToObject("[{\"build_sort_id\": 1, \"need_lv\": 10}]");
        }))
        {
            const string Fort = "UIRoot/FortressWin/";
            // fortress2 is tapped first and opens on chooseBox; only fortress1 is tapped at the
            // end, and its info is the second buildInfoBox dump.
            string t = play.Run(Play.Login + "click " + Move + "fortress2/buildBt\nwait 2\nshow " + Fort + "chooseBox\n"
                + "click " + Fort + "chooseBox/chooseListBox/chooseGridBox/chooseList/ItemFortressWinChooseList1/chooseBt\nwait 2\nshow " + Fort + "buildInfoBox\n"
                + "click " + Fort + "buildInfoBox/buildLvUpBt\nwait 2\nshow " + Move + "fortress2\n"
                + "click " + Move + "fortress1/buildBt\nwait 2\nshow " + Fort + "buildInfoBox\n");

            string choose = Play.After(t, "show " + Fort + "chooseBox");
            Assert.Contains("nameLab  [UILabel \"Laser Turret\"]", choose);
            Assert.Contains("nameLab  [UILabel \"Missile Tower\"]", choose);
            Assert.Contains("numLab  [UILabel \"60.0/s\"]", choose);
            // Choosing the first row locks equipment 301 onto slot 15. The info box shown next
            // carries that equipment together with its next value.
            Assert.Contains("<- 10401 send_lock_fort_equip {\"user_build_id\":15,\"equip_id\":301}", play.ServerLog);
            string info = Play.After(t, "show " + Fort + "buildInfoBox");
            Assert.Contains("equipNameLab  [UILabel \"Laser Turret\"]", info);
            Assert.Contains("qualityNumAfter  [UILabel \"100.0/s\"]", info);
            Assert.Contains("changeEquipBt", info);
            Assert.Contains("buildLv  [UILabel \"Lv.1\"]", info);
            // The upgrade then goes out for build 20, and the fortress2 slot starts a timer, again
            // matched only to the tens of seconds.
            Assert.Contains("<- 10303 send_build_up {\"build_id\":20}", play.ServerLog);
            Assert.Contains("lvUpTime  [UILabel \"00:00:5", Play.After(t, "show " + Move + "fortress2"));
            // at the top level the effects show without a next value, and the prerequisites follow
            string top = Play.After(t, "show " + Fort + "buildInfoBox", 1);
            Assert.Contains("qualityNumBefore  [UILabel \"100.0/s\"]", top);
            Assert.DoesNotContain("qualityNumAfter", top);
            Assert.Contains("nameLab  [UILabel \"Core\"]", top);
        }
    }

    [Fact]
    public void Upgrades_are_refused_for_a_missing_prerequisite_too_few_credits_or_a_server_result()
    {
        using (Play play = new Play(s =>
        {
            // 3000 credits is below the 5000 that the metal mine's next level costs in the upgrade
            // test. UpgradeMine therefore ends in the not-enough-credits confirm, not in a
            // request.
            s["tcp"]["10000"][0]["body"]["user_info"]["game_money"] = 3000;
            // The reply scripted for build 10 under 10303 carries a non-zero result. The warehouse
            // upgrade is still sent, but afterwards a tip shows and the slot keeps no lvUpBox.
            s["tcp"]["10303"]["10"][0]["body"]["result"] = 1207;
        }))
        {
            // The science building's next level has an unmet prerequisite, so its level-up button
            // is dumped disabled. Tapping the prerequisite row then marks the ship slot.
            string t = play.Run(Play.Login + "click " + Move + "scienceBox/buildBt\nclick " + Buttons + "lvUpBt\nwait 1\nshow UIRoot/BuildInfoWin/lvUpBox\n"
                + "click UIRoot/BuildInfoWin/lvUpBox/buildListBox/buildGridBox/buildList/ItemBuildInfoLvUpBuildList\nwait 1\nshow " + Move + "shipBox\n"
                + UpgradeMine + "show UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow UIRoot/BuyResWin/buyGameMoneyBt\nclick UIRoot/BuyResWin/closeBt\nwait 1\n"
                + "click " + Move + "metalWarehouseBox/buildBt\nclick " + Buttons + "lvUpBt\nwait 1\nclick UIRoot/BuildInfoWin/lvUpBox/buildLvUpBt\nwait 2\nshow UIRoot/WordTipWin\nshow " + Move + "metalWarehouseBox\n");

            Assert.Contains("buildLvUpBt  [UIButton disabled]", Play.After(t, "show UIRoot/BuildInfoWin/lvUpBox"));
            // A ClickFrame under the ship slot, and later under the buy-credits button, is what
            // the prerequisite tap and the accepted credits confirm each leave behind.
            Assert.Contains("ClickFrame", Play.After(t, "show " + Move + "shipBox"));
            Assert.Contains("Not enough credits. Buy some?", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("ClickFrame", Play.After(t, "show UIRoot/BuyResWin/buyGameMoneyBt"));
            Assert.Contains("<- 10303 send_build_up {\"build_id\":10}", play.ServerLog);
            // The refused mine upgrade never reaches the server; only the warehouse's build 10
            // does.
            Assert.DoesNotContain("<- 10303 send_build_up {\"build_id\":8}", play.ServerLog);
            Assert.Contains("The build queue is full", Play.After(t, "show UIRoot/WordTipWin"));
            Assert.DoesNotContain("lvUpBox", Play.After(t, "show " + Move + "metalWarehouseBox"));
        }
    }

    [Fact]
    public void Speeding_up_a_build_with_a_bought_item_and_with_gold()
    {
        using (Play play = new Play())
        {
            const string List = "UIRoot/BuildingSpeedUpWin/chooseBox/chooseListBox/chooseList/";
            // The speed-up window is opened from the mine's button grid while the build
            // UpgradeMine started is still running.
            string t = play.Run(Play.Login + UpgradeMine + "click " + Move + "metalBox/buildBt\nclick " + Buttons + "quickBuildBt\nwait 2\nshow UIRoot/BuildingSpeedUpWin\n"
                + "click " + List + "chooseBox2/buyGiftBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 1\n"
                + "click " + List + "quickBox/quickBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 1\nshow UIRoot/BuildingSpeedUpWin\n");

            string win = Play.After(t, "show UIRoot/BuildingSpeedUpWin");
            Assert.Contains("buildInfoLab  [UILabel \"Metal Mine Lv.11\"]", win);
            Assert.Contains("needNumLab  [UILabel \"40\"]", win);
            Assert.Contains("freeInfoLab  [UILabel \"Free to finish in 04:5", win);
            Assert.Contains("goodsNum  [UILabel \"5\"]", win);
            Assert.Contains("saleNumLab  [UILabel \"60\"]", win);
            Assert.Contains("Build speed-up 8h", win);
            // Opening the window first asks the price, with is_ask true and no item. Each later
            // request follows a confirm and carries is_ask false: item 5 once it is bought, then 0
            // for the gold finish.
            Assert.Contains("<- 10307 send_fast_build_up {\"mission_id\":7001,\"item_id\":0,\"is_ask\":true}", play.ServerLog);
            Assert.Contains("Buy Build speed-up 1h for 60 gold?", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 11901 send_buy_shop {\"id\":5,\"num\":1}", play.ServerLog);
            Assert.Contains("<- 10307 send_fast_build_up {\"mission_id\":7001,\"item_id\":5,\"is_ask\":false}", play.ServerLog);
            // Index 1 picks the second ConfirmWin dump, the gold prompt; the first dump is the
            // purchase prompt.
            Assert.Contains("Spend 40 gold to finish at once?", Play.After(t, "show UIRoot/ConfirmWin", 1));
            Assert.Contains("<- 10307 send_fast_build_up {\"mission_id\":7001,\"item_id\":0,\"is_ask\":false}", play.ServerLog);
            // After the gold finish the speed-up window is closed, so its second dump reports no
            // active object.
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/BuildingSpeedUpWin", 1));
        }
    }

    [Fact]
    public void A_build_within_the_free_time_finishes_free()
    {
        using (Play play = new Play(s =>
        {
            // A time of 200 in build 8's upgrade reply is what makes the slot offer buildFreeBt in
            // place of a paid speed-up.
            s["tcp"]["10303"]["8"][0]["body"]["time"] = 200;
            s["tcp"]["10307"].Add(s["tcp"]["10304"][0]);
        }))
        {
            string t = play.Run(Play.Login + UpgradeMine + "show " + Move + "metalBox\nclick " + Move + "metalBox/lvUpBox/buildFreeBt\nwait 2\nshow " + Move + "metalBox\n");

            Assert.Contains("buildFreeBt", Play.After(t, "show " + Move + "metalBox"));
            Assert.Contains("<- 10307 send_fast_build_up {\"mission_id\":7001,\"item_id\":0,\"is_ask\":false}", play.ServerLog);
            // The free finish skips the price question: no is_ask true request appears anywhere in
            // the log.
            Assert.DoesNotContain("is_ask\":true", play.ServerLog);
            // The second metalBox dump, after the free finish, names the mine at its new level.
            Assert.Contains("buildName  [UILabel \"Metal Mine [Lv.11]\"]", Play.After(t, "show " + Move + "metalBox", 1));
        }
    }

    [Fact]
    public void Buying_credits_with_gold_and_too_little_gold_for_metal()
    {
        using (Play play = new Play())
        {
            // ItemBuyResEff is dumped half a second after the purchase, ahead of the one-second
            // wait that comes before the top-bar dump.
            string t = play.Run(Play.Login + open("coreBox", "buyResBt") + "show UIRoot/BuyResWin\nclick UIRoot/BuyResWin/buyGameMoneyBt\nwait 0.5\nshow UIRoot/ItemBuyResEff\nwait 1\n"
                + "show UIRoot/SysWin/AnchorTop\nclick UIRoot/BuyResWin/buyMetalBt\nwait 1\nshow UIRoot/GoBuyRmbWin\n");

            string win = Play.After(t, "show UIRoot/BuyResWin");
            Assert.Contains("price  [UILabel \"80\"]", win);
            Assert.Contains("num  [UILabel \"8000\"]", win);
            Assert.Contains("<- 15101 send_buy_res {\"goods_sort_id\":4}", play.ServerLog);
            string eff = Play.After(t, "show UIRoot/ItemBuyResEff");
            Assert.Contains("multipleImg  [UISprite multipleImg2]", eff);
            Assert.Contains("resNumLab  [UILabel \"20000\"]", eff);
            string bar = Play.After(t, "show UIRoot/SysWin/AnchorTop");
            Assert.Contains("moneyNumLab  [UILabel \"830\"]", bar);
            Assert.Contains("gameMoneyNumLab  [UILabel \"72000\"]", bar);
            // The metal purchase needs more gold than is left. The client opens GoBuyRmbWin with
            // the shortfall and never sends the goods 8 purchase.
            Assert.Contains("You need 70 more gold. Buy gold?", Play.After(t, "show UIRoot/GoBuyRmbWin"));
            Assert.DoesNotContain("send_buy_res {\"goods_sort_id\":8}", play.ServerLog);
        }
    }

    [Fact]
    public void Researching_a_science_raises_its_level()
    {
        using (Play play = new Play())
        {
            const string Win = "UIRoot/ScienceWin";
            string t = play.Run(Play.Login + open("scienceBox", "scienceBt") + "wait 1\nshow " + Win + "\nclick " + Win + "/scienceListPanel/ItemScienceList101\nwait 1\nshow " + Win + "/scienceInfoBox\n"
                + "click " + Win + "/scienceInfoBox/notFullLevel/scienceLvUpBt\nwait 2\nshow " + Win + "\n");

            // The trailing newline separates the window's own dump from the scienceInfoBox dump,
            // whose path starts with the same text.
            string win = Play.After(t, "show " + Win + "\n");
            Assert.Contains("sciencePoint  [UILabel \"50\"]", win);
            Assert.Contains("scienceSpeedLab  [UILabel \"Research speed: 12/h\"]", win);
            // 102 is listed and 201 is not, so the window lists only some of the sciences.
            Assert.Contains("ItemScienceList102", win);
            Assert.DoesNotContain("ItemScienceList201", win);
            string info = Play.After(t, "show " + Win + "/scienceInfoBox");
            Assert.Contains("scienceName  [UILabel \"Deep Mining\"]", info);
            Assert.Contains("costParticlePoint  [UILabel \"500\"]", info);
            Assert.Contains("qualityNumAfter  [UILabel \"6%\"]", info);
            Assert.Contains("<- 11101 send_science_up_science {\"science_id\":101}", play.ServerLog);
            // Index 1 is the whole-window dump taken after the research: the level is now 3 of 10
            // and the points have dropped from 50 to 30.
            string after = Play.After(t, "show " + Win + "\n", 1);
            Assert.Contains("scienceLv  [UILabel \"3/10\"]", after);
            Assert.Contains("sciencePoint  [UILabel \"30\"]", after);
        }
    }

    [Fact]
    public void Battle_science_lists_its_techs_researches_one_and_asks_before_a_paid_reset()
    {
        using (Play play = new Play())
        {
            const string Win = "UIRoot/BattleScienceWin";
            const string Techs = Win + "/scienceBox/cutBox/sciencePanel";
            string t = play.Run(Play.Login + open("scienceBox", "battleScienceBt") + "show " + Win + "\n"
                + "click " + Techs + "/scienceImg1/scienceBt\nclick " + Win + "/scienceUpBox/scienceLvUpBt\nwait 2\nshow " + Win + "\n"
                + "click " + Win + "/refreshBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 1\n");

            // Opening battle science first requests the list of type 2 from the server.
            Assert.Contains("<- 11100 send_science_science_list {\"type\":2}", play.ServerLog);
            string list = Play.After(t, "show " + Win + "\n");
            // Each \s+ spans the line breaks and indents between child dumps. The pattern
            // therefore pins the order of scienceImg1's children: button sprite, lockLine, level,
            // then name.
            Assert.Matches("scienceImg1\\s+scienceBt  \\[UISprite bscience1\\]\\s+lockLine  \\[UISprite Arrow1\\]\\s+scienceLv  \\[UILabel \"2/5\"\\]\\s+scienceName  \\[UILabel \"Targeting Array\"\\]", list);
            // A tech at level 0 of 3 is followed directly by a lockImg.
            Assert.Matches("scienceLv  \\[UILabel \"0/3\"\\]\\s+scienceName  \\[UILabel \"Salvo Control\"\\]\\s+lockImg", list);
            Assert.Contains("battleScienceNum  [UILabel \"4/7\"]", list);
            Assert.Contains("<- 11101 send_science_up_science {\"science_id\":1001}", play.ServerLog);
            // One research moves Targeting Array from 2/5 to 3/5 and the free points from 4/7 to
            // 3/7.
            string after = Play.After(t, "show " + Win + "\n", 1);
            Assert.Contains("scienceLv  [UILabel \"3/5\"]", after);
            Assert.Contains("lvNumNow  [UILabel \"Lv.3\"]", after);
            Assert.Contains("battleScienceNum  [UILabel \"3/7\"]", after);
            // The reset first asks with is_ask true; only after the confirm is it sent again with
            // is_ask false.
            Assert.Contains("<- 11103 send_reset_science {\"is_ask\":true}", play.ServerLog);
            Assert.Contains("Reset all battle science for 50 gold?", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 11103 send_reset_science {\"is_ask\":false}", play.ServerLog);
        }
    }

    [Fact]
    public void Interior_tasks_are_claimed_started_and_refreshed()
    {
        using (Play play = new Play())
        {
            const string Box = "UIRoot/InteriorWin/interiorTaskBox";
            const string Row = Box + "/interiorListBox/interiorGridBox/interiorList/ItemInteriorWinInteriorTaskList/";
            string t = play.Run(Play.Login + open("coreBox", "interiorBt") + "show " + Box + "\nclick " + Row + "getRewardBt\nwait 1\nclick " + Row + "startTaskBt\nwait 2\nshow " + Box + "\n"
                + "click " + Box + "/refreshBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow " + Box + "\nclick UIRoot/InteriorWin/leagueTaskBt\nwait 1\nshow UIRoot/WordTipWin\n");

            // The newline keeps this marker apart from the longer paths under Box that the clicks
            // use.
            string box = Play.After(t, "show " + Box + "\n");
            Assert.Contains("taskNameLab  [UILabel \"[C4C4C4]Repair the docks[-]\"]", box);
            Assert.Contains("needNumLab  [UILabel \"10:00\"]", box);
            Assert.Contains("taskBarImg  [UISprite  fill 0.25]", box);
            Assert.Contains("taskNumLab  [UILabel \"3/5\"]", box);
            Assert.Contains("metalNumLab  [UILabel \"2000\"]", box);
            Assert.Contains("<- 14001 send_build_lib_receive_goods {\"task_id\":4103}", play.ServerLog);
            Assert.Contains("<- 14002 send_build_lib_begion_task {\"task_id\":4101}", play.ServerLog);
            // Starting a task drops the count from 3/5 to 2/5 and starts a countdown matched to
            // the tens of seconds.
            string started = Play.After(t, "show " + Box + "\n", 1);
            Assert.Contains("taskNumLab  [UILabel \"2/5\"]", started);
            Assert.Contains("countDownNumLab  [UILabel \"09:5", started);
            Assert.Contains("Refresh the tasks for 20 gold?", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 14004 send_ref_money_build_task {\"task_type\":4}", play.ServerLog);
            // Index 2 is the third box dump, taken after the paid refresh, which lists a new task.
            Assert.Contains("Chart the nebula", Play.After(t, "show " + Box + "\n", 2));
            // With no league_id in the scripted data, the league tab gives only a tip; the next
            // test sets one.
            Assert.Contains("Join a league first", Play.After(t, "show UIRoot/WordTipWin"));
        }
    }

    [Fact]
    public void League_build_tasks_list_for_a_league_member()
    {
        using (Play play = new Play(s =>
        {
            // A league_id lets the league tab open. The replaced 14000 task_list supplies the two
            // rows that the tab then lists.
            s["tcp"]["10000"][0]["body"]["user_info"]["league_id"] = 7;
            s["tcp"]["14000"][0]["body"]["task_list"] = JsonMapper.ToObject(
                "[{\"task_id\":5101,\"task_type_id\":5,\"rank\":3,\"need_num\":1800,\"now_num\":0,\"goods_list\":[{\"goods_sort_id\":15,\"num\":200},{\"goods_sort_id\":18,\"num\":50}]},"
                + "{\"task_id\":5102,\"task_type_id\":5,\"rank\":2,\"need_num\":900,\"now_num\":300,\"goods_list\":[{\"goods_sort_id\":4,\"num\":2500},{\"goods_sort_id\":2,\"goods_id\":1,\"num\":1}]}]");
        }))
        {
            const string List = "UIRoot/InteriorWin/leagueTaskBox/leagueTaskList";
            string t = play.Run(Play.Login + open("coreBox", "interiorBt") + "click UIRoot/InteriorWin/leagueTaskBt\nwait 2\nshow " + List + "\nclick " + List + "/ItemInteriorWinLeagueTaskList/startTaskBt\nwait 1\n");

            // Opening the tab requests the task list of type 5.
            Assert.Contains("<- 14000 send_get_build_task_list {\"task_type\":5}", play.ServerLog);
            string list = Play.After(t, "show " + List);
            Assert.Contains("[UISprite LeagueTask2]", list);
            Assert.Contains("taskNameLab  [UILabel \"[5FC3F8]Build the league beacon[-]\"]", list);
            // The first task's goods, 200 of sort 15 and 50 of sort 18, are the numbers in the
            // league money and honour labels.
            Assert.Contains("leagueMoneyNumLab  [UILabel \"200\"]", list);
            Assert.Contains("leagueHonorNumLab  [UILabel \"50\"]", list);
            Assert.Contains("countDownNumLab  [UILabel \"09:5", list);
            // Starting from the first row sends that first task, 5101.
            Assert.Contains("<- 14002 send_build_lib_begion_task {\"task_id\":5101}", play.ServerLog);
        }
    }

    [Fact]
    public void Setting_the_city_defence_line_up()
    {
        using (Play play = new Play())
        {
            const string Ships = "UIRoot/WarWin/shipListBox/shipListGridBox/shipList/";
            // The line-up window is opened from the defence field, and the war window from there.
            // Two ships are picked before the city defence is set.
            string t = play.Run(Play.Login + open("defensiveFieldBox", "armyBt") + "show UIRoot/DefensSettingWin\nclick UIRoot/DefensSettingWin/warBt\nwait 3\n"
                + "click " + Ships + "ItemWarHeroList3/heroRig\nwait 1\nclick " + Ships + "ItemWarHeroList1/heroRig\nwait 1\nshow UIRoot/WarWin/allBattlePoint\n"
                + "click UIRoot/WarWin/cityWarBox/cityGotoWarBt\nwait 2\n");

            string win = Play.After(t, "show UIRoot/DefensSettingWin");
            Assert.Contains("heroImg  [UISprite hero2]", win);
            Assert.Contains("battlePoint  [UILabel \"4100\"]", win);
            Assert.Contains("star  [UISprite  fill 0.6]", win);
            Assert.Contains("allBattlePoint  [UILabel \"9300\"]", win);
            Assert.Contains("[UILabel \"8800\"]", Play.After(t, "show UIRoot/WarWin/allBattlePoint"));
            // Both picks go out together in one request, listed as 9003 and then 9001.
            Assert.Contains("<- 16801 send_set_city_def {\"hero_id_list\":[9003,9001]}", play.ServerLog);
            // Splitting the log on "<- 16800" gives one more piece than there are matches: two
            // requests give three pieces, and 3 - 1 = 2.
            Assert.Equal(2, play.ServerLog.Split(new[] { "<- 16800" }, System.StringSplitOptions.None).Length - 1);
        }
    }
}

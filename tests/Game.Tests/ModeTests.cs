/*
 * Plays each game mode from login up to the attack request its war window sends, through the Play
 * harness: Play.Run plays a script of click, show, type and wait lines and returns the text dump
 * of every show, Play.After cuts that dump at a show line, and ServerLog records the requests as
 * "<- code name json" lines. Most tests append the War steps so that the attack request reaches
 * ServerLog. Tests that need a different server state pass Play a callback that edits the scripted
 * replies before the run. InLeague and CountOf are the shared edit and counter.
 */
using LitJson;
using Xunit;

// J41-J47: story chapters, raids, expedition, arena, the fort war, relics and the cross-server war,
// each up to the attack request the war window sends (the battle itself is another job).
public class ModeTests
{
    /// <summary>
    /// Shared war-window tail: it waits for the window, lets autoRigBt fill the fleet and then
    /// presses go-to-war. The fort war test picks its ships by hand and does not use it.
    /// </summary>
    const string War = "wait 2\nclick UIRoot/WarWin/cityWarBox/autoRigBt\nclick UIRoot/WarWin/cityWarBox/cityGotoWarBt\nwait 1\n";
    /// <summary>
    /// Opens the active-events list and clicks its first entry. Which mode window that opens
    /// depends on the scripted event list, which is why the relics tests edit the type 3 entry.
    /// </summary>
    const string Events = "click UIRoot/SysWin/AnchorTopRight/activeOpenBt\nwait 1\n" +
        "click UIRoot/SysWin/AnchorTopRight/activeOpenBox/activeOpenListBox/activeOpenListGridBox/activeOpenList/ItemSysWinActiveOpenList\nwait 2\n";

    /// <summary>
    /// Edits the first scripted reply to code 10000 so the commander belongs to a league. The fort
    /// and cross-server tests need this; without it the fort war asks the player to join a league
    /// instead.
    /// </summary>
    static void InLeague(JsonData s)
    {
        JsonData user = s["tcp"]["10000"][0]["body"]["user_info"];
        user["league_id"] = 501;
        user["league_name"] = "Iron Star";
    }

    /// <summary>
    /// Counts non-overlapping occurrences: each match removes word.Length characters. For example,
    /// "ItemGoods x ItemGoods" is 21 long and 3 once both matches are removed, and 18 / 9 = 2. A
    /// longer name that contains word is counted too. An empty word throws from String.Replace.
    /// </summary>
    static int CountOf(string text, string word)
    {
        return (text.Length - text.Replace(word, "").Length) / word.Length;
    }

    [Fact]
    public void A_story_stage_shows_its_enemies_and_sends_the_story_attack()
    {
        using (Play play = new Play())
        {
            // Town ends in "town1_", so appending "1" and "2" targets the first two towns of
            // chapter one. The first click only raises the already-cleared tip and the second
            // opens the enemy box.
            const string Town = "click UIRoot/StoryWin/cutBox/townPanel/townBox1/town1_";
            string t = play.Run(Play.Login + "click UIRoot/CityWin/buildPanel/movePanel/exploreBox/buildBt\n" +
                "click UIRoot/CityWin/buildPanel/movePanel/buildButtonList/buildButtonGrid/storyBt\nwait 2\nshow UIRoot/StoryWin\n" +
                Town + "1\nshow UIRoot/WordTipWin\n" + Town + "2\nshow UIRoot/StoryWin/enemyBox\n" +
                "click UIRoot/StoryWin/rewardBt\nshow UIRoot/StoryWin/rewardBox/getBt\nclick UIRoot/StoryWin/enemyBox/warBt\n" + War);

            // The trailing newline keeps this marker from matching the later "show
            // UIRoot/StoryWin/enemyBox" line.
            string story = Play.After(t, "show UIRoot/StoryWin\n");
            Assert.Contains("chapterName  [UILabel \"Chapter 1: Outer Rim\"]", story);
            // The town name and the next node of the dump are checked in one string, so the
            // indentation of the dump is part of the expectation.
            Assert.Contains("townName  [UILabel \"Black Gate\"]\n          lockImg", story);
            Assert.Contains("townName  [UILabel \"Drift Belt\"]\n          doneImg", story);
            Assert.Contains("This stage is already cleared", Play.After(t, "show UIRoot/WordTipWin"));
            string enemies = Play.After(t, "show UIRoot/StoryWin/enemyBox");
            Assert.Equal(2, CountOf(enemies, "ItemEnemyList"));
            Assert.Contains("rigName  [UILabel \"Gunship\"]", enemies);
            Assert.Contains("winCondition  [UILabel \"Take the station\"]", enemies);
            Assert.Contains("getBt  [UIButton disabled]\n  btNameLab  [UILabel \"Not cleared\"]", Play.After(t, "show UIRoot/StoryWin/rewardBox"));
            // The attack request is matched only up to its first fields, so the fields after them
            // may change without failing the test.
            Assert.Contains("<- 14100 send_get_chapter_info {\"chapter_id\":0,\"is_elite\":false}", play.ServerLog);
            Assert.Contains("<- 10622 send_team_atk_chapte {\"atk_info\":{\"one2\":102,\"one3\":0", play.ServerLog);
        }
    }

    [Fact]
    public void A_raid_without_attempts_buys_one_and_then_attacks()
    {
        using (Play play = new Play())
        {
            const string Info = "UIRoot/RaidWin/raidInfoBg";
            // Pressing changeDifficultBt2 twice reaches Hard, which stays blocked. Raid 3 has no
            // attempts left, so battleRaidBt raises the buy prompt, and confirming it spends one
            // purchase before the attack.
            string t = play.Run(Play.Login + "click UIRoot/CityWin/buildPanel/movePanel/raidBt\nwait 2\nshow UIRoot/RaidWin\n" +
                "click UIRoot/RaidWin/raidBt2\nclick " + Info + "/changeDifficultBt2\nclick " + Info + "/changeDifficultBt2\nshow " + Info + "\n" +
                "click UIRoot/RaidWin/raidBt3\nclick " + Info + "/battleRaidBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\n" +
                "wait 1\nshow " + Info + "\n" + War);

            string raid = Play.After(t, "show UIRoot/RaidWin\n");
            Assert.Contains("raidNameLab  [UILabel \"Ice Moon Depot\"]", raid);
            Assert.Contains("buyNumLab  [UILabel \"4/5\"]", raid);
            Assert.Equal(2, CountOf(raid, "ItemGoods"));
            string hard = Play.After(t, "show " + Info);
            Assert.Contains("difficultName  [UILabel \"Hard\"]", hard);
            Assert.Contains("Clear the easier level first", hard);
            Assert.Contains("battleRaidBt  [UIButton disabled]", hard);
            Assert.Contains("Buy one more attempt for 50 gold?", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 12102 send_buy_fb_num {\"fb_id\":3}", play.ServerLog);
            // Index 1 reads the second show of the info box, taken after the purchase. It expects
            // one attempt left and the purchase counter down from 4/5 to 3/5.
            string bought = Play.After(t, "show " + Info, 1);
            Assert.Contains("restNum  [UILabel \"1\"]", bought);
            Assert.Contains("buyNumLab  [UILabel \"3/5\"]", bought);
            Assert.Contains("<- 10606 send_team_atk_fb {\"atk_info\":{\"one2\":3,\"one3\":1", play.ServerLog);
        }
    }

    [Fact]
    public void An_expedition_stage_opens_after_its_chest_and_sends_the_expedition_attack()
    {
        using (Play play = new Play())
        {
            const string Towns = "UIRoot/MarchWin/cutBox/townPanel/";
            // townBox3 is clicked while still locked, then the chest at position 2 is claimed, and
            // then townBox3 is clicked again and opens its enemy box.
            string t = play.Run(Play.Login + "click UIRoot/CityWin/buildPanel/movePanel/marchBt\nwait 2\nshow UIRoot/MarchWin/townNumTip\n" +
                "click " + Towns + "townBox3/townBt\nclick " + Towns + "townBox2/boxBt\nwait 1\nshow " + Towns + "townBox3\n" +
                "click " + Towns + "townBox3/townBt\nshow UIRoot/MarchWin/enemyBox\nclick UIRoot/MarchWin/bigBoxBt\nshow UIRoot/MarchWin/bigGiftBox\n" +
                "click UIRoot/MarchWin/bigGiftBox/closeBt\nclick UIRoot/MarchWin/enemyBox/warBt\n" + War);

            Assert.Contains("Clear 10 more stages to open the chest", Play.After(t, "show UIRoot/MarchWin/townNumTip"));
            Assert.Contains("<- 13504 send_expedition_receive_goods {\"position\":2}", play.ServerLog);
            Assert.Contains("townBt  [UIButton enabled]", Play.After(t, "show " + Towns + "townBox3"));
            string enemy = Play.After(t, "show UIRoot/MarchWin/enemyBox");
            Assert.Contains("townNum  [UILabel \"Stage 3\"]", enemy);
            Assert.Contains("userLv  [UILabel \"Lv.14\"]", enemy);
            Assert.Contains("battlePoint  [UILabel \"3300\"]", enemy);
            string chest = Play.After(t, "show UIRoot/MarchWin/bigGiftBox");
            Assert.Contains("pickBt  [UIButton disabled]", chest);
            Assert.Contains("honorNum  [UILabel \"300\"]", chest);
            Assert.Equal(2, CountOf(chest, "ItemGoods"));
            // Only the code is checked here; the request's name and body are not part of the
            // expectation.
            Assert.Contains("<- 10618", play.ServerLog);
            Assert.Contains("<- 10620 send_team_atk_expedition {\"atk_info\":{\"one2\":3", play.ServerLog);
        }
    }

    [Fact]
    public void The_arena_claims_ranks_shares_buys_a_challenge_and_attacks()
    {
        using (Play play = new Play())
        {
            const string A = "UIRoot/ArenaWin/";
            // In order: claim the rank gift, open the rank list, share the first history battle to
            // world chat, buy a challenge through the confirm window, and attack the first listed
            // commander.
            string t = play.Run(Play.Login + "click UIRoot/CityWin/buildPanel/movePanel/arenaBt\nwait 2\nshow UIRoot/ArenaWin\n" +
                "click " + A + "giftBt\nwait 1\nshow " + A + "giftBt\nclick " + A + "rankBt\nwait 1\nshow " + A + "rankBox\n" +
                "click " + A + "historyBt\nclick " + A + "historyBox/historyListBox/historyListGridBox/historyList/ItemArenaHistoryList1/shareBattleBt\n" +
                "click " + A + "chooseChannelBox/worldChatBt\nwait 1\nshow UIRoot/SysWin/AnchorBottomLeft/chatBt/chatTxt\n" +
                "click " + A + "addBt\nclick UIRoot/ConfirmWin/confirmBt\nwait 1\nshow " + A + "battleNum\n" +
                "click " + A + "arenaListBox/arenaListGridBox/arenaList/ItemArenaUserList/battleBt\n" + War);

            string arena = Play.After(t, "show UIRoot/ArenaWin\n");
            Assert.Equal(3, CountOf(arena, "ItemArenaUserList"));
            Assert.Contains("userName  [UILabel \"Dusk Rider\"]", arena);
            Assert.Contains("allBattlePoint  [UILabel \"9200\"]", arena);
            Assert.Contains("myRank  [UILabel \"15\"]", arena);
            Assert.Contains("battleNum  [UILabel \"2/5\"]", arena);
            Assert.Contains("giftBt  [UIButton disabled]", Play.After(t, "show " + A + "giftBt"));
            string ranks = Play.After(t, "show " + A + "rankBox");
            Assert.Equal(4, CountOf(ranks, "ItemArenaRankList"));
            Assert.Contains("battleInfo  [UILabel \"80 wins / 5 losses\"]", ranks);
            Assert.Contains("<- 11401 send_report_share_battle {\"battle_id\":7001,\"chat_sort\":0}", play.ServerLog);
            Assert.Contains("Watch my arena win over Dusk Rider!", Play.After(t, "show UIRoot/SysWin"));
            // Buying a challenge raises both sides of the counter by one, from the 2/5 shown on
            // entry to 3/6.
            Assert.Contains("battleNum  [UILabel \"3/6\"]", Play.After(t, "show " + A + "battleNum"));
            Assert.Contains("<- 10616 send_team_atk_arena {\"atk_info\":{\"one2\":12", play.ServerLog);
        }
    }

    [Fact]
    public void The_fort_war_shows_its_forts_power_ships_and_league_ranks_and_attacks_a_free_fort()
    {
        using (Play play = new Play(InLeague))
        {
            const string Forts = "UIRoot/BaseBattleWin/AnchorCenter/positionBox/";
            const string Ships = "UIRoot/WarWin/shipListBox/shipListGridBox/shipList/";
            // The ships are picked one by one instead of through autoRigBt. The window is closed
            // at the end so that the fort's log-out request appears in ServerLog.
            string t = play.Run(Play.Login + Events + "wait 1\nshow UIRoot/BaseBattleWin\n" +
                "click UIRoot/BaseBattleWin/AnchorBottomRight/leagueRankBt\nshow UIRoot/BaseBattleWin/AnchorCenter/leagueHonorListBox\n" +
                "click UIRoot/BaseBattleWin/AnchorCenter/leagueHonorListBox/clickBox\nclick " + Forts + "position1\nwait 1\nshow UIRoot/MemberBoxWin\n" +
                "click UIRoot/MemberBoxWin/closeBt\nwait 1\nclick " + Forts + "position2\nshow UIRoot/BaseBattleWin/AnchorCenter/enemyBox\n" +
                "click UIRoot/BaseBattleWin/AnchorCenter/enemyBox/warBt\nwait 2\nclick " + Ships + "ItemWarHeroList1/heroRig\nwait 1\nclick " + Ships + "ItemWarHeroList3/heroRig\nwait 1\n" +
                "click UIRoot/WarWin/cityWarBox/cityGotoWarBt\nwait 1\n" +
                "click UIRoot/BaseBattleWin/AnchorTopRight/closeBt\nwait 1\n");

            string fort = Play.After(t, "show UIRoot/BaseBattleWin\n");
            Assert.Contains("powerNum  [UILabel \"9000/12000\"]", fort);
            Assert.Contains("shipNum  [UILabel \"3/5\"]", fort);
            Assert.Contains("endTime  [UILabel \"Ends in ", fort);
            // the league's own fort, war declared on it, and the free fort linked to it
            Assert.Matches("position1  \\[UIButton enabled\\]\\s+battleTime[^\n]*\\s+leagueImg  \\[UISprite league2\\]\\s+startTipImg  \\[UISprite DeclareWar2\\]\\s+position2  \\[UIButton enabled\\]", fort);
            Assert.Contains("1_2  [UISprite line1]", fort);
            Assert.Contains("leagueMoney  [UILabel \"300\"]", fort);
            Assert.Contains("<- 15202 send_battle_fort_lib_get_user_list {\"is_index\":false,\"battle_fort_id\":1}", play.ServerLog);
            string members = Play.After(t, "show UIRoot/MemberBoxWin");
            // [\s\S]* spans lines, so the league name only has to come before the member's name
            // somewhere in the member window.
            Assert.Matches("leagueName  \\[UILabel \"\\[Local Server\\]Red Comet\"\\][\\s\\S]*userName  \\[UILabel \"Star Vex\"\\]", members);
            Assert.Contains("leagueMoneyNum  [UILabel \"500\"]", Play.After(t, "show UIRoot/BaseBattleWin/AnchorCenter/enemyBox"));
            Assert.Contains("<- 10623 send_team_atk_battle_fort {\"is_index\":false,\"atk_info\":{\"one2\":2,", play.ServerLog);
            // Without a trailing newline this marker also matches the start of the earlier
            // leagueHonorListBox show line, so the league rank list is what is read here.
            string ranks = Play.After(t, "show UIRoot/BaseBattleWin/AnchorCenter");
            Assert.Equal(2, CountOf(ranks, "ItemLeagueHonorList"));
            Assert.Contains("name  [UILabel \"[Local Server]Red Comet\"]", ranks);
            Assert.Contains("<- 15200 send_get_battlefort_list {\"is_index\":false}", play.ServerLog);
            Assert.Contains("<- 15208 send_get_battle_fort_power", play.ServerLog);
            Assert.Contains("<- 15206 send_battle_fort_lib_log_out", play.ServerLog);
        }
    }

    [Fact]
    public void The_fort_war_asks_a_commander_without_a_league_to_join_one()
    {
        using (Play play = new Play())
        {
            // Without InLeague the confirm prompt appears instead of the fort window, and the fort
            // list request must never be sent.
            string t = play.Run(Play.Login + Events + "show UIRoot/ConfirmWin\nshow UIRoot/BaseBattleWin\n");

            Assert.Contains("You need a league to take part. Go to the leagues now?", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/BaseBattleWin"));
            Assert.DoesNotContain("<- 15200", play.ServerLog);
        }
    }

    [Fact]
    public void In_the_relics_a_walk_moves_the_fleet_and_a_player_shows_his_loot()
    {
        using (Play play = new Play(s =>
        {
            // Rewrites begin_time on every type 3 event in the 20086 reply. Setting sign_up and
            // db_mystery_id makes the run land on the relics battle map rather than the sign-up
            // window.
            foreach (JsonData e in s["tcp"]["20086"][0]["body"]["type_list"])
                if ((int)e["type"] == 3) e["begin_time"] = 1765707200;
            s["tcp"]["15800"][0]["body"]["sign_up"] = true;
            s["tcp"]["15800"][0]["body"]["db_mystery_id"] = 88;
        }))
        {
            const string B = "UIRoot/RelicsWin/relicsBattleWin/";
            string t = play.Run(Play.Login + Events + "show " + B + "positionCutBox\nclick " + B + "positionCutBox/positionBox/position2\n" +
                "show " + B + "eventBox\nclick " + B + "eventBox/eventBt\nwait 1\nshow " + B + "positionCutBox\n" +
                "click " + B + "userBox2/userHead\nwait 1\nshow " + B + "userInfoBox\n");

            string map = Play.After(t, "show " + B + "positionCutBox");
            Assert.Contains("position1  [UIButton disabled]  [UISprite ]\n      ItemUserRelicsPosition  [UISprite myPositionImg]", map);
            Assert.Contains("position2  [UIButton enabled]", map);
            Assert.Contains("eventName  [UILabel \"Crystal Cave\"]", Play.After(t, "show " + B + "eventBox"));
            Assert.Contains("<- 15808 send_mystery_lib_go_on_walk {\"position\":2}", play.ServerLog);
            // Index 1 is the map shown after the walk: the player's marker has moved from
            // position1 to position2, and that button is now disabled.
            Assert.Contains("position2  [UIButton disabled]  [UISprite ]\n      ItemUserRelicsPosition  [UISprite myPositionImg]",
                Play.After(t, "show " + B + "positionCutBox", 1));
            Assert.Contains("<- 15809 send_mystery_lib_get_user_info {\"user_id\":2002}", play.ServerLog);
            string loot = Play.After(t, "show " + B + "userInfoBox");
            Assert.Equal(2, CountOf(loot, "ItemRelicsRigList"));
            Assert.Contains("hpNum  [UILabel \"2000/2800\"]", loot);
            Assert.Contains("metalNum  [UILabel \"800\"]", loot);
        }
    }

    [Fact]
    public void Signing_up_for_the_relics_sends_the_fleet_and_the_server_calls_the_player_in()
    {
        using (Play play = new Play(s =>
        {
            // Only the event time is edited here and sign_up is left alone, so Events opens the
            // relics sign-up window with its reward list.
            foreach (JsonData e in s["tcp"]["20086"][0]["body"]["type_list"])
                if ((int)e["type"] == 3) e["begin_time"] = 1765707200;
        }))
        {
            string t = play.Run(Play.Login + Events + "show UIRoot/RelicsWin/relicsInfoWin\nclick UIRoot/RelicsWin/relicsInfoWin/warBt\n" +
                War + "show UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 1\n");

            Assert.Equal(3, CountOf(Play.After(t, "show UIRoot/RelicsWin/relicsInfoWin"), "ItemGoods"));
            Assert.Contains("<- 10698 send_team_open_mystery", play.ServerLog);
            Assert.Contains("The relic run has begun. Enter the relics now?", Play.After(t, "show UIRoot/ConfirmWin"));
            // The 15800 request goes out once on opening and again after the player confirms
            // entering the relics, so exactly two are expected.
            Assert.Equal(2, CountOf(play.ServerLog, "<- 15800"));
        }
    }

    [Fact]
    public void The_cross_server_war_map_leads_to_forts_fleets_the_shop_and_the_league()
    {
        using (Play play = new Play(s =>
        {
            InLeague(s);
            // Appends a 20085 unlock push for feature 22 to the 20086 replies. The edits to
            // sign_up and last_repair_time shape the cross-server map and the repair box the
            // script uses.
            s["tcp"]["20086"].Add(JsonMapper.ToObject("{\"code\":20085,\"type\":\"recv_ref_open_unlock\",\"body\":{\"fun_id\":22}}"));
            s["tcp"]["15900"][0]["body"]["sign_up"] = true;
            s["tcp"]["15903"][0]["body"]["last_repair_time"] = 600;
        }))
        {
            const string B = "UIRoot/AcrossWin/acrossBattleWin/";
            const string P = B + "positionWin/positionCutBox/positionBox/";
            // TrimEnd drops the last slash so that the show targets positionBox itself rather than
            // a child of it.
            string t = play.Run(Play.Login + "wait 3\nshow " + P.TrimEnd('/') + "\n" +
                "click " + P + "Fort-12\nclick " + P + "acrossActBox/lookArmyBt\nwait 1\nshow UIRoot/AcrossPositionWin\n" +
                "click UIRoot/AcrossPositionWin/hireBt\nwait 1\nclick UIRoot/AcrossPositionWin/hireBox/hireBox2/hireBt\nwait 1\n" +
                "click UIRoot/AcrossPositionWin/closeBt\nclick " + P + "Fort-13\nclick " + P + "acrossActBox/moveBt\nwait 1\nshow UIRoot/MemberBoxWin\n" +
                "click UIRoot/MemberBoxWin/closeBt\nclick " + P + "ItemAcrossArmy/armyImg\nwait 1\nshow " + B + "armyInfoBox/allBattlePoint\n" +
                "click " + P + "Fort-12\nclick " + P + "acrossActBox/moveBt\nwait 1\n" +
                "click " + B + "myRigBt\nwait 1\nclick UIRoot/AcrossRigWin/myRigInfoBox/repairingBox/quickBt\nwait 1\nshow UIRoot/ConfirmWin\n" +
                "click UIRoot/ConfirmWin/confirmBt\nwait 1\nclick UIRoot/AcrossRigWin/closeBt\nwait 1\n" +
                "click " + B + "acrossShopBt\nwait 1\nclick UIRoot/AcrossShopWin/shopListBox/shopGridBox/shopList/ItemAcrossShopList/buyBt\n" +
                "click UIRoot/AcrossShopWin/buyInfoBox/addBt\nclick UIRoot/AcrossShopWin/buyInfoBox/buyBt\nwait 1\nshow UIRoot/AcrossShopWin/acrossHonorNum\n" +
                "click UIRoot/AcrossShopWin/closeBt\nclick " + B + "acrossLeagueBt\nwait 1\nshow UIRoot/AcrossLeagueWin\n");

            string map = Play.After(t, "show " + P.TrimEnd('/'));
            Assert.Contains("positionName  [UILabel \"Storm Keep\"]", map);
            // The league name carries colour markup in square brackets, closed by [-], and the
            // test expects it verbatim.
            Assert.Contains("leagueName  [UILabel \"[46C714]Iron Star[-]\"]", map);
            Assert.Contains("userName  [UILabel \"Star Vex\"]", map);
            Assert.Contains("12-13  [UISprite ]", map);
            string fort = Play.After(t, "show UIRoot/AcrossPositionWin");
            Assert.Contains("positionGoodsTime  [UILabel \"01:00:00/01:00:00\"]", fort);
            Assert.Equal(2, CountOf(fort, "ItemAcrossUserList"));
            Assert.Contains("<- 15902 send_index_fort_lib_buy_fort_team {\"team_id\":2,\"index_fort_id\":12}", play.ServerLog);
            string members = Play.After(t, "show UIRoot/MemberBoxWin");
            Assert.Equal(2, CountOf(members, "ItemLeagueArrayList"));
            Assert.Contains("userName  [UILabel \"Mira\"]", members);
            Assert.Contains("[UILabel \"8500\"]", Play.After(t, "show " + B + "armyInfoBox"));
            Assert.Contains("<- 15911 send_index_fort_lib_atk_battle_fort {\"index_fort_id\":12", play.ServerLog);
            // short of items, the speed-up asks the price first and pays only once it is confirmed
            Assert.Contains("Finish the repair now for 30 gold?", Play.After(t, "show UIRoot/ConfirmWin"));
            // Cuts the log at the first 15907 request. If there is none, IndexOf returns -1 and
            // Substring throws, so a missing request fails here.
            string quick = play.ServerLog.Substring(play.ServerLog.IndexOf("<- 15907 "));
            Assert.StartsWith("<- 15907 send_index_fort_lib_over_repair_rig {\"is_money\":false}", quick);
            Assert.Contains("<- 15907 send_index_fort_lib_over_repair_rig {\"is_money\":true}", quick);
            // The whole log must hold exactly two 15903 requests.
            Assert.Equal(2, CountOf(play.ServerLog, "<- 15903"));
            Assert.Contains("<- 15909 send_index_fort_lib_exchange_index_fort {\"shop_id\":1,\"num\":2}", play.ServerLog);
            // This marker also matches the acrossHonorNum show line, so the honor left after
            // buying is read from that line onward.
            Assert.Contains("[UILabel \"320\"]", Play.After(t, "show UIRoot/AcrossShopWin"));
            string league = Play.After(t, "show UIRoot/AcrossLeagueWin");
            Assert.Contains("leagueHonorNum  [UILabel \"1800\"]", league);
            Assert.Equal(2, CountOf(league, "ItemLeaguePositionList"));
        }
    }
}

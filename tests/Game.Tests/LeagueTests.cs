/*
 * Drives the league windows through scripted sessions like the item tests. Most runs start from
 * InLeague, which makes the base user a member of league 3, and OnlyEvent trims the event calendar
 * to one league event. Shown reads a show's output by its exact path, and Count tallies how many
 * times a message was sent, so the tests can prove that a check in the client stopped a request or
 * that a list was asked for a second time.
 */
using System;
using System.Text.RegularExpressions;
using LitJson;
using Xunit;

// J48 to J54, the league: browse, join (from the list or an invitation) and leave a league, and the
// create form's own checks; manage it (posts, applications, settings, donations, log, battle
// reports); its shop and exchange; the league competition; the league raid and the star-gate
// battle from the event calendar; its gates and the areas' fame; the power rankings.
public class LeagueTests
{
    /// <summary>
    /// Opens the league window; the wait lets either the list of leagues or the player's own league
    /// panel arrive first.
    /// </summary>
    const string OpenLeague = "click UIRoot/SysWin/AnchorBottomRight/functionBox/functionListBox/functionList/leagueBt\nwait 3\n";
    /// <summary>
    /// The player's own league panel, and its info box below, are the prefixes for most paths.
    /// </summary>
    const string Panel = "UIRoot/LeagueWin/myLeaguePanel";
    const string Info = Panel + "/leagueInfoBox";
    /// <summary>
    /// The first row of the league list, whose join button is used by several tests.
    /// </summary>
    const string FirstLeague = "UIRoot/LeagueWin/leagueListBox/leagueListGridBox/leagueList/ItemLeagueWinLeagueList";
    /// <summary>
    /// Opens the running-events box in the top-right bar.
    /// </summary>
    const string OpenRunningEvent = "click UIRoot/SysWin/AnchorTopRight/activeOpenBt\nwait 3\n";
    const string RunningEvent = "UIRoot/SysWin/AnchorTopRight/activeOpenBox/activeOpenListBox/activeOpenListGridBox/activeOpenList/ItemSysWinActiveOpenList";
    /// <summary>
    /// Opens the events box and follows the calendar's first goto, for when no event is running.
    /// </summary>
    const string OpenCalendarEvent = "click UIRoot/SysWin/AnchorTopRight/activeOpenBt\nwait 3\n"
        + "click UIRoot/ActiveCenterWin/activeCenterListBox/activeCenterGridBox/activeCenterList/ItemActiveCenterList/gotoBt\nwait 3\n";

    /// <summary>The base user as a member of Star Guard (league 3), with the given script changes.</summary>
    static Play InLeague(Action<JsonData> change = null)
    {
        // Edits the login reply (10000) so the player belongs to league 3 before any extra change
        // is applied.
        return new Play(s =>
        {
            JsonData user = s["tcp"]["10000"][0]["body"]["user_info"];
            user["league_id"] = 3;
            user["league_name"] = "Star Guard";
            // The extra change runs after the membership is set, so it can rely on it or override
            // it.
            if (change != null) change(s);
        });
    }

    /// <summary>Keeps only the given league event in the calendar reply (20086).</summary>
    static void OnlyEvent(JsonData s, int type)
    {
        // Builds a new array containing only the events of the given type and puts it in place of
        // the list; with no match the list is empty.
        JsonData events = s["tcp"]["20086"][0]["body"]["type_list"];
        JsonData kept = new JsonData();
        kept.SetJsonType(JsonType.Array);
        for (int i = 0; i < events.Count; i++)
            if ((int)events[i]["type"] == type) kept.Add(events[i]);
        s["tcp"]["20086"][0]["body"]["type_list"] = kept;
    }

    /// <summary>What the n-th (from 0) show of exactly this path printed.</summary>
    static string Shown(string transcript, string path, int n = 0)
    {
        // The trailing newline keeps a path from matching the show of a longer path that starts
        // with it, such as Info against Info + "/myLeagueName".
        return Play.After(transcript, "show " + path + "\n", n);
    }

    static int Count(string log, string text)
    {
        // The text is escaped so its braces, quotes and dots are matched literally; the result is
        // the number of non-overlapping occurrences.
        return Regex.Matches(log, Regex.Escape(text)).Count;
    }

    /// <summary>
    /// Tries to found a league without a name, then founds one with a chosen emblem, leaves it,
    /// joins Star Guard from the list, leaves again, and rejoins through an invitation in the push
    /// messages.
    /// </summary>
    [Fact]
    public void A_player_without_a_league_browses_founds_one_with_a_name_and_an_emblem_leaves_joins_leaves_and_joins_again_by_invitation()
    {
        using (Play play = new Play())
        {
            // The create form's path prefix, used by the first and the second createBt click.
            const string Create = "UIRoot/LeagueWin/joinLeaguePanel/createLeagueBox/";
            // The first createBt runs before a name is typed, so only the tip appears.
            string t = play.Run(Play.Login + OpenLeague + "show UIRoot/LeagueWin/leagueListBox\n"
                + "click UIRoot/LeagueWin/joinLeaguePanel/createLeagueBt\nwait 2\nclick " + Create + "createBt\nwait 1\n"
                + "show UIRoot/WordTipWin\nclick " + Create + "leagueIcon\nwait 1\nshow UIRoot/LeagueWin/iconListBox\nclick UIRoot/LeagueWin/iconListBox/iconGridBox/iconList/league4\n"
                + "type " + Create + "inputLeagueName New Dawn\nclick " + Create + "createBt\nwait 3\nshow " + Info + "/myLeagueName\n"
                + "click " + Info + "/leaveLeagueBt\nwait 1\nclick UIRoot/ConfirmWin/confirmBt\nwait 3\nclick UIRoot/LeagueWin/joinLeaguePanel/joinLeagueBt\n"
                + "click " + FirstLeague + "/joinBt\nwait 3\nshow " + Info + "/myLeagueName\n"
                + "click " + Info + "/leaveLeagueBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 3\nshow UIRoot/LeagueWin\n"
                + "click UIRoot/SysWin/AnchorBottom/pushMessageListBox/pushMessageList/pushJoinGuild3\nwait 1\nshow UIRoot/InviteLeagueWin\n"
                + "click UIRoot/InviteLeagueWin/confirmBt\nwait 3\nshow " + Info + "/myLeagueName\n");

            // Member counts are coloured: green while there is room, red when the league is full.
            string list = Shown(t, "UIRoot/LeagueWin/leagueListBox");
            Assert.Contains("leagueName  [UILabel \"Star Guard\"]", list);
            Assert.Contains("leagueMember  [UILabel \"[2CFF72](12/30)[-]\"]", list);
            Assert.Contains("leagueMember  [UILabel \"[FF2525](20/20)[-]\"]", list);
            // The join condition of a league that needs approval.
            Assert.Contains("joinCondition  [UILabel \"Approval needed\"]", list);
            // The empty name is refused in the client.
            Assert.Contains("tipInfo  [UILabel \"Enter a league name\"]", Shown(t, "UIRoot/WordTipWin"));
            // the emblems in use (12236) are hidden from the picker; the founding sends the chosen one
            string emblems = Shown(t, "UIRoot/LeagueWin/iconListBox");
            // The picker shows emblem 4 and hides emblem 2, which is already in use.
            Assert.Contains("league4  [UISprite league4]", emblems);
            Assert.DoesNotContain("league2", emblems);
            // Only one 12200 was sent, so the nameless attempt sent nothing.
            Assert.Equal(1, Count(play.ServerLog, "<- 12200"));
            // The founding sends the typed name and the chosen emblem's number; the rest of the
            // message is not checked.
            Assert.Contains("<- 12200 send_create_guild {\"guild_name\":\"New Dawn\",\"guild_icon\":4,", play.ServerLog);
            Assert.Contains("myLeagueName  [UILabel \"New Dawn\"]", Shown(t, Info + "/myLeagueName"));
            // Index 1 is the second show, after joining Star Guard from the list.
            Assert.Contains("myLeagueName  [UILabel \"Star Guard\"]", Shown(t, Info + "/myLeagueName", 1));
            // Leaving asks for confirmation first.
            Assert.Contains("confirmInfo  [UILabel \"Leave the league?\"]", Shown(t, "UIRoot/ConfirmWin"));
            Assert.Contains("<- 12211", play.ServerLog);
            // After leaving, the window swaps the own-league panel for the join panel.
            string back = Shown(t, "UIRoot/LeagueWin");
            Assert.Contains("joinLeaguePanel", back);
            Assert.DoesNotContain("myLeaguePanel", back);
            // The invitation names who invites and shows the league's member count without colour
            // codes.
            string invite = Shown(t, "UIRoot/InviteLeagueWin");
            Assert.Contains("tipsInfoLab  [UILabel \"Lyra invites you to the league\"]", invite);
            Assert.Contains("leagueMember  [UILabel \"12/30\"]", invite);
            // Both joins, from the list and from the invitation, send the same application for
            // league 3.
            Assert.Equal(2, Count(play.ServerLog, "<- 12203 send_app_join_guild {\"user_guild_id\":3}"));
            Assert.Contains("myLeagueName  [UILabel \"Star Guard\"]", Shown(t, Info + "/myLeagueName", 2));
        }
    }

    /// <summary>
    /// Raises the creation cost above the credits held and replaces the join reply with a refusal,
    /// then checks that each shows its tip and that no follow-up request is sent.
    /// </summary>
    [Fact]
    public void A_league_is_not_founded_without_enough_credits_and_a_refused_application_shows_why()
    {
        using (Play play = new Play(s =>
        {
            // The create form reads its cost from this reply.
            s["tcp"]["12201"][0]["body"]["need_game_money"] = 60000;
            // Replaces every scripted 12203 reply with one refusal whose result code is shown as
            // the full-league tip.
            s["tcp"]["12203"] = JsonMapper.ToObject("[{\"code\":12203,\"type\":\"recv_app_join_guild\",\"body\":{\"result\":1900}}]");
        }))
        {
            // The create form's path, without a trailing slash, used for both the show and the
            // click.
            string create = "UIRoot/LeagueWin/joinLeaguePanel/createLeagueBox";
            // The wait of 4 lets the first tip go before the join is tried, so the second tip is a
            // separate show.
            string t = play.Run(Play.Login + OpenLeague + "click UIRoot/LeagueWin/joinLeaguePanel/createLeagueBt\nwait 2\n"
                + "show " + create + "/createBt\nclick " + create + "/createBt\nwait 1\nshow UIRoot/WordTipWin\nwait 4\n"
                + "click UIRoot/LeagueWin/joinLeaguePanel/joinLeagueBt\nclick " + FirstLeague + "/joinBt\nwait 2\nshow UIRoot/WordTipWin\n");

            // The form shows the raised cost.
            Assert.Contains("createCostGameMoney  [UILabel \"60000\"]", Shown(t, create + "/createBt"));
            Assert.Contains("tipInfo  [UILabel \"Not enough credits\"]", Shown(t, "UIRoot/WordTipWin"));
            // The lack of credits is found in the client, so no founding is sent.
            Assert.DoesNotContain("<- 12200", play.ServerLog);
            Assert.Contains("tipInfo  [UILabel \"The league is full\"]", Shown(t, "UIRoot/WordTipWin", 1));
            // After a refused join the league's details (12204) are never asked for.
            Assert.DoesNotContain("<- 12204", play.ServerLog);
        }
    }

    /// <summary>
    /// As leader: donates, changes the join condition and the emblem, promotes a member, accepts an
    /// application, and reads the log and the battle reports.
    /// </summary>
    [Fact]
    public void The_leader_donates_promotes_accepts_an_application_and_reads_the_log_and_the_battle_reports()
    {
        using (Play play = InLeague())
        {
            // The members box, which holds both the member list and the applications.
            string members = Panel + "/leagueMemberBox";
            // conditionBt2 and the emblem click each send a settings update.
            string t = play.Run(Play.Login + OpenLeague + "show " + Info + "\n"
                + "click " + Info + "/giveLeagueMoneyBt\nclick " + Info + "/giveLeagueMoneyBox/confirmBt\nwait 2\nshow " + Info + "\n"
                + "click " + Info + "/myLeagueCondition/conditionBt2\nwait 1\nclick " + Info + "/myLeagueIcon\nwait 1\nclick UIRoot/LeagueWin/iconListBox/iconGridBox/iconList/league4\nwait 1\n"
                + "click " + Panel + "/leagueMemberBt\nwait 1\nclick " + members + "/memberListBox/memberGridBox/memberList/ItemLeagueMemberList\n"
                + "show " + members + "/memberListBox/powerBox\nclick " + members + "/memberListBox/powerBox/powerBt1\nwait 2\n"
                + "click " + members + "/memberAddBt\nwait 2\nclick " + members + "/memberApplyListBox/memberApplyGridBox/memberApplyList/ItemLeagueApplyList/agreeBt\nwait 2\n"
                + "show " + members + "\nclick " + Panel + "/leagueRecordBt\nwait 1\nshow " + Panel + "/recordBox\n"
                + "click " + Panel + "/leagueBattleBt\nwait 2\nshow " + Panel + "/leagueBattleBox\n");

            // The info box shows level, funds against the level's cap, members and the join
            // condition.
            string info = Shown(t, Info);
            Assert.Contains("myLeagueLv  [UILabel \"Lv.4\"]", info);
            Assert.Contains("myLeagueMoney  [UILabel \"40000/100000\"]", info);
            Assert.Contains("myLeagueMember  [UILabel \"3/30\"]", info);
            Assert.Contains("myLeagueCondition  [UILabel \"Open to all\"]", info);
            Assert.Contains("goodsImg  [UISprite buffRepair1]", info);
            // The boost's timer is counting down, so the final seconds digit is left open.
            Assert.Matches("buffTime  \\[UILabel \"01:59:5\\d\"\\]", info);
            // The donation sends 10000 credits, which moves the funds from 40000 to 50000.
            Assert.Contains("<- 12235 send_guild_donate {\"game_money\":10000}", play.ServerLog);
            string donated = Shown(t, Info, 1);
            Assert.Contains("myLeagueMoney  [UILabel \"50000/100000\"]", donated);
            // The donation line shows the honor given per donation and the donations left for the
            // day.
            Assert.Contains("giveInfo  [UILabel \"Each donation gives 100 league honor. Donations left today: 3/5\"]", donated);
            // Changing the condition to 1 sends the whole settings with the current emblem 2.
            Assert.Contains("<- 12208 send_update_guild_info {\"info\":\"Hold the gate at Orion.\",\"condition\":1,\"limit_lv\":0,\"icon_id\":2}", play.ServerLog);
            // Picking emblem 4 sends the same settings again with icon 4.
            Assert.Contains("<- 12208 send_update_guild_info {\"info\":\"Hold the gate at Orion.\",\"condition\":1,\"limit_lv\":0,\"icon_id\":4}", play.ServerLog);

            // The power box lists the posts the leader may give; powerBt3 is disabled.
            string power = Shown(t, members + "/memberListBox/powerBox");
            Assert.Contains("powerBt1  [UIButton enabled]", power);
            Assert.Contains("powerBt3  [UIButton disabled]", power);
            // powerBt1 sends the member's user id and the post type 1.
            Assert.Contains("<- 12210 send_update_guild_post {\"user_id\":1004,\"type\":1}", play.ServerLog);
            // Accepting sends the application's id with isok true.
            Assert.Contains("<- 12207 send_update_user_guild_app {\"user_guild_appid\":71,\"isok\":true}", play.ServerLog);
            string list = Shown(t, members);
            // The member row shows the post in its colour code.
            Assert.Matches("memberName  \\[UILabel \"Orion\"\\]\\s+memberLv  \\[UILabel \"Lv.9\"\\]\\s+memberPower  \\[UILabel \"\\[FFFF00\\]Officer\\[-\\]\"\\]", list);
            // The last login is shown as a relative time in grey.
            Assert.Contains("loginTime  [UILabel \"[424242]2 h ago[-]\"]", list);
            Assert.Contains("memberName  [UILabel \"Nova\"]", list);
            Assert.Contains("userLeagueHonor  [UILabel \"100\"]", list);
            // The accepted Nova appears among the members but no longer in the application list,
            // while Rigel still waits there.
            Assert.DoesNotContain("[UILabel \"Nova\"]", list.Substring(list.IndexOf("memberApplyListBox")));
            Assert.Contains("memberName  [UILabel \"Rigel\"]", list.Substring(list.IndexOf("memberApplyListBox")));

            // The log is a single label with one entry per line.
            Assert.Contains("noteInfo  [UILabel \"Pilot donated 10000 credits\nOrion donated 10000 credits\nVega joined the league\n\"]", Shown(t, Panel + "/recordBox"));
            string reports = Shown(t, Panel + "/leagueBattleBox");
            // A lost raid shows the lose mark, then the league's name, the battle type and how
            // long ago it was.
            Assert.Matches("loseImg[^\n]*\n\\s+myLeagueName  \\[UILabel \"Star Guard\"\\]\\s+battleModel  \\[UILabel \"League raid\"\\]\\s+battleTime  \\[UILabel \"30 min ago\"\\]", reports);
            Assert.Contains("battleModel  [UILabel \"Star-gate battle\"]", reports);
            Assert.Contains("enemyLeagueName  [UILabel \"Void Runners\"]", reports);
            // Reports with a replay have their look button enabled.
            Assert.Contains("lookBattleBt  [UIButton enabled]", reports);
        }
    }

    /// <summary>
    /// Makes the player a plain member (post 1 both as now_post and in their own member row) with 5
    /// donations used, then tries to change the emblem and to donate.
    /// </summary>
    [Fact]
    public void A_plain_member_cannot_change_the_emblem_nor_donate_past_the_days_limit()
    {
        using (Play play = InLeague(s =>
        {
            // Both the player's current post and their row in the member list are set, so the
            // panel and the member list agree.
            JsonData guild = s["tcp"]["12204"][0]["body"]["user_guild_info"];
            guild["now_post"] = 1;
            guild["donate_num"] = 5;
            for (int i = 0; i < guild["member_list"].Count; i++)
                if ((int)guild["member_list"][i]["user_id"] == 1001) guild["member_list"][i]["post"] = 1;
        }))
        {
            // The wait of 4 lets the first tip pass before the donation is tried.
            string t = play.Run(Play.Login + OpenLeague + "show " + Info + "\nclick " + Info + "/myLeagueIcon\nwait 1\nshow UIRoot/WordTipWin\nwait 4\n"
                + "click " + Info + "/giveLeagueMoneyBt\nclick " + Info + "/giveLeagueMoneyBox/confirmBt\nwait 1\nshow UIRoot/WordTipWin\n");

            string info = Shown(t, Info);
            // A plain member's info box has neither the level-up button nor the condition buttons.
            Assert.DoesNotContain("leagueLvUpBt", info);
            Assert.DoesNotContain("conditionBt1", info);
            Assert.Contains("tipInfo  [UILabel \"Only the leader can change the emblem\"]", Shown(t, "UIRoot/WordTipWin"));
            // The emblem refusal is made in the client: no emblem list (12236) is asked for.
            Assert.DoesNotContain("<- 12236", play.ServerLog);
            Assert.Contains("tipInfo  [UILabel \"No donations left today\"]", Shown(t, "UIRoot/WordTipWin", 1));
            // The donation limit is checked in the client, and no donation is sent.
            Assert.DoesNotContain("<- 12235", play.ServerLog);
        }
    }

    /// <summary>
    /// With 100 honor, exchanges the first honor item, then switches to the items bought with
    /// league credits and buys the first.
    /// </summary>
    [Fact]
    public void The_league_shop_exchanges_for_honor_and_buys_boosts_with_league_credits()
    {
        // Sets the player's league honor to 100 for the exchange.
        using (Play play = InLeague(s => s["tcp"]["10000"][0]["body"]["user_info"]["guild_honor"] = 100))
        {
            // The shop box and its first row; the row serves both tabs.
            string shop = Panel + "/leagueShopBox";
            string row = shop + "/leagueShopListBox/leagueShopGridBox/leagueShopList/ItemLeagueShopList";
            // gotoBuyBt switches the shop to the items paid for with league credits.
            string t = play.Run(Play.Login + OpenLeague + "click " + Panel + "/leagueShopBt\nwait 2\nshow " + shop + "\n"
                + "click " + row + "/exchangeBt\nwait 1\nshow " + shop + "/buyInfoBox\nclick " + shop + "/buyInfoBox/buyMoneyBt\nwait 2\nshow " + shop + "/nowLeagueHonor\n"
                + "click " + shop + "/gotoBuyBt\nwait 2\nshow " + shop + "\nclick " + row + "/buyBt\nwait 1\nclick " + shop + "/buyInfoBox/buyMoneyBt\nwait 2\nshow " + shop + "/nowLeagueMoney\n");

            // The honor list shows each item's honor cost and the player's honor.
            string honorList = Shown(t, shop);
            Assert.Contains("goodsName  [UILabel \"[2CFF72]Build speed-up 5m[-]\"]", honorList);
            Assert.Contains("costLeagueHonor  [UILabel \"120\"]", honorList);
            Assert.Contains("nowLeagueHonor  [UILabel \"100\"]", honorList);
            // The box for the first item shows its stock and its cost of 50 honor.
            string box = Shown(t, shop + "/buyInfoBox");
            Assert.Contains("goodsExplain  [UILabel \"5 left in stock\"]", box);
            Assert.Contains("costMoney  [UILabel \"50\"]", box);
            Assert.Contains("<- 12234 send_guild_exchange_goods {\"id\":201,\"num\":1}", play.ServerLog);
            // 100 honor minus the 50 spent leaves 50.
            Assert.Contains("nowLeagueHonor  [UILabel \"50\"]", Shown(t, shop + "/nowLeagueHonor"));
            // The honor list (12233) is asked for twice, once when the shop opens and once more
            // later in the run.
            Assert.Equal(2, Count(play.ServerLog, "<- 12233"));

            // Index 1 is the second show of the shop box, after switching tabs.
            string moneyList = Shown(t, shop, 1);
            Assert.Contains("goodsImg  [UISprite buffMine1]", moneyList);
            // The boost sprites differ in their trailing digit.
            Assert.Contains("goodsImg  [UISprite buffRepair0]", moneyList);
            Assert.Contains("costLeagueMoney  [UILabel \"8000\"]", moneyList);
            Assert.Contains("nowLeagueMoney  [UILabel \"40000\"]", moneyList);
            // Buying sends the item's id and quantity.
            Assert.Contains("<- 12232 send_guild_buy_shop {\"id\":101,\"num\":1}", play.ServerLog);
            // The league credits left after the purchase are read from the reply.
            Assert.Contains("nowLeagueMoney  [UILabel \"35000\"]", Shown(t, shop + "/nowLeagueMoney"));
        }
    }

    /// <summary>
    /// Sets the first boost's stock to 0, then tries an exchange with too little honor and a
    /// purchase of the sold-out boost; both are refused in the client.
    /// </summary>
    [Fact]
    public void The_shop_refuses_an_exchange_without_honor_and_a_sold_out_boost()
    {
        // Only the first row of 12231's shop list is emptied.
        using (Play play = InLeague(s => s["tcp"]["12231"][0]["body"]["shop_list"][0]["num"] = 0))
        {
            string shop = Panel + "/leagueShopBox";
            string row = shop + "/leagueShopListBox/leagueShopGridBox/leagueShopList/ItemLeagueShopList";
            string t = play.Run(Play.Login + OpenLeague + "click " + Panel + "/leagueShopBt\nwait 2\n"
                + "click " + row + "/exchangeBt\nwait 1\nshow " + shop + "/buyInfoBox/costMoney\nclick " + shop + "/buyInfoBox/buyMoneyBt\nwait 1\nshow UIRoot/WordTipWin\nwait 4\n"
                + "click " + shop + "/gotoBuyBt\nwait 2\nclick " + row + "/buyBt\nwait 1\nclick " + shop + "/buyInfoBox/buyMoneyBt\nwait 1\nshow UIRoot/WordTipWin\n");

            // The cost is coloured red when the honor held is less than the price.
            Assert.Contains("costMoney  [UILabel \"[FF2525]50[-]\"]", Shown(t, shop + "/buyInfoBox/costMoney"));
            Assert.Contains("tipInfo  [UILabel \"Not enough league honor\"]", Shown(t, "UIRoot/WordTipWin"));
            // The sold-out boost is refused by its stock of 0.
            Assert.Contains("tipInfo  [UILabel \"Not enough in stock\"]", Shown(t, "UIRoot/WordTipWin", 1));
            // Neither refusal sent an exchange or a purchase.
            Assert.DoesNotContain("<- 12234", play.ServerLog);
            Assert.DoesNotContain("<- 12232", play.ServerLog);
        }
    }

    /// <summary>
    /// Shows the competition's league and personal scores, takes a task, reads the ranking and the
    /// reward steps.
    /// </summary>
    [Fact]
    public void The_league_competition_shows_scores_tasks_ranks_and_rewards_and_takes_a_task()
    {
        using (Play play = InLeague())
        {
            // The competition window, opened from the info box's task button.
            string win = "UIRoot/LeagueCompetitionWin";
            // Clicking a task row opens its box; recieveBt takes the task.
            string t = play.Run(Play.Login + OpenLeague + "click " + Info + "/taskBt\nwait 3\nshow " + win + "\n"
                + "click " + win + "/taskListBox/taskListGridBox/taskList/ItemLeagueCompetitionWinTaskList\nwait 1\nshow " + win + "/recieveTaskBox\n"
                + "click " + win + "/recieveTaskBox/recieveBt\nwait 2\nclick " + win + "/rankBt\nwait 2\nshow " + win + "/rankListBox\n"
                + "click " + win + "/mainBox/leagueIntegralBox/rewardBt\nwait 2\nshow " + win + "/rewardShowBox\n");

            // The competition window replaces the league window rather than opening on top of it.
            string main = Shown(t, win);
            Assert.DoesNotContain("LeagueWin", main);
            Assert.Contains("leagueNameLab  [UILabel \"Star Guard\"]", main);
            Assert.Contains("integralNumLab  [UILabel \"2500/10000\"]", main);
            // 2500 of 10000 gives the bar a fill of 0.25.
            Assert.Contains("leagueIntegralBarImg  [UISprite  fill 0.25]", main);
            Assert.Contains("myIntegralNumLab  [UILabel \"120/500\"]", main);
            // The round's time left is counting down, so the seconds are not fixed.
            Assert.Matches("overTimeLab  \\[UILabel \"01:59:\\d\\d\"\\]", main);
            Assert.Contains("titleLab  [UILabel \"Supply run\"]", main);
            string task = Shown(t, win + "/recieveTaskBox");
            // The task box joins the description and its goal in yellow after a blank line.
            Assert.Contains("Fly three patrols around the league's star gate.\n\n[FFFF00](Fly 3 patrols)[-]", task);
            Assert.Contains("taskProgressLab  [UILabel \"0/3\"]", task);
            Assert.Contains("missionTimeLab  [UILabel \"00:30:00\"]", task);
            // Taking the task sends its id.
            Assert.Contains("<- 16202 send_accept_guild_task {\"task_id\":9001}", play.ServerLog);
            // The competition (16200) is asked for twice, once on opening and once after taking
            // the task.
            Assert.Equal(2, Count(play.ServerLog, "<- 16200"));

            string ranks = Shown(t, win + "/rankListBox");
            // The top ranks use numbered backgrounds; from rank 4 the rank is a number on a plain
            // RankNumBg.
            Assert.Contains("rankImg  [UISprite RankNumBg2]", ranks);
            Assert.Matches("rankNumLab  \\[UILabel \"4\"\\]\\s+rankImg  \\[UISprite RankNumBg\\]", ranks);
            string rewards = Shown(t, win + "/rewardShowBox");
            // Each reward step shows its threshold, its box and whether it has been reached.
            Assert.Matches("integralNumLab  \\[UILabel \"2000\"\\]\\s+rankImg  \\[UISprite BoxIcon1\\]\\s+stateLab  \\[UILabel \"Reached\"\\]", rewards);
            Assert.Matches("integralNumLab  \\[UILabel \"5000\"\\]\\s+rankImg  \\[UISprite BoxIcon2\\]\\s+stateLab  \\[UILabel \"Not cleared\"\\]", rewards);
        }
    }

    /// <summary>
    /// Moves the round to begin 600 s after 1765700000 with 2400 s to the next one, and adds a
    /// 16210 reply listing the goods left from the last round.
    /// </summary>
    [Fact]
    public void After_a_competition_round_the_next_one_counts_down_and_its_goods_are_collected()
    {
        using (Play play = InLeague(s =>
        {
            // The competition reply's body, changed in place.
            JsonData list = s["tcp"]["16200"][0]["body"];
            list["begin_time"] = 1765700000 + 600;
            list["next_need_time"] = 2400;
            // The extra reply follows the 16200 reply and carries the goods left from the last
            // round.
            s["tcp"]["16200"].Add(JsonMapper.ToObject("{\"code\":16210,\"type\":\"recv_get_guild_task_end_goods_list\",\"body\":{\"goods_list\":"
                + "[{\"goods_id\":2,\"goods_sort_id\":2,\"num\":2},{\"goods_id\":4,\"goods_sort_id\":2,\"num\":1}]}}"));
        }))
        {
            // The same competition window, this time opened between rounds.
            string win = "UIRoot/LeagueCompetitionWin";
            string t = play.Run(Play.Login + OpenLeague + "click " + Info + "/taskBt\nwait 3\nshow " + win + "\n"
                + "click " + win + "/getRewardBox/getRewardBt\nwait 2\n");

            // Between rounds the window shows the end box in place of the main box.
            string shown = Shown(t, win);
            Assert.DoesNotContain("mainBox", shown);
            // The countdown is under ten minutes, and the bar's fill is above 0.7.
            Assert.Matches("activityEndBox\\s+timeLab  \\[UILabel \"00:0\\d:\\d\\d\"\\]\\s+timeBarImg  \\[UISprite  fill 0.7\\d*\\]", shown);
            // The goods listed in the added 16210 reply are shown.
            Assert.Contains("goodsImg  [UISprite item4]", shown);
            // The collect button sends 16204.
            Assert.Contains("<- 16204", play.ServerLog);
        }
    }

    /// <summary>
    /// Without a league, the raid in the running events asks to go to the league list. After
    /// joining there, the raid window lists its levels and who is in each.
    /// </summary>
    [Fact]
    public void The_league_raid_in_the_running_events_asks_to_join_a_league_first_then_lists_its_levels_and_who_goes()
    {
        // the raid as the only event, begun ten minutes ago; a member joins the hard level while the list is open
        using (Play play = new Play(s =>
        {
            // Keeps only event type 4 and makes it begin 600 s before 1765700000.
            OnlyEvent(s, 4);
            s["tcp"]["20086"][0]["body"]["type_list"][0]["begin_time"] = 1765700000 - 600;
            // Adds a 15602 refresh after the list reply; it marks the hard level of fb 50 as open
            // with one member and 1200 s left.
            s["tcp"]["15600"].Add(JsonMapper.ToObject("{\"code\":15602,\"type\":\"recv_guild_lib_ref_fb_list\",\"body\":{\"fb_list\":"
                + "[{\"id\":50,\"is_open\":true,\"hard_list\":[{\"hard\":2,\"power\":15000,\"mission_id\":3102,\"now_num\":1,\"max_num\":5,\"last_time\":1200,\"is_open\":true}]}]}}"));
        }))
        {
            // The raid window, reached from the running events once the player is in a league.
            string win = "UIRoot/LeagueRaidWin";
            // The first click on the running event leads to the confirm; after joining and closing
            // the league window, the event is opened again.
            string t = play.Run(Play.Login + "show UIRoot/SysWin/AnchorTopRight/activeOpenBt\n" + OpenRunningEvent + "show UIRoot/SysWin/AnchorTopRight/activeOpenBox\n"
                + "click " + RunningEvent + "\nwait 2\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 3\n"
                + "click " + FirstLeague + "/joinBt\nwait 3\nclick UIRoot/LeagueWin/closeBt\nwait 1\n"
                + OpenRunningEvent + "click " + RunningEvent + "\nwait 3\nshow " + win + "\n"
                + "click " + win + "/leagueRaidListBox/leagueRaidGridBox/leagueRaidList/ItemLeagueRaidList/warBox/memberBt\nwait 1\n"
                + "show " + win + "/leagueRaidMemberBox\nclick " + win + "/closeBt\nwait 1\n");

            // With one event running, the bar's button carries that event's name.
            Assert.Contains("nameLab  [UILabel \"League raid\"]", Shown(t, "UIRoot/SysWin/AnchorTopRight/activeOpenBt"));
            // The row shows the event's sprite and a time left just under 1:30.
            Assert.Matches("ItemSysWinActiveOpenList  \\[UISprite active4\\][^\\n]*\\n[^\\n]*\\n\\s+titleLab  \\[UILabel \"League raid\"\\]\\s+timeLab  \\[UILabel \"01:29:\\d\\d\"\\]",
                Shown(t, "UIRoot/SysWin/AnchorTopRight/activeOpenBox"));
            Assert.Contains("confirmInfo  [UILabel \"You need a league to take part. Go to the leagues now?\"]", Shown(t, "UIRoot/ConfirmWin"));
            string raid = Shown(t, win);
            // battleNum shows the raids taken against the day's limit.
            Assert.Contains("battleNum  [UILabel \"2/5\"]", raid);
            Assert.Matches("ItemLeagueRaidList  \\[UISprite BoxBg1\\]\\s+raidName  \\[UILabel \"Pirate Den \\(Easy\\)\"\\]\\s+battlePointNum  \\[UILabel \"8000\"\\]", raid);
            // last_time 1200 is 20:00, and the seconds that have passed bring it to 19:5x; the
            // added refresh has taken effect.
            Assert.Matches("raidName  \\[UILabel \"Pirate Den \\(Hard\\)\"\\][^\\n]*\\n[^\\n]*\\n\\s+warBox\\s+teamNum  \\[UILabel \"1/5\"\\][\\s\\S]*battleTime  \\[UILabel \"19:5\\d\"\\]", raid);
            // The elite level needs more power and is shown locked.
            Assert.Matches("raidName  \\[UILabel \"Pirate Den \\(Elite\\)\"\\]\\s+battlePointNum  \\[UILabel \"30000\"\\]\\s+unlockTip", raid);
            string members = Shown(t, win + "/leagueRaidMemberBox");
            // A member row shows power, name, the unit's sprite, its level sprite and a star fill.
            Assert.Matches("battlePoint  \\[UILabel \"5500\"\\]\\s+userName  \\[UILabel \"Vega\"\\]\\s+rigImg1  \\[UISprite rig101\\]\\s+rigLv  \\[UISprite rigLv3\\]\\s+star  \\[UISprite  fill 0.4\\]", members);
            Assert.Contains("userName  [UILabel \"Orion\"]", members);
            // The member list is asked for with 15601.
            Assert.Contains("<- 15601", play.ServerLog);
        }
    }

    /// <summary>
    /// Leaves only the star-gate event (type 1) running, so the calendar's goto opens the battle
    /// window, where the stations are listed and one station's leagues are opened.
    /// </summary>
    [Fact]
    public void The_star_gate_battle_lists_the_stations_and_the_leagues_at_one()
    {
        // the calendar opens when no event of an open feature runs
        using (Play play = InLeague(s => OnlyEvent(s, 1)))
        {
            // The battle window; its stations are addressed as stationBox1 and so on.
            string win = "UIRoot/LeagueBattleWin";
            // OpenCalendarEvent clicks the bar button and then the calendar's goto.
            string t = play.Run(Play.Login + OpenCalendarEvent + "show " + win + "\nclick " + win + "/stationBox1/memberBt\nwait 2\nshow UIRoot/MemberBoxWin\n");

            string stations = Shown(t, win);
            // A station in battle shows its team count and an enabled join button.
            Assert.Matches("stationName  \\[UILabel \"Orion Gate Station\"\\]\\s+planetImg  \\[UITexture station1\\][^\n]*\n[^\n]*\n\\s+teamNum  \\[UILabel \"4/10\"\\]\\s+bg  \\[UISprite stationBg1\\]\\s+state  \\[UILabel \"In battle\"\\]\\s+joinBt  \\[UIButton enabled\\]", stations);
            // A waiting station has its join button disabled.
            Assert.Matches("state  \\[UILabel \"Waiting\"\\]\\s+joinBt  \\[UIButton disabled\\]", stations);
            // The member list is asked for by the station's planet id.
            Assert.Contains("<- 14701 send_stargate_lib_get_user_list {\"plant_id\":7001}", play.ServerLog);
            string members = Shown(t, "UIRoot/MemberBoxWin");
            Assert.Contains("leagueName  [UILabel \"Iron Comets\"]", members);
            Assert.Contains("userName  [UILabel \"Deneb\"]", members);
            // The member window lets the player join the battle.
            Assert.Contains("joinBattleBt  [UIButton enabled]", members);
        }
    }

    /// <summary>
    /// As leader: raises a gate's rate and toggles its passage, then claims one area's fame reward.
    /// </summary>
    [Fact]
    public void The_leader_sets_a_gates_rate_and_passage_and_claims_an_areas_fame()
    {
        using (Play play = InLeague())
        {
            // The first gate row, which belongs to the player's own league.
            string gate = "UIRoot/LeagueGateWin/gateListBox/gateGridBox/gateList/ItemLeagueGateWinList";
            string fame = "UIRoot/LeagueGalaxyFameWin";
            // allowBt toggles passage and addBt raises the rate; the gate window is closed before
            // the fame window opens.
            string t = play.Run(Play.Login + OpenLeague + "click " + Info + "/leagueGateBt\nwait 3\nshow UIRoot/LeagueGateWin\n"
                + "click " + gate + "/allowBt\nwait 2\nclick " + gate + "/addBt\nwait 2\nshow " + gate + "\nclick UIRoot/LeagueGateWin/closeBt\nwait 1\n"
                + "click " + Info + "/leaguePlanetBt\nwait 3\nshow " + fame + "\nclick " + fame + "/areaListBox/areaGridBox/areaList/ItemLeagueGalaxyFameWinList/pickBt\nwait 2\nshow " + fame + "/allowNumLab\n");

            string gates = Shown(t, "UIRoot/LeagueGateWin");
            // The gate row shows area, gate, holding league, emblem and rate.
            Assert.Matches("areaNameLab  \\[UILabel \"Sagittarius Reach\"\\]\\s+gateNameLab  \\[UILabel \"Sagittarius Gate\"\\]\\s+leagueNameLab  \\[UILabel \"Star Guard\"\\]\\s+leagueIconImg  \\[UISprite league2\\]\\s+rateNumLab  \\[UILabel \"8%\"\\]", gates);
            Assert.Contains("gateNameLab  [UILabel \"Perseus Gate\"]", gates);
            // Another league's gates are not listed.
            Assert.DoesNotContain("Iron Comets", gates);
            // the own gate's passage toggles on the first view
            Assert.Contains("allowBt  [UIButton enabled]", gates);
            // addBt sends the rate as 9, up from 8.
            Assert.Contains("<- 16402 send_update_planet_pro {\"plant_id\":411,\"pro\":9}", play.ServerLog);
            string changed = Shown(t, gate);
            Assert.Contains("rateNumLab  [UILabel \"9%\"]", changed);
            // After the raise, addBt is disabled.
            Assert.Contains("addBt  [UIButton disabled]", changed);
            Assert.Contains("allowBt  [UIButton enabled]", changed);
            // Allowing passage sends is_no_pass false.
            Assert.Contains("<- 16405 send_update_planet_pass {\"plant_id\":411,\"is_no_pass\":false}", play.ServerLog);

            string areas = Shown(t, fame);
            // Fame 150 of 200 gives a fill of 0.75; the claimable area has a pick button.
            Assert.Matches("areaNameLab  \\[UILabel \"Perseus Arm\"\\]\\s+fameNumLab  \\[UILabel \"150/200\"\\]\\s+fameProImg  \\[UISprite  fill 0.75\\]\\s+fameLvLab  \\[UILabel \"Lv.1\"\\]\\s+pickBt", areas);
            // An area held by another league lists its goods but has no pick button.
            Assert.Matches("leagueNameLab  \\[UILabel \"Iron Comets\"\\][\\s\\S]*fameNumLab  \\[UILabel \"420/500\"\\][^\n]*\n[^\n]*\n\\s+fameLvLab  \\[UILabel \"Lv.2\"\\]\\s+goodsList", areas);
            Assert.Contains("allowNumLab  [UILabel \"2/2\"]", areas);
            Assert.Contains("<- 16701 send_receive_prestige {\"map_area_id\":3}", play.ServerLog);
            // Claims left drop from 2/2 to 1/2 after the claim.
            Assert.Contains("allowNumLab  [UILabel \"1/2\"]", Shown(t, fame + "/allowNumLab"));
        }
    }

    /// <summary>
    /// Reads the league help, opens the rankings on the league tab, then switches to players, where
    /// the player's own row is shown apart from the list.
    /// </summary>
    [Fact]
    public void The_rankings_open_on_the_leagues_from_the_league_and_show_the_players_with_ones_own_place()
    {
        using (Play play = InLeague())
        {
            // The help window is closed before the ranking button is clicked.
            string t = play.Run(Play.Login + OpenLeague + "click UIRoot/LeagueWin/helpBt\nwait 1\nshow UIRoot/HelpWin\nclick UIRoot/HelpWin/closeBt\n"
                + "click " + Info + "/leagueRankBt\nwait 3\nshow UIRoot/UserRankWin\n"
                + "click UIRoot/UserRankWin/personalPowerBt\nwait 2\nshow UIRoot/UserRankWin/userRankBox\n");

            // Only the start of the help text is checked.
            Assert.Contains("infoLab  [UILabel \"Find a league and ask to join, or found your own.", Shown(t, "UIRoot/HelpWin"));
            string leagues = Shown(t, "UIRoot/UserRankWin");
            // The top ranks use numbered images and show level, power, emblem and member count.
            Assert.Matches("leagueRankImg  \\[UISprite rankImg1\\]\\s+leagueName  \\[UILabel \"Iron Comets\"\\]\\s+leagueLv  \\[UILabel \"Lv.6\"\\]\\s+leaguePower  \\[UILabel \"420000\"\\]\\s+leagueIcon  \\[UISprite league5\\]\\s+leagueMember  \\[UILabel \"20/20\"\\]", leagues);
            // Further down, the rank is printed as a number.
            Assert.Matches("leagueRank  \\[UILabel \"5\"\\]\\s+leagueName  \\[UILabel \"Star Guard\"\\]", leagues);
            // The player ranking box is not in the window until its tab is chosen.
            Assert.DoesNotContain("userRankBox", leagues);
            string players = Shown(t, "UIRoot/UserRankWin/userRankBox");
            Assert.Matches("rankImg  \\[UISprite rankImg3\\]\\s+userName  \\[UILabel \"Rigel\"\\]", players);
            // Rank 4 has a number and its own background, rankBg4.
            Assert.Matches("rankNum  \\[UILabel \"4\"\\]\\s+userName  \\[UILabel \"Orion\"\\][^\n]*\n[^\n]*\n[^\n]*\n\\s+bg  \\[UISprite rankBg4\\]", players);
            // The player's own row repeats their rank, power, level and name below the list.
            Assert.Matches("myItemUserRankList\\s+rankNum  \\[UILabel \"7\"\\]\\s+userBattlePoint  \\[UILabel \"15300\"\\]\\s+userLv  \\[UILabel \"Lv.12\"\\]\\s+userName  \\[UILabel \"Pilot\"\\]", players);
            // Each ranking is asked for only once.
            Assert.Equal(1, Count(play.ServerLog, "<- 14901"));
            Assert.Equal(1, Count(play.ServerLog, "<- 14900"));
        }
    }
}

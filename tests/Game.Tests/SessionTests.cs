/*
 * Session tests: they play the config update before login, a trip to the background and back, role
 * creation and renaming, the portrait, the tutorial and the unlock notices. Each test edits the
 * scripted HTTP or TCP replies through the Play callback, plays a script and checks the shown UI
 * dumps and the order of requests in ServerLog. Requests are recognised by their "<- code" prefix.
 * The name tests also show that a listed word is masked both in the input field and in the request
 * that is sent.
 */
using LitJson;
using Xunit;

// J04, J05, J06, J07: the config hot-update before entering the game, going to the background and
// back (win_min, then the heartbeat); the commander's name and portrait
// (create role from the task guide, rename, change portrait); the tutorial, the unlock notice after
// the level-up window, and the server's pushes of a guide step and of the feature list.
public class SessionTests
{
    /// <summary>
    /// Key of the scripted HTTP login reply; the first test raises the server version inside it.
    /// </summary>
    const string LoginReply = "/sw_mg_rpg/index.php/Home/Login/login";

    [Fact]
    public void A_newer_server_version_loads_the_updated_tables_before_entering()
    {
        // Raising the version of the first service entry makes the client fetch the data tables
        // before it logs in over TCP.
        using (Play play = new Play(s => s["http"][LoginReply]["service_list"][0]["v"] = "1.0.1"))
        {
            // "focus off" and "focus on" send the game to the background and bring it back.
            string t = play.Run(Play.Login + "show UIRoot/CityWin/buildPanel/movePanel/metalBox\n"
                + "focus off\nwait 1\nfocus on\nwait 3\nshow UIRoot/WaitWin\n");

            string log = play.ServerLog;
            Assert.Contains("GET http://game-server.example/data/sw_rpg/1.0 -> 200", log);
            Assert.Contains("GET http://game-server.example/data/sw_rpg/1.0/1/build_sort_config.json -> 200", log);
            // The table download must appear in the log before the login request, not after it.
            Assert.True(log.IndexOf("build_sort_config.json") < log.IndexOf("<- 10000 send_login"));
            Assert.Contains("buildName  [UILabel \"Ore Mine [Lv.10]\"]", Play.After(t, "show UIRoot/CityWin"));
            // The later IndexOf calls search from this position, so the 20006 and 13100 requests
            // are required after the background request, not just anywhere in the log.
            int away = log.IndexOf("<- 20031 (no body)");
            Assert.True(away > 0);
            Assert.True(log.IndexOf("<- 20006", away) > 0 && log.IndexOf("<- 13100", away) > 0);
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/WaitWin"));
        }
    }

    [Fact]
    public void The_task_guide_opens_role_creation_which_names_the_commander()
    {
        // Replaces the task list with one unfinished task; the test expects the task guide to open
        // role creation from it.
        using (Play play = new Play(s => s["tcp"]["13100"][0]["body"]["task_list"] = JsonMapper.ToObject(
            "[{\"task_id\":4301,\"task_sort_id\":43,\"tool_id\":0,\"now_num\":0,\"need_num\":1,\"is_finish\":false}]")))
        {
            string t = play.Run(Play.Login + "wait 2\nshow UIRoot/CreateRoleWin/inputName\n" +
                "type UIRoot/CreateRoleWin/inputName damn Nova\nshow UIRoot/CreateRoleWin/inputName\n" +
                "click UIRoot/CreateRoleWin/randomName\nwait 1\nclick UIRoot/CreateRoleWin/startGame\nwait 2\n" +
                "show UIRoot/CreateRoleWin\nshow UIRoot/SysWin/AnchorTopLeft\n");

            // The first show comes before any typing, so the window already opens with a random
            // name filled in.
            Assert.Contains("[UIInput \"Nova Reyes\"]", Play.After(t, "show UIRoot/CreateRoleWin/inputName"));
            // Index 1 is the show after typing: the listed word has been replaced by "*".
            Assert.Contains("[UIInput \"* Nova\"]", Play.After(t, "show UIRoot/CreateRoleWin/inputName", 1));
            Assert.Contains("<- 10198 send_get_rand_name {\"sex\":1}", play.ServerLog);
            Assert.Contains("<- 20024 send_update_user_name {\"user_name\":\"Nova Reyes\"}", play.ServerLog);
            Assert.Contains("<- 16601 send_update_user_pic {\"head_pic_id\":1}", play.ServerLog);
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/CreateRoleWin\n"));
            string top = Play.After(t, "show UIRoot/SysWin/AnchorTopLeft");
            Assert.Contains("userNameLab  [UILabel \"Nova Reyes\"]", top);
            Assert.Contains("userImg  [UISprite 1]", top);
        }
    }

    [Fact]
    public void The_profile_changes_the_portrait_and_a_taken_name_is_refused()
    {
        // The rename reply is replaced by one whose result the window shows as a taken name.
        using (Play play = new Play(s => s["tcp"]["20024"] = JsonMapper.ToObject(
            "[{\"code\":20024,\"type\":\"recv_update_user_name\",\"body\":{\"result\":30501}}]")))
        {
            string t = play.Run(Play.Login + "click UIRoot/SysWin/AnchorTopLeft/userImg\nwait 2\n" +
                "click UIRoot/OperationWin/userInfoBox/userImg\nwait 2\n" +
                "click UIRoot/ChangeUserHeadWin/headListBox/headListGridBox/headList/ItemChangeUserHeadWinHeadList\n" +
                "show UIRoot/ChangeUserHeadWin\nclick UIRoot/ChangeUserHeadWin/confirmBt\nwait 2\n" +
                "show UIRoot/SysWin/AnchorTopLeft/userImg\n" +
                "click UIRoot/OperationWin/userInfoBox/changeNameBt\nwait 2\n" +
                "click UIRoot/ChangeUserNameWin/changeNameBt\nshow UIRoot/WordTipWin\nwait 3\n" +
                "type UIRoot/ChangeUserNameWin/inputName damn Rex\nclick UIRoot/ChangeUserNameWin/changeNameBt\nwait 2\n" +
                "show UIRoot/WordTipWin\nshow UIRoot/ChangeUserNameWin\n");

            string heads = Play.After(t, "show UIRoot/ChangeUserHeadWin");
            Assert.Equal(3, CountOf(heads, "ItemChangeUserHeadWinHeadList"));
            // Of the three portraits, exactly one is locked.
            Assert.Equal(1, CountOf(heads, "lockImg"));
            Assert.Contains("showHeadImg  [UISprite 10001]", heads);
            Assert.Contains("<- 16601 send_update_user_pic {\"head_pic_id\":1}", play.ServerLog);
            Assert.Contains("userImg  [UISprite 1]", Play.After(t, "show UIRoot/SysWin/AnchorTopLeft/userImg"));
            Assert.Contains("Enter a name first", Play.After(t, "show UIRoot/WordTipWin"));
            // The masked text is what gets sent, so masking happens before the request.
            Assert.Contains("<- 20024 send_update_user_name {\"user_name\":\"* Rex\"}", play.ServerLog);
            Assert.Contains("That name is already taken", Play.After(t, "show UIRoot/WordTipWin", 1));
            Assert.Contains("changeNameBt", Play.After(t, "show UIRoot/ChangeUserNameWin"));
        }
    }

    [Fact]
    public void The_tutorial_steps_on_and_the_unlock_notice_follows_the_level_up()
    {
        using (Play play = new Play(s =>
        {
            // Starting the tutorial at step 1, sort 1 makes the guide window appear over the
            // level-up window after login.
            JsonData user = s["tcp"]["10000"][0]["body"]["user_info"];
            user["new_step"] = 1;
            user["new_step_sortid"] = 1;
        }))
        {
            string t = play.Run(Play.Login + "show UIRoot/BaseUpgradeWin\nshow UIRoot/NewGuideWin\n" +
                "click UIRoot/NewGuideWin/clickBox\nclick UIRoot/MedalWin/closeBt\nclick UIRoot/BaseUpgradeWin/closeBt\nwait 2\n" +
                "show UIRoot/UnLockWin\nshow UIRoot/NewGuideWin\nclick UIRoot/UnLockWin/bg/closeBt\n" +
                "click UIRoot/NewGuideWin/clickFrame\nwait 2\nshow UIRoot/NewGuideWin\nshow UIRoot/OperationWin/userInfoBox/userName\n");

            string up = Play.After(t, "show UIRoot/BaseUpgradeWin");
            Assert.Contains("upgradeLvLab  [UILabel \"You are now level 12!\"]", up);
            Assert.Equal(2, CountOf(up, "ItemGoods"));
            Assert.Contains("Welcome, commander! The fleet awaits your orders.", Play.After(t, "show UIRoot/NewGuideWin"));
            string unlock = Play.After(t, "show UIRoot/UnLockWin");
            Assert.Contains("unLockInfo  [UILabel \"Opens at level 15\"]", unlock);
            Assert.Contains("unLockName  [UILabel \"Relics\"]", unlock);
            // The second guide window comes after the unlock notice is closed and moves on to step
            // 2.
            string step2 = Play.After(t, "show UIRoot/NewGuideWin", 1);
            Assert.Contains("Tap your portrait to see your commander profile.", step2);
            Assert.Contains("arrowUpBox", step2);
            Assert.Contains("<- 12900 send_now_new_guide {\"step\":1,\"step_sort\":1", play.ServerLog);
            Assert.Contains("<- 12900 send_now_new_guide {\"step\":2,\"step_sort\":1", play.ServerLog);
            // Index 2 is the last show in the script, after clickFrame, when the guide has closed.
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/NewGuideWin", 2));
            Assert.Contains("userName  [UILabel \"Pilot\"]", Play.After(t, "show UIRoot/OperationWin"));
        }
    }

    [Fact]
    public void An_unlock_pushed_with_its_guide_step_shows_the_arena_button_and_leads_to_it()
    {
        using (Play play = new Play(s =>
        {
            // Feature 5 starts locked, so the arena button is absent at login. The 14200 reply
            // becomes three messages: the level-up info, a feature list that unlocks 5, and a
            // guide step 1, sort 2.
            foreach (JsonData fun in s["tcp"]["10000"][0]["body"]["user_info"]["fun_list"])
                if ((int)fun["fun_id"] == 5) fun["state"] = 0;
            s["tcp"]["14200"] = JsonMapper.ToObject("[" +
                "{\"code\":14200,\"type\":\"recv_get_up_lv_info\",\"body\":{\"need_unLock_lv\":12,\"new_step\":0,\"new_step_sort_id\":0,\"pic\":\"unlock_arena\",\"name\":\"Arena\"}}," +
                "{\"code\":20027,\"type\":\"recv_ref_fun_list\",\"body\":{\"fun_list\":[{\"fun_id\":5,\"state\":1}]}}," +
                "{\"code\":20016,\"type\":\"recv_send_step\",\"body\":{\"new_step\":1,\"new_step_sort_id\":2}}]");
        }))
        {
            string t = play.Run(Play.Login + "show UIRoot/CityWin/buildPanel/movePanel/arenaBt\n" +
                "click UIRoot/BaseUpgradeWin/closeBt\nwait 2\nshow UIRoot/UnLockWin\n" +
                "show UIRoot/CityWin/buildPanel/movePanel/arenaBt\nclick UIRoot/UnLockWin/bg/closeBt\nwait 1\n" +
                "show UIRoot/NewGuideWin\nclick UIRoot/NewGuideWin/clickFrame\nwait 2\nshow UIRoot/ArenaWin\n");

            Assert.Contains("! no active object", Play.After(t, "show UIRoot/CityWin/buildPanel/movePanel/arenaBt"));
            Assert.Contains("unLockInfo  [UILabel \"Unlocked! Close this notice to try it.\"]", Play.After(t, "show UIRoot/UnLockWin"));
            // Index 1 is the show after the pushes are applied: the button is there and enabled.
            Assert.Contains("arenaBt  [UIButton enabled]", Play.After(t, "show UIRoot/CityWin/buildPanel/movePanel/arenaBt", 1));
            Assert.Contains("The arena is open! Tap it to challenge other commanders.", Play.After(t, "show UIRoot/NewGuideWin"));
            Assert.Contains("<- 12900 send_now_new_guide {\"step\":1,\"step_sort\":2", play.ServerLog);
            Assert.Contains("<- 13800", play.ServerLog);
            Assert.DoesNotContain("! no active object", Play.After(t, "show UIRoot/ArenaWin"));
        }
    }

    /// <summary>
    /// Same counter as in ModeTests: the removed length divided by word.Length gives the number of
    /// non-overlapping matches, and an empty word throws from String.Replace.
    /// </summary>
    static int CountOf(string text, string word)
    {
        return (text.Length - text.Replace(word, "").Length) / word.Length;
    }
}

/*
 * Plays the social features from the city: chat channels, friends and private chat, mail, player
 * reports and support questions, settings, account binding, help and logging out. The constants
 * hold the click sequences and node paths the tests share. Each test plays one script, then reads
 * its shows through Play.After, using an index when one marker occurs several times, and checks
 * ServerLog for requests and their bodies. A marker also matches longer paths that start with it,
 * which decides which show an index lands on.
 */
using Xunit;

// J55 chat, J56 friends and private chat, J57 mail, J58 player reports and support questions,
// J59 settings, J60 help and the tip windows: each played from the city as a person plays it.
public class SocialTests
{
    /// <summary>
    /// Opens the chat window from the button at the bottom left.
    /// </summary>
    const string OpenChat = "click UIRoot/SysWin/AnchorBottomLeft/chatBt\nwait 2\n";
    const string OpenSocial = "click UIRoot/SysWin/AnchorBottomLeft/leftFunctionList/socialBt\nwait 2\n";
    const string OpenSettings = "click UIRoot/SysWin/AnchorTopLeft/userImg\nwait 2\n";
    /// <summary>
    /// Prefix of the settings entries; appending "operationN" targets one entry, and TrimEnd('/')
    /// targets the list itself.
    /// </summary>
    const string Operations = "UIRoot/OperationWin/userInfoBox/operationListBox/operationListGridBox/operationList/";
    /// <summary>
    /// Path of the first player row; appending "/functionBt" reaches that row's menu button.
    /// </summary>
    const string Players = "UIRoot/SocialWin/chatBox/playerListBox/playerListGridBox/playerList/ItemSocialWinPlayerList";
    /// <summary>
    /// Path of the first search result. The same path is clicked twice, and each click hits
    /// whichever entry comes first at that moment.
    /// </summary>
    const string Found = "UIRoot/SocialWin/chatBox/addFriendBox/findPlayerListBox/findPlayerListGridBox/findPlayerList/ItemSocialWinFindPlayerList";

    [Fact]
    public void Chat_lists_its_channels_sends_a_line_and_applies_the_servers_pushes()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + OpenChat + "show UIRoot/ChatWin/chatListBox\n" +
                "click UIRoot/ChatWin/battleChatBt\nshow UIRoot/ChatWin/chatListBox\nclick UIRoot/ChatWin/worldChatBt\n" +
                "type UIRoot/ChatWin/inputChatTxt Hello from Pilot\nclick UIRoot/ChatWin/sendChatBt\nwait 2\nshow UIRoot/ChatWin/chatListBox\n" +
                "click UIRoot/ChatWin/battleChatBt\nshow UIRoot/ChatWin/chatListBox\nclick UIRoot/ChatWin/closeBt\nwait 1\nshow UIRoot/ChatWin\n");

            // The first chatListBox show is the world channel, which must not contain league
            // lines.
            string world = Play.After(t, "show UIRoot/ChatWin/chatListBox");
            Assert.Contains("userName  [UILabel \"[70D5FF]Raider[-]\"]", world);
            Assert.Contains("chatTxt  [UILabel \"Particles for sale near the gate\"]", world);
            Assert.DoesNotContain("League meeting", world);
            // Shows 0 to 3 follow the script: world, battle, world after sending, and battle after
            // the server's pushes.
            string battle = Play.After(t, "show UIRoot/ChatWin/chatListBox", 1);
            Assert.Contains("chatTxt  [UILabel \"Vega's fortress is under attack, send help\"]", battle);
            Assert.Contains("chatTxt  [UILabel \"Orion attacks the mine at (150,95)\"]", battle);

            Assert.Contains("<- 12301 send_send_chat_info {\"content\":\"Hello from Pilot\",\"chat_sort\":1,\"battle_id\":0}", play.ServerLog);
            Assert.Contains("chatTxt  [UILabel \"Hello from Pilot\"]", Play.After(t, "show UIRoot/ChatWin/chatListBox", 2));
            string after = Play.After(t, "show UIRoot/ChatWin/chatListBox", 3);
            // After the pushes one battle line is gone and the other stays, so the pushes replace
            // part of the channel rather than append to it.
            Assert.DoesNotContain("Vega's fortress", after);
            Assert.Contains("Orion attacks the mine", after);
            // Index 4: the four chatListBox shows also match this marker, so the fifth match is
            // the bare ChatWin show taken after closing.
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/ChatWin", 4));
        }
    }

    [Fact]
    public void Private_chat_masks_listed_words_and_the_blacklist_shows_the_blocked_players()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + OpenSocial + "click UIRoot/SocialWin/newestBt\nwait 1\nshow UIRoot/SocialWin/chatBox/playerListBox\n" +
                "click " + Players + "\nwait 1\n" +
                "type UIRoot/SocialWin/chatBox/chatInfoBox/inputChatTxt That damn pirate hit my mine again\n" +
                "click UIRoot/SocialWin/chatBox/chatInfoBox/sendChatBt\nwait 2\nshow UIRoot/SocialWin/chatBox/chatInfoBox\n" +
                "click UIRoot/SocialWin/chatBox/blackListBt\nwait 1\nshow UIRoot/SocialWin/chatBox/blackListBox\n");

            string players = Play.After(t, "show UIRoot/SocialWin/chatBox/playerListBox");
            Assert.Contains("userNameLab  [UILabel \"Vega\"]", players);
            Assert.Contains("userNameLab  [UILabel \"Nova\"]", players);
            Assert.Contains("<- 12506 send_get_private_chat_info {\"user_id\":1004}", play.ServerLog);
            // The word is masked before sending, and the same masked line then appears in the chat
            // box.
            Assert.Contains("<- 12510 send_private_chat {\"user_id\":1004,\"content\":\"That * pirate hit my mine again\"}", play.ServerLog);
            string chat = Play.After(t, "show UIRoot/SocialWin/chatBox/chatInfoBox");
            Assert.Contains("relationshipLab  [UILabel \"Friend\"]", chat);
            Assert.Contains("chatTxt  [UILabel \"Are you joining the raid tonight?\"]", chat);
            Assert.Contains("chatTxt  [UILabel \"That * pirate hit my mine again\"]", chat);
            Assert.Contains("chatTxt  [UILabel \"I will bring the league fleet.\"]", chat);
            string black = Play.After(t, "show UIRoot/SocialWin/chatBox/blackListBox");
            Assert.Contains("userNameLab  [UILabel \"Raider\"]", black);
            Assert.Contains("leagueNameLab  [UILabel \"Dark Tide\"]", black);
        }
    }

    [Fact]
    public void Search_refuses_an_offline_player_and_a_pushed_friend_request_is_accepted()
    {
        using (Play play = new Play())
        {
            // pushFriend1007 is the friend request in the push list; clicking it opens the request
            // window that is then accepted.
            string t = play.Run(Play.Login + OpenSocial +
                "click UIRoot/SysWin/AnchorBottom/pushMessageListBox/pushMessageList/pushFriend1007\nwait 1\nshow UIRoot/ApplyFriendWin\n" +
                "click UIRoot/ApplyFriendWin/confirmBt\nwait 1\n" +
                "click UIRoot/SocialWin/chatBox/addFriendBt\ntype UIRoot/SocialWin/chatBox/addFriendBox/inputNameLab Alta\n" +
                "click UIRoot/SocialWin/chatBox/addFriendBox/findBt\nwait 1\nshow UIRoot/SocialWin/chatBox/addFriendBox\n" +
                "click " + Found + "/addBt\nwait 1\nclick " + Found + "/addBt\nwait 1\nshow UIRoot/WordTipWin\n");

            string ask = Play.After(t, "show UIRoot/ApplyFriendWin");
            Assert.Contains("userNameLab  [UILabel \"Lyra\"]", ask);
            Assert.Contains("leagueNameLab  [UILabel \"No league\"]", ask);
            Assert.Contains("<- 12511 send_agree_user_friend_ask {\"t_user_id\":1007,\"is_ok\":true}", play.ServerLog);
            string found = Play.After(t, "show UIRoot/SocialWin/chatBox/addFriendBox");
            Assert.Contains("Altair[46C714](Online)[-]", found);
            Assert.Contains("Altara[424242](Offline)[-]", found);
            // The first add sends the request for the online player. The second click on the same
            // path must not send one for 1009 and only raises the offline tip.
            Assert.Contains("<- 12505 send_add_friend {\"user_id\":1008,\"type\":0,\"state\":0}", play.ServerLog);
            Assert.Contains("This player is offline and cannot be added now", Play.After(t, "show UIRoot/WordTipWin"));
            Assert.DoesNotContain("send_add_friend {\"user_id\":1009", play.ServerLog);
        }
    }

    [Fact]
    public void Mail_is_listed_read_deleted_and_its_goods_claimed()
    {
        using (Play play = new Play())
        {
            // In order: open mail, read the first mail, delete it, then claim the goods of the
            // mail that takes its place.
            string t = play.Run(Play.Login + OpenSocial + "click UIRoot/SocialWin/mailBt\nwait 1\nshow UIRoot/SocialWin/mailBox\n" +
                "click UIRoot/SocialWin/mailBox/mailListBox/mailGridBox/mailList/ItemSocialWinMailList\nwait 1\nshow UIRoot/SocialWin/mailBox/mailInfoBox\n" +
                "click UIRoot/SocialWin/mailBox/mailInfoBox/deleteBt\nwait 1\nshow UIRoot/SocialWin/mailBox/mailInfoBox\n" +
                "click UIRoot/SocialWin/mailBox/mailInfoBox/pickBt\nwait 1\nshow UIRoot/SocialWin/mailBox\nshow UIRoot/SysWin/AnchorCenter\n");

            string list = Play.After(t, "show UIRoot/SocialWin/mailBox");
            Assert.Contains("mailTitle  [UILabel \"Welcome to Star Guard\"]", list);
            Assert.Contains("mailTime  [UILabel \"1 h ago\"]", list);
            Assert.Contains("mailTime  [UILabel \"2 d ago\"]", list);
            Assert.Contains("mailInfo  [UILabel \"Vega invited you to the league Star Guard.\"]", Play.After(t, "show UIRoot/SocialWin/mailBox/mailInfoBox"));
            Assert.Contains("<- 12503 send_mail_ui_delete {\"user_mail_id\":9001}", play.ServerLog);
            // Index 1 is the info box after deleting: the goods mail now fills it.
            string goods = Play.After(t, "show UIRoot/SocialWin/mailBox/mailInfoBox", 1);
            Assert.Contains("mailTitle  [UILabel \"Raid supplies\"]", goods);
            Assert.Contains("goodsImg  [UISprite item2]", goods);
            Assert.Contains("<- 12502 send_receive_mail_goods {\"user_mail_id\":9002}", play.ServerLog);
            // Index 3 is the last show of the list: the mailInfoBox shows also match this marker
            // and take indexes 1 and 2.
            Assert.Contains("noMailTips", Play.After(t, "show UIRoot/SocialWin/mailBox", 3));
            Assert.Contains("goodsNum  [UILabel \"5\"]", Play.After(t, "show UIRoot/SysWin/AnchorCenter"));
        }
    }

    [Fact]
    public void A_player_is_reported_from_the_head_menu_and_a_support_question_is_answered()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + OpenSocial + "click UIRoot/SocialWin/friendBt\nwait 1\nclick " + Players + "/functionBt\nwait 1\n" +
                "click UIRoot/HeadFunctionWin/functionList/reportBt\nwait 1\nclick UIRoot/ReportWin/cancelBt\nwait 1\nshow UIRoot/ReportWin\n" +
                "click " + Players + "/functionBt\nwait 1\nclick UIRoot/HeadFunctionWin/functionList/reportBt\nwait 1\nshow UIRoot/ReportWin\n" +
                "click UIRoot/ReportWin/chooseB4\nclick UIRoot/ReportWin/confirmBt\nwait 1\nshow UIRoot/WordTipWin\n" +
                "type UIRoot/ReportWin/inputTxt Sends insults in chat\nclick UIRoot/ReportWin/confirmBt\nwait 1\nshow UIRoot/TalkWin\n" +
                "click UIRoot/SocialWin/questionBt\nwait 2\n" +
                "click UIRoot/SocialWin/questionBox/questionListBox/questionListGridBox/questionList/ItemSocialWinQuestionList\nwait 1\n" +
                "show UIRoot/SocialWin/questionBox\nclick UIRoot/SocialWin/questionBox/addQuestionBt\n" +
                "type UIRoot/SocialWin/questionBox/addQuestionBox/inputTitleLab Shield\n" +
                "type UIRoot/SocialWin/questionBox/addQuestionBox/inputInfoLab It ended early\n" +
                "click UIRoot/SocialWin/questionBox/addQuestionBox/addQuestionBt\nwait 2\n");

            // Cancel closes the report form and sends nothing
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/ReportWin"));
            // The report URL is counted across the whole log: the cancelled form sends nothing, so
            // exactly one report is expected.
            Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(play.ServerLog, "add_usesr_report").Count);
            Assert.Contains("nameLab  [UILabel \"Report Vega\"]", Play.After(t, "show UIRoot/ReportWin", 1));
            // Picking a reason without writing a text only raises a tip; the report goes out on
            // the second confirm.
            Assert.Contains("Write what the player did", Play.After(t, "show UIRoot/WordTipWin"));
            Assert.Contains("add_usesr_report?report_player_id=1004&player_id=1001&server_id=1&message=Sends%20insults%20in%20chat&report_type=4", play.ServerLog);
            Assert.Contains("Thank you. Your report has been sent", Play.After(t, "show UIRoot/TalkWin"));
            string question = Play.After(t, "show UIRoot/SocialWin/questionBox");
            Assert.Contains("questionInfo  [UILabel \"My frigate vanished after the raid.", question);
            Assert.Contains("Support: [FFFF00]We found it and sent it back to your dock.[-]", question);
            Assert.Contains("Me: [8ACFFF]It is back, thank you![-]", question);
            // Unlike the report, the question's message has its spaces removed rather than
            // percent-encoded.
            Assert.Contains("add_problem?server_id=1&user_id=1001&name=Pilot&title=Shield&message=Itendedearly", play.ServerLog);
            Assert.Contains("<- 20093", play.ServerLog);
        }
    }

    [Fact]
    public void Settings_send_the_push_choices_redeem_a_code_and_the_chat_filter_hides_world_chat()
    {
        using (Play play = new Play())
        {
            // The medal window that opens at login is closed first. Then the script sets one push
            // choice, redeems a code, and filters world chat out through the filter window before
            // opening chat.
            string t = play.Run(Play.Login + "click UIRoot/MedalWin/closeBt\nwait 1\n" + OpenSettings + "show UIRoot/OperationWin/userInfoBox/medalBox\n" +
                "click " + Operations + "operation3\nwait 1\n" +
                "click UIRoot/OperationWin/pushBox/pushListBox/pushListGridBox/pushList/push4/chooseBt\nclick UIRoot/OperationWin/pushBox/closeBt\n" +
                "click " + Operations + "operation6\ntype UIRoot/OperationWin/giftCodeBox/inputGiftCode STAR2025\n" +
                "click UIRoot/OperationWin/giftCodeBox/pickBt\nwait 1\nshow UIRoot/SysWin/AnchorCenter\n" +
                "click UIRoot/OperationWin/closePanel/closeBt\nwait 1\n" +
                "click UIRoot/SysWin/AnchorBottomLeft/chatBt/setBt\nwait 2\nclick UIRoot/ChatFilterWin/worldChatBt\nclick UIRoot/ChatFilterWin/closeBt\nwait 1\n" +
                OpenChat + "show UIRoot/ChatWin/chatListBox\nclick UIRoot/ChatWin/leagueChatBt\nshow UIRoot/ChatWin/chatListBox\n");

            // the medals: one with days left, one not bought
            string medals = Play.After(t, "show UIRoot/OperationWin/userInfoBox/medalBox");
            Assert.Contains("medalDays1  [UILabel \"12 days left\"]", medals);
            Assert.Contains("medalDays2  [UILabel \"Not active\"]", medals);
            Assert.Contains("<- 20028 send_user_set {\"set_info\":{\"push_city\":true,\"push_team\":true,\"push_building_completed\":true,\"push_guild_atk\":true,", play.ServerLog);
            Assert.Contains("<- 12624 send_use_code {\"code\":\"STAR2025\"}", play.ServerLog);
            Assert.Contains("goodsImg  [UISprite item3]", Play.After(t, "show UIRoot/SysWin/AnchorCenter"));
            // With world chat filtered out, the default tab lists no chat rows at all.
            Assert.DoesNotContain("ItemChatWinChatList", Play.After(t, "show UIRoot/ChatWin/chatListBox"));
            Assert.Contains("chatTxt  [UILabel \"League meeting at the fortress\"]", Play.After(t, "show UIRoot/ChatWin/chatListBox", 1));
        }
    }

    [Fact]
    public void A_guest_binds_the_account_after_a_short_name_is_refused_and_a_bad_gift_code_shows_the_servers_tip()
    {
        using (Play play = new Play(s =>
        {
            // is_user 0 logs in as a guest, which offers binding. The gift-code reply is replaced
            // by one whose result the window shows as an unknown error.
            s["http"]["/sw_mg_rpg/index.php/Home/Login/login"]["is_user"] = 0;
            s["tcp"]["12624"] = LitJson.JsonMapper.ToObject("[{\"code\": 12624, \"type\": \"recv_use_code\", \"body\": {\"result\": 3}}]");
        }))
        {
            string bind = "UIRoot/OperationWin/accountBox/registeredBox/";
            // registeredBt is first pressed with empty fields, which only raises the length tip;
            // the bind request goes out after the fields are filled and the prompt is confirmed.
            string t = play.Run(Play.Login + OpenSettings + "click " + Operations + "operation1\n" +
                "click UIRoot/OperationWin/accountBox/bindingBox/accountListBox/accountListGridBox/accountList/account2\n" +
                "click " + bind + "registeredBt\nwait 1\nclick UIRoot/ConfirmWin/confirmBt\nwait 1\nshow UIRoot/WordTipWin\n" +
                "type " + bind + "inputid pilot02\ntype " + bind + "inputpw secret22\nclick " + bind + "registeredBt\nwait 1\n" +
                "show UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow UIRoot/TipWin\nshow " + Operations.TrimEnd('/') + "\n" +
                "click " + Operations + "operation6\ntype UIRoot/OperationWin/giftCodeBox/inputGiftCode OLDCODE\n" +
                "click UIRoot/OperationWin/giftCodeBox/pickBt\nwait 1\nshow UIRoot/WordTipWin\n");

            Assert.Contains("Account and password need at least 6 characters", Play.After(t, "show UIRoot/WordTipWin"));
            Assert.Contains("Bind the guest account to:\nAccount: pilot02\nPassword: secret22", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 14602 send_update_account {\"new_acc_id\":\"pilot02\",\"new_pwd\":\"secret22\"", play.ServerLog);
            Assert.Contains("The account is bound.\nAccount: pilot02\nPassword: secret22", Play.After(t, "show UIRoot/TipWin"));
            // Once bound, the account entry operation1 is gone from the settings list.
            Assert.DoesNotContain("operation1", Play.After(t, "show " + Operations.TrimEnd('/')));
            Assert.Contains("Unknown error", Play.After(t, "show UIRoot/WordTipWin", 1));
        }
    }

    [Fact]
    public void A_window_shows_its_help_text_and_logging_out_asks_first_then_returns_to_the_login_window()
    {
        using (Play play = new Play())
        {
            // Logging out is tried twice: cancel leaves the player in game, and confirm returns to
            // the login window after a longer wait.
            string t = play.Run(Play.Login + OpenSocial + "click UIRoot/SocialWin/helpBt\nwait 1\nshow UIRoot/HelpWin\n" +
                "click UIRoot/HelpWin/closeBt\nclick UIRoot/SocialWin/closeBt\nwait 1\n" + OpenSettings +
                "click " + Operations + "operation7\nclick UIRoot/OperationWin/settingBox/backLoginBt\nwait 1\nshow UIRoot/ConfirmWin\n" +
                "click UIRoot/ConfirmWin/cancelBt\nwait 2\nshow UIRoot/ConfirmWin\nshow UIRoot/OperationWin/userInfoBox/userName\n" +
                "click UIRoot/OperationWin/settingBox/backLoginBt\nwait 1\nclick UIRoot/ConfirmWin/confirmBt\nwait 8\nshow UIRoot/LoginWin/enterGameBox\n");

            Assert.Contains("infoLab  [UILabel \"Chat with friends, read your mail and ask the support desk.", Play.After(t, "show UIRoot/HelpWin"));
            Assert.Contains("confirmInfo  [UILabel \"Log out and return to the login screen?\"]", Play.After(t, "show UIRoot/ConfirmWin"));
            // Index 1 is the show taken after cancel: the confirm window is closed and the profile
            // still shows the same name.
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/ConfirmWin", 1));
            Assert.Contains("userName  [UILabel \"Pilot\"]", Play.After(t, "show UIRoot/OperationWin/userInfoBox/userName"));
            Assert.Contains("serverNameLab  [UILabel \"Local Server\"]", Play.After(t, "show UIRoot/LoginWin/enterGameBox"));
        }
    }
}

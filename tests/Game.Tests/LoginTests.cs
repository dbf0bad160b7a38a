/*
 * Each test drives the game through a Play script of show, click, type and wait commands and gets
 * back a text transcript. Play.After cuts the transcript after a given show command, and
 * Play.ServerLog records the HTTP requests and the TCP messages in both directions. The assertions
 * check UI state in those slices and the traffic in that log. The using block disposes Play when
 * each test ends.
 */
using Xunit;

// J02, J03, J06: log in over HTTP (with an account, as a guest, by phone), choose the server, enter
// it over TCP and reach the city; the login form's own check; the reconnect when the server closes
// the connection.
public class LoginTests
{
    [Fact]
    public void Logging_in_enters_the_city_with_the_users_data()
    {
        using (Play play = new Play())
        {
            // The script opens the server picker from the enter-game box, picks the single listed
            // server, then enters the game with Play.EnterGame.
            string t = play.Run(Play.ToServerList + "show UIRoot/LoginWin/enterGameBox\nclick UIRoot/LoginWin/enterGameBox/changeServerBt\nwait 1\n"
                + "show UIRoot/LoginWin/chooseServerBox\nclick UIRoot/LoginWin/chooseServerBox/serverListBox/serverListGridBox/serverList/ItemLoginWinServerList\n"
                + Play.EnterGame + "show UIRoot/SysWin\nshow UIRoot/CityWin\n");

            // This reads the first show of the enter-game box, taken before any server is chosen.
            Assert.Contains("serverNameLab  [UILabel \"Local Server\"]", Play.After(t, "show UIRoot/LoginWin/enterGameBox"));
            string servers = Play.After(t, "show UIRoot/LoginWin/chooseServerBox");
            Assert.Contains("ItemLoginWinServerList  [UIButton enabled]", servers);
            Assert.Contains("serverStateImg  [UISprite state1]", servers);
            // The credentials typed by Play.ToServerList must reach the TCP server in message
            // 10000.
            Assert.Contains("<- 10000 send_login {\"open_id\":\"pilot01\",\"pwd\":\"secret\"", play.ServerLog);
            string sys = Play.After(t, "show UIRoot/SysWin");
            Assert.Contains("userNameLab  [UILabel \"Pilot\"]", sys);
            Assert.Contains("lvNum  [UILabel \"Lv.12\"]", sys);
            Assert.Contains("moneyNumLab  [UILabel \"880\"]", sys);
            Assert.Contains("gameMoneyNumLab  [UILabel \"52000\"]", sys);
            Assert.Contains("metalNumLab  [UILabel \"35000\"]", sys);
            Assert.Contains("buildName  [UILabel \"Metal Mine [Lv.10]\"]", Play.After(t, "show UIRoot/CityWin"));
        }
    }

    [Fact]
    public void A_guest_and_a_phone_number_log_in_to_the_server_list()
    {
        using (Play play = new Play())
        {
            const string Phone = "UIRoot/LoginWin/loginBox/accountBox/inputNumBox/";
            // The guest path accepts the agreement and the note, then uses quickLoginBt and
            // ConfirmWin. backLoginBt then returns to the login form, where the phone number and
            // the code are typed and loginBt is clicked after each one.
            string t = play.Run("wait 6\nclick UIRoot/LoginWin/agreementBox/chooseBox/confirmBt\nclick UIRoot/LoginWin/noteBox/confirmBt\nwait 1\nclick UIRoot/LoginWin/sdkLoginBt\n"
                + "click " + Phone + "quickLoginBt\nwait 1\nclick UIRoot/ConfirmWin/confirmBt\nwait 3\nshow UIRoot/LoginWin/enterGameBox\nclick UIRoot/LoginWin/enterGameBox/backLoginBt\n"
                + "click UIRoot/LoginWin/sdkLoginBt\ntype " + Phone + "inputid 13800138000\nclick " + Phone + "loginBt\nwait 1\ntype " + Phone + "inputpw 123456\nclick " + Phone + "loginBt\nwait 3\n"
                + "show UIRoot/LoginWin/enterGameBox\n");

            // The sid and pwd of a new guest are generated as 18 word characters, so this is a
            // pattern match and not an exact string.
            Assert.Matches("/Home/ServerData/register_account\\?plat=1888&sid=\\w{18}&pwd=\\w{18}&is_user=0 -> 200 OK", play.ServerLog);
            // %23 is the URL encoding of '#', so the guest logs in with the sid CQ#guest01.
            Assert.Contains("/Home/Login/login?sid=CQ%23guest01&pwd=guest01&", play.ServerLog);
            Assert.Contains("enterGameBt  [UIButton enabled]", Play.After(t, "show UIRoot/LoginWin/enterGameBox"));
            Assert.Contains("/Home/ServerData/get_account?tel=13800138000&code=123456&plat=1888 -> 200 OK", play.ServerLog);
            Assert.Contains("/Home/Login/login?sid=CQ%23pilot01&pwd=secret&", play.ServerLog);
            // The index 1 reads the second show of the same path, which is the one after the phone
            // login.
            Assert.Contains("enterGameBt  [UIButton enabled]", Play.After(t, "show UIRoot/LoginWin/enterGameBox", 1));
        }
    }

    [Fact]
    public void An_empty_account_is_refused_by_the_login_form()
    {
        using (Play play = new Play())
        {
            // Blanking the account and password in the shared script leaves the form empty.
            string t = play.Run(Play.ToServerList.Replace("pilot01", "").Replace("secret", "") + "show UIRoot/TipWin\n");

            Assert.Contains("Enter an account and a password", Play.After(t, "show UIRoot/TipWin"));
            // The form refuses the input locally, so no login request ever reaches the HTTP
            // server.
            Assert.DoesNotContain("Login/login", play.ServerLog);
        }
    }

    [Fact]
    public void The_server_closing_the_connection_opens_the_reconnect_window_and_the_game_reconnects()
    {
        // The server configuration makes the server drop the connection after it handles message
        // 12300.
        using (Play play = new Play(s => s["close_after"].Add(12300)))
        {
            // the server drops the connection after the chat list; the game sends nothing more
            string t = play.Run(Play.Login + "click UIRoot/SysWin/AnchorBottomLeft/chatBt\n"
                + "wait 1\nshow UIRoot/WaitWin\nwait 6\nshow UIRoot/WaitWin\nshow UIRoot/SysWin/AnchorBottom/taskListBox\n"
                + "click UIRoot/ChatWin/closeBt\nwait 1\nshow UIRoot/SysWin/AnchorBottom/taskListBox/taskList\n");

            Assert.Contains("closing the connection after 12300", play.ServerLog);
            Assert.DoesNotContain("! no active object", Play.After(t, "show UIRoot/WaitWin"));
            // The log is cut at the close, so these messages must come after the drop.
            string after = play.ServerLog.Substring(play.ServerLog.IndexOf("closing the connection after 12300"));
            Assert.Contains("<- 20021 send_reconnection {\"user_id\":1001,\"time_rub\":0,\"map_area_id\":1}", after);
            Assert.Contains("-> 20021 recv_reconnection {\"result\":0}", after);
            Assert.Contains("-> 20030 recv_ref_special_task_list", after);
            // After six more seconds the reconnect has finished, and the wait window is hidden
            // again.
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/WaitWin", 1));
            // the task rows sent again while the chat is open stay hidden, and show their tasks once it closes
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/SysWin/AnchorBottom/taskListBox"));
            string tasks = Play.After(t, "show UIRoot/SysWin/AnchorBottom/taskListBox/taskList");
            Assert.Contains("Repair 1 ship at the dock(0/1)", tasks);
            Assert.Contains("Open 1 card packs(1/1)", tasks);
        }
    }
}

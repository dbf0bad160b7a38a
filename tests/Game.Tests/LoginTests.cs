using Xunit;

// J02, J03, J06: log in over HTTP, choose the server, enter it over TCP and reach the city; the
// login form's own check; the reconnect when the server closes the connection.
public class LoginTests
{
    [Fact]
    public void Logging_in_enters_the_city_with_the_users_data()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.ToServerList + "show UIRoot/LoginWin/enterGameBox\n" + Play.EnterGame + "show UIRoot/SysWin\nshow UIRoot/CityWin\n");

            Assert.Contains("serverNameLab  [UILabel \"Local Server\"]", Play.After(t, "show UIRoot/LoginWin/enterGameBox"));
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
    public void An_empty_account_is_refused_by_the_login_form()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.ToServerList.Replace("pilot01", "").Replace("secret", "") + "show UIRoot/TipWin\n");

            Assert.Contains("Enter an account and a password", Play.After(t, "show UIRoot/TipWin"));
            Assert.DoesNotContain("Login/login", play.ServerLog);
        }
    }

    [Fact]
    public void The_server_closing_the_connection_opens_the_reconnect_window_and_the_game_reconnects()
    {
        using (Play play = new Play(s => s["close_after"].Add(11000)))
        {
            // the server drops the connection after the hero list; the game sends nothing more
            string t = play.Run(Play.Login + "click UIRoot/SysWin/AnchorBottomRight/functionBox/functionListBox/functionList/heroBt\n"
                + "wait 1\nshow UIRoot/WaitWin\nwait 6\nshow UIRoot/WaitWin\n");

            Assert.Contains("closing the connection after 11000", play.ServerLog);
            Assert.DoesNotContain("! no active object", Play.After(t, "show UIRoot/WaitWin"));
            string after = play.ServerLog.Substring(play.ServerLog.IndexOf("closing the connection after 11000"));
            Assert.Contains("<- 20021 send_reconnection {\"user_id\":1001,\"time_rub\":0,\"map_area_id\":1}", after);
            Assert.Contains("-> 20021 recv_reconnection {\"result\":0}", after);
            Assert.Contains("-> 20030 recv_ref_special_task_list", after);
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/WaitWin", 1));
        }
    }
}

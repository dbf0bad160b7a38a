using System;
using System.IO;
using UnityEngine;
using Xunit;

// J01: the Player's start, in-process: Main wakes up in the start scene, reads config.json and
// keyword.txt, builds the feature list from unlock_fun_config and opens LoginWin.
public class StartTests
{
    [Fact]
    public void Main_starts_and_opens_LoginWin_with_its_texts()
    {
        string data = Path.Combine(Path.GetTempPath(), "game-start-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);

        Program.StartScene();
        EngineLoop.Run(3f);

        Assert.True(LoginWin.Instance);
        Assert.Equal("1888", Common.PlatCode.ToString());
        Assert.Contains("d[a@]mn", ReplaceKey.keyList);
        Assert.Equal(unlock_fun_config.GetList().Count, Common.funList.Count);
        Assert.NotEmpty(Common.funList);
        Assert.Equal("Get code", LoginWin.Instance.transform.Find("loginBox/accountBox/inputNumBox/loginBt/lab").GetComponent<UILabel>().text);
    }
}

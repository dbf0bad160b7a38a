/*
 * Shows one entry in a list of activity notices. initData looks up the type config for the title
 * and background, shows the started marker and starts a per-second countdown. When the countdown
 * runs below zero it cancels itself and sends message 20086 once. Clicking opens a window chosen
 * by type, checking league membership for some types, and then hides SysWin's activeOpenBox.
 */
using UnityEngine;


public class ItemSysWinActiveOpenList : MonoBehaviour
{
    /// <summary>
    /// 是否开始图片
    /// </summary>
    private UISprite processingImg;

    /// <summary>
    /// 标题
    /// </summary>
    private UILabel titleLab;

    /// <summary>
    /// 描述
    /// </summary>
    private UILabel timeLab;

    /// <summary>
    /// 背景
    /// </summary>
    private UISprite bg;

    private int _type;

    private int _timeNum;

    private bool _isStart;

	void Awake ()
    {
        processingImg = transform.Find("processingImg").GetComponent<UISprite>();
        titleLab = transform.Find("titleLab").GetComponent<UILabel>();
        timeLab = transform.Find("timeLab").GetComponent<UILabel>();
        bg = GetComponent<UISprite>();
        UIEventListener.Get(gameObject).onClick = openWin;
    }

    /// <summary>
    /// __type must have an active_remind_type_config entry. __time is the countdown in seconds, and
    /// __isStart toggles the processing image.
    /// </summary>
    public void initData(int __type, int __time, bool __isStart)
    {
        _type = __type;
        _timeNum = __time;
        _isStart = __isStart;

        active_remind_type_config vo = active_remind_type_config.GetObj(_type);

        processingImg.gameObject.SetActive(_isStart);

        titleLab.text = vo.Name;
        bg.spriteName = vo.Pic;

        // Cancelling first keeps a re-initialised entry from running two countdowns.
        CancelInvoke("timer");
        InvokeRepeating("timer", 0, 1f);
    }

    /// <summary>
    /// 计时器
    /// </summary>
    void timer()
    {
        // The test is >= 0, so zero is shown as well. Example: from 2 it shows 2, 1 and 0, and the
        // fourth call cancels and sends.
        if (_timeNum >= 0)
        {
            timeLab.gameObject.SetActive(true);
            timeLab.text = IncClass.secondToTime(_timeNum--);
        }            
        else
        {
            CancelInvoke("timer");
            Net.send((ushort)20086);
        }
    }


    private void openWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Types 2 and 6 both open WorldMapWin. Any type not listed opens nothing, but the box
        // below still closes.
        if (_type == 2)//世界地图
        {
            Main.Instance.OpenWindow("WorldMapWin");
        }
        else if (_type == 3) //基地
        {
            // league_id 0 means the player has no league. The confirm box's callback,
            // goJoinLeague, opens LeagueWin.
            if (Common.userVo.league_id == 0)
            {
                IncClass.confirmWin(IncClass.Inter(770), goJoinLeague, null);  //您需要加入联盟才可参与。是否去加入联盟？
            }
            else
            {
                // Types 3 and 10 open the same window and differ only by this flag, 0 here and 1
                // for type 10, which must be set before OpenWindow.
                Common.baseBattleType = 0;
                Main.Instance.OpenWindow("BaseBattleWin");
            }
        }
        else if (_type == 4)  //联盟掠夺战
        {
            if (Common.userVo.league_id == 0)
            {
                IncClass.confirmWin(IncClass.Inter(770), goJoinLeague, null);  //您需要加入联盟才可参与。是否去加入联盟？
            }
            else
            {
                Main.Instance.OpenWindow("LeagueRaidWin");
            }
        }
        else if (_type == 6)  //世界地图
        {
            Main.Instance.OpenWindow("WorldMapWin");
        }
        else if (_type == 7)  //遗返
        {
            Main.Instance.OpenWindow("RelicsWin");
        }
        else if (_type == 10)  //突破战
        {
            if (Common.userVo.league_id == 0)
            {
                IncClass.confirmWin(IncClass.Inter(770), goJoinLeague, null);  //您需要加入联盟才可参与。是否去加入联盟？
            }
            else
            {
                Common.baseBattleType = 1;
                Main.Instance.OpenWindow("BaseBattleWin");
            }
        }

        if (SysWin.Instance)
        {
            SysWin.Instance.activeOpenBox.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 提示加入联盟 
    /// </summary>
    /// <param name="obj"></param>
    void goJoinLeague(object obj)
    {
        Main.Instance.OpenWindow("LeagueWin");
    }
}

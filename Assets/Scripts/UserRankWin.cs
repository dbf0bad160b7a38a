/*
 * Ranking window with two tabs: personal power and league power. Both tab buttons share one click
 * handler. showRankBox shows the chosen box, marks its button sprite as selected, and sends the
 * request for that list only while the list has no children. Replies arrive through requestData,
 * which fills the matching grid. Start opens the tab chosen by Common.showRankType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserRankWin : BaseUI
{
    const ushort USER_GET_RANK = 14900;
    const ushort GUILD_GET_RANK = 14901;

    GameObject userRankBox, leagueRankBox;
    UIGrid userRankList;
    UIGrid leagueRankList;
    UIButton personalPowerBt, leaguePowerBt;
    public static UserRankWin Instance;

    public override void Awake()
    {
        base.Awake();
        Instance = this;

        userRankBox = transform.Find("userRankBox").gameObject;
        leagueRankBox = transform.Find("leagueRankBox").gameObject;
        userRankList = userRankBox.transform.Find("userRankGridBox/userRankList").GetComponent<UIGrid>();
        leagueRankList = leagueRankBox.transform.Find("leagueRankGridBox/leagueRankList").GetComponent<UIGrid>();
        personalPowerBt = transform.Find("personalPowerBt").GetComponent<UIButton>();
        leaguePowerBt = transform.Find("leaguePowerBt").GetComponent<UIButton>();

        UIEventListener.Get(personalPowerBt.gameObject).onClick = showRankBox;
        UIEventListener.Get(leaguePowerBt.gameObject).onClick = showRankBox;

    }
    public override void Start()
    {
        base.Start();
        // Value 1 opens the personal tab and 2 the league tab. Any other value leaves both boxes
        // in their prefab state and sends no request.
        if (Common.showRankType == 1)
        {
            showRankBox(personalPowerBt);
        }
        else if (Common.showRankType == 2)
        {
            showRankBox(leaguePowerBt);
        }
    }

    /// <summary>
    /// Click entry point. It plays the button sound and then calls the UIButton overload, which
    /// Start also calls directly without the sound.
    /// </summary>
    void showRankBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        showRankBox(go.GetComponent<UIButton>());
    }

    void showRankBox(UIButton __bt)
    {
        userRankBox.gameObject.SetActive(__bt == personalPowerBt);
        leagueRankBox.gameObject.SetActive(__bt == leaguePowerBt);

        personalPowerBt.normalSprite = __bt == personalPowerBt ? "TypeBt1_1" : "TypeBt1_0";
        leaguePowerBt.normalSprite = __bt == leaguePowerBt ? "TypeBt1_1" : "TypeBt1_0" ;
        
		// The childCount check means each list is requested at most once while the window is open,
		// because later tab switches find it already filled.
		if (__bt == personalPowerBt && userRankList.transform.childCount == 0)
			Net.send(USER_GET_RANK);
		else if (__bt == leaguePowerBt && leagueRankList.transform.childCount == 0)
			Net.send(GUILD_GET_RANK);
    }

    /// <summary>
    /// Decodes the message by head id and sends each rank reply to its builder. Any other head goes
    /// to IncClass.getResult, and exceptions from the handlers are logged and reported.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort h = e.HeadData;
        object _obj = Net.recv(h, e._data);
        try
        {
            switch (h)
            {
				case USER_GET_RANK:
					getUserPowerRankList(_obj);
					break;
				case GUILD_GET_RANK:
					getLeaguePowerRankList(_obj);
					break;
                default:
                    IncClass.getResult(_obj);
                    break;
            }
        } catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex, name);
        }
    }


    /// <summary>
    /// Adds one row per guild to the league grid in the order received, then asks the grid to lay
    /// them out again.
    /// </summary>
    void getLeaguePowerRankList(object obj)
    {
        recv_get_guild_rank_info _dataVo = (recv_get_guild_rank_info)obj;
        GameObject go = LoadRes.loadRes("ItemRankWinLeagueRankList");
        List<proto_guild_rank_info> _dataList = _dataVo.guild_list;
		for (int i = 0; i < _dataList.Count; i++)
		{
			proto_guild_rank_info _dataInfo = _dataList[i];
			ItemRankWinLeagueRankList itemData = NGUITools.AddChild(leagueRankList.gameObject, go).AddComponent<ItemRankWinLeagueRankList>();
			itemData.initData(_dataInfo);
		}
		leagueRankList.repositionNow = true;
    }


    /// <summary>
    /// Fills the player's own row at the top of the personal box, then adds the ranked user rows.
    /// </summary>
    void getUserPowerRankList(object obj)
    {
		recv_get_rank_info _dataVo = (recv_get_rank_info)obj;
		int userRanked = _dataVo.my_rank;

        UISprite rankImg = transform.Find("userRankBox/myItemUserRankList/rankImg").GetComponent<UISprite>();
        UILabel rankNum = transform.Find("userRankBox/myItemUserRankList/rankNum").GetComponent<UILabel>();
        UILabel battlePoint = transform.Find("userRankBox/myItemUserRankList/userBattlePoint").GetComponent<UILabel>();
        UILabel userLv = transform.Find("userRankBox/myItemUserRankList/userLv").GetComponent<UILabel>();
        UILabel userName = transform.Find("userRankBox/myItemUserRankList/userName").GetComponent<UILabel>();
        // Only the rank comes from the reply. Name, level and fire power are read from Common.
        rankNum.text = userRanked.ToString();
        userName.text = Common.userName;
        userLv.text = "Lv." + Common.userVo.user_lv;
        battlePoint.text = Common.userVo.fire_power.ToString();
        // Ranks 1 to 3 show the sprite rankImg1 to rankImg3 and hide the number. Ranks above 3
        // show the number. A rank of 0 or below hides both.
        rankImg.gameObject.SetActive(userRanked > 0 && userRanked < 4);
         rankImg.spriteName = "rankImg" + userRanked;
        rankNum.gameObject.SetActive((userRanked > 3));
        GameObject go = LoadRes.loadRes("ItemUserRankList");
        List<proto_rank_info> _dataList = _dataVo.user_list;
		for (int i = 0; i < _dataList.Count; i++)
		{
			proto_rank_info _dataInfo = _dataList[i];
			ItemUserRankList itemData = NGUITools.AddChild(userRankList.gameObject, go).AddComponent<ItemUserRankList>();
			itemData.initData(_dataInfo);
		}
		userRankList.repositionNow = true;
    }

	public override void OnDestroy()
	{
		base.OnDestroy();
		Instance = null;
		Common.NowWin = null;
	}
}

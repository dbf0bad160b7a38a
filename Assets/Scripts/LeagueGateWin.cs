/*
 * Shows the alliance's gate planets in a grid with two filter tabs. Start asks the server for the
 * guild planet list, and the reply comes back through requestData. getGateList then builds one row
 * per planet, skipping areas with Area_Sort 1, and picks the starting tab. showList sets row
 * visibility and redraws every row. The rate and passage replies patch the matching row's data in
 * place and redraw only that row. Instance holds the open window from Awake until OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 联盟星球大门界面
/// </summary>
public class LeagueGateWin : BaseUI
{
    private UIButton myBt;  //我名下的按钮
    private UIButton allBt;  //所有的按钮
    /// <summary>
    /// Scroll view around gateList; it is reset after each filter change so the view returns to the
    /// start of the resized list.
    /// </summary>
    private UIScrollView gateGridBox;
    private UIGrid gateList;
    public static LeagueGateWin Instance = null;
    public int showType = (int)LeagueGateWinType.ALL;  //当前显示的类型
    public int myPower;  //是否有设置权限，(0无，1有)
    /// <summary>
    /// Rows created by the last getGateList, in server order minus skipped planets; the list is
    /// replaced wholesale on each list reply, so the filters act only on the current rows.
    /// </summary>
    private List<ItemLeagueGateWinList> gateVos = new List<ItemLeagueGateWinList> ();

    public override void Awake ()
    {
        base.Awake ();
        Instance = this;
        gateGridBox = this.transform.Find ("gateListBox/gateGridBox").GetComponent<UIScrollView> ();
        gateList = gateGridBox.transform.Find ("gateList").GetComponent<UIGrid> ();
        myBt = this.transform.Find ("myBt").GetComponent<UIButton> ();
        allBt = this.transform.Find ("allBt").GetComponent<UIButton> ();

        // Both tabs share one handler; showList tells them apart by comparing the clicked button's
        // name.
        UIEventListener.Get (myBt.gameObject).onClick = showList;
        UIEventListener.Get (allBt.gameObject).onClick = showList;
    }

    public override void Start ()
    {
        base.Start ();
        send_get_guild_planet_list vo = new send_get_guild_planet_list ();
        // The gate window sends state 2, where the planet window sends 1; the reply is handled in
        // getGateList.
        vo.state = 2;
        Net.send (ProtoIndexes.C_GET_GUILD_PLANET_LIST, vo);
    }

    void showList (GameObject go)
    {
        SoundAction.PlayUISound ("buttonAll");
        showList (go.GetComponent<UIButton> ());
    }

    void showList (UIButton __bt)
    {
        // Both tabs are reset to the unselected sprite first and the chosen one then gets
        // TypeBt1_1, so only one looks selected. A button matching neither name leaves both
        // unselected and leaves row visibility unchanged.
        myBt.normalSprite = "TypeBt1_0";
        allBt.normalSprite = "TypeBt1_0";

        if (__bt.name == myBt.name) {
            //我名下的
            showType = (int)LeagueGateWinType.MY;
            myBt.normalSprite = "TypeBt1_1";
            gateVos.ForEach (delegate(ItemLeagueGateWinList n) {
                // A row shows only if its planet's guild is the player's alliance; a league_id of
                // 0 hides every row, even rows whose user_guild_id is also 0.
                n.gameObject.SetActive (n.dataVo.user_guild_id == Common.userVo.league_id && Common.userVo.league_id > 0);
            });
        } else if (__bt.name == allBt.name) {
            showType = (int)LeagueGateWinType.ALL;
            allBt.normalSprite = "TypeBt1_1";
            gateVos.ForEach (delegate(ItemLeagueGateWinList n) {
                n.gameObject.SetActive (true);
            });
        }
        // Rows are drawn again, as the passage toggle follows showType.
        gateVos.ForEach (n => n.initData (n.dataVo));
        // The grid repositions on its next update to close gaps left by hidden rows.
        gateList.repositionNow = true;
        gateGridBox.ResetPosition ();
    }

    /** 接受数据 **/
    public void requestData (ServerData e)
    {
        ushort protocol = e.HeadData;
        // Net.recv decodes the payload by protocol. Each case casts the result to its own reply
        // type, and any exception, such as a failed cast, is logged and reported to Bugly instead
        // of escaping.
        object result = Net.recv (protocol, e._data);

        try {
            switch (protocol) {
            case ProtoIndexes.C_GET_GUILD_PLANET_LIST:   
                //初始化行星
                getGateList (result);
                break;
            case ProtoIndexes.C_SET_GUILD_PLANET_RATE:
                changeRateBack (result);
                break;
            case ProtoIndexes.C_SET_ENTRANCE_GUILD_STATE:
                changeGateOpen (result);
                break;
            default:
                // Protocols with no case here go to the shared result handler.
                IncClass.getResult (result);
                break;
            }
        } catch (System.Exception ex) {
            Debug.Log (ex.StackTrace);
            BuglyAgent.ReportException (ex, name);
        }
    }

    private void changeGateOpen (object obj)
    {
        recv_update_planet_pass __rVo = (recv_update_planet_pass)obj;
        if (IncClass.getBackResult (__rVo.result) && IncClass.getBackResult (__rVo.result)) {
            // Linear search of the grid children by planet id; only the first match is updated.
            for (int i = 0; i < gateList.transform.childCount; i++) {
                ItemLeagueGateWinList _itemWindow = gateList.transform.GetChild (i).GetComponent<ItemLeagueGateWinList> ();
                if (_itemWindow.dataVo.id == __rVo.plant_info.id) {
                    // Only is_no_pass is copied from the reply; the rest of the row's data is kept
                    // before it redraws.
                    _itemWindow.dataVo.is_no_pass = __rVo.plant_info.is_no_pass;
                    _itemWindow.initData (_itemWindow.dataVo);
                    break;
                }
            }
        }
    }

    private void changeRateBack (object obj)
    {
        recv_update_planet_pro __rVo = (recv_update_planet_pro)obj;
        if (IncClass.getBackResult (__rVo.result)) {
            for (int i = 0; i < gateList.transform.childCount; i++) {
                ItemLeagueGateWinList _itemWindow = gateList.transform.GetChild (i).GetComponent<ItemLeagueGateWinList> ();
                if (_itemWindow.dataVo.id == __rVo.plant_info.id) {
                    // Both the current and the next trading rate are copied before the row
                    // redraws.
                    _itemWindow.dataVo.next_trading_pro = __rVo.plant_info.next_trading_pro;
                    _itemWindow.dataVo.trading_pro = __rVo.plant_info.trading_pro;
                    _itemWindow.initData (_itemWindow.dataVo);
                    break;
                }
            }
        }
    }


    //初始化行星
    private void getGateList (object obj)
    {
        recv_get_guild_planet_list __rVo = (recv_get_guild_planet_list)obj;
        myPower = __rVo.post;
        gateVos = new List<ItemLeagueGateWinList> ();
        // DestroyImmediate removes the child at once, so childCount drops on each pass; a deferred
        // Destroy would leave the count unchanged and this loop would not end.
        while (gateList.transform.childCount > 0) {
            DestroyImmediate (gateList.transform.GetChild (0).gameObject);
        }
        GameObject _instance = LoadRes.loadRes ("ItemLeagueGateWinList");

        for (int i = 0; i < __rVo.planet_list.Count; i++) {
            proto_planet_info _info = __rVo.planet_list [i];
            //剔除哨站,Area_Sort (int): 1为玩家自生成的行星/哨站/空间站
            if(map_area_config.GetObj(planet_config.GetObj(_info.id).Map_Area_Id).Area_Sort == 1){
                continue;
            }
            // The row component is added at runtime to each prefab clone and filled from that
            // planet's info.
            ItemLeagueGateWinList _itemWindow = NGUITools.AddChild (gateList.gameObject, _instance).AddComponent<ItemLeagueGateWinList> ();
            _itemWindow.initData (_info);
            gateVos.Add (_itemWindow);
        }

        // Opens on the MY tab when at least one kept row belongs to the player's alliance, else on
        // ALL; for example, league_id 7 with one row of user_guild_id 7 selects MY.
        List<ItemLeagueGateWinList> _tempList = gateVos.FindAll (n => n.dataVo.user_guild_id == Common.userVo.league_id && Common.userVo.league_id > 0);
        if (_tempList.Count > 0) {
            showList (myBt);
        } else {
            showList (allBt);
        }
    }

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		// Static references are cleared as the window goes away.
		Instance = null;
		Common.NowWin = null;
	}
}

/*
 * Lists the alliance's planets and lets the player assign a planet leader from the member list.
 * Start requests the guild planet list; getPlanetList rebuilds the rows and chooses a tab, and
 * showList filters them. getLeagueMemberList opens the leader picker, filled with members who lead
 * no listed planet. setPlanetLeaderBack writes the confirmed leader into the matching row. All
 * replies enter through requestData, and planetVos is the shared row list these steps search.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 联盟星球界面
/// </summary>
public class LeaguePlanetWin : BaseUI
{
    private UIButton myBt;  //我名下的按钮
    private UIButton allBt;  //所有的按钮
    private UIGrid planetList;
    private GameObject choosePlanetLeaderBox;
    public static LeaguePlanetWin Instance = null;
    public int myPower;  //是否有设置权限，(0无，1有)
    public int planetId;  //行星ID

    private List<ItemLeaguePlanetWinList> planetVos = new List<ItemLeaguePlanetWinList> ();

    public override void Awake ()
    {
        base.Awake ();
        Instance = this;
        planetList = this.transform.Find ("planetListBox/planetGridBox/planetList").GetComponent<UIGrid> ();
        myBt = this.transform.Find ("myBt").GetComponent<UIButton> ();
        allBt = this.transform.Find ("allBt").GetComponent<UIButton> ();
        choosePlanetLeaderBox = this.transform.Find("choosePlanetLeaderBox").gameObject;
        // The leader picker stays hidden until a member list reply arrives.
        choosePlanetLeaderBox.gameObject.SetActive(false);
        // The picker's close button uses the shared mini-window close handler.
        UIEventListener.Get (choosePlanetLeaderBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

        UIEventListener.Get (myBt.gameObject).onClick = showList;
        UIEventListener.Get (allBt.gameObject).onClick = showList;
    }

    public override void Start ()
    {
        base.Start ();
        send_get_guild_planet_list vo = new send_get_guild_planet_list ();
        // State 1 is sent here; the reply is handled in getPlanetList.
        vo.state = 1;
        Net.send (ProtoIndexes.C_GET_GUILD_PLANET_LIST, vo);
    }

    void showList (GameObject go)
    {
        SoundAction.PlayUISound ("buttonAll");
        showList (go.GetComponent<UIButton> ());
    }
    void showList (UIButton __bt)
    {
        myBt.normalSprite = "TypeBt1_0";
        allBt.normalSprite = "TypeBt1_0";

        // The tabs are told apart by name, so both buttons can share one click handler.
        if (__bt.name == myBt.name) {
            //我名下的
            myBt.normalSprite = "TypeBt1_1";
            planetVos.ForEach (delegate(ItemLeaguePlanetWinList n) {
                // MY shows only rows owned by the player's alliance, and none when league_id is 0.
                n.gameObject.SetActive (n.dataVo.user_guild_id == Common.userVo.league_id && Common.userVo.league_id > 0);
            });
        } else if (__bt.name == allBt.name) {
            allBt.normalSprite = "TypeBt1_1";
            planetVos.ForEach (delegate(ItemLeaguePlanetWinList n) {
                // ALL shows only rows with user_guild_id 0, so for a player with league_id above 0
                // the two tabs never show the same row. With league_id 0 both conditions cannot
                // hold together, and no row is shown.
                n.gameObject.SetActive (n.dataVo.user_guild_id != Common.userVo.league_id && n.dataVo.user_guild_id == 0);
            });
        }
        // The grid repositions on its next update to close gaps left by hidden rows.
        planetList.repositionNow = true;
    }

    /** 接受数据 **/
    public void requestData (ServerData e)
    {
        ushort protocol = e.HeadData;
        // Net.recv decodes by protocol; a failed cast or any other exception in the handlers is
        // logged and reported to Bugly.
        object result = Net.recv (protocol, e._data);

        try {
            switch (protocol) {
            case ProtoIndexes.C_GET_GUILD_PLANET_LIST:
                //初始化行星
                getPlanetList (result);
                break;
            case ProtoIndexes.C_GET_GUILD_MEMBER_LIST:
                //指派星球领导时所需的盟员列表
                getLeagueMemberList(result);
                break;
            case ProtoIndexes.C_SET_PLANET_GOVERNOR:
                //设置星球领导人反馈数据
                setPlanetLeaderBack(result);
                break;
            default:
                IncClass.getResult (result);
                break;
            }
        } catch (System.Exception ex) {
            Debug.Log (ex.StackTrace);
            BuglyAgent.ReportException (ex, name);
        }
    }

    private void setPlanetLeaderBack(object obj)
    {
        recv_set_planet_governor __rVo = (recv_set_planet_governor)obj;
        if (IncClass.getBackResult (__rVo.result))
        {
            // The row is looked up by planet id in planetVos; only user_id is taken from the reply
            // before the row redraws.
            ItemLeaguePlanetWinList ItemLeaguePlanetWin = planetVos.Find(n=>n.dataVo.id == __rVo.plant_info.id);
            ItemLeaguePlanetWin.dataVo.user_id = __rVo.plant_info.user_id;
            ItemLeaguePlanetWin.initData(ItemLeaguePlanetWin.dataVo);
        }
    }

    private void getLeagueMemberList(object obj)
    {
        recv_get_guild_member_list __rVo = (recv_get_guild_member_list)obj;
        // Each member list reply reopens the picker and rebuilds its rows from scratch.
        choosePlanetLeaderBox.gameObject.SetActive(true);

        UIGrid _memberList = choosePlanetLeaderBox.transform.Find("memberListBox/memberGridBox/memberList").GetComponent<UIGrid>();
        while (_memberList.transform.childCount > 0) 
        {
            // DestroyImmediate drops childCount at once, which the while loop needs in order to
            // end.
            DestroyImmediate (_memberList.transform.GetChild(0).gameObject);
        }
        GameObject _instance = LoadRes.loadRes("ItemLeaguePlanetWinMemberList");
        for (int i = 0; i < __rVo.member_list.Count; i++) 
        {
            proto_guild_member_info memberVo = __rVo.member_list[i];
            //不可重复选择同一个领导人
            if(planetVos.Find(n=>n.dataVo.user_id == memberVo.user_id)!=null)  continue;
            // Members who pass the check get a row built from a prefab clone with the component
            // added at runtime.
            ItemLeaguePlanetMemberWinList _itemWindow = NGUITools.AddChild (_memberList.gameObject, _instance).AddComponent<ItemLeaguePlanetMemberWinList> ();
            _itemWindow.initData (memberVo);
        }

        _memberList.repositionNow = true;
    }



    //初始化行星
    private void getPlanetList (object obj)
    {
        recv_get_guild_planet_list __rVo = (recv_get_guild_planet_list)obj;
        myPower = __rVo.post;
        planetVos = new List<ItemLeaguePlanetWinList> ();
        // Old rows are removed at once, and planetVos was already replaced, so stale rows are not
        // kept.
        while (planetList.transform.childCount > 0) {
            DestroyImmediate (planetList.transform.GetChild (0).gameObject);
        }
        GameObject _instance = LoadRes.loadRes ("ItemLeaguePlanetWinList");

        for (int i = 0; i < __rVo.planet_list.Count; i++) {
            proto_planet_info _info = __rVo.planet_list [i];
            ItemLeaguePlanetWinList _itemWindow = NGUITools.AddChild (planetList.gameObject, _instance).AddComponent<ItemLeaguePlanetWinList> ();
            _itemWindow.initData (_info);
            planetVos.Add (_itemWindow);
        }

        // Opens on MY when any row belongs to the player's alliance, otherwise on ALL.
        List<ItemLeaguePlanetWinList> _tempList = planetVos.FindAll (n => n.dataVo.user_guild_id == Common.userVo.league_id && Common.userVo.league_id > 0);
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

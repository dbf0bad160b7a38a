/*
 * Drives the mine window for the map item in Common.nowMapItem. Awake caches the fixed UI nodes
 * and attaches an ItemMineTeamList to each of the four mine slots. Start hides every slot and
 * sends message 13200 with the map id. Replies come back through requestData, which decodes them
 * with Net.recv and routes them by message head: filling the header labels and slots, rebuilding
 * the rig list, refreshing one slot or animating the resource count. _mineTime, stored from the
 * 13200 reply, is reused by later slot refreshes. Pressing a slot's pick button copies the map
 * data into Common fields and opens WarWin, and destroying the window sends 13203.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MineWin : MonoBehaviour
{
    UILabel mineName;
    UILabel mineNum;
    UISprite mineImg;
    UISprite mineBigImg;
    UILabel mineTime;
    UILabel mineNumSpeed;

    GameObject mineListGridBox;
    GameObject rigListBox;
    UIGrid mineRigList;

    GameObject mine1;
    GameObject mine2;
    GameObject mine3;
    GameObject mine4;

    ItemMineTeamList item1;
    ItemMineTeamList item2;
    ItemMineTeamList item3;
    ItemMineTeamList item4;

    public UISprite clickBox;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no mine window is alive.
    /// </summary>
    public static MineWin Instance;

    /// <summary>
    /// Duration from the 13200 reply, shown through secondToTimeHourMinute; refreshMineItem divides
    /// pick speed by it, so every slot refresh uses the value from the last full list.
    /// </summary>
    int _mineTime = 0;
    int _mineNumSpeed = 0;

    void Awake()
    {
        Instance = this;

        mineName = transform.Find("mineName").GetComponent<UILabel>();
        mineNum = transform.Find("mineNum").GetComponent<UILabel>();
        mineImg = mineNum.transform.Find("mineImg").GetComponent<UISprite>();
        mineBigImg = transform.Find("mineBigImg").GetComponent<UISprite>();
        mineTime = transform.Find("mineTime").GetComponent<UILabel>();
        mineNumSpeed = transform.Find("mineNumSpeed").GetComponent<UILabel>();

        mineListGridBox = transform.Find("mineListBox/mineListGridBox").gameObject;
        rigListBox = transform.Find("mineListBox/rigListBox").gameObject;
        mineRigList = rigListBox.transform.Find("mineRigGridBox/mineRigList").GetComponent<UIGrid>();

        mine1 = mineListGridBox.transform.Find("mine1").gameObject;
        mine2 = mineListGridBox.transform.Find("mine2").gameObject;
        mine3 = mineListGridBox.transform.Find("mine3").gameObject;
        mine4 = mineListGridBox.transform.Find("mine4").gameObject;

        // The ItemMineTeamList components are added here rather than found, and refreshMineItem
        // later fetches them with GetComponent, so slot refreshes depend on Awake having run.
        item1 = mine1.transform.Find("itemMineTeamList").gameObject.AddComponent<ItemMineTeamList>();
        item2 = mine2.transform.Find("itemMineTeamList").gameObject.AddComponent<ItemMineTeamList>();
        item3 = mine3.transform.Find("itemMineTeamList").gameObject.AddComponent<ItemMineTeamList>();
        item4 = mine4.transform.Find("itemMineTeamList").gameObject.AddComponent<ItemMineTeamList>();

        clickBox = transform.Find("mineListBox/clickBox").GetComponent<UISprite>();
    }

    void Start()
    {
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = closeWin;
        UIEventListener.Get(rigListBox.transform.Find("closeBt").gameObject).onPress = closeRigListWin;
        UIEventListener.Get(clickBox.gameObject).onPress = hideAllAct;
        UIEventListener.Get(mine1.transform.Find("pickBt").gameObject).onPress = openWarWin;
        UIEventListener.Get(mine2.transform.Find("pickBt").gameObject).onPress = openWarWin;
        UIEventListener.Get(mine3.transform.Find("pickBt").gameObject).onPress = openWarWin;
        UIEventListener.Get(mine4.transform.Find("pickBt").gameObject).onPress = openWarWin;
        mineName.text = Common.nowMapItem._name;

        // All four slots start hidden; getMineList turns on only the first allow_num of them once
        // the 13200 reply arrives.
        mine1.gameObject.SetActive(false);
        mine2.gameObject.SetActive(false);
        mine3.gameObject.SetActive(false);
        mine4.gameObject.SetActive(false);
        this.hideAllAct();
        item1.gameObject.SetActive(false);
        item2.gameObject.SetActive(false);
        item3.gameObject.SetActive(false);
        item4.gameObject.SetActive(false);
        rigListBox.gameObject.SetActive(false);

        send_map_res_data_get_mine_info rData = new send_map_res_data_get_mine_info();
        rData.map_id = Common.nowMapItem._id;
        Net.send((ushort)13200, rData);
    }
    
    void closeRigListWin(GameObject go, bool s)
    {
        // Press handler: acts only on press-down, when s is true, and ignores the release.
        if (!s)
            return;
        SoundAction.PlayUISound("buttonAll");
        rigListBox.gameObject.SetActive(false);
    }

    void openWarWin(GameObject go, bool s)
    {
        if (!s)
            return;
        SoundAction.PlayUISound("buttonAll");
        // The slot number comes from the pick button's parent name, e.g. parent "mine3" gives 3.
        int pos = Convert.ToInt32(go.transform.parent.name.Replace("mine", string.Empty));
        Common.battleMinePosition = pos;
        Common.battleMapId = Common.nowMapItem._id;
        Common.battleMapSortId = Common.nowMapItem._sortId;
        // Map coordinates are divided by 200 and truncated toward zero, e.g. _mapX 450 gives 2.
        Common.battleMapX = (int)((Common.nowMapItem._mapX / 200f));
        Common.battleMapY = (int)((Common.nowMapItem._mapY / 200f));
        Common.battleTUserName = Common.nowMapItem._name;
        Common.battleTUserId = Common.nowMapItem._userId;
        Common.battleAreaId = Common.mapAreaId;

        Main.Instance.OpenWindow("WarWin");
    }
    
    void openWarWin()
    {
    }
    
    void hideAllAct(GameObject go,bool s)
    {
        if (!s)
            return;
        SoundAction.PlayUISound("buttonAll");
        this.hideAllAct();
    }
    /// <summary>
    /// Collapses the attack box of every slot; the press overload above routes clickBox presses
    /// here after playing the sound.
    /// </summary>
    public void hideAllAct()
    {
        item1.hideAtcBox();
        item2.hideAtcBox();
        item3.hideAtcBox();
        item4.hideAtcBox();
    }
    public void requestData(ServerData e)
    {
        ushort head = e.HeadData;
        // The payload is decoded once here and passed on as object; each handler casts it to the
        // recv type for its head, and any exception is logged and reported instead of propagating.
        object data = Net.recv(head, e._data);
        try
        {
            switch (head)
            {
                case 13200:
                    getMineList(data);
                    break;
                case 13202:
                    getRigList(data);
                    break;
                case 13204:
                    refreshMineItem(data);
                    break;
                case 13206:
                    getMineNum(data);
                    break;
                default:
                    // Heads without a case here go to IncClass.getResult.
                    IncClass.getResult(data);
                    break;
            }
        }
        catch (Exception x)
        {
            Debug.Log(x.StackTrace);
            BuglyAgent.ReportException(x, name);
        }
    }
    void getMineNum(object obj)
    {
        recv_map_res_data_get_res_num rev = (recv_map_res_data_get_res_num)obj;
        int resNum = rev.num;
        // The animation starts from whatever the label shows now, e.g. label 120 and reply 150
        // animate by +30; a negative reply is first clamped to 0, giving a downward change.
        int nowResNum = Convert.ToInt32(mineNum.text);
        if (resNum < 0)
            resNum = 0;
        IncClass.Instance.changeNumMovie(mineNum, nowResNum, resNum - nowResNum, string.Empty);
    }
    void refreshMineItem(object obj)
    {
        recv_map_res_data_ref_mine_info rev = (recv_map_res_data_ref_mine_info)obj;
        proto_mine_info __mVo = rev.mine_info;
        List<proto_mine_atk_info> __uVos = rev.mine_info.atk_user_list;
        bool __isBattle = rev.mine_info.is_battle;
        int __position = rev.mine_info.position;
        // The slot is redrawn only when both the mine info and its attacker list are present, but
        // the resource-count request below is sent either way.
        if (__mVo != null && __uVos != null)
        {
            refreshMineItem(__mVo, __uVos, __position, __isBattle);
        }
        //更新資源數量
        if (Common.nowMapItem)
        {
            // The 13206 reply is routed to getMineNum, which animates the count label.
            send_map_res_data_get_res_num rData1 = new send_map_res_data_get_res_num();
            rData1.map_id = Common.nowMapItem._id;
            Net.send((ushort)13206, rData1);
        }
    }
    void getRigList(object obj)
    {
        recv_map_res_data_get_team_list rev = (recv_map_res_data_get_team_list)obj;
        rigListBox.gameObject.SetActive(true);
        // DestroyImmediate removes the child at once so childCount falls each pass; the deferred
        // Destroy would leave the count unchanged and the loop would not end.
        while (mineRigList.transform.childCount > 0)
        {
            DestroyImmediate(mineRigList.transform.GetChild(0).gameObject);
        }
        GameObject obj1 = LoadRes.loadRes("ItemMineRigList");
        for (int i = 0; i < rev.hero_list.Count; i++)
        {
            proto_hero_info vo = rev.hero_list[i];
            ItemMineRigList item = NGUITools.AddChild(mineRigList.gameObject, obj1).AddComponent<ItemMineRigList>();
            item.initData(vo);
        }
        // Asks the UIGrid to lay out the new rows on its next update.
        mineRigList.repositionNow = true;
    }
    void getMineList(object obj)
    {
        recv_map_res_data_get_mine_info rev = (recv_map_res_data_get_mine_info)obj;

        _mineTime = rev.mine_time;
        _mineNumSpeed = rev.mine_num_speed;

        mineName.text = rev.mine_name;
        mineNum.text = rev.mine_num.ToString();
        mineTime.text = IncClass.secondToTimeHourMinute(_mineTime);
        mineNumSpeed.text = _mineNumSpeed.ToString();

        // Activates slots mine1 to mine<allow_num>, e.g. allow_num 3 shows mine1 to mine3; numbers
        // with no matching child are skipped.
        for (int i = 0; i < rev.allow_num; i++)
        {
            Transform nearSp = mineListGridBox.transform.Find("mine" + (i + 1));
            if (nearSp != null)
            {
                nearSp.gameObject.SetActive(true);
            }
        }

        // Sort ids 4 and 5 swap in their own icon and background; any other sort id keeps the
        // prefab sprites.
        if (Common.nowMapItem._sortId == 4)
        {
            mineImg.spriteName = "ResourcesIcon3";
            mineBigImg.spriteName = "WinBg2";
        }
        else if (Common.nowMapItem._sortId == 5)
        {
            mineImg.spriteName = "ResourcesIcon4";
            mineBigImg.spriteName = "WinBg3";
        }

        List<proto_mine_info> __mineVo = rev.mine_list;
        for (int i = 0; i < __mineVo.Count; i++)
        {
            proto_mine_info vo = __mineVo[i];
            proto_mine_info __mVo = vo.mine_info;
            List<proto_mine_atk_info> __uVos = vo.atk_user_list;
            bool __isBattle = vo.is_battle;
            int __position = vo.position;
            // Entries whose nested mine_info is null are skipped and leave their slot as it was.
            if (__mVo == null)
                continue;
            ItemMineTeamList item = refreshMineItem(__mVo, __uVos, __position, __isBattle);
        }
    }
    ItemMineTeamList refreshMineItem(proto_mine_info __mVo, List<proto_mine_atk_info> __uVos, int __position, bool __isBattle)
    {
        //mine_info
        bool isMine = __mVo.is_mine;
        long missionId = __mVo.mission_id;
        long userId = __mVo.user_id;
        string userName = __mVo.user_name;
        string guildName = __mVo.guild_name;
        int heroLv = __mVo.user_lv;
        string heroPic = __mVo.user_pic;
        string beginTime = IncClass.convertLongToDateTimeStr(__mVo.begin_time);

        int type = 0;//0為空,1為我,2為別人,3為多人
        // Type is overwritten on every pass, so the last attacker decides it. With a null or empty
        // list it stays 0, and with is_mine set it becomes 3. With one attacker it is 1 when that
        // attacker is Common.userId and 2 otherwise. With two or more it is 3, and missionId is
        // replaced by the first attacker's mission_id, e.g. attackers with missions 77 and 81 give
        // 77.
        if (__uVos != null)
        {
            for (int i = 0; i < __uVos.Count; i++)
            {
                proto_mine_atk_info user_vo = __uVos[i];
                long user_id = user_vo.user_id;
                long mission_id = user_vo.mission_id;
                if (isMine)//是自己的攻打隊伍
                {
                    type = 3;
                }
                else if (__uVos.Count == 1 && user_id == Common.userId)//如果這個任務是單人而且屬於自己
                {
                    type = 1;
                }
                else if (__uVos.Count == 1 && user_id != Common.userId)//如果這個任務是單人而且屬於別人
                {
                    type = 2;
                }
                else if (__uVos.Count >= 2)//如果這個任務是多人
                {
                    type = 3;
                    if (i == 0)
                    {
                        missionId = mission_id;
                    }
                }
            }

        }
        // The slot is located by name from the position, e.g. position 2 selects mine2.
        GameObject nearSp = mineListGridBox.transform.Find("mine" + __position).gameObject;
        UIButton pickBt = nearSp.transform.Find("pickBt").GetComponent<UIButton>();
        ItemMineTeamList item = nearSp.transform.Find("itemMineTeamList").GetComponent<ItemMineTeamList>();
        item.pickBt = pickBt;
        item._isMine = isMine;
        item._state = type;
        item._missionId = missionId;
        item._position = __position;
        item._heroLv = heroLv;
        item._heroPic = heroPic;
        item._isBattle = __isBattle;
        item._maxPickNum = __mVo.max_pick_num;
        item._userId = userId;
        item._beginTime = beginTime;
        item._userName = userName;
        item._leagueName = guildName;
        // Rate from the mine's pick speed over the stored duration, e.g. pick_speed 600 and
        // _mineTime 3600 give about 0.167.
        item._resSpeed = (float)__mVo.pick_speed / _mineTime;
        // With no mission the pick button takes the team list's place; any non-zero mission id
        // shows the team list and hides the button.
        if (missionId == 0)
        {
            item.gameObject.SetActive(false);
            pickBt.gameObject.SetActive(true);
        }
        else
        {
            item.gameObject.SetActive(true);
            pickBt.gameObject.SetActive(false);
        }
        // initData runs after every field is assigned, so it sees this refresh's values.
        item.initData();
        return item;
    }

    public void closeWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Destroying the GameObject triggers OnDestroy, which sends 13203 and clears the shared
        // references.
        Destroy(this.gameObject);
    }

    void OnDestroy()
    {
        // Sent with no payload whenever the window is destroyed, through closeWin or any other
        // way.
        Net.send((ushort)13203);
        Instance = null;
        Common.NowWin = null;
    }
}

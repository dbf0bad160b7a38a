/*
 * Confirmation tip for moving the player's city on the map. The caller stores the move type,
 * target coordinates and areas through initData; pressing confirm sends a move (type 1) or a
 * relocation (type 2) and always closes the window. If the gate is not yet passed, a relocation
 * instead asks whether to go to the gate battle, and on confirmation fills Common's battle fields.
 */
using UnityEngine;
using System;

public class AreaTipWin : BaseUI {
    private GameObject areaTipBox;
    public static AreaTipWin Instance;

    private int moveType ;
    private int moveX;
    private int moveY;
    private map_area_config fromAreaVo;
    private map_area_config targetAreaVo;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        areaTipBox = transform.Find("areaTipBox").gameObject;
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
        UIEventListener.Get(areaTipBox.transform.Find("confirmBt").gameObject).onClick = closeAndShow;
    }

    /// <summary>
    /// Must be called before confirm is pressed, since closeAndShow reads moveType and doMove and
    /// sendFlyCity read the coordinates. The two area configs are stored but not read in this
    /// class.
    /// </summary>
    public void initData(int __type,map_area_config __nowAreaVo,map_area_config __targetAreaVo,int __moveX,int __moveY)
    {
        moveType = __type;
        moveX = __moveX;
        moveY = __moveY;
        fromAreaVo = __nowAreaVo;
        targetAreaVo = __targetAreaVo;
    }

    /// <summary>
    /// Types other than 1 and 2 send nothing and only close the window.
    /// </summary>
    private void closeAndShow(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (moveType == 1)
        {
            doMove();
        }
        else if (moveType == 2)
        {
            sendFlyCity();
        }
        closeWin();
    }

    /// <summary>
    /// The move is only sent when Common.allMapItemVos holds an item with _sortId 10. It sends
    /// 10807 with the target coordinates and the current area, tells the map to move to the city,
    /// and resets the map's move-city particle counter.
    /// </summary>
    private void doMove()
    {
        MapItem vo = Common.allMapItemVos.Find(delegate(MapItem n)
        {
            return n._sortId == 10;
        });
        if (vo != null)
        {
            send_map_ui_move_user_city cmd = new send_map_ui_move_user_city();
            cmd.x = moveX;
            cmd.y = moveY;
            cmd.map_area_id = Common.mapAreaId;
            Net.send(10807, cmd);
            Map.Instance.moveToCity(null);
            if (Map.Instance && Map.Instance.mapItemActBox)
            {
                Map.Instance.mapItemActBox._moveCityNeedParticle = 0;
            }
        }
    }

    private void sendFlyCity()
    {
        // While the gate is unpassed, the relocation is replaced by a confirm dialog (text 1572)
        // whose callback is changeWarToGate.
        if (Common.isGateIsNoPass)
        {
            IncClass.confirmWin(IncClass.Inter(1572), changeWarToGate, null);
            return;
        }
        // is_money false sends the relocation request without the paid option.
        send_move_user_city_paymoney cmd = new send_move_user_city_paymoney();
        cmd.is_money = false;
        cmd.map_area_id = Common.mapAreaId;
        cmd.x = moveX;
        cmd.y = moveY;
        Net.send(10808, cmd);
    }

    /// <summary>
    /// Looks up the sort_id 10 entry for the current area and stops if none exists. Otherwise it
    /// points WarWin at this area, initialises it and copies the entry into Common's battle fields.
    /// </summary>
    private void changeWarToGate(object obj)
    {
        proto_map_info __vo = Common.mapDataVo.map_list.Find(delegate(proto_map_info n)
        {
            return n.sort_id == 10 && n.map_area_id == Common.mapAreaId;
        });
        if (__vo == null)
        {
            return;
        }
        WarWin.Instance.toAreaId = Common.mapAreaId;
        WarWin.Instance.initData();
        Common.battleType = 1;
        Common.battleId = __vo.battle_id;
        Common.battleMapId = __vo.id;
        Common.battleMapSortId = __vo.sort_id;
        // Map coordinates are divided by 200 with integer division, so x 1450 becomes 7.
        Common.battleMapX = __vo.x / 200;
        Common.battleMapY = __vo.y / 200;
        Common.battleTUserName = __vo.user_name;
        Common.battleTUserId = __vo.user_id;
        Common.battleTLeagueId = __vo.user_guild_id;
        Common.battleAreaId = __vo.map_area_id;
    }

    /// <summary>
    /// Replies are decoded by head code and passed to IncClass.getResult; exceptions are logged and
    /// reported to Bugly.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort headData = e.HeadData;
        object result = Net.recv(headData, e._data);
        try
        {
            IncClass.getResult(result);
        }
        catch (Exception ex)
        {
            Exception exception = ex;
            Debug.Log(exception.Message);
            BuglyAgent.ReportException(exception, base.name);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}

/*
 * Runs the scrolling world map scene: it lays out map entities from server lists, lets the player
 * pan, pinch-zoom and tap the map, and dispatches the map's network replies. Start restores the
 * zoom and, if the cached list in Common.mapDataVo belongs to the current area, places portal
 * exits and starts getCityListCoroutine, which creates or updates MapItem objects and registers
 * them in Common.allMapItemVos. Panning works by moving mainLayer, whose negated position is the
 * view center (nowMapX/nowMapY). Each frame Update clamps that position, scales UI to the zoom,
 * refreshes the home-city arrow and, after the view moves more than 500 units, drops far items and
 * reloads the list. Tapping empty map asks the server for a relocation cost, and confirming a paid
 * move sends message 10808.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Map : MonoBehaviour
{
    /// <summary>
    /// Public scene object references; the other layers are found by child name in Awake.
    /// </summary>
    public UIPanel effectPanel;

    private Camera mainCamera;

    public GameObject mainLayer;

    public GameObject rigLayer;

    private UIPanel bgLayer;

    private GameObject bg1;

    private GameObject bg2;

    private GameObject bg3;

    public GameObject roadLayer;

    private GameObject dragLayer;

    public MapItemActBox mapItemActBox;

    public MapItem nowMapItem;

    public int nowMapX;

    public int nowMapY;

    /// <summary>
    /// Far-off sentinel so the first distance check in Update exceeds 500 and forces an initial
    /// cleanup and reload.
    /// </summary>
    public int preMapX = 99999999;

    public int preMapY = 99999999;

    public bool isFirstLoad = true;

    /// <summary>
    /// While true, the next load of the player's own city in the player's home area snaps the view
    /// onto it; cleared once that happens or when a pending jump target takes priority.
    /// </summary>
    public bool isFirstLoadyMyCity = true;

    /// <summary>
    /// Item the view follows each frame; set only when a locked moveToTarget tween finishes, and
    /// cleared by any background press or new move command.
    /// </summary>
    private MapItem nowLockViewMapItem;

    /// <summary>
    /// Finger positions at the start of a pinch; both are reset to zero while fewer than two
    /// touches are down, which marks the baseline as not yet captured.
    /// </summary>
    private Vector2 oldPosition1;

    private Vector2 oldPosition2;

    /// <summary>
    /// Set in Start to half of the 25000 by 14000 range that checkMapMove allows for mainLayer.
    /// </summary>
    public float mapPx;

    public float mapPy;

    private float limitMapX;

    private float limitMapY;

    /// <summary>
    /// Guards against running two list-building coroutines at once; getCityListCoroutine sets it at
    /// start and clears it at the end.
    /// </summary>
    public bool isLoadingRes;

    /// <summary>
    /// Parallax factors: each background layer is offset by the map offset times its factor, so at
    /// x -25000 bg1 moves only -125 while bg2 moves -2500.
    /// </summary>
    private float bg1Speed = 0.005f;

    private float bg2Speed = 0.1f;

    private float bg3Speed = 0.05f;

    public MapItem myCity;

    private GameObject mapPrefab;

    private Vector2 lockTargetVec = new Vector2();

    /// <summary>
    /// Zoom level when the current pinch began; the pinch ratio is applied to this rather than to
    /// the live value so the zoom does not compound frame after frame.
    /// </summary>
    private float oldMapSize = 1f;

    /// <summary>
    /// Reused scale vector holding the current zoom, so mapChange does not allocate one for each
    /// object it scales.
    /// </summary>
    private Vector3 sizeVector = new Vector3();

    /// <summary>
    /// Last Map to run Awake; other code reaches the map through this.
    /// </summary>
    public static Map Instance;

    private void Awake()
    {
        // Transform.Find returns null for a missing child, so each lookup below throws if the map
        // prefab lacks that named child.
        Instance = this;
        this.mainCamera = Main.Instance.UIMainCamera.GetComponent<Camera>();
        this.mainCamera.gameObject.SetActive(false);
        this.mainCamera.gameObject.SetActive(true);
        this.mainLayer = base.transform.Find("mainLayer").gameObject;
        this.mapItemActBox = this.mainLayer.transform.Find("mapItemActBox").gameObject.AddComponent<MapItemActBox>();
        this.roadLayer = this.mainLayer.transform.Find("roadLayer").gameObject;
        this.bgLayer = base.transform.Find("bgLayer").GetComponentInParent<UIPanel>();
        this.bg1 = this.bgLayer.transform.Find("bg1").gameObject;
        this.bg2 = this.bgLayer.transform.Find("bg2").gameObject;
        this.bg3 = this.bgLayer.transform.Find("bg3").gameObject;
        this.rigLayer = this.mainLayer.transform.Find("rigLayer").gameObject;
        this.dragLayer = base.transform.Find("dragLayer").gameObject;
    }

    private void Start()
    {
        SoundAction.PlayMusic("bigmap");
        // The drag layer is the empty background behind the items, so its press and click handlers
        // only see taps that miss every map item.
        UIEventListener.Get(this.dragLayer.gameObject).onPress = onPressBlack;
        UIEventListener.Get(this.dragLayer.gameObject).onClick = onClickBlack;
        this.mapPrefab = LoadRes.loadRes("MapItem");
        // Center of the clamp range in checkMapMove (25000 / 2 and 14000 / 2).
        this.mapPx = 12500f;
        this.mapPy = 7000f;
        this.limitMapX = this.mapPx - Common.ScreenWidth / 2;
        this.limitMapY = this.mapPy - Common.ScreenHeight / 2;
        this.mapItemActBox.gameObject.SetActive(false);
        // Restores the zoom that closeWin saved, so reopening the map keeps the player's last
        // zoom.
        Common.mapSize = Common.preMapSize;
        // The cached list is used only when it is non-empty and belongs to the area being shown;
        // otherwise the area is requested again by id.
        if (Common.mapDataVo != null && Common.mapDataVo.map_list != null && Common.mapDataVo.map_list.Count > 0 && Common.mapDataVo.map_area_id == Common.mapAreaId)
        {
            GameObject prefab = LoadRes.loadRes("ItemPortalExit");
            map_area_config tmpAreaMap = map_area_config.GetObj(Common.mapAreaId);
            Common.isSafeArea = tmpAreaMap.Area_Sort == 1;
            // GateOutLocaction holds "x,y" pairs joined by "|", e.g. "100,200|300,400" gives two
            // exit markers at (100,200) and (300,400); int.Parse throws if an entry is not
            // numeric.
            string[] outLocaction = tmpAreaMap.GateOutLocaction.Split("|"[0]);
            for (int i = 0; i < outLocaction.Length; i++)
            {
                string[] oneLocaction = outLocaction[i].Split(","[0]);
                int tmpX = int.Parse(oneLocaction[0]);
                int tmpY = int.Parse(oneLocaction[1]);
                ItemPortalExit gatePoint = NGUITools.AddChild(Instance.rigLayer.gameObject, prefab).gameObject.AddComponent<ItemPortalExit>();
                gatePoint.transform.localPosition = new Vector2(tmpX, tmpY);
            }
            this.getMapResList(Common.mapDataVo);
        }
        else
        {
            IncClass.jumpMapAreaById(Common.mapAreaId);
        }
        if ((bool)SysWin.Instance)
        {
            SysWin.Instance.showHideButton("Map");
        }
        IncClass.setSkyBoxColor();
    }

    /// <summary>
    /// Decodes one server message and routes it by its head code; codes not listed go to the
    /// generic result handler. Any exception thrown while handling is logged and sent to the Bugly
    /// crash reporter instead of escaping.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort head = e.HeadData;
        object obj = Net.recv(head, e._data);
        try
        {
            switch (head)
            {
                case 10802:
                    this.checkAllowAttack(obj);
                    break;
                case 10808:
                    this.flyCityBack(obj);
                    break;
                case 10809:
                    this.getMoveCityNeenParticle(obj);
                    break;
                case 10811:
                    this.transferCity(obj);
                    break;
                default:
                    IncClass.getResult(obj);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, base.name);
        }
    }

    /// <summary>
    /// On a successful city transfer, re-arms the first-load flag so the city is centered once the
    /// new area's list arrives, then switches area.
    /// </summary>
    private void transferCity(object obj)
    {
        recv_transfer_user_city tmp1 = (recv_transfer_user_city)obj;
        if (IncClass.getBackResult(tmp1.result))
        {
            this.isFirstLoadyMyCity = true;
            IncClass.jumpMapAreaById(tmp1.map_area_id);
        }
    }

    /// <summary>
    /// Reply to the 10809 cost query that onClickBlack sends; stores the particle cost in the
    /// action box and shows it red when it exceeds what the user owns.
    /// </summary>
    private void getMoveCityNeenParticle(object obj)
    {
        recv_map_ui_move_user_city_res res = (recv_map_ui_move_user_city_res)obj;
        this.mapItemActBox._moveCityNeedParticle = res.particle;
        this.mapItemActBox.costNum.text = this.mapItemActBox._moveCityNeedParticle.ToString();
        this.mapItemActBox.costNum.color = ((res.particle > Common.userVo.particle) ? ColorType.RedColor : ColorType.NoColor);
    }

    /// <summary>
    /// Reply to a 10808 move request; if it succeeded but still needs money, asks for confirmation,
    /// and only the confirm path sends the paid request.
    /// </summary>
    private void flyCityBack(object obj)
    {
        recv_move_user_city_paymoney tmp1 = (recv_move_user_city_paymoney)obj;
        if (IncClass.getBackResult(tmp1.result) && tmp1.need_money > 0)
        {
            IncClass.confirmWin(string.Format(IncClass.Inter(448), tmp1.need_money), useMoneyFlyCity, null);
        }
    }

    /// <summary>
    /// Re-sends 10808 with is_money set, using the target cell that onClickBlack stored in the
    /// action box.
    /// </summary>
    private void useMoneyFlyCity(object __arg)
    {
        send_move_user_city_paymoney res = new send_move_user_city_paymoney();
        res.is_money = true;
        res.map_area_id = Common.mapAreaId;
        res.x = this.mapItemActBox.moveX;
        res.y = this.mapItemActBox.moveY;
        Net.send(10808, res);
    }

    /// <summary>
    /// Entry point for (re)building the map from a list. If a build is already running the call is
    /// dropped, and a timer clears the busy flag after 2 seconds so a later call can start.
    /// </summary>
    public void getMapResList(recv_map_ui_get_city_list __rVo)
    {
        if (!this.isLoadingRes)
        {
            base.StartCoroutine(this.getCityListCoroutine(__rVo));
        }
        else
        {
            base.Invoke("noLoadingTimer", 2f);
        }
    }

    private void noLoadingTimer()
    {
        this.isLoadingRes = false;
    }

    /// <summary>
    /// Walks the merged list, skips entries that are far away or hidden by task entries, then
    /// updates or creates one MapItem per entry and registers new ones in Common.allMapItemVos. One
    /// entry is handled per frame, so a large list spreads its instantiation cost over many frames.
    /// After the loop it performs any pending jump, closes the loading window and schedules
    /// auto-opened windows.
    /// </summary>
    private IEnumerator getCityListCoroutine(recv_map_ui_get_city_list __rVo)
    {
        bool isHaveTaskRes = __rVo.task_map_list.Count > 0;
        // Union merges both lists and drops entries that compare equal, so an entry present in
        // both is handled once.
        List<proto_map_info> mapVos = __rVo.map_list.Union(__rVo.task_map_list).ToList();
        this.isLoadingRes = true;
        for (int i = 0; i < mapVos.Count; i++)
        {
            proto_map_info mapVo = mapVos[i];
            float dis = Vector2.Distance(new Vector2(mapVo.x, mapVo.y), new Vector2(this.nowMapX, this.nowMapY));
            // The pending jump target is exempt from both filters below so it always gets an
            // object to move to.
            if (Common.moveTargetId != mapVo.id || Common.moveTargetSortId != mapVo.sort_id)
            {
                // Entries more than 4000 units from the view center are skipped unless they are
                // the player's own or of sort 7, 8, 10, 20 or 21.
                if (dis > 4000f && mapVo.sort_id != 7 && mapVo.user_id != Common.userId && mapVo.sort_id != 8 && mapVo.sort_id != 10 && mapVo.sort_id != 20 && mapVo.sort_id != 21)
                {
                    continue;
                }
                // With task entries present, any other entry with id >= 0 lying within 100 units
                // of a task entry is hidden, except the player's own and sorts 8, 10, 20 and 21.
                if (isHaveTaskRes && mapVo.id >= 0)
                {
                    bool isContinue = false;
                    foreach (proto_map_info t in __rVo.task_map_list)
                    {
                        float proDis = Vector2.Distance(new Vector2(mapVo.x, mapVo.y), new Vector2(t.x, t.y));
                        if (proDis < 100f && mapVo.user_id != Common.userId && mapVo.sort_id != 8 && mapVo.sort_id != 10 && mapVo.sort_id != 20 && mapVo.sort_id != 21)
                        {
                            isContinue = true;
                        }
                    }
                    if (isContinue)
                    {
                        continue;
                    }
                }
            }
            // Stops adding once more than 150 items are tracked; entries later in the list are not
            // shown in this pass.
            if (Common.allMapItemVos.Count > 150)
            {
                break;
            }
            long userId = mapVo.user_id;
            long id = mapVo.id;
            long leagueId = mapVo.user_guild_id;
            short sortId = mapVo.sort_id;
            int state = mapVo.state;
            string pic = mapVo.pic;
            float mapX = mapVo.x;
            float mapY = mapVo.y;
            string userName = mapVo.user_name;
            string leagueName = mapVo.guild_name;
            string defUserName = mapVo.def_user_name;
            string defLeagueName = mapVo.def_guild_name;
            int defLeagueIcon = mapVo.def_guild_icon_id;
            string atkUserName = mapVo.atk_user_name;
            string atkLeagueName = mapVo.atk_guild_name;
            int atkLeagueIcon = mapVo.atk_guild_icon_id;
            string name = mapVo.name;
            int lv = mapVo.lv;
            long battleId = mapVo.battle_id;
            long missionId = mapVo.mission_id;
            int lastTime = mapVo.last_time;
            int atkArea = mapVo.atk_area;
            List<long> battleUserIdList = new List<long>();
            if (battleId > 0 && mapVo.battle_user_id_list != null)
            {
                battleUserIdList = mapVo.battle_user_id_list;
            }
            float targetX = 0f;
            float targetY = 0f;
            MapItem mapItem = this.selectMapItem(id, sortId);
            if (sortId == 7 && mapItem != null && sortId == 9)
            {
                MapItem movieMapItem = this.selectMapItem(id, 9);
                if (movieMapItem != null)
                {
                    UnityEngine.Object.Destroy(movieMapItem.gameObject);
                    Common.allMapItemVos.Remove(movieMapItem);
                }
            }
            // Existing item: a stationary one just gets its fields refreshed, and a sort 1 city is
            // snapped back to the listed position; it then skips creation. Sort 7 items and sort 1
            // entries with a mission in state 0 fall through to the full setup below so their
            // travel position is recomputed.
            if ((bool)mapItem)
            {
                mapItem._state = state;
                if (!(sortId == 1 && missionId > 0 && state == 0) && sortId != 7)
                {
                    mapItem._battleId = battleId;
                    mapItem._missionId = missionId;
                    mapItem._userName = userName;
                    mapItem._defendUserName = defUserName;
                    mapItem._atkUserName = atkUserName;
                    mapItem._atkLeagueIconId = atkLeagueIcon;
                    mapItem._leagueName = leagueName;
                    mapItem._defLeagueName = defLeagueName;
                    mapItem._atkLeagueName = atkLeagueName;
                    mapItem._defLeagueIconId = defLeagueIcon;
                    mapItem._battleUserIdList = battleUserIdList;
                    mapItem._lastTime = lastTime;
                    if (sortId == 1)
                    {
                        mapItem.stopMove();
                        mapItem._mapX = mapVo.x;
                        mapItem._mapY = mapVo.y;
                        mapItem.transform.localPosition = new Vector3(mapItem._mapX, mapItem._mapY, 0f);
                    }
                    mapItem.initData(mapVo);
                    continue;
                }
                if (sortId == 1 && userId == Common.userId)
                {
                    this.myCity = mapItem;
                }
            }
            // A new object is created only if no tracked item already has this exact sort and id.
            if (mapItem == null && Common.allMapItemVos.Find((MapItem n) => n._sortId == mapVo.sort_id && n._id == mapVo.id) == null)
            {
                mapItem = NGUITools.AddChild(this.rigLayer.gameObject, this.mapPrefab).AddComponent<MapItem>();
                Common.allMapItemVos.Add(mapItem);
            }
            // Moving entries: position is interpolated between start (x, y) and target (tx, ty) by
            // elapsed time. Example: begin_time 100, end_time 200, system time 150 gives 50 / 101
            // ≈ 0.495, so with x 0 and tx 1000 the item starts near 495 and _moveNeedTime is 50.
            if (sortId == 7 || (sortId == 1 && missionId > 0 && state == 0))
            {
                targetX = mapVo.tx;
                targetY = mapVo.ty;
                int beginTime = mapVo.begin_time;
                int endTime = mapVo.end_time;
                mapItem._endPosition = new Vector2(targetX, targetY);
                // Elapsed time is floored at zero, and the fraction clamped to 0..1, so an entry
                // whose start is in the future stays at its start point and an overdue one sits on
                // its target.
                int botTime = ((Common.userVo.system_time - beginTime >= 0) ? (Common.userVo.system_time - beginTime) : 0);
                int maxTime = endTime - beginTime;
                float speedDis = (float)botTime / (float)(maxTime + 1);
                speedDis = ((speedDis >= 0f) ? speedDis : 0f);
                speedDis = ((speedDis <= 1f) ? speedDis : 1f);
                mapX = mapX - (mapX - mapItem._endPosition.x) * speedDis;
                mapY = mapY - (mapY - mapItem._endPosition.y) * speedDis;
                mapItem._moveNeedTime = maxTime - botTime;
                if (mapItem._moveNeedTime < 1)
                {
                    mapItem._moveNeedTime = 0;
                }
                // Sort 7 entries link to the item they head for, if it is already tracked; in
                // state 8 that target is given the arrival point as its hold position.
                if (sortId == 7)
                {
                    mapItem._state = state;
                    long tMapId = mapVo.tid;
                    int tSortId = mapVo.tsort_id;
                    if (tMapId > 0 && tSortId > 0)
                    {
                        mapItem._tMapId = tMapId;
                        mapItem._tSortId = tSortId;
                        mapItem._target = this.selectMapItem(tMapId, tSortId);
                    }
                    if (mapItem._state == 8 && mapItem._target != null)
                    {
                        mapItem._target._holdPosition = mapItem._endPosition;
                    }
                }
            }
            mapItem.gameObject.name = "map_" + id;
            mapItem._state = state;
            mapItem._id = id;
            mapItem._leagendId = leagueId;
            mapItem._sortId = sortId;
            mapItem._userId = userId;
            mapItem._lv = lv;
            // Travel time is estimated as the distance in 200-unit map cells between the user's
            // home coordinates and this item.
            mapItem._useTime = (int)Vector2.Distance(new Vector2(Common.userVo.my_x / 200, Common.userVo.my_y / 200), new Vector2(mapX / 200f, mapY / 200f));
            mapItem._mapX = mapX;
            mapItem._mapY = mapY;
            mapItem._userName = userName;
            mapItem._atkUserName = atkUserName;
            mapItem._defendUserName = defUserName;
            mapItem._leagueName = leagueName;
            mapItem._atkLeagueName = atkLeagueName;
            mapItem._defLeagueName = defLeagueName;
            mapItem._name = name;
            mapItem._pic = pic;
            mapItem._battleId = battleId;
            mapItem._missionId = missionId;
            mapItem._lastTime = lastTime;
            mapItem._atkArea = atkArea;
            mapItem._battleUserIdList = battleUserIdList;
            mapItem.transform.localPosition = new Vector3(mapItem._mapX, mapItem._mapY, 0f);
            // targetX is nonzero only for the moving case above, so only moving items get a total
            // path length.
            if (targetX != 0f)
            {
                mapItem._allDistance = Vector2.Distance(new Vector3(mapX, mapY, 0f), mapItem._endPosition);
            }
            mapItem.initData(mapVo);
            // Links back any item that was already waiting for this one as its target, covering
            // the case where the mover was processed first.
            MapItem targetCheckItem = Common.allMapItemVos.Find((MapItem n) => n._tMapId == id && n._tSortId == sortId);
            if ((bool)targetCheckItem)
            {
                targetCheckItem._target = mapItem;
            }
            // The own city is recorded only in the player's home area, and the first time it
            // appears there the view snaps to it.
            if (Common.mapAreaId == Common.userVo.my_area_id)
            {
                if (sortId == 1 && userId == Common.userId)
                {
                    this.myCity = mapItem;
                    if (this.isFirstLoadyMyCity)
                    {
                        this.isFirstLoadyMyCity = false;
                        this.gotoMyCityLocation();
                    }
                }
            }
            // The gate's no-pass flag is read from sort 10 entries and drives the tip shown on
            // first load.
            if (mapVo.sort_id == 10)
            {
                Common.isGateIsNoPass = mapVo.is_no_pass;
            }
            yield return new WaitForEndOfFrame();
        }
        // A pending target by id wins over a pending x/y move. Both are cleared once the jump is
        // made, so it happens only once.
        if (Common.moveTargetId > 0 && Common.moveTargetSortId > 0)
        {
            this.isFirstLoadyMyCity = false;
            if (moveToTarget(Common.moveTargetId, Common.moveTargetSortId))
            {
                Common.moveTargetId = 0L;
                Common.moveTargetSortId = 0;
                Common.moveMapX = 0;
                Common.moveMapY = 0;
            }
        }
        else if (Common.moveMapX > 0 || Common.moveMapY > 0)
        {
            this.isFirstLoadyMyCity = false;
            this.moveToXY(Common.moveMapX, Common.moveMapY);
            Common.moveMapX = 0;
            Common.moveMapY = 0;
            Common.moveTargetId = 0L;
            Common.moveTargetSortId = 0;
        }
        // Loading is considered done once the list has been walked, so the loading window is
        // closed here.
        if ((bool)LoadingWin.Instance && LoadingWin.Instance.isActiveAndEnabled)
        {
            LoadingWin.Instance.readyCloseWin();
        }
        if (this.isFirstLoad)
        {
            this.isFirstLoad = false;
            if (Common.isGateIsNoPass)
            {
                IncClass.tipTalkWin(1573);
            }
        }
        // Other windows open after a 1 second delay, once the map is visible.
        base.Invoke("autoOpenWin", 1f);
        this.isLoadingRes = false;
    }

    private void autoOpenWin()
    {
        IncClass.autoOpenWin();
    }

    /// <summary>
    /// Reply to the attack-allowed query: on success copies the selected item's id, sort, cell
    /// (position / 200) and name into the battle globals and opens the war window.
    /// </summary>
    private void checkAllowAttack(object obj)
    {
        recv_map_ui_is_head_off res = (recv_map_ui_is_head_off)obj;
        if (IncClass.getBackResult(res.result) && Common.nowMapItem != null)
        {
            Common.battleMapId = Common.nowMapItem._id;
            Common.battleMapSortId = Common.nowMapItem._sortId;
            Common.battleMapX = (int)(Common.nowMapItem._mapX / 200f);
            Common.battleMapY = (int)(Common.nowMapItem._mapY / 200f);
            Common.battleTUserName = Common.nowMapItem._name;
            Common.battleAreaId = Common.mapAreaId;
            Main.Instance.OpenWindow("WarWin");
        }
    }

    private void openWarWin(object obj)
    {
        Common.isTipQuickWarButton = true;
        if (Common.nowMapItem != null)
        {
            Common.battleMapId = Common.nowMapItem._id;
            Common.battleMapSortId = Common.nowMapItem._sortId;
            Common.battleMapX = (int)(Common.nowMapItem._mapX / 200f);
            Common.battleMapY = (int)(Common.nowMapItem._mapY / 200f);
            Common.battleTUserName = Common.nowMapItem._name;
            Common.battleAreaId = Common.mapAreaId;
            Main.Instance.OpenWindow("WarWin");
        }
    }

    /// <summary>
    /// Looks up a tracked item by id and sort, treating sorts 7 and 9 as the same so either form of
    /// a moving entry is found; returns null when none matches.
    /// </summary>
    public MapItem selectMapItem(long __id, int __sortId)
    {
        MapItem tmpMapItem = Common.allMapItemVos.Find((MapItem n) => n._id == __id && (n._sortId == __sortId || ((__sortId == 7 || __sortId == 9) && (n._sortId == 7 || n._sortId == 9))));
        return tmpMapItem;
    }

    /// <summary>
    /// Any press on the background releases the follow lock, so the player can drag away from a
    /// followed item.
    /// </summary>
    public void onPressBlack(GameObject go, bool s)
    {
        if (s)
        {
            this.nowLockViewMapItem = null;
        }
    }

    /// <summary>
    /// Background tap. With an item selected it only deselects it, and with the action box open it
    /// only closes it. Otherwise it turns the tap into a map position, pans there, opens the action
    /// box at that spot and asks the server what moving the city there would cost.
    /// </summary>
    private void onClickBlack(GameObject go)
    {
        if ((bool)this.nowMapItem)
        {
            this.mapItemActBox.hideActBox();
            if ((bool)ChooseBattleWin.Instance)
            {
                ChooseBattleWin.Instance.closeWin();
            }
            this.nowMapItem.cancelChoose();
            this.nowMapItem = null;
        }
        else
        {
            if (this.mapItemActBox.isActiveAndEnabled)
            {
                this.mapItemActBox.hideActBox();
                return;
            }
            SoundAction.PlayUISound("buttonAll");
            float mouseX = 0f;
            float mouseY = 0f;
            if (Input.GetMouseButtonUp(0))
            {
                // Converts the pointer from device pixels into the UI's logical screen size.
                mouseX = Input.mousePosition.x * Common.ScreenWidth / Screen.width;
                mouseY = Input.mousePosition.y * Common.ScreenHeight / Screen.height;
            }
            else if (Input.touchCount > 0)
            {
                mouseX = Input.GetTouch(0).position.x * Common.ScreenWidth / Screen.width;
                mouseY = Input.GetTouch(0).position.y * Common.ScreenHeight / Screen.height;
            }
            // Map position = tap times zoom, minus the layer offset, minus half the screen times
            // zoom. Example with zoom 1, screen width 1280 and mainLayer x at -5000: a tap at x
            // 640 gives 640 + 5000 - 640 = 5000.
            float tmpMoveX = mouseX * Common.mapSize - this.mainLayer.transform.localPosition.x - Common.ScreenWidth / 2 * Common.mapSize;
            float tmpMoveY = mouseY * Common.mapSize - this.mainLayer.transform.localPosition.y - Common.ScreenHeight / 2 * Common.mapSize;
            // Coordinates below 1 are raised to 1, so the request never holds zero or negative
            // cells.
            int moveX = (int)((!(tmpMoveX < 1f)) ? tmpMoveX : 1f);
            int moveY = (int)((!(tmpMoveY < 1f)) ? tmpMoveY : 1f);
            this.moveToXY(moveX, moveY);
            this.mapItemActBox.moveX = moveX;
            this.mapItemActBox.moveY = moveY;
            this.mapItemActBox.show(null);
            this.mapItemActBox.transform.localPosition = new Vector2(tmpMoveX, tmpMoveY);
            send_map_ui_move_user_city_res res = new send_map_ui_move_user_city_res();
            res.x = moveX;
            res.y = moveY;
            res.map_area_id = Common.mapAreaId;
            Net.send(10809, res);
        }
    }

    /// <summary>
    /// Per frame: follow a locked item, clamp the pan, apply zoom input and scale, update the
    /// home-city arrow and the location label, then periodically prune and reload.
    /// </summary>
    private void Update()
    {
        if ((bool)this.nowLockViewMapItem)
        {
            float x = this.nowLockViewMapItem.transform.localPosition.x;
            float y = this.nowLockViewMapItem.transform.localPosition.y;
            this.lockTargetVec.Set(0f - x, 0f - y);
            // Centers the followed item by placing the layer at its negated position, which
            // overrides panning while the lock holds.
            this.mainLayer.gameObject.transform.localPosition = -this.nowLockViewMapItem.transform.localPosition;
        }
        this.checkMapMove();
        this.cameraControl();
        this.nowDis();
        if ((bool)SysWin.Instance)
        {
            SysWin.Instance.showHideButton(Common.NowLoadScene);
            SysWin.Instance.locationNumLab.text = "[FFFF00]" + Common.areaName + "[-] (" + IncClass.showMapLocationX(this.nowMapX) + "," + IncClass.showMapLocationY(this.nowMapY) + ")";
        }
        // Checked every 28th frame after the first load; when the view has moved over 500 units
        // since the last check, items beyond 4500 units are destroyed, except sort 7, walking ones
        // and the player's own, and the list is rebuilt around the new center.
        if (!this.isFirstLoad && Time.frameCount % 28 == 0)
        {
            Vector2 myPosition2d = new Vector2(this.nowMapX, this.nowMapY);
            float dis = Vector2.Distance(new Vector2(this.preMapX, this.preMapY), myPosition2d);
            if (dis > 500f)
            {
                this.preMapX = this.nowMapX;
                this.preMapY = this.nowMapY;
                for (int i = 0; i < Common.allMapItemVos.Count; i++)
                {
                    MapItem item = Common.allMapItemVos[i];
                    if (item == null)
                    {
                        continue;
                    }
                    float len = Vector2.Distance(item.transform.localPosition, myPosition2d);
                    if (len > 4500f)
                    {
                        if (item._sortId == 7 || item._isWalk || item._userId == Common.userId)
                        {
                            continue;
                        }
                        if (item != null)
                        {
                            item.destroy();
                            continue;
                        }
                    }
                }
                if (Common.mapDataVo != null)
                {
                    this.getMapResList(Common.mapDataVo);
                }
            }
        }
    }

    /// <summary>
    /// Derives the view center from the layer offset and points the HUD arrow at the own city.
    /// Distance is shown in 200-unit cells: a city 1000 units right of center gives 5 with the
    /// arrow at 0 degrees. The arrow hides when the city is within 3.5 cells times the zoom, and
    /// without a known city the arrow is replaced by a text label.
    /// </summary>
    private void nowDis()
    {
        this.nowMapX = (int)(0f - this.mainLayer.transform.localPosition.x);
        this.nowMapY = (int)(0f - this.mainLayer.transform.localPosition.y);
        if ((bool)this.myCity && (bool)SysWin.Instance)
        {
            float mx = this.myCity.transform.localPosition.x;
            float my = this.myCity.transform.localPosition.y;
            float myDisY = (float)(-this.nowMapY) + my;
            float myDisX = (float)(-this.nowMapX) + mx;
            float myRad = Mathf.Atan2(myDisY, myDisX);
            float dis = Mathf.Sqrt(Mathf.Pow(myDisX / 200f, 2f) + Mathf.Pow(myDisY / 200f, 2f));
            if (dis < 3.5f * Common.mapSize)
            {
                SysWin.Instance.locationArrowBt.gameObject.SetActive(false);
                return;
            }
            SysWin.Instance.locationArrowBt.gameObject.SetActive(true);
            SysWin.Instance.arrowImg.gameObject.SetActive(true);
            SysWin.Instance.arrowNum.text = Mathf.CeilToInt(dis).ToString();
            // 57.29578 converts the Atan2 result from radians to degrees.
            SysWin.Instance.arrowImg.transform.rotation = Quaternion.Euler(0f, 0f, 57.29578f * myRad);
        }
        else if ((bool)SysWin.Instance)
        {
            SysWin.Instance.locationArrowBt.gameObject.SetActive(true);
            SysWin.Instance.arrowImg.gameObject.SetActive(false);
            SysWin.Instance.arrowNum.text = IncClass.Inter(5017);
        }
    }

    /// <summary>
    /// Keeps the layer offset within x 0..-25000 and y 0..-14000, then drives the sky box and
    /// background parallax from the clamped value. Sky box angles are the offset divided by 180, so
    /// x -18000 yields 100 degrees of yaw.
    /// </summary>
    private void checkMapMove()
    {
        Vector2 temp = (Vector2)this.mainLayer.transform.localPosition;
        if (temp.x > 0f)
        {
            temp.x = 0f;
        }
        if (temp.x < -25000f)
        {
            temp.x = -25000f;
        }
        if (temp.y > 0f)
        {
            temp.y = 0f;
        }
        if (temp.y < -14000f)
        {
            temp.y = -14000f;
        }
        this.mainLayer.transform.localPosition = temp;
        Main.Instance.SkyBoxCamera.transform.rotation = Quaternion.Euler(temp.y / 180f, (0f - temp.x) / 180f, 0f);
        this.bg1.transform.localPosition = temp * this.bg1Speed;
        this.bg2.transform.localPosition = temp * this.bg2Speed;
        this.bg3.transform.localPosition = temp * this.bg3Speed;
    }

    /// <summary>
    /// Pinch zoom. While two or more fingers are down the drag layer is disabled so the gesture
    /// neither pans nor triggers a tap. With fewer fingers the baseline is reset and the current
    /// zoom is kept as the start value for the next pinch.
    /// </summary>
    private void cameraControl()
    {
        this.mapChange();
        if (Input.touchCount > 1)
        {
            this.dragLayer.SetActive(false);
            if (Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 nP = Input.GetTouch(0).position;
                Vector2 nP2 = Input.GetTouch(1).position;
                // On the first moving frame the baseline is still zero, the ratio is 0 and zoom is
                // unchanged, and the baseline is then captured. Later, ratio = old spread / new
                // spread raised to the fourth power: spreading fingers from 200 to 400 gives
                // 0.0625, which shrinks orthographic size (zoom in) and is clamped at 0.8.
                float tmpMapSize = this.isEnlarge(this.oldPosition1, this.oldPosition2, nP, nP2);
                if (tmpMapSize > 0.01f)
                {
                    Common.mapSize = this.oldMapSize * (float)Math.Pow(tmpMapSize, 4.0);
                }
                // Zoom is clamped to 0.8..10.
                if (Common.mapSize < 0.8f)
                {
                    Common.mapSize = 0.8f;
                }
                if (Common.mapSize > 10f)
                {
                    Common.mapSize = 10f;
                }
                if (this.oldPosition1 == this.oldPosition2)
                {
                    this.oldPosition1 = nP;
                    this.oldPosition2 = nP2;
                }
            }
        }
        else
        {
            this.dragLayer.SetActive(true);
            this.oldPosition1.Set(0f, 0f);
            this.oldPosition2.Set(0f, 0f);
            this.oldMapSize = Common.mapSize;
        }
    }

    /// <summary>
    /// Ratio of the starting finger distance to the current one: above 1 when fingers close, below
    /// 1 when they spread.
    /// </summary>
    private float isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        return leng1 / leng2;
    }

    /// <summary>
    /// Applies Common.mapSize as the camera's orthographic size and scales UI pieces by the same
    /// factor so they keep their on-screen size. Names, league names, gate names and state labels
    /// are hidden once zoom reaches 3, and state labels show only for states other than 0 and 6 or
    /// while the item is moving. It also scales every child layer of Main, and closeWin relies on
    /// that to reset them.
    /// </summary>
    public void mapChange()
    {
        this.sizeVector.Set(Common.mapSize, Common.mapSize, 1f);
        this.mainCamera.orthographicSize = Common.mapSize;
        this.bgLayer.transform.localScale = this.sizeVector;
        this.dragLayer.transform.localScale = this.sizeVector;
        this.mapItemActBox.transform.localScale = this.sizeVector;
        for (int i = 0; i < Common.allMapItemVos.Count; i++)
        {
            MapItem tmpMapItem = Common.allMapItemVos[i];
            if ((bool)tmpMapItem)
            {
                tmpMapItem.mapItemLvBg.transform.localScale = this.sizeVector;
                if (tmpMapItem._sortId == 10)
                {
                    for (int j = 0; j < tmpMapItem.transform.childCount; j++)
                    {
                        GameObject tmpGate = tmpMapItem.transform.GetChild(j).gameObject;
                        if (tmpGate.name == "gatePoint")
                        {
                            StarGatePoint tmpGatePoint = tmpGate.GetComponent<StarGatePoint>();
                            tmpGatePoint.nameLab.transform.localScale = this.sizeVector;
                            tmpGatePoint.nameLab.gameObject.SetActive(Common.mapSize < 3f);
                        }
                    }
                }
                tmpMapItem.mapItemLeagueName.gameObject.SetActive(Common.mapSize < 3f && tmpMapItem.dataVo.user_guild_id > 0);
                tmpMapItem.mapItemName.gameObject.SetActive(Common.mapSize < 3f);
                tmpMapItem.mapItemState.gameObject.SetActive(Common.mapSize < 3f && ((tmpMapItem._state > 0 && tmpMapItem._state != 6) || tmpMapItem._moveNeedTime > 0));
            }
        }
        if ((bool)Main.Instance)
        {
            for (int k = 0; k < Main.Instance.transform.childCount; k++)
            {
                Transform tmpOneLayer = Main.Instance.transform.GetChild(k);
                tmpOneLayer.localScale = this.sizeVector;
            }
        }
        if ((bool)ShowFps.Instance)
        {
            ShowFps.Instance.carmareSize = Common.mapSize;
        }
    }

    /// <summary>
    /// Instant snap to the own city, used on first load; moveToCity is the animated version.
    /// </summary>
    private void gotoMyCityLocation()
    {
        if (!this.myCity)
        {
            IncClass.tipTextWin("Plaese refresh");
            return;
        }
        float x = this.myCity.transform.localPosition.x;
        float y = this.myCity.transform.localPosition.y;
        this.mainLayer.gameObject.transform.localPosition = new Vector2(0f - x, 0f - y);
    }

    /// <summary>
    /// Button-handler form of moveToCity that also plays the click sound.
    /// </summary>
    public void moveToCity(GameObject go)
    {
        this.nowLockViewMapItem = null;
        SoundAction.PlayUISound("buttonAll");
        this.moveToCity();
    }

    /// <summary>
    /// In the home area, pans over 0.5 seconds to the own city object, or to the stored home
    /// coordinates when that object is not loaded; from any other area it switches to the home area
    /// instead.
    /// </summary>
    public void moveToCity()
    {
        this.nowLockViewMapItem = null;
        float tx = 0f;
        float ty = 0f;
        if (Common.mapAreaId == Common.userVo.my_area_id)
        {
            if (this.myCity != null)
            {
                tx = this.myCity.transform.localPosition.x;
                ty = this.myCity.transform.localPosition.y;
            }
            else
            {
                tx = (float)Common.userVo.my_x;
                ty = (float)Common.userVo.my_y;
            }
            iTween.MoveTo(this.mainLayer.gameObject, iTween.Hash("x", 0f - tx, "y", 0f - ty, "time", 0.5f, "islocal", true));
        }
        else
        {
            IncClass.jumpMapAreaById(Common.userVo.my_area_id);
        }
    }

    /// <summary>
    /// Pans over 0.5 seconds so (x, y) becomes the view center, and clears the pending x/y jump so
    /// it is not repeated after the next load.
    /// </summary>
    public void moveToXY(float __moveX, float __moveY)
    {
        this.nowLockViewMapItem = null;
        float tmpMoveX = __moveX;
        float tmpMoveY = __moveY;
        Common.moveMapX = 0;
        Common.moveMapY = 0;
        iTween.MoveTo(this.mainLayer.gameObject, iTween.Hash("x", 0f - tmpMoveX, "y", 0f - tmpMoveY, "time", 0.5f, "islocal", true));
    }

    /// <summary>
    /// Pans to a tracked item and returns true, or returns false after requesting a list rebuild
    /// when the item is not tracked yet. The caller keeps the pending id set on false, so the
    /// rebuild retries the jump. With __isLock the tween's completion calls moveToTargetOver so the
    /// view then follows the item.
    /// </summary>
    public bool moveToTarget(long __mapId, int __mapSortId, bool __isLock = true)
    {
        this.nowLockViewMapItem = null;
        MapItem tmpMapItem = Common.allMapItemVos.Find((MapItem n) => n._id == __mapId && n._sortId == __mapSortId);
        if (tmpMapItem == null)
        {
            this.getMapResList(Common.mapDataVo);
            return false;
        }
        if (tmpMapItem._sortId != 21)
        {
            IncClass.buttonTip(tmpMapItem.movieTexture.GetComponent<BoxCollider>());
        }
        Common.moveTargetSortId = 0;
        Common.moveTargetId = 0L;
        float tx = tmpMapItem.transform.localPosition.x;
        float ty = tmpMapItem.transform.localPosition.y;
        if (__isLock)
        {
            iTween.MoveTo(this.mainLayer.gameObject, iTween.Hash("x", 0f - tx, "y", 0f - ty, "time", 0.5f, "islocal", true, "onComplete", "moveToTargetOver", "onCompleteTarget", base.gameObject, "onCompleteParams", tmpMapItem));
        }
        else
        {
            iTween.MoveTo(this.mainLayer.gameObject, iTween.Hash("x", 0f - tx, "y", 0f - ty, "time", 0.5f, "islocal", true));
        }
        return true;
    }

    /// <summary>
    /// iTween completion callback; starts following the item if it still exists.
    /// </summary>
    private void moveToTargetOver(MapItem __item)
    {
        if ((bool)__item)
        {
            this.nowLockViewMapItem = __item;
        }
    }

    /// <summary>
    /// Saves the zoom for the next Start, then applies zoom 1 so Main's shared layers are reset
    /// before this map is destroyed and the item registry is emptied.
    /// </summary>
    public void closeWin()
    {
        Common.preMapSize = Common.mapSize;
        Common.mapSize = 1f;
        this.mapChange();
        UnityEngine.Object.Destroy(base.gameObject);
        Common.allMapItemVos.Clear();
    }
}

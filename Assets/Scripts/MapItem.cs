/*
 * Displays and animates one object on an NGUI star map. Awake resolves the child widgets, and
 * initData then applies a proto_map_info record together with the public fields already set on
 * this component. It picks sprites, loads and caches the texture, toggles overlay prefabs, places
 * star gate points, and starts either movement or a countdown. Movement works as moveTo fixing a
 * per-second velocity, then Update calling onMove to advance the position each frame and stretch a
 * road sprite that lives on Map.Instance.roadLayer. Movement ends in walkEnd when the distance
 * runs out or moveTimer's seconds reach zero. The class shares state through Common.nowMapItem,
 * Common.allMapItemVos, the Common.mapDataVo lists and Cache.mapTextureList, and destroy must
 * remove the road sprites explicitly because they are not children of this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

public class MapItem : MonoBehaviour {
    public long _id;
    public long _missionId;
    public short _sortId;
    public long _userId;
    public string _userIcon;
    public long _leagendId;
    public string _name;
    public string _userName;
    public string _leagueName;
    public int _lv;
    public int _state;
    /// <summary>
    /// Map coordinates; onMove rewrites them every frame while walking, so they track the current
    /// local position rather than the spawn point.
    /// </summary>
    public float _mapX;
    public float _mapY;
    /// <summary>
    /// Display size from planet_config; only set for sort ids 8, 20 and 21, and a zero in either
    /// makes the texture's native size win.
    /// </summary>
    int _picWidth;
    int _picHeight;
    public string _pic;
    public int _gameMoney;
    public int _metal;
    public int _particle;
    public int _useTime;
    public long _atkUserId;
    public string _atkUserName;
    public string _atkLeagueName;
    public int _atkLeagueIconId;
    public long _defendUserId;
    public string _defendUserName;
    public string _defLeagueName;
    public int _defLeagueIconId;
    public long _battleId;
    public int _lastTime;
    public int _moveNeedTime;
    public int _atkArea;
    /// <summary>
    /// Only tested for being above zero in initData, where it decides whether movement starts.
    /// </summary>
    public float _allDistance;
    public long _tMapId;
    public int _tSortId;
    public List<long> _battleUserIdList = new List<long>();
    /// <summary>
    /// Fixed destination of a walk without a target; drawNowRoad, changeNowRoad and moveTo all aim
    /// at it.
    /// </summary>
    public Vector3 _endPosition = Vector3.zero;
    public Vector3 _holdPosition = new Vector2(0, 0); //拖动时占位用
    public MapItem _target;         //攻击的目标
    public MapItem _fromTarget;     //派生的队列
    public UITexture movieTexture;
    public UILabel mapItemName;             //地图显示Name
    UILabel mapItemLv;                      //地图显示Lv       
    public UISprite mapItemLvBg;            //Lv背景
    public UILabel mapItemLeagueName;       //联盟名
    UISprite mapItemLeagueIcon;             //联盟图
    GameObject battleEffect;                //战斗效果
    GameObject collectImg;                  //采集图标
    GameObject eventPoint;                  //事件图标
    GameObject myCityImg;                   //主城高亮图标
    GameObject chooseBg;                    //选中图标
    public UILabel mapItemState;            //地图显示文字
    GameObject raderEffect;                 //雷达效果
    GameObject cityShield;                  //主城护盾
    UILabel shieldTime;                     //护盾时间
    GameObject moveShield;                  //行军保护罩
    /// <summary>
    /// Remaining distance in local units, counted down by _moveSpeed each frame; going negative
    /// ends the walk.
    /// </summary>
    public float _nowDistance;
    /// <summary>
    /// Units per second: the remaining distance divided by _moveNeedTime seconds, split into
    /// _xSpeed and _ySpeed by the heading angle.
    /// </summary>
    float _moveSpeed;
    float _xSpeed;
    float _ySpeed;
    string _stateName;
    /// <summary>
    /// True between moveTo and walkEnd or stopMove; onMove only advances the position while it is
    /// set.
    /// </summary>
    public bool _isWalk;
    UISprite _nowRoadSprite;
    UISprite _roadAtkPoint;

    /// <summary>
    /// Float position accumulated by onMove and written back to the transform each frame, seeded
    /// from the transform in moveTo.
    /// </summary>
    Vector2 _thisVec = new Vector2();

    public proto_map_info dataVo;
    public planet_config planetConfigVo;

    void Awake() {
        // Requires the prefab hierarchy mapItemTexture and mapItemLvBg, the latter holding
        // mapItemName (with mapItemLv), mapItemState and mapItemLeagueName (with
        // mapItemLeagueIcon); a missing child throws here, and initData relies on every one of
        // these references.
        movieTexture = transform.Find("mapItemTexture").GetComponent<UITexture>();
        mapItemLvBg = transform.Find("mapItemLvBg").GetComponent<UISprite>();
        mapItemName = mapItemLvBg.transform.Find("mapItemName").GetComponent<UILabel>();
        mapItemLv = mapItemName.transform.Find("mapItemLv").GetComponent<UILabel>();
        mapItemState = mapItemLvBg.transform.Find("mapItemState").GetComponent<UILabel>();
        mapItemLeagueName = mapItemLvBg.transform.Find("mapItemLeagueName").GetComponent<UILabel>();
        mapItemLeagueIcon = mapItemLeagueName.transform.Find("mapItemLeagueIcon").GetComponent<UISprite>();
        mapItemName.gameObject.SetActive(false);
        mapItemLeagueName.gameObject.SetActive(false);
    }
    void Start() {
        // Lets a drag that starts on the item scroll the map's main layer instead of being
        // swallowed by the item's collider.
        movieTexture.gameObject.AddComponent<UIDragScrollView>().scrollView = Map.Instance.mainLayer.GetComponent<UIScrollView>();
        UIEventListener.Get(movieTexture.gameObject).onClick = showControlPanel;
        UIEventListener.Get(movieTexture.gameObject).onPress = Map.Instance.onPressBlack;
    }
    /// <summary>
    /// Reads _sortId, _state, _userId, _battleId, _lastTime, _moveNeedTime, _allDistance, _lv,
    /// _name and _userName as they stand, so those fields must already hold this item's values; the
    /// method itself never assigns them. It is written to be re-run: every overlay is reactivated
    /// or hidden rather than duplicated.
    /// </summary>
    public void initData(proto_map_info __dataVo) {
        dataVo = __dataVo;
        // Sort ids 8, 20, 21 and 10 take their picture from planet_config keyed by the record id;
        // for any other sort _pic keeps its current value.
        switch (dataVo.sort_id) {
            case 8:
            case 20:
            case 21:
            case 10:
                planetConfigVo = planet_config.GetObj((int)dataVo.id);
                _pic = planetConfigVo.Pic;
                // Sort 10 does not copy the configured size, so its texture keeps the width and
                // height it held before, native size on a fresh component.
                if (dataVo.sort_id != 10) {
                    _picWidth = planetConfigVo.PicWidth;
                    _picHeight = planetConfigVo.PicHeight;
                }
                break;
        }
        // The league name is shown only for a guild member and only when Common.mapSize is below
        // 3.
        mapItemLeagueName.gameObject.SetActive(dataVo.user_guild_id > 0 && Common.mapSize < 3);
        mapItemLeagueName.text = dataVo.guild_name;
        mapItemLeagueIcon.spriteName = "league" + dataVo.guild_icon_id;
        // The icon also stays visible when there is no owner (user_id of zero or less), even with
        // icon id 0.
        mapItemLeagueIcon.gameObject.SetActive(dataVo.guild_icon_id > 0 || dataVo.user_id <= 0);
        //image icon select
        string __spriteName = "lv";
        // Sort ids 1 and 7 have three variants: the current user's own item, an item of the user's
        // league, and anyone else's. A guild id of 0 never counts as the same league. Unlisted
        // sorts keep the "lv" sprite.
        switch (dataVo.sort_id) {
            case 1:
                if (dataVo.user_id == Common.userId) {
                    __spriteName = "MapTipIcon11";
                }
                else if (dataVo.user_guild_id > 0 && dataVo.user_guild_id == Common.userVo.league_id) {
                    __spriteName = "MapTipIcon6";
                }
                else {
                    __spriteName = "MapTipIcon1";
                }
                break;
            case 7:
                if (dataVo.user_id == Common.userId) {
                    __spriteName = "MapTipIcon12";
                }
                else if (dataVo.user_guild_id > 0 && dataVo.user_guild_id == Common.userVo.league_id) {
                    __spriteName = "MapTipIcon7";
                }
                else {
                    __spriteName = "MapTipIcon2";
                }
                break;
            case 18:        //遗迹
                __spriteName = "MapTipIcon15";
                break;
            case 2:
                __spriteName = "MapTipIcon3";
                break;
            case 4:
                // Sorts 4 and 5 switch to the shared MapTipIcon14 for one specific res_id each.
                if (dataVo.res_id == 2002)
                    __spriteName = "MapTipIcon14";
                else
                    __spriteName = "MapTipIcon5";
                break;
            case 5:
                if (dataVo.res_id == 2001)
                    __spriteName = "MapTipIcon14";
                else
                    __spriteName = "MapTipIcon8";
                break;
            case 6:
                __spriteName = "MapTipIcon13";
                break;
            case 8:
            case 20:
            case 21:
            case 10:
                __spriteName = "MapTipIcon4";
                break;
        }
        mapItemLvBg.spriteName = __spriteName;
        //mission rig images
        if (_sortId == 7 || _sortId == 9) {
            if (dataVo.rig_id_list.Count > 0) {
                // DestroyImmediate is needed here: plain Destroy waits until the end of the frame,
                // so childCount would never drop and the loop would not end.
                while (movieTexture.transform.childCount > 0) {
                    DestroyImmediate(movieTexture.transform.GetChild(0).gameObject);
                }
                var __loadGo = LoadRes.loadRes("TeamRig");
                // Positions come from formation_position_config entries with this formation id,
                // paired with rig ids by index; the loop stops at the shorter of the two lists.
                var __fList = formation_position_config.GetList(false).FindAll(n => n.FormationId == dataVo.formation_id);
                for (int i = 0; i < dataVo.rig_id_list.Count && i < __fList.Count; i++) {
                    var __conf = __fList[i];
                    var __rigImg = NGUITools.AddChild(movieTexture.gameObject, __loadGo).GetComponent<UISprite>();
                    __rigImg.spriteName = IncClass.getGoodsVo(11, dataVo.rig_id_list[i])._rigPic;    //id == rigid
                    __rigImg.transform.localScale = new Vector3(0.7f, 0.7f);
                    // A single rig keeps the prefab's default position in the centre; with more,
                    // each formation offset is scaled to 0.4, e.g. X 100 becomes 40.
                    if (dataVo.rig_id_list.Count > 1) {
                        __rigImg.transform.localPosition = new Vector3(__conf.X * 0.4f, __conf.Y * 0.4f);
                    }
                    UIEventListener.Get(__rigImg.gameObject).onClick = showControlPanel;
                }
            }
        }
        //map image
        if (Cache.mapTextureList.ContainsKey(_pic)) {
            movieTexture.mainTexture = Cache.mapTextureList[_pic];
            if (movieTexture.mainTexture != null) {
                if (_picWidth > 0 && _picHeight > 0) {
                    movieTexture.width = _picWidth;
                    movieTexture.height = _picHeight;
                }
                else {
                    movieTexture.width = movieTexture.mainTexture.width;
                    movieTexture.height = movieTexture.mainTexture.height;
                }
                BoxCollider bc = movieTexture.GetComponent<BoxCollider>();
                // The collider is sized to the widget so the clickable area matches the drawn
                // picture.
                bc.size = new Vector3(movieTexture.width, movieTexture.height);
                UIWidget widget = movieTexture.GetComponent<UIWidget>();
                // These sorts draw at depth 50, below the other items at 100.
                if (_sortId == 21 || _sortId == 8 || _sortId == 20 || _sortId == 10)
                    widget.depth = 50;
                else
                    widget.depth = 100;
            }
            else {
                Debug.Log(_name + ":" + _pic);
            }
        }
        else {
            StartCoroutine(loadTexture());
        }
        _isWalk = false;
        // The level label only appears for sort 1, but its text is refreshed for every sort.
        mapItemLv.text = "Lv." + _lv.ToString();
        mapItemLv.gameObject.SetActive(_sortId == 1);
        if (_sortId == 7 || _sortId == 9 || _sortId == 6) {
            mapItemName.text = _userName;
        }
        else {
            mapItemName.text = _name;
        }
        //show my city transmitImg
        if (_userId == Common.userId && _sortId == 1) {
            if (myCityImg != null) {
                myCityImg.gameObject.SetActive(true);
            }
            else {
                GameObject __loadGo = LoadRes.loadRes("MyCityTip");
                if (__loadGo != null)
                    myCityImg = NGUITools.AddChild(gameObject, __loadGo);
                else {
                    Debug.Log("缺少MyCityTip");
                }
            }
        }
        else {
            if (myCityImg != null) {
                myCityImg.gameObject.SetActive(false);
            }
        }
        //event point image
        if (_sortId == 14 || _sortId == 12 || _sortId == 13) {
            if (eventPoint != null) {
                eventPoint.gameObject.SetActive(true);
            }
            else {
                GameObject __loadGo = LoadRes.loadRes("EventPoint");
                if (__loadGo != null)
                    eventPoint = NGUITools.AddChild(gameObject, __loadGo);
                else {
                    Debug.Log("缺少EventPoint");
                }
            }
        }
        else {
            if (eventPoint != null) {
                eventPoint.gameObject.SetActive(false);
            }
        }
        //mine image
        if (_sortId == 4 || _sortId == 5) {
            // For mines, the collect icon appears only in state 6 and sits 50 units above the
            // item.
            if (_state == 6) {
                if (collectImg != null) {
                    collectImg.gameObject.SetActive(true);
                }
                else {
                    GameObject __loadGo = LoadRes.loadRes("CollectMine");
                    if (__loadGo != null) {
                        collectImg = NGUITools.AddChild(gameObject, __loadGo);
                        collectImg.transform.localPosition = new Vector2(0, 50);
                    }
                    else {
                        Debug.Log("缺少CollectMine");
                    }
                }
            }
            else {
                if (collectImg != null) {
                    collectImg.gameObject.SetActive(false);
                }
            }
        }
        else {
            if (collectImg != null) {
                collectImg.gameObject.SetActive(false);
            }
        }
        //speed missionEffect 
        if (_sortId == 9) {
            if (raderEffect != null) {
                raderEffect.gameObject.SetActive(true);
            }
            else {
                GameObject __loadGo = LoadRes.loadRes("Radar");
                if (__loadGo != null)
                    raderEffect = NGUITools.AddChild(gameObject, __loadGo).gameObject;
                else {
                    Debug.Log("缺少Radar");
                }
            }
        }
        else {
            if (raderEffect != null) {
                raderEffect.gameObject.SetActive(false);
            }
        }
        //battle effect
        if (_battleId > 0 && _state != 6) {
            if (battleEffect != null) {
                battleEffect.gameObject.SetActive(true);
            }
            else {
                GameObject __loadGo = LoadRes.loadRes("BattleEffect");
                if (__loadGo != null)
                    battleEffect = NGUITools.AddChild(gameObject, __loadGo);
                else {
                    Debug.Log("缺少BattleEffect");
                }
            }
        }
        else {
            if (battleEffect != null) {
                battleEffect.gameObject.SetActive(false);
            }
        }
        //shield time
        if (dataVo.shield_time > 0) {
            if (cityShield != null) {
                cityShield.gameObject.SetActive(true);
            }
            else {
                GameObject __loadGo = LoadRes.loadRes("CityShield");
                cityShield = NGUITools.AddChild(gameObject, __loadGo);
                shieldTime = cityShield.transform.Find("shieldTimeLab").GetComponent<UILabel>();
            }
            // Cancelling first keeps repeated initData calls from stacking several per-second
            // countdowns.
            CancelInvoke("hideShield");
            // The first call runs immediately, so a shield of 5 seconds shows 4 straight away.
            InvokeRepeating("hideShield", 0, 1);
        }
        else {
            if (cityShield != null) {
                cityShield.gameObject.SetActive(false);
            }
        }
        //movemission engraved time
        if (_sortId == 1 && _missionId > 0 && _state == 0) {
            if (moveShield != null) {
                moveShield.gameObject.SetActive(true);
            }
            else {
                GameObject __loadGo = LoadRes.loadRes("CityShield");
                moveShield = NGUITools.AddChild(gameObject, __loadGo);
                moveShield.GetComponent<UISprite>().color = ColorType.YellowColor;
                moveShield.transform.Find("shieldTimeLab").GetComponent<UILabel>().text = "[46C714]" + IncClass.Inter(1586) + "[-]";
            }
        }
        else {
            if (moveShield != null) {
                Destroy(moveShield.gameObject);
            }
        }
        // When both shields exist, only the movement shield stays visible.
        if (moveShield != null && cityShield != null) {
            cityShield.gameObject.SetActive(false);
        }
        if (_sortId == 10) {
            // The current user's own league may pass this gate, so the flag is cleared on the
            // shared record.
            if (dataVo.user_guild_id > 0 && dataVo.user_guild_id == Common.userVo.league_id) {
                dataVo.is_no_pass = false;
            }
            // Old gates are removed before new ones are added so re-initialising does not
            // duplicate them. Because Destroy is deferred to the end of the frame, child indices
            // stay stable during this loop.
            for (int i = 0; i < transform.childCount; i++) {
                GameObject child = transform.GetChild(i).gameObject;
                if (child.name == "gatePoint")
                    Destroy(child.gameObject);
            }
            var goTempt = LoadRes.loadRes("ItemPortal");
            // To_Planet_Arr is a comma list of planet ids. Each id becomes one StarGatePoint
            // labelled with its map area's name, placed on the rings from getPointList and
            // carrying both the planet and area ids.
            var __arrs = planetConfigVo.To_Planet_Arr.Split(',');
            //等分星门
            var __pointList = getPointList(__arrs.Length);
            for (int i = 0; i < __arrs.Length; i++) {
                int __pid = int.Parse(__arrs[i]);
                var __planetConf = planet_config.GetObj(__pid);
                var __areaConf = map_area_config.GetObj(__planetConf.Map_Area_Id);
                var __gatePoint = NGUITools.AddChild(gameObject, goTempt).gameObject.AddComponent<StarGatePoint>();
                __gatePoint.nameLab.text = string.Format(IncClass.Inter(5019), __areaConf.Name);
                __gatePoint.transform.localPosition = new Vector3(__pointList[i][0], __pointList[i][1]);
                __gatePoint.name = "gatePoint";
                __gatePoint.mapX = __pointList[i][0];
                __gatePoint.mapY = __pointList[i][1];
                __gatePoint.planetId = __pid;
                __gatePoint.areaId = __planetConf.Map_Area_Id;
            }
        }
        //state to show
        if (_state > 0 && _state != 6) {
            // Takes the zero-based _state-th '|'-separated part of the text from
            // IncClass.Inter(344); the text must have more than _state parts.
            _stateName = IncClass.Inter(344).Split('|')[_state];
            // When a timer is running, moveTimer or lastTimer writes the label instead, appending
            // the remaining time.
            if (_lastTime <= 0 && _moveNeedTime <= 0) {
                mapItemState.text = _stateName;
            }
            mapItemState.gameObject.SetActive(Common.mapSize < 3);
        }
        else {
            mapItemState.gameObject.SetActive(false);
        }
        // _isWalk was cleared just above, so any item with a positive _allDistance restarts its
        // walk from the current position each time initData runs.
        if (_allDistance > 0 && !_isWalk) {
            moveTo();
        }
        else if (_lastTime > 0) {
            startLastTimer();
        }
        // A sort-7 item with no travel time left removes itself and its map-list entry at once.
        if (_moveNeedTime == 0 && _sortId == 7) {
            destroyClearData();
        }
    }
    /// <summary>
    /// Loads _pic from Resources without blocking. A missing asset only logs and leaves the old
    /// texture; otherwise it caches the texture and sizes the widget, collider and depth exactly as
    /// initData does for a cached one.
    /// </summary>
    IEnumerator loadTexture() {
        ResourceRequest request = Resources.LoadAsync(_pic);
        yield return request;
        if (request.asset == null) {
            Debug.Log("ResName:" + dataVo.name + "   Pic:" + dataVo.pic);
            yield break;
        }
        Texture2D __texture = request.asset as Texture2D;
        //add to cache
        Cache.addMapTexture(_pic, __texture);
        movieTexture.mainTexture = __texture;
        if (movieTexture.mainTexture != null) {
            if (_picWidth > 0 && _picHeight > 0) {
                movieTexture.width = _picWidth;
                movieTexture.height = _picHeight;
            }
            else {
                movieTexture.width = movieTexture.mainTexture.width;
                movieTexture.height = movieTexture.mainTexture.height;
            }
            BoxCollider bc = movieTexture.GetComponent<BoxCollider>();
            bc.size = new Vector3(movieTexture.width, movieTexture.height);
            UIWidget widget = movieTexture.GetComponent<UIWidget>();
            if (_sortId == 21 || _sortId == 8 || _sortId == 20 || _sortId == 10)
                widget.depth = 50;
            else
                widget.depth = 100;
        }
        else {
            Debug.Log(_name + ":" + _pic);
        }
    }
    //显示操作面板
    void showControlPanel(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        // Sort 21 items only play the click sound and cannot be selected.
        if (_sortId == 21) {
            return;
        }
        // Deselects the previous item before this one becomes the selection in both Map.Instance
        // and Common.
        if (Map.Instance.nowMapItem != null) {
            Map.Instance.nowMapItem.cancelChoose();
        }
        Map.Instance.nowMapItem = this;
        Common.nowMapItem = this;
        Map.Instance.mapItemActBox.hideActBox();
        Map.Instance.mapItemActBox.show(this);
        // Recentres the map on this item's current coordinates, which may be mid-walk.
        Map.Instance.moveToXY(_mapX, _mapY);
        if (chooseBg) {
            chooseBg.gameObject.SetActive(true);
            iTween.ScaleFrom(chooseBg.gameObject, iTween.Hash(
                "scale", new Vector3(0, 0, 1),
                "time", 0.8f,
                "easyType", iTween.EaseType.easeInBounce)
            );
        }
    }
    public void cancelChoose() {
        if (chooseBg) {
            chooseBg.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Creates the road sprite on the first call only, parented to Map.Instance.roadLayer rather
    /// than this object. The sprite is anchored at the current position, its width set to the
    /// distance to _endPosition, and rotated by the heading angle. State 8 uses a different road
    /// prefab and adds an attack marker at the end point.
    /// </summary>
    void drawNowRoad() {
        Vector2 endPos = _endPosition;
        Vector2 startPos = transform.localPosition;
        float yMove = endPos.y - startPos.y;
        float xMove = endPos.x - startPos.x;
        float angle = Mathf.Atan2(yMove, xMove);//计算转向角
        if (_nowRoadSprite == null) {
            GameObject __loadGo = null;
            if (_state == 8) {
                __loadGo = LoadRes.loadRes("ArmyYellowRoad");
                var __tempAtkGo = LoadRes.loadRes("RoadAtkPoint");
                if (_roadAtkPoint == null) {
                    _roadAtkPoint = NGUITools.AddChild(Map.Instance.roadLayer, __tempAtkGo).GetComponent<UISprite>();
                }
                _roadAtkPoint.transform.localPosition = endPos;
            }
            else
                __loadGo = LoadRes.loadRes("ArmyRoad");
            _nowRoadSprite = NGUITools.AddChild(Map.Instance.roadLayer, __loadGo).GetComponentInParent<UISprite>();
        }
        _nowRoadSprite.transform.localPosition = startPos;
        int __roadLength = (int)Vector2.Distance(startPos, endPos);
        // Caps the road at the length of a 25000 by 14000 diagonal: sqrt(25000² + 14000²) ≈ 28653.
        int __maxLength = (int)Vector2.Distance(new Vector2(0, 0), new Vector2(25000, 14000));
        if (__roadLength > __maxLength) {
            __roadLength = __maxLength;
        }
        _nowRoadSprite.width = __roadLength;
        _nowRoadSprite.transform.rotation = Quaternion.Euler(0, 0, Mathf.Rad2Deg * angle);
    }

    /// <summary>
    /// Per frame for walks without a chased target: re-anchors the road at the moving item and
    /// shortens it toward the fixed end point. The angle needs no change because the heading is
    /// fixed. Exceptions are reported rather than thrown out of Update.
    /// </summary>
    void changeNowRoad() {
        try {
            if (Map.Instance && _nowRoadSprite != null && Map.Instance.mainLayer != null && movieTexture != null ) {
                Vector2 endPos = _endPosition;
                Vector2 startPos = transform.localPosition;
                _nowRoadSprite.transform.localPosition = startPos;
                _nowRoadSprite.width = (int)Vector2.Distance(startPos, endPos);
            }
        }
        catch (Exception ex) {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, "MapItem - changeNowRoad");
        }
    }
    //车辆移往目标处
    void moveTo() {
        Vector2 endPos = _endPosition;
        Vector2 startPos = transform.localPosition;
        float yMove = endPos.y - startPos.y;
        float xMove = endPos.x - startPos.x;
        float angle = Mathf.Atan2(yMove, xMove);//计算转向角
        // Only sort 7 turns its texture to face the direction of travel.
        if (_sortId == 7) {
            movieTexture.transform.rotation = Quaternion.Euler(0, 0, Mathf.Rad2Deg * angle);
        }
        _nowDistance = Vector2.Distance(transform.localPosition, _endPosition);
        if (_moveNeedTime <= 0) {
            _moveSpeed = _nowDistance;
        }
        else {
            _moveSpeed = _nowDistance / _moveNeedTime;
        }
        _xSpeed = _moveSpeed * Mathf.Cos(angle);
        _ySpeed = _moveSpeed * Mathf.Sin(angle);
        _thisVec = transform.localPosition;
        _isWalk = true;
        if (_nowRoadSprite == null) {
            drawNowRoad();
        }
        // Starts the per-second countdown that, on reaching zero, also ends the walk in onMove.
        startMoveTimer();
    }
    void Update() {
        onMove();
    }
    void onMove() {
        try {
            // With a target set, the heading, speed and road are recomputed every frame toward the
            // target's current position, so the item chases a moving target. Without a road sprite
            // the method returns before advancing.
            if (_target && movieTexture) {
                Vector2 endPos = _target.transform.localPosition;
                Vector2 startPos = transform.localPosition;
                float yMove = endPos.y - startPos.y;
                float xMove = endPos.x - startPos.x;
                float angle = Mathf.Atan2(yMove, xMove);
                movieTexture.transform.rotation = Quaternion.Euler(0, 0, Mathf.Rad2Deg * angle);
                _nowDistance = Vector2.Distance(startPos, endPos);
                if (_moveNeedTime <= 0) {
                    _moveSpeed = _nowDistance;
                }
                else {
                    _moveSpeed = _nowDistance / _moveNeedTime;
                }
                _xSpeed = _moveSpeed * Mathf.Cos(angle);
                _ySpeed = _moveSpeed * Mathf.Sin(angle);
                // The remaining distance is capped at 30000 after the speed has been computed, so
                // the cap limits the road width and the countdown but not this frame's speed.
                if (_nowDistance > 30000) {
                    _nowDistance = 30000;
                }
                if (_nowRoadSprite == null) {
                    return;
                }
                _nowRoadSprite.transform.localPosition = startPos;
                _nowRoadSprite.width = (int)_nowDistance;
                _nowRoadSprite.transform.rotation = Quaternion.Euler(0, 0, Mathf.Rad2Deg * angle);
            }
            if (_isWalk) {
                _thisVec.Set(_thisVec.x + _xSpeed * Time.deltaTime, _thisVec.y + _ySpeed * Time.deltaTime);
                transform.localPosition = _thisVec;
                _nowDistance -= _moveSpeed * Time.deltaTime;
                // A chased target already had its road updated above; in state 8, or with no
                // target, changeNowRoad stretches the road to _endPosition instead.
                if (_target && _state != 8) {
                }
                else {
                    changeNowRoad();
                }
                // Either condition ends the walk: the distance is used up, or moveTimer has
                // counted _moveNeedTime down to zero, whichever comes first.
                if (_nowDistance < 0 || _moveNeedTime <= 0) {
                    walkEnd();
                }
                // Keeps the open action box attached to the selected item while it moves.
                if (Common.nowMapItem == this && Map.Instance.mapItemActBox.isActiveAndEnabled)
                    Map.Instance.mapItemActBox.transform.localPosition = transform.localPosition;
                Vector2 vec = transform.localPosition;
                _mapX = vec.x;
                _mapY = vec.y;
                // The current user's own sort-1 item mirrors its truncated coordinates into
                // Common.userVo.
                if (_sortId == 1 && _userId == Common.userId) {
                    Common.userVo.my_x = (int)_mapX;
                    Common.userVo.my_y = (int)_mapY;
                }
            }
        }
        catch {
        }
    }
    void initStand() {
        _sortId = 9;
    }
    /// <summary>
    /// In state 8 an arrival also destroys the target item; the item then removes itself and, for
    /// sort 7, its map-list entry.
    /// </summary>
    void walkEnd() {
        _isWalk = false;
        try {
            if (_state == 8 && _target != null) {
                _target.destroy();
            }

            destroyClearData();
        } catch (Exception e) {
            BuglyAgent.ReportException(e, "walkEnd");
        }
    }
    /// <summary>
    /// Stops without removing the item. Zeroing _moveNeedTime makes a running moveTimer cancel
    /// itself and hide the label on its next tick.
    /// </summary>
    public void stopMove() {
        _nowDistance = 0;
        _allDistance = 0;
        _moveNeedTime = 0;
        _isWalk = false;
        if (_nowRoadSprite != null) {
            Destroy(_nowRoadSprite.gameObject);
            _nowRoadSprite = null;
        }
        if (_roadAtkPoint != null) {
            Destroy(_roadAtkPoint.gameObject);
            _roadAtkPoint = null;
        }
    }
    void startMoveTimer() {
        if (_moveNeedTime > 0) {
            // Shows the full time at once. The repeating call fires immediately with the same
            // value, then counts down once per second.
            mapItemState.text = _stateName + " [" + IncClass.secondToTime(_moveNeedTime) + "]";
        }
        if (!IsInvoking("moveTimer")) {
            InvokeRepeating("moveTimer", 0f, 1f);//(Time.deltaTime便准些)
        }
    }
    void moveTimer() {
        if (_moveNeedTime > 0) {
            // The postfix decrement displays the current value and then lowers it: 3 shows 3, 2,
            // 1, and the tick after that finds 0, cancels and hides the label.
            mapItemState.text = _stateName + " [" + IncClass.secondToTime(_moveNeedTime--) + "]";
        }
        else {
            CancelInvoke("moveTimer");
            mapItemState.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Cancelling first restarts the countdown cleanly when initData runs again.
    /// </summary>
    void startLastTimer() {
        CancelInvoke("lastTimer");
        InvokeRepeating("lastTimer", 0f, 1f);
    }
    void lastTimer() {
        if (_lastTime > 0) {
            // On reaching zero the label keeps the state name with placeholder dashes instead of
            // being hidden.
            mapItemState.text = _stateName + " [" + IncClass.secondToTime(_lastTime--) + "]";
        }
        else {
            CancelInvoke("lastTimer");
            mapItemState.text = _stateName + " [--:--:--]";
        }
    }
    void hideShield() {
        // Decrements the record's shield time once per second and hides the shield on the tick
        // that finds zero.
        if (dataVo.shield_time > 0) {
            dataVo.shield_time--;
            shieldTime.text = IncClass.secondToTime(dataVo.shield_time);
        }
        else {
            CancelInvoke("hideShield");
            cityShield.gameObject.SetActive(false);
        }
    }
    //星门位置显示
    List<int[]> getPointList(int __number) {
        int __Radius = 300;  //半径
        int __circleNum = Mathf.CeilToInt(__number / 8.0f);  //定位到那一圈,除以每圈位置坐标数等分
        List<int[]> __pointList = new List<int[]>();  //存放所有坐标点
        int __compute = 1;
        for (int count = 1; count <= __circleNum; count++) {
            //每圈的点等分
            double __average = 8 * count;
            if (__number < __average + __pointList.Count) { //判断不足为等分数，剩余数量等分
                __average = __number - __pointList.Count;
            }
            double __angle = 360.0 / (__average); //角度
            __angle = Math.PI * __angle / 180;      //转为弧度

            for (int i = 0; i < __average; i++) {
                double x0 = __Radius * Math.Cos(__angle * i);
                double y0 = __Radius * Math.Sin(__angle * i);
                int[] __point = new int[2] { (int)x0, (int)y0 };
                __pointList.Add(__point);
                __compute++;
            }
            __Radius += 200;
        }
        return __pointList;
    }

    void destroyClearData() {
        destroy();
        // Sort-7 entries with negative ids live in task_map_list and the others in map_list; the
        // match is on both sort_id and id.
        if (_sortId == 7) {
            if (_id < 0) {
                Common.mapDataVo.task_map_list.Remove(Common.mapDataVo.task_map_list.Find(n=>n.sort_id == _sortId && n.id == _id));
            }
            else
                Common.mapDataVo.map_list.Remove(Common.mapDataVo.map_list.Find(n => n.sort_id == _sortId && n.id == _id));
        }
    }
    /// <summary>
    /// The road and attack marker sit on the road layer, not under this object, so they must be
    /// destroyed explicitly or they would outlive it. The item is also dropped from the nearby-map
    /// window and Common.allMapItemVos before its GameObject is destroyed at the end of the frame.
    /// </summary>
    public void destroy() {
        if (_nowRoadSprite != null) {
            Destroy(_nowRoadSprite.gameObject);
            _nowRoadSprite = null;
        }
        if (_roadAtkPoint != null) {
            Destroy(_roadAtkPoint.gameObject);
            _roadAtkPoint = null;
        }
        if (NearMapWin.Instance) {
            NearMapWin.Instance.deleteMapItem(_id, _sortId);
        }
        Common.allMapItemVos.Remove(this);
        Destroy(gameObject);
    }
    //隐藏
    public void hide() {
        if (_nowRoadSprite != null) {
            Destroy(_nowRoadSprite.gameObject);
            _nowRoadSprite = null;
        }
        if (_roadAtkPoint != null) {
            Destroy(_roadAtkPoint.gameObject);
            _roadAtkPoint = null;
        }
    }
}

/*
 * Builds a world map of fifty star-system buttons (stellar1..stellar50) joined by gate lines, then
 * fills them from server replies. Start sets up the buttons from map_area_config, draws lines from
 * planet_config gate data and requests the area list (12000). getMapList adds league icons, home
 * and mission markers and resource or boss tips, and stores per-area tax, resource and boss values
 * on each button's ItemData. A click records the chosen area and requests its details (12001),
 * which getMapInfo shows in the info box together with that ItemData. enterMap then moves the
 * player toward the chosen area and closes the window, which reactivates SysWin.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
//世界地图窗口(这窗口跟游戏地图是分开的)

//12000 获取有限的地图列表(获取星系id、图标、状态、归属、隶属等)
//12001 得到具体信息的执行星系(发过主机来的地图id)
//点击进入，收到客户端请求固定地图信息
public class WorldMapWin : MonoBehaviour
{
    private UIAnchor AnchorCenter;
    private UIAnchor AnchorTopLeft;
    private UIAnchor AnchorTopRight;
    private GameObject stellarBox;
    private GameObject movePanel;
    private GameObject chooseImg;
    private GameObject stellarInfoBox;
    private UIButton enterBt;
    public static WorldMapWin Instance;
    /// <summary>
    /// Area id parsed from the last clicked button's name; it stays 0 until a button is clicked,
    /// and enterMap and getMapInfo both read it.
    /// </summary>
    private sbyte _nowChooseAreaId;
    private ItemData nowChoodeStellar;          //现在选中的星系数据
    /// <summary>
    /// Holds Common.mapSize while Awake forces it to 1.
    /// </summary>
    private float preMapSize = 1f;          //预大小

    void Awake()
    {
        Instance = this;
        // While a Map exists, its size is set to 1 and applied for the setup below; the saved
        // value is restored and applied again at the end of Awake.
        if (Map.Instance)
        {
            preMapSize = Common.mapSize;
            Common.mapSize = 1f;
            Map.Instance.mapChange();
        }
        AnchorTopRight = transform.Find("AnchorTopRight").GetComponent<UIAnchor>();
        AnchorTopLeft = transform.Find("AnchorTopLeft").GetComponent<UIAnchor>();
        AnchorCenter = transform.Find("AnchorCenter").GetComponent<UIAnchor>();

        AnchorTopLeft.uiCamera = Main.Instance.UIMainCamera.GetComponent<Camera>();
        AnchorTopRight.uiCamera = Main.Instance.UIMainCamera.GetComponent<Camera>();
        AnchorCenter.uiCamera = Main.Instance.UIMainCamera.GetComponent<Camera>();

        stellarBox = AnchorCenter.transform.Find("stellarBox").gameObject;
        movePanel = stellarBox.transform.Find("movePanel").gameObject;

        stellarInfoBox = AnchorCenter.transform.Find("stellarInfoBox").gameObject;
        enterBt = stellarInfoBox.transform.Find("enterBt").GetComponent<UIButton>();
        stellarInfoBox.gameObject.SetActive(false);

        // With feature 10 locked the window closes, but Destroy takes effect at frame end, so the
        // rest of Awake, including restoring the map size, still runs.
        if (!IncClass.tipUnlockFun(10))
        {
            closeWin();
        }
        if (Map.Instance)
        {
            Common.mapSize = preMapSize;
            Map.Instance.mapChange();
        }
    }

    void Start()
    {


        //关闭窗口按钮
        UIEventListener.Get(transform.Find("AnchorTopRight/closeBt").gameObject).onClick = clickCloseWin;

        //点击空白点关闭弹出窗口
        UIEventListener.Get(stellarInfoBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(stellarInfoBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

        UIEventListener.Get(enterBt.gameObject).onClick = enterMap;

        //初始化星系按钮
        for (sbyte i = 1; i < 51; i++)
        {
            // Each button gets an ItemData to carry the values getMapList writes and getMapInfo
            // reads. Find returns null for a missing child, so the prefab needs every
            // stellar1..stellar50 child.
            UIButton _btn = movePanel.transform.Find("stellar" + i).gameObject.AddComponent<ItemData>().GetComponent<UIButton>();
            UILabel _nameLab = _btn.transform.Find("nameLab").GetComponent<UILabel>();
            UISprite _iconSprite = _nameLab.transform.Find("leagueIconImg").GetComponent<UISprite>();
            _iconSprite.gameObject.SetActive(false);


            map_area_config _stellarVo = map_area_config.GetObj(i);
            _btn.normalSprite = _stellarVo.Pic;
            _btn.transform.Find("nameLab").GetComponent<UILabel>().text = _stellarVo.Name;

            // Lets a drag that starts on a button scroll the containing panel.
            _btn.gameObject.AddComponent<UIDragScrollView>();

            UIEventListener.Get(_btn.gameObject).onClick = chooseStellar;
        }

        // The highlight is a child of movePanel, so it scrolls with the buttons; it starts on the
        // player's current area only when Common.mapAreaId is positive.
        chooseImg = NGUITools.AddChild(movePanel.gameObject, LoadRes.loadRes("ItemChooseStellar"));
        chooseImg.name = "chooseImg";

        //移动到我所在的星系
        if (Common.mapAreaId > 0)
        {
            chooseImg.transform.localPosition = movePanel.transform.Find("stellar" + Common.mapAreaId).transform.localPosition;
        }

        // Lines are drawn once here; the server replies never touch them.
        loadLine();     //加载线(因为星系之间有些是隔星系相连)

        Net.send((ushort)12000); //获取地图的星系列表
    }

    //进入地图
    void enterMap(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        //如果存在选中的星系就去那个星系的门口
        if (_nowChooseAreaId != Common.userVo.my_area_id)
        {
            // Map_Sort_Id 8 picks the chosen area's entry point; if the area has none, moveMapX
            // and moveMapY keep their previous values.
            planet_config _gatePoint = planet_config.GetList(false).Find(n => n.Map_Sort_Id == 8 && n.Map_Area_Id == _nowChooseAreaId);
            if (_gatePoint != null)
            {
                Common.moveMapX = _gatePoint.MapX;
                Common.moveMapY = _gatePoint.MapY;
            }
        }


        //前往选择的星系 _nowChooseAreaId
        if (Common.mapAreaId != _nowChooseAreaId)
        {
            IncClass.jumpMapAreaById(_nowChooseAreaId);
        }
        else if (Map.Instance == null) //这里防止地图在进入游戏时候卡住情况
        {
            SysWin.Instance.goMap(null);
        }

        closeWin();
    }

    //选择星系
    void chooseStellar(GameObject go)
    {
        nowChoodeStellar = go.GetComponent<ItemData>();
        chooseImg.transform.position = go.transform.position;
        // Button names are stellar<N>, so "stellar12" yields 12; the ids 1..50 fit in an sbyte.
        _nowChooseAreaId = sbyte.Parse(go.name.Replace("stellar", string.Empty));
        send_get_area_detailed_info info = new send_get_area_detailed_info();
        info.map_area_id = _nowChooseAreaId;
        Net.send((ushort)12001, info);
    }

    //加载星系间的线
    void loadLine()
    {
        GameObject _lineDisplay = LoadRes.loadRes("ItemWorldMapLine");

        for (sbyte i = 1; i < 51; i++)
        {
            sbyte _iNumber = i;
            GameObject _a = movePanel.transform.Find("stellar" + _iNumber).gameObject;
            // Map_Sort_Id 10 marks gates. Each gate's To_Planet_Arr is a comma-separated list of
            // target planet ids, read with int.Parse, which throws on a malformed entry.
            List<planet_config> _gateList = planet_config.GetList(false).FindAll(n => n.Map_Area_Id == _iNumber && n.Map_Sort_Id == 10);//星门
            if (_gateList.Count == 0)
            {
                Debug.Log("有星系没有星门，星系Map_Area表Id：" + _iNumber);
            }
            for (int j = 0; j < _gateList.Count; j++)//一个星系是否有多个星门
            {
                planet_config _gatePoint = _gateList[j];
                string[] _toPlanentList = _gatePoint.To_Planet_Arr.Split(',');
                for (int s = 0; s < _toPlanentList.Length; s++)
                {
                    int _toPlanetId = int.Parse(_toPlanentList[s]);
                    planet_config _toPlanetVo = planet_config.GetObj(_toPlanetId);
                    if (_toPlanetVo == null)
                    {
                        Debug.Log("有星门没有达到的星门，星门Planet表Id：" + _gatePoint.To_Planet_Arr);
                        continue;
                    }
                    // The far end is the button of the area that the target planet belongs to.
                    GameObject _b = movePanel.transform.Find("stellar" + _toPlanetVo.Map_Area_Id).gameObject;

                    // Lines are named sourceGate_targetGate; checking both orders keeps a two-way
                    // link from being drawn twice.
                    if (movePanel.transform.Find(_gatePoint.Id + "_" + _toPlanetVo.Id) != null || movePanel.transform.Find(_toPlanetVo.Id + "_" + _gatePoint.Id) != null)
                    {
                        continue;
                    }

                    UISprite _line = NGUITools.AddChild(movePanel.gameObject, _lineDisplay).GetComponent<UISprite>();
                    _line.name = _gatePoint.Id + "_" + _toPlanetVo.Id;


                    // The line starts at area a's button, and its width and rotation carry it
                    // toward b.
                    _line.transform.localPosition = _a.transform.localPosition;
                    int _dis = (int)Vector2.Distance(_a.transform.localPosition, _b.transform.localPosition);
                    // The diagonal of 25000 by 14000 is about 28653, so longer distances are
                    // capped there.
                    int _maxLen = (int)Vector2.Distance(new Vector2(0, 0), new Vector2(25000, 14000));  //最大长度是对角线
                    if (_dis > _maxLen)
                    {
                        _dis = _maxLen;
                    }
                    _line.width = _dis;
                    float _offset_y = _b.transform.localPosition.y - _a.transform.localPosition.y;
                    float _offset_x = _b.transform.localPosition.x - _a.transform.localPosition.x;
                    // Atan2 returns radians and 57.29578 is 180/π. For example, a at (0,0) and b
                    // at (300,400) give width 500 and atan2(400,300) ≈ 0.927 rad, about 53.13
                    // degrees.
                    float _rotation_z = Mathf.Atan2(_offset_y, _offset_x);
                    _line.transform.rotation = Quaternion.Euler(0, 0, 57.29578f * _rotation_z);
                }
            }
        }
    }

    public void requestData(ServerData e)
    {
        ushort head = e.HeadData;
        // Decoding runs outside the try, so only exceptions thrown in the handlers are logged and
        // reported.
        object _obj = Net.recv(head, e._data);
        try
        {

            switch (head)
            {
                case 12000:
                    {
                        getMapList(_obj);
                    }
                    break;

                case 12001:
                    {
                        getMapInfo(_obj);
                    }
                    break;
                default:
                    IncClass.getResult(_obj);
                    break;
            }
        }
        catch (System.Exception e1)
        {
            Debug.Log(e1.StackTrace);
            BuglyAgent.ReportException(e1, name);
        }
    }

    //得到地图信息
    void getMapInfo(object obj)
    {
        stellarInfoBox.gameObject.SetActive(true);
        recv_get_area_detailed_info info = (recv_get_area_detailed_info)obj;

        // The area comes from the last click, not from the reply.
        map_area_config _mapAreaConfig = map_area_config.GetObj(_nowChooseAreaId);

        stellarInfoBox.transform.Find("stellarNameLab").GetComponent<UILabel>().text = _mapAreaConfig.Name;
        // Area_Sort 1 shows the safe label; any other value shows the danger label.
        stellarInfoBox.transform.Find("stellarNameLab/safeAreaLab").gameObject.SetActive(_mapAreaConfig.Area_Sort == 1);
        stellarInfoBox.transform.Find("stellarNameLab/dangerAreaLab").gameObject.SetActive(_mapAreaConfig.Area_Sort != 1);
        // The star count comes from local config (Map_Sort_Id 20 in the chosen area), not from the
        // reply.
        stellarInfoBox.transform.Find("starNumLab").GetComponent<UILabel>().text = planet_config.GetList(false).FindAll(n => n.Map_Area_Id == _nowChooseAreaId && n.Map_Sort_Id == 20).Count.ToString();//恒星数量
        // num holds the area's pro value stored by getMapList, shown as a percentage; resNum and
        // bossNum below also come from that handler.
        stellarInfoBox.transform.Find("taxRateNumLab").GetComponent<UILabel>().text = nowChoodeStellar.num + "%";
        stellarInfoBox.transform.Find("metalNumLab").GetComponent<UILabel>().text = info.met_num.ToString();

        stellarInfoBox.transform.Find("energyNumLab").GetComponent<UILabel>().text = info.par_num.ToString();
        stellarInfoBox.transform.Find("pirateNumLab").GetComponent<UILabel>().text = info.foe_num.ToString();
        stellarInfoBox.transform.Find("eventNumLab").GetComponent<UILabel>().text = info.box_num.ToString();
        stellarInfoBox.transform.Find("alliedBaseNumLab").GetComponent<UILabel>().text = info.guild_city_num.ToString();
        stellarInfoBox.transform.Find("alliedFleetNumLab").GetComponent<UILabel>().text = info.guild_team_num.ToString();
        stellarInfoBox.transform.Find("enemyBaseNumLab").GetComponent<UILabel>().text = info.enemy_city_num.ToString();
        stellarInfoBox.transform.Find("enemyFleetNumLab").GetComponent<UILabel>().text = info.enemy_team_num.ToString();
        stellarInfoBox.transform.Find("myFleetNumLab").GetComponent<UILabel>().text = info.my_team_num.ToString();
        stellarInfoBox.transform.Find("warNumLab").GetComponent<UILabel>().text = info.battle_num.ToString();
        stellarInfoBox.transform.Find("activityResNumLab").GetComponent<UILabel>().text = nowChoodeStellar.resNum.ToString();
        stellarInfoBox.transform.Find("activityBossNumLab").GetComponent<UILabel>().text = nowChoodeStellar.bossNum.ToString();

        UILabel _ascriptionStellarLab = stellarInfoBox.transform.Find("ascriptionStellarLab").GetComponent<UILabel>();//所属军团星系
        _ascriptionStellarLab.text = info.area_guild_name.ToString();
        // The player's own league shows green, ids under 100000 yellow and all others red.
        // Equality is tested first, so a player league id under 100000 still shows green.
        if (info.area_guild_id == Common.userVo.league_id)
        {
            _ascriptionStellarLab.color = ColorType.GreenColor;
        }
        else if (info.area_guild_id < 100000L)
        {
            _ascriptionStellarLab.color = ColorType.YellowColor;
        }
        else
        {
            _ascriptionStellarLab.color = ColorType.RedColor;
        }
        stellarInfoBox.transform.Find("ascriptionStellarLab/leagueIconImg").GetComponent<UISprite>().spriteName = "league" + info.area_guild_icon_id;
        // The whole label, icon included, is hidden when the id is 0 or less.
        stellarInfoBox.transform.Find("ascriptionStellarLab").gameObject.SetActive(info.area_guild_id > 0);

        UILabel _ascriptionStarGateLab = stellarInfoBox.transform.Find("ascriptionStarGateLab").GetComponent<UILabel>();//所属军团星门
        _ascriptionStarGateLab.text = info.star_guild_name.ToString();

        if (info.star_guild_id == Common.userVo.league_id)
        {
            _ascriptionStarGateLab.color = ColorType.GreenColor;
        }
        else if (info.star_guild_id < 100000L)
        {
            _ascriptionStarGateLab.color = ColorType.YellowColor;
        }
        else
        {
            _ascriptionStarGateLab.color = ColorType.RedColor;
        }

        stellarInfoBox.transform.Find("ascriptionStarGateLab/leagueIconImg").GetComponent<UISprite>().spriteName = "league" + info.star_guild_icon_id;
        stellarInfoBox.transform.Find("ascriptionStarGateLab").gameObject.SetActive(info.star_guild_id > 0);


        //探索条
        float _exploreProgressBar = (float)info.explore_area_info.explore_info_list.Sum(n => n.now_num) / info.explore_area_info.explore_info_list.Sum(n => n.max_num);
        stellarInfoBox.transform.Find("exploreBarImg").GetComponent<UISprite>().fillAmount = _exploreProgressBar;
        stellarInfoBox.transform.Find("exploreBarImg/exploreNumLab").GetComponent<UILabel>().text = (_exploreProgressBar *100).ToString("f1") + "%";
    }

    //得到地图列表
    void getMapList(object obj)
    {
        recv_get_planet_area_list _planentAreaList = (recv_get_planet_area_list)obj;

        GameObject _myDisplay = LoadRes.loadRes("ItemWorldMapWinMyTipIcon");
        //星系信息
        for (int i = 0; i < _planentAreaList.area_list.Count; i++)
        {
            proto_area_info _areaVo = _planentAreaList.area_list[i];

            ItemData _stellarBtn = movePanel.transform.Find("stellar" + _areaVo.area_id).GetComponent<ItemData>();
            // Kept on the button so getMapInfo can show it as the tax rate.
            _stellarBtn.num = _areaVo.pro;
            UILabel _nameLab = _stellarBtn.transform.Find("nameLab").GetComponent<UILabel>();
            UISprite _iconSprite = _nameLab.transform.Find("leagueIconImg").GetComponent<UISprite>();
            _iconSprite.spriteName = "league" + _areaVo.guild_icon_id;
            _iconSprite.gameObject.SetActive(_areaVo.guild_icon_id > 0);

            // An area counts as in mission if any mission entry names it.
            bool _isInMission = _planentAreaList.mission_list.Find(n => n.map_area_id == _areaVo.area_id) != null;
            if (_areaVo.area_id == Common.userVo.my_area_id || _isInMission)
            {
                // A new marker child is added each time this reply is handled.
                GameObject _displayGo = NGUITools.AddChild(_stellarBtn.gameObject, _myDisplay).gameObject;
                UISprite _myHomeSprite = _displayGo.transform.Find("myHomeImg").GetComponent<UISprite>(); ;
                UISprite _myShipSprite = _displayGo.transform.Find("myShipImg").GetComponent<UISprite>(); ;
                _myHomeSprite.gameObject.SetActive(_areaVo.area_id == Common.userVo.my_area_id);
                _myShipSprite.gameObject.SetActive(_isInMission);
            }
        }

        //星系事件信息
        GameObject _listDisplay = LoadRes.loadRes("ItemWorldMapWinStellarTipBox");
        for (int i = 0; i < _planentAreaList.active_map_goods_list.Count; i++)
        {
            proto_active_map_info _areaVo = _planentAreaList.active_map_goods_list[i];
            GameObject _stellarBtn = movePanel.transform.Find("stellar" + _areaVo.map_area_id).gameObject;
            ItemData _itemData = _stellarBtn.GetComponent<ItemData>();
            // Both counts cover every entry for this area, so repeated entries for one area
            // compute the same totals; sort 4 or 5 counts as a resource, 18 as a boss.
            _itemData.resNum = _planentAreaList.active_map_goods_list.FindAll(n => n.map_area_id == _areaVo.map_area_id && (n.sort_id == 5 || n.sort_id == 4)).Count;//资源带数量
            _itemData.bossNum = _planentAreaList.active_map_goods_list.FindAll(n => n.map_area_id == _areaVo.map_area_id && n.sort_id == 18).Count;   //boss数量

            // The tip box is found again by name, so each area keeps one; each entry rewrites its
            // icons, so the last entry for an area decides which show.
            Transform _oldGo = _stellarBtn.transform.Find("resTip_" + _areaVo.map_area_id);
            GameObject _displayGo;
            if (_oldGo != null)
            {
                _displayGo = _oldGo.gameObject;
            }
            else
            {
                _displayGo = NGUITools.AddChild(_stellarBtn.gameObject, _listDisplay).gameObject;
            }


            _displayGo.name = "resTip_" + _areaVo.map_area_id;
            UISprite _materialSprite = _displayGo.transform.Find("materialImg").GetComponent<UISprite>();
            UISprite _bossSprite = _displayGo.transform.Find("bossImg").GetComponent<UISprite>();
            UISprite _closeSprite = _displayGo.transform.Find("closeImg").GetComponent<UISprite>();

            _materialSprite.gameObject.SetActive(_areaVo.sort_id == 5 || _areaVo.sort_id == 4);
            _bossSprite.gameObject.SetActive(_areaVo.sort_id == 18);


            proto_area_info _stellar = _planentAreaList.area_list.Find(n => n.area_id == _areaVo.map_area_id);
            // closeImg shows only when the area is in the list, has star_info and is_no_pass is
            // set.
            _closeSprite.gameObject.SetActive(_stellar != null && _stellar.star_info != null && _stellar.star_info.is_no_pass);
        }
    }

    //关闭窗口
    void clickCloseWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        closeWin();
    }

    void closeWin()
    {
        // Destroy takes effect at frame end, while SysWin is reactivated at once.
        Destroy(gameObject);
        SysWin.Instance.gameObject.SetActive(true);
    }

    void OnDestroy()
    {

        // Clears the static handles so later lookups see no open window.
        Instance = null;
        Common.NowWin = null;
    }

}

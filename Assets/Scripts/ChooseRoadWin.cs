/*
 * A Unity/NGUI window where the player builds a route across star areas stellar1 to stellar50, one
 * click at a time, from the origin and destination that WarWin holds. Awake caches the anchors and
 * panels. Start sets up the area buttons, draws every gate connection once, asks the server for
 * area data with message 12000, and then starts a route. The reply comes in through requestData to
 * getMapInfo, which fills areaVos and marks the lines of uncleared areas as locked. chooseStellar
 * adds an area to areaIdVos only when a gate in the last chosen area leads to it, and reaching the
 * destination enables confirm, which hands the route to WarWin or TradingWin and closes the
 * window.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ChooseRoadWin : MonoBehaviour
{
    /// <summary>
    /// Awake points each of these anchors at the main UI camera so they position against it.
    /// </summary>
    private UIAnchor AnchorCenter;
    private UIAnchor AnchorTopLeft;
    private UIAnchor AnchorTopRight;
    private UIAnchor AnchorBottomRight;

    private GameObject movePanel;//移动界面
    private UIButton confirmBt;//确定按钮
    private UIButton resetBt;//重选按钮

    private GameObject fromTip;//我星系提示
    private GameObject toTip;//目的星系提示

    /// <summary>
    /// Container for the route markers added by chooseStellar and the segments added by
    /// loadWarLine; resetRoad empties it.
    /// </summary>
    private GameObject box;//选择星系的层

    /// <summary>
    /// Filled only by getMapInfo. Until the 12000 reply arrives, chooseStellar finds no matching
    /// area and ignores every click.
    /// </summary>
    private List<proto_area_info> areaVos = new List<proto_area_info>();
    private List<proto_map_info> gateVos = new List<proto_map_info>();

    public static ChooseRoadWin Instance;

    /// <summary>
    /// Ordered route. Its first element is always fromAreaId, and its last element is the area that
    /// reachability and highlighting are computed from.
    /// </summary>
    private List<sbyte> areaIdVos = new List<sbyte>();
    /// <summary>
    /// Copied from WarWin in initData; toAreaId is the area whose selection completes the route.
    /// </summary>
    private sbyte fromAreaId;
    private sbyte toAreaId;

    // Use this for initialization
    void Awake()
    {
        Instance = this;

        // The map size is forced to 1 while the window builds, and Start restores it to
        // Common.preMapSize.
        if (Map.Instance)
        {
            Common.mapSize = 1;
            Map.Instance.mapChange();
        }

        AnchorTopRight = transform.Find("AnchorTopRight").GetComponent<UIAnchor>();
        AnchorTopLeft = transform.Find("AnchorTopLeft").GetComponent<UIAnchor>();
        AnchorCenter = transform.Find("AnchorCenter").GetComponent<UIAnchor>();
        AnchorBottomRight = transform.Find("AnchorBottomRight").GetComponent<UIAnchor>();
        AnchorTopLeft.uiCamera = Main.Instance.UIMainCamera.GetComponent<Camera>();
        AnchorTopRight.uiCamera = Main.Instance.UIMainCamera.GetComponent<Camera>();
        AnchorCenter.uiCamera = Main.Instance.UIMainCamera.GetComponent<Camera>();
        AnchorBottomRight.uiCamera = Main.Instance.UIMainCamera.GetComponent<Camera>();

        movePanel = AnchorCenter.transform.Find("stellarBox/movePanel").gameObject;
        box = movePanel.transform.Find("box").gameObject;
        fromTip = movePanel.transform.Find("fromTip").gameObject;
        toTip = movePanel.transform.Find("toTip").gameObject;

        confirmBt = AnchorBottomRight.transform.Find("confirmBt").GetComponent<UIButton>();
        resetBt = AnchorBottomRight.transform.Find("resetBt").GetComponent<UIButton>();
    }

    // Use this for initialization
    void Start()
    {

        UIEventListener.Get(transform.Find("AnchorTopRight/closeBt").gameObject).onClick = clickCloseWin;

        //设定星系地图上的星系是可点击的
        for (sbyte i = 1; i < 51; i++)
        {
            UIButton bt = movePanel.transform.Find("stellar" + i).GetComponent<UIButton>();
            map_area_config mapAreaConfig = map_area_config.GetObj(i);
            bt.normalSprite = mapAreaConfig.Pic;
            bt.transform.Find("nameLab").GetComponent<UILabel>().text = mapAreaConfig.Name;
            bt.gameObject.AddComponent<UIDragScrollView>();
            UIEventListener.Get(bt.gameObject).onClick = chooseStellar;
        }

        UIEventListener.Get(confirmBt.gameObject).onClick = confirmRoad;
        UIEventListener.Get(resetBt.gameObject).onClick = resetRoad;
        // Confirm stays disabled until a click reaches the destination.
        confirmBt.isEnabled = false;


        // This must run before loadAllowLine and the server reply, because both look up the line
        // objects it creates by name.
        loadLine();

        if (Map.Instance)
        {
            Common.mapSize = Common.preMapSize;
            Map.Instance.mapChange();
        }

        // The answer is handled asynchronously by requestData, so areaVos is still empty when
        // initData runs just after.
        Net.send((ushort)12000);

        initData();
    }

    /// <summary>
    /// Restarts the route with only the origin, reading the origin and destination again from
    /// WarWin, so a destination changed there takes effect here.
    /// </summary>
    public void initData()
    {
        fromAreaId = WarWin.Instance.fromAreaId;
        toAreaId = WarWin.Instance.toAreaId;

        GameObject img = LoadRes.loadRes("ItemChooseRoadWinChooseImg");
        GameObject obj = NGUITools.AddChild(movePanel.gameObject, img);
        obj.transform.localPosition = movePanel.transform.Find("stellar" + fromAreaId).transform.localPosition;

        // The tips sit 70 units above their areas.
        fromTip.transform.localPosition = movePanel.transform.Find("stellar" + fromAreaId).transform.localPosition + new Vector3(0, 70);
        toTip.transform.localPosition = movePanel.transform.Find("stellar" + toAreaId).transform.localPosition + new Vector3(0, 70);

        // A new list is created instead of clearing the old one, so a list already handed to
        // WarWin or TradingWin is not emptied.
        areaIdVos = new List<sbyte>();
        areaIdVos.Add(fromAreaId);


        loadAllowLine();
        confirmBt.isEnabled = false;
    }

    /// <summary>
    /// 确定航线
    /// </summary>
    /// <param name="go"></param>
    private void confirmRoad(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (WarWin.Instance)
        {
            // The list itself is passed, not a copy. sendNeedBattleRes is called only on the war
            // path.
            WarWin.Instance._roadList = areaIdVos;
            WarWin.Instance.sendNeedBattleRes();
        }
        else if (TradingWin.Instance)
        {
            TradingWin.Instance._roadList = areaIdVos;
        }
        closeWin();
    }


    /// <summary>
    /// 重设航线
    /// </summary>
    /// <param name="go"></param>
    private void resetRoad(GameObject go = null)
    {
        SoundAction.PlayUISound("buttonAll");
        // DestroyImmediate is needed here because Destroy waits until the end of the frame, so
        // childCount would never drop and this loop would not end.
        while (box.transform.childCount > 0)
        {
            DestroyImmediate(box.transform.GetChild(0).gameObject);
        }
        initData();
    }

    /// <summary>
    /// 按钮点击事件
    /// </summary>
    /// <param name="go"></param>
    private void chooseStellar(GameObject go)
    {
        // The area id comes from the button name, for example "stellar12" gives 12.
        sbyte toAreaId = sbyte.Parse(go.name.Replace("stellar", string.Empty));

        // An enabled confirm button means the route is already complete, so any further click only
        // shows tip 5013.
        if (confirmBt.isEnabled)
        {
            IncClass.tipTextWin(5013);
            return;
        }

        // Clicks on the origin, or on an area already in the route, are ignored.
        if (fromAreaId == toAreaId)
        {
            return;
        }

        if (areaIdVos.Contains(toAreaId))
        {
            return;
        }

        proto_area_info areaVo = areaVos.Find(n => n.area_id == toAreaId);

        if (areaVo == null)
        {
            return;
        }

        // When battleType is not 9, an uncleared area blocks the route. It is allowed only if it
        // is the destination and either battleMapSortId is 10 or battleMapId equals its star id.
        // Otherwise league members get a confirm dialog that retargets the war to it, and other
        // players get tip 1576.
        if (Common.battleType != 9)//不扫荡时下
        {
            if (areaVo.star_info.is_no_pass)//未通关
            {
                if (toAreaId != this.toAreaId || (toAreaId == this.toAreaId && Common.battleMapSortId != 10 && Common.battleMapId != areaVo.star_info.id ))
                {
                    if (Common.userVo.league_id > 0)//属于本联盟
                    {
                        IncClass.confirmWin(IncClass.Inter(1572), changeWarToGate, toAreaId);
                    }
                    else
                    {
                        IncClass.tipTalkWin(1576);
                    }
                    return;
                }
            }
        }


        // The clicked area is reachable if any gate planet (Map_Sort_Id 10) of the last route area
        // lists, in its comma-separated To_Planet_Arr, a planet in that area. For example,
        // "101,205" checks planets 101 and 205.
        bool isIn = false;
        List<planet_config> list = planet_config.GetList(false).FindAll(n => n.Map_Area_Id == areaIdVos[areaIdVos.Count - 1] && n.Map_Sort_Id == 10);
        for (int i = 0; i < list.Count; i++)
        {
            planet_config planetConfig = list[i];
            string[] roadArr = planetConfig.To_Planet_Arr.Split(',');
            for (int j = 0; j < roadArr.Length; j++)
            {
                int toPlanetId = int.Parse(roadArr[j]);
                planet_config toPlanetConfig = planet_config.GetObj(toPlanetId);
                if (toPlanetConfig.Map_Area_Id == toAreaId)
                {
                    isIn = true;
                }
            }
        }

        if (!isIn)
        {
            return;
        }

        GameObject img = LoadRes.loadRes("ItemChooseRoadWinChooseImg");
        GameObject obj = NGUITools.AddChild(box.gameObject, img);
        obj.transform.localPosition = movePanel.transform.Find("stellar" + toAreaId).transform.localPosition;

        // The segment is drawn before Add because its start is the current last element.
        loadWarLine(areaIdVos[areaIdVos.Count - 1], toAreaId);
        areaIdVos.Add(toAreaId);

        // Moves the pulsing highlight to the lines leaving the new end of the route.
        loadAllowLine();

        // The destination has been reached, so confirm is enabled and every pulse is stopped, with
        // all sprites returned to full alpha.
        if (this.toAreaId == toAreaId)
        {
            confirmBt.isEnabled = true;
            for (int i = 0; i < movePanel.transform.childCount; i++)
            {
                UISprite childSprite = movePanel.transform.GetChild(i).GetComponent<UISprite>();
                if (childSprite != null)
                {
                    childSprite.alpha = 1;
                    TweenAlpha tweenAlpha = childSprite.GetComponent<TweenAlpha>();
                    if (tweenAlpha != null)
                    {
                        Destroy(tweenAlpha);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Switches the war target to the chosen uncleared area and copies that area's star data into
    /// the Common battle fields. Star coordinates are divided by 200, so x 1000 becomes 5.
    /// resetRoad then rebuilds the route, and initData picks up the new WarWin.toAreaId.
    /// </summary>
    private void changeWarToGate(object obj)
    {
        sbyte toAreaId = (sbyte)obj;
        proto_area_info areaVo = areaVos.Find(n => n.area_id == toAreaId);
        WarWin.Instance.toAreaId = toAreaId;
        WarWin.Instance.initData();

        Common.battleType = 1;
        Common.battleId = areaVo.star_info.battle_id;
        Common.battleMapId = areaVo.star_info.id;
        Common.battleMapSortId = areaVo.star_info.sort_id;
        Common.battleMapX = areaVo.star_info.x / 200;
        Common.battleMapY = areaVo.star_info.y / 200;
        Common.battleTUserName = areaVo.star_info.user_name;
        Common.battleTUserId = areaVo.star_info.user_id;
        Common.battleTLeagueId = areaVo.star_info.user_guild_id;
        Common.battleAreaId = areaVo.star_info.map_area_id;
        resetRoad();
    }

    /// <summary>
    /// 加载竖线
    /// </summary>
    private void loadWarLine(int __fromAreaId, int __toAreaId)
    {
        // Draws one route segment. It is placed at the center of the first area, its width is the
        // distance between the two areas, and it is rotated by atan2 of the offset. For example,
        // from (0,0) to (300,400) it gets width 500 and about 53.13 degrees.
        GameObject fromObj = movePanel.transform.Find("stellar" + __fromAreaId).gameObject;
        GameObject toObj = movePanel.transform.Find("stellar" + __toAreaId).gameObject;
        GameObject roadLineImg = LoadRes.loadRes("ItemChooseRoadWinChooseRoadLine");
        GameObject vertical = NGUITools.AddChild(box.gameObject, roadLineImg);
        UISprite spriteLine = vertical.GetComponent<UISprite>();
        // Named by its start area only.
        spriteLine.name = "roadLine" + __fromAreaId;

        vertical.transform.localPosition = fromObj.transform.localPosition;
        float xx = Vector2.Distance(fromObj.transform.localPosition, toObj.transform.localPosition);
        // The cap is the length of (25000,14000), about 28653 units after truncation.
        int lineWidth = (int)Vector2.Distance(new Vector2(0, 0), new Vector2(25000, 14000));
        if (xx > lineWidth)
        {
            xx = lineWidth;
        }
        spriteLine.width = (int)(xx);

        float dy = toObj.transform.localPosition.y - fromObj.transform.localPosition.y;
        float dx = toObj.transform.localPosition.x - fromObj.transform.localPosition.x;

        float deg = Mathf.Atan2(dy, dx);
        vertical.transform.rotation = Quaternion.Euler(0, 0, deg * Mathf.Rad2Deg);
    }


    /// <summary>
    /// 设定反光显示
    /// </summary>
    private void loadAllowLine()
    {
        // First every UISprite child of movePanel, including area buttons and lines, is returned
        // to full alpha and its TweenAlpha removed, so only one set of lines pulses at a time.
        for (int i = 0; i < movePanel.transform.childCount; i++)
        {
            UISprite childSprite = movePanel.transform.GetChild(i).GetComponent<UISprite>();
            if (childSprite != null)
            {
                childSprite.alpha = 1;
                TweenAlpha tweenAlpha = childSprite.GetComponent<TweenAlpha>();
                if (tweenAlpha != null)
                {
                    Destroy(tweenAlpha);
                }
            }
        }


        // Then every line leaving a gate of the last route area pulses. Names are tried in both
        // orders because loadLine creates only one line per pair.
        List<planet_config> list = planet_config.GetList(false).FindAll(n => n.Map_Area_Id == areaIdVos[areaIdVos.Count - 1] && n.Map_Sort_Id == 10);
        for (int i = 0; i < list.Count; i++)
        {
            planet_config planetConfig = list[i];
            string[] roadArr = planetConfig.To_Planet_Arr.Split(',');
            for (int j = 0; j < roadArr.Length; j++)
            {
                int toPlanetId = int.Parse(roadArr[j]);

                planet_config toPlanetConfig = planet_config.GetObj(toPlanetId);

                Transform line = null;
                line = movePanel.transform.Find(planetConfig.Map_Area_Id + "_" + toPlanetConfig.Map_Area_Id);
                if (line == null)
                {
                    line = movePanel.transform.Find(toPlanetConfig.Map_Area_Id + "_" + planetConfig.Map_Area_Id);
                }

                if (line != null)
                {
                    // Fades to 0 over 0.5 seconds and back, repeating.
                    TweenAlpha tweenAlpha = TweenAlpha.Begin(line.gameObject, 0.5f, 0f);
                    tweenAlpha.style = UITweener.Style.PingPong;
                }
            }
        }
    }


    /// <summary>
    /// 加载竖线
    /// </summary>
    private void loadLine()
    {
        // Creates one connection line per pair of areas linked by a gate. For example, a gate from
        // area 3 to area 7 makes "3_7", and a later gate from 7 to 3 finds it and is skipped. Gate
        // targets missing from the config are logged and skipped.
        GameObject lineImg = LoadRes.loadRes("ItemWorldMapLine");
        for (sbyte i = 1; i < 51; ++i)
        {
            sbyte areaId = i;

            GameObject areaObj = movePanel.transform.Find("stellar" + areaId).gameObject;

            List<planet_config> list = planet_config.GetList(false).FindAll(n => n.Map_Area_Id == areaId && n.Map_Sort_Id == 10);
            if (list.Count == 0)
            {
                Debug.Log("有星系没有星门，星系Map_Area表Id：" + areaId);
            }
            for (int j = 0; j < list.Count; j++)
            {
                planet_config planetConfig = list[j];
                string[] roadArr = planetConfig.To_Planet_Arr.Split(',');
                for (int k = 0; k < roadArr.Length; k++)
                {

                    int toPlanetId = int.Parse(roadArr[k]);

                    planet_config toPlanetConfig = planet_config.GetObj(toPlanetId);

                    if (toPlanetConfig == null)
                    {
                        Debug.Log("有星门没有达到的星门，星门Planet表Id：" + planetConfig.To_Planet_Arr);
                        continue;
                    }

                    GameObject toAreaObj = movePanel.transform.Find("stellar" + toPlanetConfig.Map_Area_Id).gameObject;//目标星系


                    if (movePanel.transform.Find(planetConfig.Map_Area_Id + "_" + toPlanetConfig.Map_Area_Id) != null
                        || movePanel.transform.Find(toPlanetConfig.Map_Area_Id + "_" + planetConfig.Map_Area_Id) != null)
                    {
                        continue;
                    }

                    UISprite lineSprite = NGUITools.AddChild(movePanel.gameObject, lineImg).GetComponent<UISprite>();
                    lineSprite.name = planetConfig.Map_Area_Id + "_" + toPlanetConfig.Map_Area_Id;

                    lineSprite.transform.localPosition = areaObj.transform.localPosition;
                    float xx = Vector2.Distance(areaObj.transform.localPosition, toAreaObj.transform.localPosition);
                    // Same cap as in loadWarLine, about 28653 units.
                    int lineWidth = (int)Vector2.Distance(new Vector2(0, 0), new Vector2(25000, 14000));
                    if (xx > lineWidth)
                    {
                        xx = lineWidth;
                    }

                    lineSprite.width = (int)(xx);


                    float dy = toAreaObj.transform.localPosition.y - areaObj.transform.localPosition.y;
                    float dx = toAreaObj.transform.localPosition.x - areaObj.transform.localPosition.x;

                    float deg = Mathf.Atan2(dy, dx);
                    lineSprite.transform.rotation = Quaternion.Euler(0, 0, deg * Mathf.Rad2Deg);
                }
            }

        }
    }


    /// <summary>
    /// Receives server messages for this window. Message 12000 goes to getMapInfo and any other
    /// type goes to IncClass.getResult. An exception while handling either is logged and reported
    /// to Bugly rather than passed on.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort type = e.HeadData;
        var obj = Net.recv(type, e._data);

        try
        {
            switch (type)
            {
                case 12000:
                    getMapInfo(obj);
                    break;
                default:
                    IncClass.getResult(obj);
                    break;
            }
        }
        catch (Exception error)
        {
            Debug.Log(error.StackTrace);
            BuglyAgent.ReportException(error, name);
        }
    }

    /// <summary>
    /// 获得地图数据
    /// </summary>
    /// <param name="obj"></param>
    private void getMapInfo(object obj)
    {
        // For each area in the reply, the league icon is shown only when guild_icon_id is above 0,
        // a price item is added showing pro followed by "%", and for an uncleared area every line
        // touching its gates gets the LockLineImg sprite.
        recv_get_planet_area_list info = (recv_get_planet_area_list)obj;
        GameObject areaPriceImg = LoadRes.loadRes("ItemChooseRoadWinMoneyIconList");
        areaVos = info.area_list;
        for (int i = 0; i < info.area_list.Count; i++)
        {
            proto_area_info areaVo = info.area_list[i];
            GameObject areaObj = movePanel.transform.Find("stellar" + areaVo.area_id).gameObject;
            UILabel nameLab = areaObj.transform.Find("nameLab").GetComponent<UILabel>();
            UISprite leagueIconImg = nameLab.transform.Find("leagueIconImg").GetComponent<UISprite>();
            leagueIconImg.spriteName = "league" + areaVo.guild_icon_id;
            leagueIconImg.gameObject.SetActive(areaVo.guild_icon_id > 0);

            
            // A new price item is added each time a reply is handled.
            GameObject areaPriceObj = NGUITools.AddChild(areaObj.gameObject, areaPriceImg).gameObject;
            UILabel areaPriceLab = areaPriceObj.transform.Find("gameMoneyNumLab").GetComponent<UILabel>();
            areaPriceLab.text = areaVo.pro + "%";
            if (areaVo.star_info.is_no_pass)//未通关
            {
                List<planet_config> list1 = planet_config.GetList(false).FindAll(n => n.Map_Area_Id == areaVo.area_id && n.Map_Sort_Id == 10);
                for (int j = 0; j < list1.Count; j++)
                {
                    planet_config planetConfig1 = list1[j];
                    string[] roadArr = planetConfig1.To_Planet_Arr.Split(',');
                    for (int k = 0; k < roadArr.Length; k++)
                    {
                        int toPlanetId = int.Parse(roadArr[k]);

                        planet_config toPlanetConfig1 = planet_config.GetObj(toPlanetId);

                        Transform line = null;
                        line = movePanel.transform.Find(planetConfig1.Map_Area_Id + "_" + toPlanetConfig1.Map_Area_Id);
                        if (line == null)
                        {
                            line = movePanel.transform.Find(toPlanetConfig1.Map_Area_Id + "_" + planetConfig1.Map_Area_Id);
                        }

                        if (line != null)
                        {
                            UISprite sprite = line.GetComponent<UISprite>();
                            sprite.spriteName = "LockLineImg";
                        }
                    }
                }
            }
        }
    }



    #region 界面基本功能

    /// <summary>
    /// 单击关闭窗口，返回主界面
    /// </summary>
    /// <param name="go"></param>
    void clickCloseWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        closeWin();
    }

    /// <summary>
    /// Destroying the window triggers OnDestroy, which clears Instance and Common.NowWin. SysWin is
    /// shown again right away.
    /// </summary>
    private void closeWin()
    {
        Destroy(gameObject);
        SysWin.Instance.gameObject.SetActive(true);
    }
    #endregion

    private void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}

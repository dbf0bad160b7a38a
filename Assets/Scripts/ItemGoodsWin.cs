/*
 * A popup that shows an item's details with up to three buttons naming where the item can be
 * obtained, then jumps to the chosen source. A caller passes the item to show, which fills the
 * labels and stores each source's type and guild id in an ItemData on its button. When a button is
 * clicked, gotoGet reads that ItemData back. It records the target window in Common.autoOpenWin,
 * with tab settings in other Common fields. If the target is already open it only closes this
 * popup; otherwise it closes other windows and opens the target, through the city or map views
 * where needed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ItemGoodsWin : MonoBehaviour
{
    UILabel goodsName;
    UILabel goodsInfo;
    UILabel goodsNum;
    UISprite goodsImg;
    UISprite goodsBg;
    UIButton goodsPlaceBt1;
    UIButton goodsPlaceBt2;
    UIButton goodsPlaceBt3;
    UILabel goodsPlace1;
    UILabel goodsPlace2;
    UILabel goodsPlace3;
    ItemGoods itemGoods;
    public static ItemGoodsWin Instance;
    void Awake()
    {
        Instance = this;
        // GetComponentInParent looks at the found child itself before its parents, so these get
        // the widget on the named child when it has one.
        goodsName = transform.Find("goodsName").GetComponentInParent<UILabel>();
        goodsInfo = transform.Find("goodsInfo").GetComponentInParent<UILabel>();
        goodsNum = transform.Find("goodsNum").GetComponentInParent<UILabel>();
        goodsImg = transform.Find("goodsImg").GetComponentInParent<UISprite>();
        goodsBg = transform.Find("goodsBg").GetComponent<UISprite>();
        goodsPlaceBt1 = transform.Find("goodsPlaceBt1").GetComponent<UIButton>();
        goodsPlaceBt2 = transform.Find("goodsPlaceBt2").GetComponent<UIButton>();
        goodsPlaceBt3 = transform.Find("goodsPlaceBt3").GetComponent<UIButton>();
        goodsPlace1 = goodsPlaceBt1.transform.Find("goodsPlace").GetComponent<UILabel>();
        goodsPlace2 = goodsPlaceBt2.transform.Find("goodsPlace").GetComponent<UILabel>();
        goodsPlace3 = goodsPlaceBt3.transform.Find("goodsPlace").GetComponent<UILabel>();

    }

    void Start()
    {
        // Clicking the background box acts the same as the close button.
        UIEventListener.Get(transform.Find("clickBox").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;

        // The three source buttons share one handler, and gotoGet tells them apart by the ItemData
        // that show attaches.
        UIEventListener.Get(goodsPlaceBt1.gameObject).onClick = gotoGet;
        UIEventListener.Get(goodsPlaceBt2.gameObject).onClick = gotoGet;
        UIEventListener.Get(goodsPlaceBt3.gameObject).onClick = gotoGet;
    }

    /// <summary>
    /// Fills the item details and up to three sources, first from guild drop entries, then from the
    /// item's fixed way list.
    /// </summary>
    public void show(ItemGoods __item)
    {
        // Kept so that gotoGet can read the item's sort and goods ids for the type-10 map jump.
        itemGoods = __item;
        // All three buttons start hidden, and only buttons that receive an entry below are shown
        // again. A repeated show call with fewer sources therefore leaves no old buttons visible.
        goodsPlaceBt1.gameObject.SetActive(false);
        goodsPlaceBt2.gameObject.SetActive(false);
        goodsPlaceBt3.gameObject.SetActive(false);
        goodsName.text = __item.goodsVo._name;
        goodsInfo.text = __item.goodsVo._info;
        goodsImg.spriteName = __item.goodsVo._icon;
        goodsBg.spriteName = __item.goodsVo._goodsBg;
        int num = itemGoods.goodsVo._nowNum;
        string way = itemGoods.goodsVo._way;
        // Items of sort 11 hide the count label.
        goodsNum.gameObject.SetActive(__item.goodsVo._goodsSortId != 11);
        goodsNum.text = num.ToString();

        // Takes at most three matching drop entries, one per source button.
        List<guild_drop_config> _guildDropList = guild_drop_config.GetList(false).FindAll(n => n.GoodsSortId == __item.goodsVo._goodsSortId && n.GoodsId == __item.goodsVo._goodsId).Take(3).ToList();

        List<string> tempList = new List<string>();
        for (int i = 0; i < _guildDropList.Count; i++)
        {
            guild_drop_config guildDropVo = _guildDropList[i];
            // Every drop entry's GuildId is expected to resolve here, because c is used directly.
            guild_config c = guild_config.GetObj(guildDropVo.GuildId);
            // Guilds with FindWayType 0 are left out of the source list.
            if (c.FindWayType > 0)
            {
                string name = c.Name;
                int type = c.FindWayType;
                // Each entry is "name,type,guildId"; fixed ways use guild id 0.
                tempList.Add(name + "," + type + "," + guildDropVo.GuildId);
            }
        }
        List<string> fixWayList = new List<string>();
        // A null or empty _way adds no fixed entries.
        if (!string.IsNullOrEmpty(__item.goodsVo._way))
        {
            // _way is "textId,type" pairs joined by '|'; the text id is turned into the display
            // name.
            string[] _strList = __item.goodsVo._way.Split('|');
            for (int i = 0; i < _strList.Length; i++)
            {
                // Each pair needs two integer parts, because int.Parse throws on anything else.
                // For example, "12,5" becomes the text for id 12 with type 5 and guild id 0.
                string[] _temp = _strList[i].Split(new char[] { ',' });
                string name = IncClass.Inter(int.Parse(_temp[0]));
                int type = int.Parse(_temp[1]);
                fixWayList.Add(name + "," + type + ",0");
            }
        }
        // With no drop sources the fixed list is used whole; otherwise it only fills free slots up
        // to three.
        if (tempList.Count == 0)
        {
            tempList = fixWayList;
        }
        else
        {
            // free is computed once, before the loop. With two drop sources, free = 1, so only
            // fixWayList[0] is added, giving three entries.
            for (int i = 0, free = 3 - tempList.Count; i < fixWayList.Count && i < free; ++i)
            {
                tempList.Add(fixWayList[i]);
            }
        }
        // Any entry past the second goes to the third button.
        for (int i = 0; i < tempList.Count; i++)
        {
            // Display names must not contain a comma, because each entry is split on ',' and read
            // by position.
            string[] _strArr = tempList[i].Split(',');
            string name = _strArr[0];
            int id = int.Parse(_strArr[1]);
            int leagueId = int.Parse(_strArr[2]);

            UIButton goodsPlaceBt = null;
            UILabel goodsPlace = null;
            if (i == 0)
            {
                goodsPlaceBt = goodsPlaceBt1;
                goodsPlace = goodsPlace1;
            }
            else if (i == 1)
            {
                goodsPlaceBt = goodsPlaceBt2;
                goodsPlace = goodsPlace2;
            }
            else
            {
                goodsPlaceBt = goodsPlaceBt3;
                goodsPlace = goodsPlace3;
            }
            goodsPlaceBt.gameObject.SetActive(true);

            // BoxWin being open also disables the buttons.
            if (BattleReportWin.Instance || BoxWin.Instance) //战报界面里的物品获取按钮失效
            {
                goodsPlaceBt.isEnabled = false;
            }
            else
            {
                goodsPlaceBt.isEnabled = true;
            }

            // Reuses the button's ItemData if present, so GetComponent in gotoGet reads the current
            // values.
            ItemData placeData = goodsPlaceBt.gameObject.GetComponent<ItemData>();
            if (placeData == null)
            {
                placeData = goodsPlaceBt.gameObject.AddComponent<ItemData>();
            }
            goodsPlace.text = name;
            placeData.id = id;             //传送类型
            placeData.leagueId = leagueId; //联盟ID
        }
    }

    /// <summary>
    /// Turns the source type into a target window, closes this one and opens the target, moving to
    /// city or map first where needed.
    /// </summary>
    void gotoGet(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // id holds the source type that selects the switch case, and leagueId holds the guild id,
        // which is 0 for fixed ways.
        ItemData itemData = go.GetComponent<ItemData>();
        int index = itemData.id;

        {
            // A case that returns because a function is locked leaves this popup open. A type with
            // no case leaves Common.autoOpenWin as it already was.
            switch (index)
            {
                // Types 1 to 4 open the raid window at that tab, only once function 2 is unlocked.
                case 1:
                    {
                        if (!IncClass.tipUnlockFun(2))
                        {
                            return;
                        }

                        Common.raidIndex = 1;
                        Common.autoOpenWin = "RaidWin";
                    }
                    break;
                case 2:
                    {
                        if (!IncClass.tipUnlockFun(2))
                        {
                            return;
                        }

                        Common.raidIndex = 2;
                        Common.autoOpenWin = "RaidWin";
                    }
                    break;
                case 3:
                    {
                        if (!IncClass.tipUnlockFun(2))
                        {
                            return;
                        }

                        Common.raidIndex = 3;
                        Common.autoOpenWin = "RaidWin";
                    }
                    break;
                case 4:
                    {
                        if (!IncClass.tipUnlockFun(2))
                        {
                            return;
                        }

                        Common.raidIndex = 4;
                        Common.autoOpenWin = "RaidWin";
                    }
                    break;
                case 5:
                    {
                        // Types 5 to 7 store shop tab 1, 2 or 3 in Common.shopType before the shop
                        // window is requested.
                        Common.shopType = 1;
                        Common.autoOpenWin = "ShopWin";
                    }
                    break;
                case 6:
                    {
                        Common.shopType = 2;
                        Common.autoOpenWin = "ShopWin";
                    }
                    break;
                case 7:
                    {
                        Common.shopType = 3;
                        Common.autoOpenWin = "ShopWin";
                    }
                    break;
                case 8:
                    {
                        // Type 8 requires function 9. Types 9, 11, 13 and 14 set their window with
                        // no unlock check.
                        if (!IncClass.tipUnlockFun(9))
                        {
                            return;
                        }

                        Common.autoOpenWin = "MarchWin";
                    }
                    break;
                case 9:
                    {
                        Common.autoOpenWin = "BoxWin";
                    }
                    break;

                // Type 10 moves to a map tile held by the source guild if one is known; otherwise
                // it asks the server for the guild's coordinates.
                case 10://跳转地图未占领战功地
                    {
                        if (!IncClass.tipUnlockFun(10))
                        {
                            return;
                        }

                        // Finds the drop entry for this item and the clicked guild. If no entry
                        // matches, or no map data is loaded, the server is asked for the guild's
                        // coordinates instead.
                        guild_drop_config dropConfig = guild_drop_config.GetList(false).Find(n => n.GoodsSortId == itemGoods.goodsVo._goodsSortId && n.GoodsId == itemGoods.goodsVo._goodsId && n.GuildId == itemData.leagueId);
                        if (Common.mapDataVo != null && dropConfig != null)
                        {
                            // Searches the loaded map tiles for one owned by the source guild so
                            // that the jump can happen at once.
                            proto_map_info map = Common.mapDataVo.map_list.Find(n => n.user_guild_id == dropConfig.GuildId);
                            if (map != null)
                            {
                                IncClass.gotoMoveToMap(Common.mapDataVo.map_area_id, (int)map.sort_id, map.id);
                            }
                            else
                            {
                                send_get_goods_x_y data = new send_get_goods_x_y();
                                data.guild_id = (int)itemData.leagueId;
                                // Message 20092 carries only the guild id, and this method does
                                // not wait for a reply.
                                Net.send((ushort)20092, data);
                            }
                        }
                        else
                        {
                            send_get_goods_x_y data = new send_get_goods_x_y();
                            data.guild_id = (int)itemData.leagueId;
                            Net.send((ushort)20092, data);
                        }

                        // All windows close, and then this popup, whether the move has started yet
                        // or only the request was sent.
                        IncClass.closeAllWin();
                        closeWin();
                    }
                    // Returns here because the map jump is already handled and the window closed.
                    return;
                case 11:
                    {
                        Common.autoOpenWin = "SpecialShopWin";
                    }
                    break;
                case 12:
                    {
                        // The league window type is chosen from the player's league membership
                        // before the window opens.
                        if (Common.userVo.league_id > 0)
                        {
                            Common.leagueWinType = 1; //联盟
                        }
                        else
                        {
                            Common.leagueWinType = 0; //无联盟
                        }

                        Common.autoOpenWin = "LeagueWin";
                    }
                    break;
                case 13:
                    {
                        Common.autoOpenWin = "StrengthenWin";
                    }
                    break;
                case 14:
                    {
                        Common.autoOpenWin = "ActiveCenterWin";
                    }
                    break;
            }
        }

        //同一个界面 先关窗
        if (Common.autoOpenWin == "StrengthenWin" && StrengthenWin.Instance)
        {
            // The target window is already showing, so the pending request is cleared and only
            // this popup closes.
            Common.autoOpenWin = string.Empty;
            closeWin();
            return;
        }
        if (Common.autoOpenWin == "SpecialShopWin" && SpecialShopWin.Instance)
        {
            Common.autoOpenWin = string.Empty;
            closeWin();
            return;
        }
        if (Common.autoOpenWin == "RaidWin" && RaidWin.Instance)
        {
            Common.autoOpenWin = string.Empty;
            closeWin();
            return;
        }

        if (Common.autoOpenWin == "NearMapWin" && NearMapWin.Instance)
        {
            Common.autoOpenWin = string.Empty;
            closeWin();
            return;
        }
        if (Common.autoOpenWin == "MarchWin" && MarchWin.Instance)
        {
            Common.autoOpenWin = string.Empty;
            closeWin();
            return;
        }
        if (Common.autoOpenWin == "ShopWin" && ShopWin.Instance)
        {
            Common.autoOpenWin = string.Empty;
            closeWin();
            return;
        }
        if (Common.autoOpenWin == "BoxWin" && BoxWin.Instance)
        {
            Common.autoOpenWin = string.Empty;
            closeWin();
            return;
        }

        // Closes other windows before the jump.
        IncClass.closeSomeWin();

        if (Common.autoOpenWin == "NearMapWin") //去联盟
        {
            if (Map.Instance == null || Map.Instance.isActiveAndEnabled == false)
            {
                // When the map view is not active, the move goes through goMap, but only if
                // function 10 is unlocked. Otherwise the request is dropped and this popup stays
                // open.
                if (IncClass.tipUnlockFun(10))
                {
                    SysWin.Instance.goMap(null);
                }
                else
                {
                    Common.autoOpenWin = string.Empty;
                    return;
                }
            }
            else
            {
                IncClass.autoOpenWin();
            }
        }
        else if (Common.autoOpenWin == "RaidWin" || Common.autoOpenWin == "MarchWin" || Common.autoOpenWin == "SpecialShopWin")
        {
            // Raid, march and special shop are reached from the city. When the city view is not
            // active, goCity is called with Common.autoOpenWin still set; otherwise the target
            // opens now.
            if (CityWin.Instance == null || CityWin.Instance.isActiveAndEnabled == false)
            {
                SysWin.Instance.goCity(SysWin.Instance.cityBt.gameObject);
            }
            else
            {
                IncClass.autoOpenWin();
            }
        }
        else
        {
            // Shop, box, league, strengthen and activity targets open directly through
            // IncClass.autoOpenWin.
            IncClass.autoOpenWin();
        }

        // This popup closes after every jump that gets this far.
        closeWin();
    }

    void clickCloseWin(GameObject obj)
    {
        closeWin();
    }

    /// <summary>
    /// Guards against a second destroy when close is called twice.
    /// </summary>
    public void closeWin()
    {
		if(Instance != null)
		{
        	Destroy(Instance.gameObject);
        	Instance = null;
		}
    }

    void OnDestroy()
    {
        // Clears Instance even when the object is destroyed by something other than closeWin, so a
        // stale reference is not left behind.
        Instance = null;
    }
}

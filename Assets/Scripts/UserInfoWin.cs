/*
 * Shows details of a selected map object and lets the player spy on it or attack it. Start takes
 * the target from dataVo, or from Common.nowMapItem when dataVo is null, sets which panels and
 * buttons are visible from its sort_id, then sends MAP_UI_PROBE_MAP_INFO. The server reply comes
 * back through requestData to getUserInfo, which fills the labels, the booty grid and the nearby
 * list, and sets _spyTime. spyTimer then counts that value down once per second. A spy request
 * whose reply asks for money opens a confirmation, and confirming sends the probe again with
 * is_money set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UserInfoWin : BaseUI
{
    const ushort MAP_UI_PROBE = 12801;
    const ushort MAP_UI_PROBE_MAP_INFO = 12802;

    UILabel userTitle;
    UILabel userLeagueName;
    UILabel useTime;
    UILabel userLv;
    UILabel userName;
    UILabel spyTime;
    UITexture userImg;
    UIPanel userBox,mineBox,monsterBox;
    UIButton spyBt,atkBt,atkBt2;
    GameObject starGateTip;

    public UIGrid userNearList;
    UILabel battleSafeTip,battlePoint;
    GameObject myInfoBox;
    /// <summary>
    /// Seconds left on the spy countdown. getUserInfo sets it and spyTimer lowers it by one each
    /// tick.
    /// </summary>
    int _spyTime;

    /// <summary>
    /// Target whose details are shown. It can be set before Start runs; otherwise Start copies it
    /// from Common.nowMapItem, and if both are null the window stays blank.
    /// </summary>
    public proto_map_info dataVo;
    public static UserInfoWin Instance;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        userTitle = transform.Find("userTitle").GetComponent<UILabel>();
        userLeagueName = transform.Find("userLeagueName").GetComponent<UILabel>();
        useTime = transform.Find("useTime").GetComponent<UILabel>();
        userBox = transform.Find("userBox").GetComponent<UIPanel>();
        mineBox = transform.Find("mineBox").GetComponent<UIPanel>();
        monsterBox = transform.Find("monsterBox").GetComponent<UIPanel>();
        userLv = transform.Find("userLv").GetComponent<UILabel>();
        userName = transform.Find("userName").GetComponent<UILabel>();
        userImg = transform.Find("userImg").GetComponent<UITexture>();
        spyBt = transform.Find("spyBt").GetComponent<UIButton>();
        spyTime = spyBt.transform.Find("spyTime").GetComponent<UILabel>();
        atkBt = transform.Find("atkBt").GetComponent<UIButton>();
        atkBt2 = transform.Find("atkBt2").GetComponent<UIButton>();
        userNearList = transform.Find("userNearGridBox/userNearList").GetComponent<UIGrid>();
        battleSafeTip = transform.Find("battleSafeTip").GetComponent<UILabel>();
        battlePoint = transform.Find("battlePoint").GetComponent<UILabel>();
        starGateTip = transform.Find("starGateTip").gameObject;
        myInfoBox = transform.Find("myInfoBox").gameObject;
    }

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(battleSafeTip.transform.Find("strongerBt").gameObject).onClick = openStrongerWin;
        UIEventListener.Get(spyBt.gameObject).onClick = sendDetect;
		UIEventListener.Get(atkBt.gameObject).onClick = sendCheckAttack;
        UIEventListener.Get(atkBt2.gameObject).onClick = sendCheckAttack;
        
		
		battleSafeTip.gameObject.SetActive(false);
		userBox.gameObject.SetActive(false);
		mineBox.gameObject.SetActive(false);
		monsterBox.gameObject.SetActive(false);
		myInfoBox.gameObject.SetActive(false);
        
		// All panels were hidden just above, so a missing target leaves the window empty and sends
		// no request.
		if (dataVo == null && Common.nowMapItem != null)
			dataVo = Common.nowMapItem.dataVo;
        
		if (dataVo == null)
			return;

        atkBt2.gameObject.SetActive(false);

        // The spy button appears only when sort_id is 1 and the object is not the player's own.
        spyBt.gameObject.SetActive(dataVo.sort_id == 1 && dataVo.user_id != Common.userVo.user_id);
        if (dataVo.sort_id == 1 || dataVo.sort_id == 7|| dataVo.sort_id == 9|| dataVo.sort_id == 8 || dataVo.sort_id == 10)
            userBox.gameObject.SetActive(true);
        
		// Attack is offered against anyone other than the player, when the player has no league
		// (0) or belongs to a different league from the target.
		atkBt.gameObject.SetActive(dataVo.user_id != Common.userId && (Common.userVo.league_id != dataVo.user_guild_id || Common.userVo.league_id == 0));
        monsterBox.gameObject.SetActive(dataVo.sort_id == 2);
		
		mineBox.gameObject.SetActive(dataVo.sort_id == 4 || dataVo.sort_id == 5);
        
        
        if (dataVo.sort_id == 14 ||dataVo.sort_id == 12 ||dataVo.sort_id == 13)
        {
            monsterBox.gameObject.SetActive(true);
        }
        
        starGateTip.gameObject.SetActive(dataVo.sort_id == 10);
        
        // For sort_id 8 and 10 this replaces the rule above: atkBt only against another league and
        // atkBt2 only for the player's own league, both only when the player is in a league. The
        // 20/21 check after it hides both buttons, so the order of these blocks matters.
        if (dataVo.sort_id == 8 || dataVo.sort_id == 10)
        {
            atkBt.gameObject.SetActive(dataVo.user_guild_id != Common.userVo.league_id && Common.userVo.league_id > 0);
            atkBt2.gameObject.SetActive(dataVo.user_guild_id == Common.userVo.league_id && Common.userVo.league_id > 0);
        }

        if (dataVo.sort_id == 20 || dataVo.sort_id == 21)
        {
            atkBt.gameObject.SetActive(false);
            atkBt2.gameObject.SetActive(false);
        }

		send_map_ui_probe_map_info _dataVo = new send_map_ui_probe_map_info();
		_dataVo.id = dataVo.id;
        _dataVo.map_sort_id = dataVo.sort_id;
		Net.send(MAP_UI_PROBE_MAP_INFO, _dataVo);
		// Ticks once per second, starting now. Until the reply arrives _spyTime is 0, so the label
		// is hidden.
		InvokeRepeating("spyTimer", 0, 1);
	}

	void openStrongerWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		Main.Instance.OpenWindow("StrongerWin");
		closeWin();
	}

	/// <summary>
	/// Shows the current value and then lowers it. Starting from 2: shows 2 → 1, label visible;
	/// shows 1 → 0, label hidden. After that it shows 0 and is reset from -1 to 0 on each later
	/// tick.
	/// </summary>
	void spyTimer()
	{
		if (_spyTime < 0)
			_spyTime = 0;
		spyTime.text = IncClass.secondToTime(_spyTime--);
		spyTime.gameObject.SetActive(_spyTime > 0);
	}

	/// <summary>
	/// 发起攻击
	/// </summary>
	/// <param name="go"></param>
    public void sendCheckAttack(GameObject go)
    {
		SoundAction.PlayUISound("buttonAll");
		// A target in state 6 opens MineWin instead of a battle. The window closes in both cases.
		if (dataVo.state == 6)
		{
			Main.Instance.OpenWindow("MineWin");
		}
		else
		{
			// These static fields are how WarWin learns the target, so they must be set before
			// OpenWindow. Map coordinates are divided by 200, the same scale used for the distance
			// in getUserInfo.
			Common.battleType = 1;
			Common.battleId = dataVo.battle_id;
			Common.battleMapId = dataVo.id;
			Common.battleMapSortId = dataVo.sort_id;
			Common.battleMapX = dataVo.x / 200;
			Common.battleMapY = dataVo.y / 200;
			Common.battleTUserName = dataVo.name;
			Common.battleTUserId = dataVo.user_id;
			Common.battleTLeagueId = dataVo.user_guild_id;
			Common.battleAreaId = dataVo.map_area_id;
			Main.Instance.OpenWindow("WarWin");
		}

		closeWin();
	}

	//侦查
	void sendDetect(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
        
        send_map_ui_probe _dataVo = new send_map_ui_probe();
        _dataVo.id = dataVo.id;
        _dataVo.is_money = false;
        _dataVo.map_sort_id = dataVo.sort_id;
        Net.send(MAP_UI_PROBE, _dataVo);
    }


    /// <summary>
    /// Decodes a server message by its head id and sends it to the matching handler. Unknown heads
    /// go to IncClass.getResult. Exceptions thrown by the handlers are logged and reported instead
    /// of being passed on.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort h = e.HeadData;
        object _obj = Net.recv(h, e._data);

        try
        {
            switch (h)
            {
                case MAP_UI_PROBE://侦查返回
                    useDetect(_obj);
                    break;
				case MAP_UI_PROBE_MAP_INFO:
					getUserInfo(_obj);
					break;
                default:
                    IncClass.getResult(_obj);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex, name);
        }
    }


    /// <summary>
    /// Asks for confirmation only when the result passes getBackResult and need_money is positive.
    /// The amount goes into the format text 449, and confirming calls useDetectUseMoney.
    /// </summary>
    void useDetect(object obj)
    {
        recv_map_ui_probe _dataVo = (recv_map_ui_probe)obj;

        if (IncClass.getBackResult(_dataVo.result))
        {
            if (_dataVo.need_money > 0)
                IncClass.confirmWin(string.Format(IncClass.Inter(449), _dataVo.need_money), useDetectUseMoney, null);
        }
    }



    /// <summary>
    /// Sends the same probe as sendDetect, but with is_money true.
    /// </summary>
    void useDetectUseMoney(object __arg)
    {
        send_map_ui_probe _dataVo = new send_map_ui_probe();
        _dataVo.id = dataVo.id;
        _dataVo.is_money = true;
        _dataVo.map_sort_id = dataVo.sort_id; 
        Net.send(MAP_UI_PROBE, _dataVo);
    }


    void getUserInfo(object obj)
    {
        GameObject go = LoadRes.loadRes("ItemUserNearList");
		recv_map_ui_probe_map_info _dataVo = (recv_map_ui_probe_map_info)obj;
		long _userId = _dataVo.id;
        int sortId = _dataVo.map_sort_id;

        // A positive id in the reply makes the nearby map window remove that item, and nothing on
        // this window is filled in.
        if (_userId > 0)
        {
            if (NearMapWin.Instance)
                NearMapWin.Instance.deleteMapItem(_userId, sortId);
            return;
        }

		bool _isDanger = _dataVo.is_danger;
		int _nowNum = _dataVo.now_num;
		int _fire_power = _dataVo.fire_power;

        battlePoint.text = _fire_power.ToString();
		int _spy_lv = _dataVo.spy_lv;
        _spyTime = _dataVo.spy_time;

        // Level 99 is compared below with spyLevel.no and spyLevel.min. A level that matches
        // neither shows the full numbers, as for the player's own object and for every sort_id
        // other than 1.
        if (dataVo.user_id == Common.userId  || dataVo.sort_id != 1)
            _spy_lv = 99;
        if (_isDanger && dataVo.sort_id != 1 && dataVo.sort_id != 20)
        {
            battleSafeTip.gameObject.SetActive(true);
        }
        else
        {
            battleSafeTip.gameObject.SetActive(false);
        }

		UISprite goodsImg = mineBox.transform.Find("goodsImg").GetComponent<UISprite>();
		UILabel goodsNum = mineBox.transform.Find("goodsNum").GetComponent<UILabel>();
		string _imgName = string.Empty;
		// Chooses the mine icon: 5 gives particleIcon, 4 gives metalIcon, any other sort_id an
		// empty sprite name.
		switch (dataVo.sort_id)
		{
			case 5:
				_imgName = "particleIcon";
				break;
			case 4:
				_imgName = "metalIcon";
				break;
		}
		
		goodsImg.spriteName = _imgName;
		goodsNum.text = _nowNum.ToString();

		int gameMoneyNum = 0;
		int metalNum = 0;
		int particleNum = 0;
        int goldNum = 0;
        List<proto_goods_info> _dataList = _dataVo.goods_list;

        // For sort_id 7 or 9 with more than three goods, the booty panel is shown in place of the
        // user panel.
        if (dataVo.sort_id == 7 || dataVo.sort_id == 9)
        {
            if(_dataList.Count > 3)
            {
                userBox.gameObject.SetActive(false);
                monsterBox.gameObject.SetActive(true);
            }
        }

		if (_dataList != null)
		{
			UIGrid monsterBootyList = monsterBox.transform.Find("monsterBootyListBox/monsterBootyGridBox/monsterBootyList").GetComponent<UIGrid>();


			// DestroyImmediate removes each child at once, which lets childCount reach zero. With
			// Destroy the child would stay until the end of the frame and this loop would not end.
			while (monsterBootyList.transform.childCount > 0)
            {
                DestroyImmediate(monsterBootyList.transform.GetChild(0).gameObject);
            }
            // Orders the goods by ascending rank, so the booty icons appear in rank order.
            _dataList = _dataList.OrderBy(n => n.rank).ToList();


            for (int i1 = 0; i1 < _dataList.Count; i1++)
			{
				proto_goods_info _dataInfo = _dataList[i1];
				int _goodsId = _dataInfo.goods_sort_id;
                int _goodsNum= _dataInfo.num;
                // The four currency sorts are only stored in counters; if one appears twice, the
                // last num wins. Every other goods sort becomes an icon scaled to 0.9, with its
                // number hidden.
                switch (_goodsId)
				{
					case GoodsSort.GameMoney:
						gameMoneyNum = _goodsNum;
						break;
					case GoodsSort.Metal:
						metalNum = _goodsNum;
						break;
					case GoodsSort.Particle:
						particleNum = _goodsNum;
						break;
                    case GoodsSort.LeagueGameMoney:
                        goldNum = _goodsNum;
                        break;
                    default:
						ItemGoods itemGoods = NGUITools.AddChild(monsterBootyList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
						itemGoods.initData(_dataInfo);
						itemGoods.hideNum();
						UIDragScrollView uiDrag = itemGoods.gameObject.AddComponent<UIDragScrollView>();
						itemGoods.transform.localScale = new Vector3(.9f, .9f, 1);
						break;
				}
			}
			monsterBootyList.repositionNow = true;
		}

		//玩家详细信息
		myInfoBox.gameObject.SetActive(dataVo.sort_id == 1);
		UILabel atkNum = myInfoBox.transform.Find("atkNum").GetComponent<UILabel>();
		UILabel hpNum = myInfoBox.transform.Find("hpNum").GetComponent<UILabel>();
		UILabel rangeNum = myInfoBox.transform.Find("rangeNum").GetComponent<UILabel>();

        // Entries of text 482 split on '|': entry 0 is the placeholder for hidden values, and
        // entries 1 to 3 are the rough amount bands used at level min.
        string[] attribNum = IncClass.Inter(482).Split('|');
        UILabel gameMoney = userBox.transform.Find("userGameMoney").GetComponent<UILabel>();
        UILabel metal = userBox.transform.Find("userMetal").GetComponent<UILabel>();
        UILabel gold = userBox.transform.Find("userParticle").GetComponent<UILabel>();
        UILabel leagueMoney = userBox.transform.Find("leagueMoney").GetComponent<UILabel>();

        leagueMoney.text = goldNum.ToString();

        // For sort_id 10 only the league money label is shown, and the three resource labels are
        // hidden.
        gameMoney.gameObject.SetActive(dataVo.sort_id != 10);
        metal.gameObject.SetActive(dataVo.sort_id != 10);
        gold.gameObject.SetActive(dataVo.sort_id != 10);
        leagueMoney.gameObject.SetActive(dataVo.sort_id == 10);
        if (_spy_lv == (int)spyLevel.no)
		{
			//等级0情报
			atkNum.text = attribNum[0];
			hpNum.text = attribNum[0];
            rangeNum.text = attribNum[0];

            battlePoint.text = attribNum[0];

            gameMoney.text = attribNum[0];
			metal.text = attribNum[0];
			gold.text = attribNum[0];
		}
		else if(_spy_lv == (int)spyLevel.min)
		{
			//等级1情报
			atkNum.text = attribNum[0];
			hpNum.text = attribNum[0];
            rangeNum.text = attribNum[0];

            battlePoint.text = attribNum[0];

            // Bands for each resource: up to 5000 uses entry 1, above 5000 up to 20000 entry 2,
            // above 20000 entry 3. For example, 12000 metal shows entry 2.
            if (gameMoneyNum <= 5000f)
				gameMoney.text = attribNum[1];
			else if(gameMoneyNum > 5000f && gameMoneyNum <= 20000f)
				gameMoney.text = attribNum[2];
			else if (gameMoneyNum > 20000f)
				gameMoney.text = attribNum[3];

			if (metalNum <= 5000f)
				metal.text = attribNum[1];
			else if (metalNum > 5000f && metalNum <= 20000f)
				metal.text = attribNum[2];
			else if (metalNum > 20000f)
				metal.text = attribNum[3];

			if (particleNum <= 5000f)
				gold.text = attribNum[1];
			else if (particleNum > 5000f && particleNum <= 20000f)
				gold.text = attribNum[2];
			else if (particleNum > 20000f)
				gold.text = attribNum[3];

		}
		else
		{
			//等级2,3情报
			atkNum.text = _dataVo.atk + "/s";
			hpNum.text = _dataVo.hp.ToString();
			rangeNum.text = _dataVo.range.ToString();

			gameMoney.text = gameMoneyNum.ToString();
			metal.text = metalNum.ToString();
			gold.text = particleNum.ToString();

            battlePoint.text = _dataVo.fire_power.ToString();
        }

		userLeagueName.text = dataVo.guild_name;
		spyTime.text = IncClass.secondToTime(_spyTime);
		userTitle.text = IncClass.GetMapSortName(dataVo.sort_id);
		if (dataVo.sort_id == 7)
		{
			// sort_id 7 always uses the fixed texture shipTeam3_1. Every other sort loads the
			// texture named in dataVo.pic.
			userImg.mainTexture = (Texture2D)Resources.Load("shipTeam3_1");
		}
		else
			userImg.mainTexture = (Texture2D)Resources.Load(dataVo.pic);

		int ow = userImg.width;
		int oh = userImg.height;

		float xs = 1f;
		float ys = 1f;
		float lastSize = 1f;

		if (ow > 100)
		{
			xs = (100f / ow);
		}
		if (oh > 100)
		{
			ys = (100f / oh);
		}

		// Uses the smaller factor, so the image fits in 100×100 and keeps its aspect ratio. For
		// example, 200×150 gives xs 0.5 and ys 0.667, so 0.5 is used and the result is 100×75.
		// Sizes up to 100 are never enlarged.
		lastSize = xs > ys ? ys : xs;
		
		userImg.width = (int)(ow * lastSize);
		userImg.height = (int)(oh * lastSize); 

        userName.text = dataVo.user_name;
        userLv.text = "Lv." + dataVo.lv;
		userLv.gameObject.SetActive(dataVo.sort_id == 1);
		// Both positions are scaled by 1/200 before the distance is taken, and the result is
		// truncated to an int. It is shown only when both are in the same map area; otherwise the
		// label shows "-".
		int dis = (int)Vector2.Distance(new Vector2((float)(Common.userVo.my_x / 200), (float)(Common.userVo.my_y / 200)), new Vector2((float)(dataVo.x / 200), (float)(dataVo.y / 200)));
		useTime.text = dataVo.map_area_id == Common.userVo.my_area_id ? dis.ToString() : "-";
        

		while (userNearList.transform.childCount > 0)//清空玩家列表
		{
			DestroyImmediate(userNearList.transform.GetChild(0).gameObject);
		}

        // A guild object of sort 8 or 10 lists one row per user. Any other object lists the heroes
        // of the first user only, and nothing when user_list is empty.
        if (dataVo.user_guild_id > 0 && (dataVo.sort_id == 8 || dataVo.sort_id == 10))
        {
            GameObject go1 = LoadRes.loadRes("ItemUserInfoWinUserList");
            for (int i1 = 0; i1 < _dataVo.user_list.Count; i1++)
            {
                ItemUserInfoWinUserList itemUserNearList = NGUITools.AddChild(userNearList.gameObject, go1).AddComponent<ItemUserInfoWinUserList>();
                itemUserNearList.initData(_dataVo.user_list[i1]);
            }
        }
        else
        {
            if (_dataVo.user_list.Count > 0)
            {
                for (int i = 0; i < _dataVo.user_list[0].hero_list.Count; i++)
                {
                    proto_rig_info _info = _dataVo.user_list[0].hero_list[i];

                    ItemUserNearList itemUserNearList = NGUITools.AddChild(userNearList.gameObject, go).AddComponent<ItemUserNearList>();
                    // The spy level is set before initData is called on each row.
                    itemUserNearList._spyLv = _spy_lv;
                    itemUserNearList.initData(_info);
                }
            }

        }

        userNearList.repositionNow = true;
    }

    /// <summary>
    /// Clears the static Instance and Common.NowWin so that no stale reference to this window is
    /// left.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }

}

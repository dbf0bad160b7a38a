/*
 * Runs the expedition window. Start sends 13500, and requestData routes the reply to getMarchInfo.
 * getMarchInfo copies each listed town into the ItemMarchList on townBox1 to townBox12, decides
 * which towns are unlocked, scrolls to the town needing action, redraws the path segments and
 * works out whether the big box can be claimed. Clicking a town leads to showEnemyBox, whose
 * chosen item openWarWin later reads. Refreshing goes through a confirm dialog before 13501 is
 * sent. Claiming the big box sends 13505, and getPassGift handles the reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MarchWin : BaseUI
{
	private UIScrollView townPanel;//关卡视窗
	private UIPanel enemyBox;//敌军信息
	public ItemMarchHeroList itemMarchEnemyList1;
	public ItemMarchHeroList itemMarchEnemyList2;
	public ItemMarchHeroList itemMarchEnemyList3;
	public ItemMarchHeroList itemMarchEnemyList4;
	public ItemMarchHeroList itemMarchEnemyList5;
	private List<ItemMarchHeroList> heroVos = new List<ItemMarchHeroList>();

	private UILabel battleNum;//剩余刷新
	private UIButton refreshBt;//刷新次数
	private UILabel townNumTip;//还需完成多少城镇
	private UIButton bigBoxBt;
	private UIButton pickBt;
	private UIButton chooseAutoBt;//自动战斗选择

	private GameObject bigGiftBox;//宝箱领取框
	/// <summary>
	/// Refresh count from the last 13500 reply. A value of 0 makes refreshMarch show a tip instead
	/// of sending.
	/// </summary>
	private int _refreshNum = 0;
	/// <summary>
	/// Battle id from the server. While it is above 0, clicking an enemy offers goBattle instead of
	/// opening the enemy box.
	/// </summary>
	public long _battleId = 0;
	/// <summary>
	/// Big box state from is_big_box. When true, showRewardBigBox returns at once and bigBoxBt is
	/// disabled.
	/// </summary>
	private bool _isReceive = false;
	public static MarchWin Instance = null;
	private ItemMarchList nowMarchItem;
	/// <summary>
	/// True once the number of passed towns reaches total_num. It decides whether pickBt is
	/// enabled.
	/// </summary>
	private bool _isAllowGetBigBox = false;
	private List<proto_goods_info> rewardGoodsList;

	public override void Awake()
	{
		base.Awake();
		Instance = this;
		townPanel = transform.Find("cutBox/townPanel").GetComponent<UIScrollView>();
		battleNum = transform.Find("battleNum").GetComponent<UILabel>();
		refreshBt = transform.Find("refreshBt").GetComponent<UIButton>();
		townNumTip = transform.Find("townNumTip").GetComponent<UILabel>();
		bigBoxBt = transform.Find("bigBoxBt").GetComponent<UIButton>();
		enemyBox = transform.Find("enemyBox").GetComponent<UIPanel>();
		chooseAutoBt = enemyBox.transform.Find("chooseAutoBt").GetComponent<UIButton>();
		itemMarchEnemyList1 = enemyBox.transform.Find("itemMarchWinEnemyList1").gameObject.AddComponent<ItemMarchHeroList>();
		itemMarchEnemyList2 = enemyBox.transform.Find("itemMarchWinEnemyList2").gameObject.AddComponent<ItemMarchHeroList>();
		itemMarchEnemyList3 = enemyBox.transform.Find("itemMarchWinEnemyList3").gameObject.AddComponent<ItemMarchHeroList>();
		itemMarchEnemyList4 = enemyBox.transform.Find("itemMarchWinEnemyList4").gameObject.AddComponent<ItemMarchHeroList>();
		itemMarchEnemyList5 = enemyBox.transform.Find("itemMarchWinEnemyList5").gameObject.AddComponent<ItemMarchHeroList>();
		bigGiftBox = transform.Find("bigGiftBox").gameObject;
		pickBt = bigGiftBox.transform.Find("pickBt").GetComponent<UIButton>();
	}

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(enemyBox.transform.Find("warBt").gameObject).onClick = openWarWin;
		UIEventListener.Get(enemyBox.transform.Find("closeBt").gameObject).onClick = closeEnemyBox;
		UIEventListener.Get(refreshBt.gameObject).onClick = refreshMarch;
		UIEventListener.Get(bigBoxBt.gameObject).onClick = showRewardBigBox;
		UIEventListener.Get(pickBt.gameObject).onClick = getReward;
		UIEventListener.Get(bigGiftBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(bigGiftBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(chooseAutoBt.gameObject).onClick = chooseAutoBattle;
		// Attaches an ItemMarchList to each of townBox1 to townBox12. getMarchInfo and the path
		// loop later find these by name and expect the component to be there.
		for (int i = 1; i < 13; i++)
		{
			ItemMarchList item = transform.Find("cutBox/townPanel/townBox" + i).gameObject.AddComponent<ItemMarchList>();
		}
		enemyBox.gameObject.SetActive(false);
		bigGiftBox.gameObject.SetActive(false);
		bigBoxBt.transform.Find("effImg").gameObject.SetActive(false);
		// Auto battle shows as on only when the saved per-user flag is 1 and the VIP level is at
		// least 4. A saved 1 with a lower VIP level still shows as off.
		chooseAutoBt.normalSprite = PlayerPrefs.GetInt("MarchAutoBattle_" + Common.userId, 0) == 1 && Common.userVo.vip_lv >= 4 ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
		Net.send((ushort)13500);
	}
	private void chooseAutoBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if (Common.userVo.vip_lv < 4)
		{
			IncClass.tipTextWin(string.Format(IncClass.Inter(1645), IncClass.getVipTitle(4)));
			return;
		}
		// Flips the saved flag according to the current sprite, then derives the sprite again from
		// the saved value so the two stay in step.
		if (chooseAutoBt.normalSprite == "ChooseTypeBt1_1")
		{
			PlayerPrefs.SetInt("MarchAutoBattle_" + Common.userId, 0);
		}
		else
		{
			PlayerPrefs.SetInt("MarchAutoBattle_" + Common.userId, 1);
		}
		chooseAutoBt.normalSprite = PlayerPrefs.GetInt("MarchAutoBattle_" + Common.userId, 0) == 1 ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
	}

	//显示大礼包奖励
	private void showRewardBigBox(GameObject go)
	{
		if (_isReceive)
			return;
		bigGiftBox.gameObject.SetActive(true);
		pickBt.isEnabled = _isAllowGetBigBox;
		UILabel honorNum = bigGiftBox.transform.Find("honorNum").GetComponent<UILabel>();
		UILabel moneyNum = bigGiftBox.transform.Find("moneyNum").GetComponent<UILabel>();
		UIGrid giftBoxGrid = bigGiftBox.transform.Find("giftList").GetComponent<UIGrid>();
		// DestroyImmediate is required here. Destroy is deferred to the end of the frame, so
		// childCount would never drop and this loop would not end.
		while (giftBoxGrid.transform.childCount > 0)
		{
			DestroyImmediate(giftBoxGrid.transform.GetChild(0).gameObject);
		}
		if (rewardGoodsList != null)
		{
			for (int i = 0; i < rewardGoodsList.Count; i++)
			{
				proto_goods_info goodsInfo = rewardGoodsList[i];
				int goodsSortId = goodsInfo.goods_sort_id;
				int goodsNum = goodsInfo.num;
				// Sort id 6 fills moneyNum and sort id 12 fills honorNum, with the last entry of
				// each winning. All other goods become ItemGoods children of the grid. If the list
				// has no entry for 6 or 12, that label keeps its old text.
				if (goodsSortId == 6)
				{
					moneyNum.text = goodsNum.ToString();
				}
				else if (goodsSortId == 12)
				{
					honorNum.text = goodsNum.ToString();
				}
				else
				{
					ItemGoods item = NGUITools.AddChild(giftBoxGrid.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
					item.initData(goodsInfo);
					item.showNum();
				}
			}
			giftBoxGrid.repositionNow = true;
		}
	}

	//领取奖励
	private void getReward(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		bigGiftBox.gameObject.SetActive(false);
		// The server's reply is handled in getPassGift, which disables bigBoxBt on success.
		Net.send((ushort)13505);
	}

	//关闭敌军窗口
	private void closeEnemyBox(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		enemyBox.gameObject.SetActive(false);
	}

	//刷新次数不够的时候会报错
	private void refreshMarch(GameObject go)
	{
		// Nothing is sent when no refreshes are left. Otherwise 13501 goes out only after the
		// player accepts the confirm dialog.
		if (_refreshNum == 0)
		{
			IncClass.tipTextWin(636);
			return;
		}
		SoundAction.PlayUISound("buttonAll");
		IncClass.confirmWin(IncClass.Inter(560), doRefreshMarch);
	}
	private void doRefreshMarch(object obj)
	{
		Net.send((ushort)13501);
	}
	private void goBattle(object obj)
	{
		SoundAction.PlayUISound("buttonAll");
		// Destroy is deferred until the end of the frame, so the Common fields below are still set
		// and the Battle scene is still opened.
		Destroy(gameObject);
		Common.openBattleType = 1;
		Common.battleType = 7;
		Common.battleId = _battleId;
		Main.Instance.openScene("Battle");
		closeWin();
	}
	//接口：远征点击敌军头像
	public void showEnemyBox(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// While the server reports a battle id, clicking any enemy only asks whether to enter that
		// battle, and the enemy box stays closed.
		if (_battleId > 0)
		{
			IncClass.confirmWin(IncClass.Inter(756), goBattle);
			return;
		}
		ItemMarchList itemList = go.GetComponentInParent<ItemMarchList>();
		// A town without an enemy list ignores the click.
		if (itemList._rigList == null)
			return;
		enemyBox.gameObject.SetActive(true);
		// Remembered so that openWarWin can read its position.
		nowMarchItem = itemList;
		UILabel townNum = enemyBox.transform.Find("townNum").GetComponent<UILabel>();
		townNum.text = string.Format(IncClass.Inter(556), itemList._position);
		UILabel userLv = enemyBox.transform.Find("userLv").GetComponent<UILabel>();
		userLv.text = "Lv." + itemList._lv;
		// Only five enemy slots exist; entries past the fifth are not shown, and slots
		// beyond the list are hidden.
		for (int i = 0; i < 5; i++)
		{
			ItemMarchHeroList item = null;
			if (i == 0)
				item = itemMarchEnemyList1;
			else if (i == 1)
				item = itemMarchEnemyList2;
			else if (i == 2)
				item = itemMarchEnemyList3;
			else if (i == 3)
				item = itemMarchEnemyList4;
			else
				item = itemMarchEnemyList5;
			if (i >= itemList._rigList.Count)
			{
				item.gameObject.SetActive(false);
				continue;
			}
			proto_rig_info rigInfo = itemList._rigList[i];
			item.initData(rigInfo);
		}
	}
	//开始战斗
	private void openWarWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		enemyBox.gameObject.SetActive(false);
		// This depends on nowMarchItem having been set by an earlier showEnemyBox call.
		Common.battleMarchPosition = nowMarchItem._position;
		Common.battleType = 7;
		Main.Instance.OpenWindow("WarWin");
	}
	public void requestData(ServerData e)
	{
		ushort key = e.HeadData;
		object retObj = Net.recv(key, e._data);
		// Net.recv runs before the try, so only failures inside the handlers are logged and
		// reported to Bugly.
		try
		{
			if (key == 13500)
			{
				getMarchInfo(retObj);
			}
			else if (key == 13505)
			{
				getPassGift(retObj);
			}
			else
			{
				IncClass.getResult(retObj);
			}
		}
		catch (Exception err)
		{
			Debug.Log(err.StackTrace);
			BuglyAgent.ReportException(err, name);
		}
	}

	private void getPassGift(object obj)
	{
		recv_expedtiion_receive_goods_box data = (recv_expedtiion_receive_goods_box)obj;
		if (IncClass.getBackResult(data.result))
		{
			bigBoxBt.isEnabled = false;
			bigBoxBt.transform.Find("effImg").gameObject.SetActive(false);
		}
	}

	private void getMarchInfo(object obj)
	{
		recv_get_expedition_info data = (recv_get_expedition_info)obj;
		_refreshNum = data.ref_num;
		battleNum.text = _refreshNum.ToString();
		_battleId = data.battle_id;
		// _isReceive disables bigBoxBt. The effect image is hidden here and turned back on at the
		// end only when the big box is claimable.
		_isReceive = data.is_big_box;
		bigBoxBt.transform.Find("effImg").gameObject.SetActive(false);
		bigBoxBt.isEnabled = !_isReceive;
		List<proto_expedition_info> townList = data.user_list;
		rewardGoodsList = data.goods_list;
		//重置城镇开放次序
		ItemMarchList lastItem = null;
		bool isAllowFirst = false;
		// With exactly one town in the list, the town after it is also prepared as a preview,
		// unlocked only if this town is passed and its reward received. With several towns, each
		// one gets the same rule from the previous list entry. The first entry keeps its own flag,
		// which position 1 forces to true.
		if (townList.Count == 1)
		{
			isAllowFirst = true;
		}
		//城镇信息
		for (int i = 0; i < townList.Count; i++)
		{
			proto_expedition_info townInfo = townList[i];
			int pos = townInfo.position;
			// Towns missing from townList keep their fields from the previous reply, because the
			// components persist.
			ItemMarchList item = transform.Find("cutBox/townPanel/townBox" + pos).GetComponent<ItemMarchList>();
			item._position = pos;
			item._pic = townInfo.pic;
			item._lv = townInfo.lv;
			item._isPass = townInfo.is_pass;
			item._isReceive = townInfo.is_receive;
			item._rigList = townInfo.rig_list;
			if (pos == 1)
			{
				item._isAllow = true;
			}
			if (isAllowFirst)
			{
				if (transform.Find("cutBox/townPanel/townBox" + (pos + 1)) != null)//预显示下一关卡的状态
				{
					ItemMarchList nextItem = transform.Find("cutBox/townPanel/townBox" + (pos + 1)).GetComponent<ItemMarchList>();
					if (nextItem)
					{
						if (item._isPass && item._isReceive)
						{
							nextItem._isAllow = true;
						}
						else
						{
							nextItem._isAllow = false;
						}
						nextItem.initData();
					}
				}
			}
			else
			{
				if (lastItem)
				{
					if (lastItem._isPass && lastItem._isReceive)
					{
						item._isAllow = true;
					}
					else
					{
						item._isAllow = false;
					}
				}
			}
			lastItem = item;
			item.initData();//强制刷新
			// The panel scrolls to a town that is unlocked but not passed, or passed but not
			// received; if several match, the last one in the list wins. For example, position 3
			// gives x = 2 * -510 = -1020.
			if ((item._isAllow && !item._isPass) || (item._isPass && !item._isReceive))
			{
				townPanel.transform.localPosition = new Vector3((item._position - 1) * -510, townPanel.transform.localPosition.y);
			}
		}
		int totalNum = data.total_num;//任务总尺寸
		int okNum = 0;
		//刷新路径
		for (int i = 1; i < 24; i++)
		{
			GameObject lineBox = transform.Find("cutBox/townPanel/lineBox/line" + i).gameObject;
			lineBox.gameObject.SetActive(false);
		}
		for (int i = 1; i < 13; i++)
		{
			ItemMarchList s1 = transform.Find("cutBox/townPanel/townBox" + i).gameObject.GetComponent<ItemMarchList>();
			if (s1._isPass)
				okNum++;
			if (s1._isPass) //如果已通关
			{
				Transform lineBox1 = transform.Find("cutBox/townPanel/lineBox/line" + (i * 2 - 1));
				lineBox1.gameObject.SetActive(true);
				Transform lineBox2 = transform.Find("cutBox/townPanel/lineBox/line" + i * 2);
				if (s1._isReceive && lineBox2 != null)
				{
					lineBox2.gameObject.SetActive(true);
				}
				// Example: town 5 is passed and received and town 6 is not passed. Then line9 and
				// line10 show, line9 stays full and line10 fills from 0 to 1. A town that is
				// passed but not received shows only line9, filling from 0. Any other case keeps
				// both segments full.
				if (i < 12 && lineBox2 != null)//下一个城镇
				{
					ItemMarchList s2 = transform.Find("cutBox/townPanel/townBox" + (i + 1)).gameObject.GetComponent<ItemMarchList>();
					TweenFill t1 = lineBox1.GetComponent<TweenFill>();
					TweenFill t2 = lineBox2.GetComponent<TweenFill>();
					bool isSetDefault = true;
					if (!s2._isPass && s1._isReceive) //下一个城镇未通关,上一个已完成
					{
						t1.from = 1;
						t1.to = 1;
						t2.from = 0;
						t2.to = 1;
						isSetDefault = false;
					}
					if (s1._isPass && !s1._isReceive) //已通关，未领取奖励
					{
						t2.from = 1;
						t2.to = 1;
						t1.from = 0;
						t1.to = 1;
						isSetDefault = false;
					}
					if (isSetDefault)
					{
						t1.from = 1;
						t1.to = 1;
						t2.from = 1;
						t2.to = 1;
					}
				}
				// Town 12 has no following segment, so its line23 is fixed full once the reward is
				// received.
				if (i == 12 && s1._isReceive)
				{
					TweenFill t = lineBox1.GetComponent<TweenFill>();
					t.from = 1;
					t.to = 1;
				}
			}
		}
		// okNum counts passed towns across all 12 boxes, not only the listed ones. A total_num of
		// 0 makes the big box claimable at once.
		if (okNum >= totalNum)
		{
			_isAllowGetBigBox = true;
		}
		else
		{
			_isAllowGetBigBox = false;
		}
		if (_isReceive)
		{
			townNumTip.text = IncClass.Inter(766);
		}
		else if (_isAllowGetBigBox)
		{
			townNumTip.text = IncClass.Inter(765);
			bigBoxBt.transform.Find("effImg").gameObject.SetActive(true);
		}
		else
		{
			// The remaining count is clamped at 0. For example, a total of 10 with 7 passed shows
			// 3.
			int tipTownNum = totalNum - okNum < 0 ? 0 : totalNum - okNum;
			townNumTip.text = string.Format(IncClass.Inter(554), tipTownNum);
		}
	}

	private void clickCloseWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// Clears Common.battleType, which goBattle and openWarWin set to 7.
		Common.battleType = 0;
		closeWin();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		Instance = null;
		Common.NowWin = null;
	}
}

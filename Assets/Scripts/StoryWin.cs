/*
 * Story chapter map for normal and hard modes. It requests chapter data, builds the chapter's town
 * map with one item per level, shows a level's enemies and rewards, and either starts a battle or
 * claims the chapter reward. Start picks the mode stored in Common.battleStoryIsHard and calls
 * changeHard, which sends 14100; the reply goes through getStoryInfo, which rebuilds the map and
 * the reward box. Clicking a level leads to showEnemyInfo, which sets nowItem for
 * openBattleHeroWin. Claiming sends 14101, and a successful reply requests 14100 again so the map
 * and reward state are rebuilt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoryWin : BaseUI
{
	private UIPanel townPanel;
	private UILabel chapterName;
	private UIButton normalBt;
	private UIButton hardBt;
	private UIPanel enemyBox;
	private UIGrid storyEnemyList;
	private ItemGoods itemGoods1;
	private ItemGoods itemGoods2;
	private ItemGoods itemGoods3;
	private ItemGoods itemGoods4;
	private GameObject hardBg;
	private UILabel newChapterTip;
	private GameObject arrowCircle;
	private UIButton rewardBt;
	private GameObject rewardBox;
	private UIButton getBt;
	private UILabel btNameLab;
	private UIButton chooseAutoBt;

	public static StoryWin Instance;

	/// <summary>
	/// Suppresses the button sound for the changeHard call made from Start, so only real clicks
	/// play it.
	/// </summary>
	private bool isFirstClick = true;

	/// <summary>
	/// Level last passed to showEnemyInfo; openBattleHeroWin reads its chapter and level ids.
	/// </summary>
	private ItemStoryList nowItem;

	/// <summary>
	/// Chapter id from the latest 14100 reply, sent back when claiming the chapter reward.
	/// </summary>
	private int nowChapterId;

	/// <summary>
	/// Building level the chapter requires, and the player's current one, both taken from the
	/// latest chapter reply. Below the requirement, every level is shown closed and showEnemyInfo
	/// only shows a tip.
	/// </summary>
	public int needBuildLv;

	public int nowBuildLv;

	public override void Awake()
	{
		base.Awake();
		StoryWin.Instance = this;
		this.townPanel = base.transform.Find("cutBox/townPanel").GetComponent<UIPanel>();
		this.chapterName = base.transform.Find("chapterName").GetComponent<UILabel>();
		this.enemyBox = base.transform.Find("enemyBox").GetComponent<UIPanel>();
		this.storyEnemyList = this.enemyBox.transform.Find("storyEnemyList").GetComponent<UIGrid>();
		this.itemGoods1 = this.enemyBox.transform.Find("itemGoods1").gameObject.AddComponent<ItemGoods>();
		this.itemGoods2 = this.enemyBox.transform.Find("itemGoods2").gameObject.AddComponent<ItemGoods>();
		this.itemGoods3 = this.enemyBox.transform.Find("itemGoods3").gameObject.AddComponent<ItemGoods>();
		this.itemGoods4 = this.enemyBox.transform.Find("itemGoods4").gameObject.AddComponent<ItemGoods>();
		this.chooseAutoBt = this.enemyBox.transform.Find("chooseAutoBt").GetComponent<UIButton>();
		this.normalBt = base.transform.Find("normalBt").GetComponent<UIButton>();
		this.hardBt = base.transform.Find("hardBt").GetComponent<UIButton>();
		this.hardBg = base.transform.Find("hardBg").gameObject;
		this.newChapterTip = base.transform.Find("newChapterTip").GetComponent<UILabel>();
		this.arrowCircle = base.transform.Find("cutBox/townPanel/arrowCircle").gameObject;
		this.rewardBt = base.transform.Find("rewardBt").GetComponent<UIButton>();
		this.rewardBox = base.transform.Find("rewardBox").gameObject;
		this.getBt = this.rewardBox.transform.Find("getBt").GetComponent<UIButton>();
		this.btNameLab = this.getBt.transform.Find("btNameLab").GetComponent<UILabel>();
	}

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(this.enemyBox.transform.Find("warBt").gameObject).onClick = new UIEventListener.VoidDelegate(this.openBattleHeroWin);
		UIEventListener.Get(this.enemyBox.transform.Find("closeBt").gameObject).onClick = new UIEventListener.VoidDelegate(IncClass.closeMiniWin);
		UIEventListener.Get(this.normalBt.gameObject).onClick = new UIEventListener.VoidDelegate(this.changeHard);
		UIEventListener.Get(this.hardBt.gameObject).onClick = new UIEventListener.VoidDelegate(this.changeHard);
		UIEventListener.Get(this.rewardBt.gameObject).onClick = new UIEventListener.VoidDelegate(this.showRewardBox);
		UIEventListener.Get(this.getBt.gameObject).onClick = new UIEventListener.VoidDelegate(this.getReward);
		UIEventListener.Get(this.rewardBox.transform.Find("clickBox").gameObject).onClick = new UIEventListener.VoidDelegate(IncClass.closeMiniWin);
		UIEventListener.Get(this.chooseAutoBt.gameObject).onClick = new UIEventListener.VoidDelegate(this.chooseAutoBattle);
		// The auto-battle toggle shows as on only when the per-user preference is 1 and the VIP
		// level is at least 2, so a stored choice shows as off if the VIP level drops below 2. The
		// toggle is visible only in hard mode.
		this.chooseAutoBt.normalSprite = ((PlayerPrefs.GetInt("StoryAutoBattle_" + Common.userId, 0) != 1 || Common.userVo.vip_lv < 2) ? "ChooseTypeBt1_0" : "ChooseTypeBt1_1");
		this.chooseAutoBt.gameObject.SetActive(Common.battleStoryIsHard);
		this.enemyBox.gameObject.SetActive(false);
		this.hardBg.gameObject.SetActive(false);
		this.newChapterTip.gameObject.SetActive(false);
		this.arrowCircle.gameObject.SetActive(false);
		this.rewardBox.gameObject.SetActive(false);
		// The hard-button hint is shown once per flagged visit, and only when opening in normal
		// mode. Either branch ends in changeHard, which sends the first chapter request.
		if (!Common.battleStoryIsHard)
		{
			if (Common.isTipStoryHardButton)
			{
				Common.isTipStoryHardButton = false;
				IncClass.buttonTip(this.hardBt);
			}
			this.changeHard(this.normalBt.gameObject);
		}
		else
		{
			this.changeHard(this.hardBt.gameObject);
		}
		// Clears any town maps left in the panel; arrowCircle is kept because it lives under the
		// same panel.
		this.hideAllChapter();
	}

	private void chooseAutoBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// Players below VIP 2 get a tip, and the preference is left unchanged.
		if (Common.userVo.vip_lv < 2)
		{
			IncClass.tipTextWin(string.Format(IncClass.Inter(1645), IncClass.getVipTitle(2)));
			return;
		}
		// The current sprite decides the new preference, and the sprite is then re-read from the
		// preference so the two stay in step: on becomes 0 and off becomes 1.
		if (this.chooseAutoBt.normalSprite == "ChooseTypeBt1_1")
		{
			PlayerPrefs.SetInt("StoryAutoBattle_" + Common.userId, 0);
		}
		else
		{
			PlayerPrefs.SetInt("StoryAutoBattle_" + Common.userId, 1);
		}
		this.chooseAutoBt.normalSprite = ((PlayerPrefs.GetInt("StoryAutoBattle_" + Common.userId, 0) != 1) ? "ChooseTypeBt1_0" : "ChooseTypeBt1_1");
	}

	private void showRewardBox(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		this.rewardBox.gameObject.SetActive(true);
	}

	private void getReward(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		send_receive_chapter send_receive_chapter = new send_receive_chapter();
		send_receive_chapter.chapter_id = this.nowChapterId;
		send_receive_chapter.is_elite = Common.battleStoryIsHard;
		Net.send(14101, send_receive_chapter);
	}

	private void hideAllChapter()
	{
		// Destroy is deferred to the end of the frame, so indices stay valid while iterating
		// forward. The arrow marker is skipped because it is reused for every chapter.
		for (int i = 0; i < this.townPanel.transform.childCount; i++)
		{
			Transform child = this.townPanel.transform.GetChild(i);
			if (!(child == this.arrowCircle.transform))
			{
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}
	}

	private void changeHard(GameObject go)
	{
		if (!this.isFirstClick)
		{
			SoundAction.PlayUISound("buttonAll");
		}
		this.isFirstClick = false;
		// The normal button is matched by its object name and the hard button by the literal name
		// "hardBt". Any other object keeps the current mode but still triggers a refresh.
		if (go.name == this.normalBt.name)
		{
			this.normalBt.normalSprite = "TypeBt1_1";
			this.hardBt.normalSprite = "TypeBt1_0";
			Common.battleStoryIsHard = false;
			this.hardBg.gameObject.SetActive(false);
		}
		else if (go.name == "hardBt")
		{
			this.hardBt.normalSprite = "TypeBt1_1";
			this.normalBt.normalSprite = "TypeBt1_0";
			Common.battleStoryIsHard = true;
			this.hardBg.gameObject.SetActive(true);
		}
		this.chooseAutoBt.gameObject.SetActive(Common.battleStoryIsHard);
		// Chapter id 0 is sent here and after a claim; the reply's chapter_id is what becomes
		// nowChapterId.
		send_get_chapter_info send_get_chapter_info = new send_get_chapter_info();
		send_get_chapter_info.chapter_id = 0;
		send_get_chapter_info.is_elite = Common.battleStoryIsHard;
		Net.send(14100, send_get_chapter_info);
	}

	private void openBattleHeroWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		this.enemyBox.gameObject.SetActive(false);
		// Hands the chosen chapter and level ids and battle type 13 to Common before opening
		// WarWin; nowItem must already be set by showEnemyInfo.
		Common.battleChapterId = this.nowItem._chapterId;
		Common.battleStoryId = this.nowItem._id;
		Common.battleType = 13;
		Main.Instance.OpenWindow("WarWin");
	}

	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object result = Net.recv(headData, e._data);
		try
		{
			ushort num = headData;
			if (num != 14100)
			{
				if (num != 14101)
				{
					IncClass.getResult(result);
				}
				else
				{
					this.getRewardBack(result);
				}
			}
			else
			{
				this.getStoryInfo(result);
			}
		}
		catch (Exception ex)
		{
			Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex, base.name);
		}
	}

	private void getRewardBack(object obj)
	{
		recv_receive_chapter recv_receive_chapter = (recv_receive_chapter)obj;
		if (IncClass.getBackResult(recv_receive_chapter.result))
		{
			send_get_chapter_info send_get_chapter_info = new send_get_chapter_info();
			send_get_chapter_info.chapter_id = 0;
			send_get_chapter_info.is_elite = Common.battleStoryIsHard;
			Net.send(14100, send_get_chapter_info);
		}
	}

	private void getStoryInfo(object obj)
	{
		recv_get_chapter_info recv_get_chapter_info = (recv_get_chapter_info)obj;
		this.needBuildLv = recv_get_chapter_info.limit_build_lv;
		this.nowBuildLv = recv_get_chapter_info.build_lv;
		long battle_id = recv_get_chapter_info.battle_id;
		UIGrid component = this.rewardBox.transform.Find("goodsListBox/goodsListGridBox/goodsList").GetComponent<UIGrid>();
		// Reward goods are rebuilt from scratch with DestroyImmediate so the while loop sees
		// childCount shrink.
		while (component.transform.childCount > 0)
		{
			UnityEngine.Object.DestroyImmediate(component.transform.GetChild(0).gameObject);
		}
		for (int i = 0; i < recv_get_chapter_info.goods_list.Count; i++)
		{
			ItemGoods itemGoods = NGUITools.AddChild(component.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
			itemGoods.initData(recv_get_chapter_info.goods_list[i]);
		}
		component.repositionNow = true;
		this.rewardBox.transform.Find("tipsLab").GetComponent<UILabel>().text = string.Format(IncClass.Inter(1575), recv_get_chapter_info.chapter_name);
		List<proto_goods_info> goods_list = recv_get_chapter_info.goods_list;
		// A goods entry with goods_sort_id 11 switches the reward box from bigImg to bigRigImg,
		// loaded with that item's big picture; without such an entry, bigImg shows.
		proto_goods_info proto_goods_info = goods_list.Find((proto_goods_info n) => n.goods_sort_id == 11);
		this.rewardBox.transform.Find("bigImg").gameObject.SetActive(proto_goods_info == null);
		UITexture component2 = this.rewardBox.transform.Find("bigRigImg").GetComponent<UITexture>();
		component2.gameObject.SetActive(proto_goods_info != null);
		if (proto_goods_info != null)
		{
			component2.mainTexture = (Resources.Load(IncClass.getGoodsVo(proto_goods_info)._bigPic) as Texture2D);
		}
		// The reward button stays visible until the chapter reward is received. Whether the reward
		// can be claimed is set on getBt after the level loop.
		this.rewardBt.gameObject.SetActive(!recv_get_chapter_info.is_receive);
		this.hideAllChapter();
		int chapter_id = recv_get_chapter_info.chapter_id;
		this.nowChapterId = chapter_id;
		string chapter_name = recv_get_chapter_info.chapter_name;
		List<proto_chapter_info> level_list = recv_get_chapter_info.level_list;
		this.chapterName.text = chapter_name;
		string name = "townBox" + chapter_id;
		// Town prefabs are looked up by the name "townBox" plus the chapter id. If none loads,
		// newChapterTip is shown and the method returns before any level, arrow or claim-button
		// state is touched.
		GameObject go = LoadRes.loadRes("townBox" + chapter_id);
		Transform transform = null;
		if (go)
		{
			transform = NGUITools.AddChild(this.townPanel.gameObject, go).transform;
			transform.name = name;
		}
		UIPanel uipanel = null;
		if (transform)
		{
			this.newChapterTip.gameObject.SetActive(false);
			uipanel = transform.GetComponent<UIPanel>();
			uipanel.gameObject.SetActive(true);
		}
		else
		{
			this.newChapterTip.gameObject.SetActive(true);
			return;
		}
		this.arrowCircle.gameObject.SetActive(false);
		// Stays true only while every level has at least one star; after the loop it enables getBt
		// and the reward effect.
		bool flag = true;
		for (int j = 0; j < level_list.Count; j++)
		{
			proto_chapter_info proto_chapter_info = level_list[j];
			long id = proto_chapter_info.id;
			int position = proto_chapter_info.position;
			string name2 = proto_chapter_info.name;
			string info = proto_chapter_info.info;
			string win_info = proto_chapter_info.win_info;
			string loss_info = proto_chapter_info.loss_info;
			int star_num = proto_chapter_info.star_num;
			// A level counts as open only if the server opens it and the building level meets the
			// limit.
			bool is_open = proto_chapter_info.is_open && this.nowBuildLv >= this.needBuildLv;
			List<proto_goods_info> goods_list2 = proto_chapter_info.goods_list;
			List<proto_rig_num_info> hero_list = proto_chapter_info.hero_list;
			// Each level binds to the map child named "town" + chapter id + "_" + position, so
			// chapter 3, position 2 uses "town3_2". The component is added if the prefab lacks it.
			ItemStoryList itemStoryList = uipanel.transform.Find("town" + chapter_id + "_" + position).GetComponent<ItemStoryList>();
			if (itemStoryList == null)
			{
				itemStoryList = uipanel.transform.Find("town" + chapter_id + "_" + position).gameObject.AddComponent<ItemStoryList>();
			}
			itemStoryList._id = id;
			itemStoryList._chapterId = chapter_id;
			itemStoryList._position = position;
			itemStoryList._info = info;
			itemStoryList._name = name2;
			itemStoryList._winInfo = win_info;
			itemStoryList._loseInfo = loss_info;
			itemStoryList._starNum = star_num;
			itemStoryList._heroList = hero_list;
			itemStoryList._goodsList = goods_list2;
			itemStoryList._isOpen = is_open;
			itemStoryList._isFinish = (star_num > 0);
			if (!itemStoryList._isFinish)
			{
				flag = false;
			}
			// The battle id is attached only to open levels with no stars yet, and only when it is
			// positive.
			if (itemStoryList._isOpen && !itemStoryList._isFinish && battle_id > 0L)
			{
				itemStoryList._battleId = battle_id;
			}
			itemStoryList.initData();
			// The arrow moves to each open, unfinished level in turn, so the last such level in
			// list order keeps it. With stars [3, 0, 0] and open flags [true, true, false], it
			// ends on the second level, and getBt is disabled with the Inter(5008) label.
			if (itemStoryList._isOpen && !itemStoryList._isFinish)
			{
				this.arrowCircle.transform.position = itemStoryList.transform.position;
				this.arrowCircle.gameObject.SetActive(true);
			}
		}
		this.getBt.isEnabled = flag;
		this.btNameLab.text = ((!flag) ? IncClass.Inter(5008) : IncClass.Inter(765));
		this.rewardBt.transform.Find("effImg").gameObject.SetActive(flag);
	}

	public void showEnemyInfo(ItemStoryList __clickItem)
	{
		this.nowItem = __clickItem;
		// nowItem is set before the building-level check, so a blocked click still changes the
		// selected level while the required level is shown in a tip.
		if (this.nowBuildLv < this.needBuildLv)
		{
			IncClass.tipTextWin(string.Format(IncClass.Inter(484), this.needBuildLv));
			return;
		}
		this.enemyBox.gameObject.SetActive(true);
		UILabel component = this.enemyBox.transform.Find("townName").GetComponent<UILabel>();
		UILabel component2 = this.enemyBox.transform.Find("townInfo").GetComponent<UILabel>();
		UILabel component3 = this.enemyBox.transform.Find("winCondition").GetComponent<UILabel>();
		UILabel component4 = this.enemyBox.transform.Find("loseCondition").GetComponent<UILabel>();
		component.text = this.nowItem._name;
		component2.text = this.nowItem._info;
		component3.text = this.nowItem._winInfo;
		component4.text = this.nowItem._loseInfo;
		// The win and lose texts are also stored in Common for the battle that follows.
		Common.storyWinInfo = this.nowItem._winInfo;
		Common.storyLoseInfo = this.nowItem._loseInfo;
		while (this.storyEnemyList.transform.childCount > 0)
		{
			UnityEngine.Object.DestroyImmediate(this.storyEnemyList.transform.GetChild(0).gameObject);
		}
		GameObject original = LoadRes.loadRes("ItemEnemyList");
		for (int i = 0; i < this.nowItem._heroList.Count; i++)
		{
			proto_rig_num_info vo = this.nowItem._heroList[i];
			ItemEnemyList itemEnemyList = NGUITools.AddChild(this.storyEnemyList.gameObject, original).AddComponent<ItemEnemyList>();
			itemEnemyList.initData(vo, true);
		}
		this.storyEnemyList.repositionNow = true;
		// All four reward slots are hidden, then the first four goods refill them in order;
		// entries past the fourth are not shown.
		this.itemGoods1.gameObject.SetActive(false);
		this.itemGoods2.gameObject.SetActive(false);
		this.itemGoods3.gameObject.SetActive(false);
		this.itemGoods4.gameObject.SetActive(false);
		for (int j = 0; j < this.nowItem._goodsList.Count; j++)
		{
			proto_goods_info proto_goods_info = this.nowItem._goodsList[j];
			if (j == 0)
			{
				this.itemGoods1.gameObject.SetActive(true);
				this.itemGoods1.initData(proto_goods_info);
			}
			else if (j == 1)
			{
				this.itemGoods2.gameObject.SetActive(true);
				this.itemGoods2.initData(proto_goods_info);
			}
			else if (j == 2)
			{
				this.itemGoods3.gameObject.SetActive(true);
				this.itemGoods3.initData(proto_goods_info);
			}
			else if (j == 3)
			{
				this.itemGoods4.gameObject.SetActive(true);
				this.itemGoods4.initData(proto_goods_info);
			}
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		StoryWin.Instance = null;
		Common.NowWin = null;
		// Resets the hard-button hint flag so the hint is not shown on a later visit.
		Common.isTipStoryHardButton = false;
	}
}

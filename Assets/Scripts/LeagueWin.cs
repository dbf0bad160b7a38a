/*
 * Runs the league window, which shows one of two views: a join/create view when the user has no
 * league_id, and a my-league view with info, battle, member, shop and record tabs. Start picks the
 * view and sends a request with Net.send. Each server reply comes back through requestData, which
 * switches on the message code and passes the decoded object to a handler that rebuilds a grid of
 * prefab rows or updates labels. Button handlers switch tabs by toggling panels and swapping tab
 * sprites. Edits are sent back as update messages built from shared fields such as condition,
 * myPower, leagueGameMoney and myLeagueInfoVo. isLoadOver stays false until the first league-info
 * reply arrives, and it blocks edits that depend on that data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// 军团
/// </summary>
public class LeagueWin : BaseUI
{
	/// <summary>
	/// Static handle to the live window. Awake sets it and OnDestroy sets it back to null.
	/// </summary>
	public static LeagueWin Instance;
	private UIPanel joinLeaguePanel;
	private UIButton joinLeagueBt;
	private UIButton createLeagueBt;
	private UIPanel leagueListBox;
	private UIGrid leagueList;
	private UIPanel createLeagueBox;
	private UILabel leagueCondition;
	private UIButton conditionBt1;
	private UIButton conditionBt2;
	private UIInput inputLeagueName;
	private UISprite leagueIcon;
	private UIInput inputLeagueNote;
	private UIButton createBt;
	private UILabel createCostGameMoney;
	private UIPanel myLeaguePanel;
	private UIButton myLeagueBt;
	private UIButton leagueBattleBt;
	private UIButton leagueMemberBt;
	private UIButton leagueShopBt;
	private UIButton leagueRecordBt;
	private UIPanel leagueInfoBox;
	private UIButton leagueRankBt;
	private UIButton myLeagueIcon;
	private UILabel myLeagueLv;
	private UILabel myLeagueMoney;
	private UILabel myLeagueCondition;
	private UIButton myConditionBt1;
	private UIButton myConditionBt2;
	private UIInput inputLeagueNoteEdit;
	private UIButton leaveLeagueBt;
	private UIPanel iconListBox;
	private UIGrid iconList;
	private GameObject recordBox;
	private UIPanel leagueLvUpBox;
	private UIButton leagueLvUpBt;

	private UIPanel giveLeagueMoneyBox;
	private UIButton member1Bt;
	private UIButton member5Bt;
	private UIButton member10Bt;

	private UIPanel leagueMemberBox;
	private UIButton memberAddBt;
	private UILabel userPower;
	private UILabel userLeagueHonor;
	private UILabel userBattleTime;
	private UIPanel memberApplyListBox;
	public UIGrid memberApplyList;
	private UIGrid memberList;

	private UIPanel leagueBattleBox;
	private UIGrid leagueBattleList;
	public UIPanel powerBox;
	public UIButton powerBt1;
	public UIButton powerBt2;
	public UIButton powerBt3;
	public UIButton powerBt4;


	private UIPanel leagueShopBox;
	private UIPanel buyInfoBox;
	private UIScrollView leagueShopGridBox;
	private UIGrid leagueShopList;
	private UIButton gotoBuyBt;
	private UIButton gotoExchangeBt;
	private UILabel goodsInfo;
	private UISprite goodsImg;
	private UISprite goodsBg;
	private UILabel goodsName;
	private UILabel goodsExplain;
	private UIButton buyMoneyBt;
	private UISprite moneyIcon;
	private UISprite honorIcon;
	private UILabel costMoney;
	private UIInput inputNum;
	private UIButton addBt;
	private UIButton reduceBt;

	/// <summary>
	/// Selects which shop list is shown, 1 or 2. showLeagueShop resets it to 1 and sendGetShopList
	/// flips it. loadShopList reads it to choose which balance label and which switch button to
	/// show, and addNum caps the buy count at stock only while it is 1.
	/// </summary>
	private int leagueShopType = 1;
	private UIButton taskBt;
	private UIGrid leagueBuffList;

	/// <summary>
	/// Note text as loaded by getLeagueInfo. closeWin compares the edit field against it to decide
	/// whether a note update must be sent.
	/// </summary>
	private string oldNote = string.Empty;

	/// <summary>
	/// Stays null until the first getLeagueInfo reply. showUpBox, openLeagueGalaxyFameWin,
	/// openLeagueGateWin and showRecordBox do nothing or skip work while it is null.
	/// refreshLeagueInfo and refreshLeagueRecord write into it.
	/// </summary>
	private proto_user_guild_info myLeagueInfoVo;
	private ItemLeagueWinLeagueList leagueItem;
	/// <summary>
	/// The member row that changeLeaguePower and confirmPowerChange act on. A type 4 change
	/// destroys the row and sets this back to null.
	/// </summary>
	public ItemLeagueMemberList leagueMemberItem;
	/// <summary>
	/// Index into the '|'-split text 404 and kept between 0 and 1 by both condition handlers. The
	/// create path and the edit path share it, and getLeagueInfo overwrites it with the server
	/// value.
	/// </summary>
	private sbyte condition;
	/// <summary>
	/// Post of the current user, compared against LeaguePower constants to gate editing, icon
	/// changes and note saving. getLeagueInfo sets it, and refreshLeagueMemberList updates it only
	/// when the reply carries a positive post.
	/// </summary>
	public int myPower;
	/// <summary>
	/// Set from now_league_money by getLeagueInfo and refreshLeagueInfo. For items with
	/// price_goods_sort 15, buyItem and addNum compare price times count against it.
	/// </summary>
	private int leagueGameMoney = 0;//军团资金
	/// <summary>
	/// refreshData keeps this in step with Common.userVo.guild_honor, and getLeagueInfo sets it
	/// from the current user's member row.
	/// </summary>
	private int myLeagueHonor = 0;//军团荣誉
	/// <summary>
	/// Set from need_game_money by getLeagueList. It stays 0 until that reply arrives, so until
	/// then the gold check in sendCreateLeague cannot fail.
	/// </summary>
	private int createLeagueNeedGameMoney;
	private int upLeagueNeedExp;
	/// <summary>
	/// Four limits, now and next, for members and for league money. Both info handlers refresh
	/// them, and showUpBox displays them as before/after pairs.
	/// </summary>
	private int nextLeagueMaxGameMoney;
	private int nextLeagueMaxMember;
	private int nowLeagueMaxMember;
	private int nowLeagueMaxGameMoney;
	/// <summary>
	/// The shop row last opened by showBuyInfo. buyItem and addNum read its dataVo for stock, price
	/// and currency sort.
	/// </summary>
	private ItemLeagueShopList nowShopItem;
	/// <summary>
	/// Donation amount picked by chooseGvieLeagueMoney (10000, 50000 or 100000) and sent as
	/// game_money by sendGiveMoney.
	/// </summary>
	private int giveGameToleagueHonor = 0;

	/// <summary>
	/// Becomes true on the first getLeagueInfo reply. Until then changeConditionEdit, changeIcon
	/// and closeWin send no league update, because the icon, note and condition are not yet filled
	/// from the server.
	/// </summary>
	private bool isLoadOver = false;

	/// <summary>
	/// Caches every widget by its hierarchy path before Start wires them. A path that no longer
	/// matches the prefab makes Find return null, and the chained GetComponent then throws, so
	/// renaming children requires changing these strings.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		Instance = this;
		leagueListBox = transform.Find("leagueListBox").GetComponent<UIPanel>();
		leagueList = leagueListBox.transform.Find("leagueListGridBox/leagueList").GetComponent<UIGrid>();
		
		joinLeaguePanel = transform.Find("joinLeaguePanel").GetComponent<UIPanel>();
		joinLeagueBt = joinLeaguePanel.transform.Find("joinLeagueBt").GetComponent<UIButton>();
		createLeagueBt = joinLeaguePanel.transform.Find("createLeagueBt").GetComponent<UIButton>();
		createLeagueBox = joinLeaguePanel.transform.Find("createLeagueBox").GetComponent<UIPanel>();
		leagueCondition = createLeagueBox.transform.Find("leagueCondition").GetComponent<UILabel>();
		conditionBt1 = createLeagueBox.transform.Find("conditionBt1").GetComponent<UIButton>();
		conditionBt2 = createLeagueBox.transform.Find("conditionBt2").GetComponent<UIButton>();
		inputLeagueName = createLeagueBox.transform.Find("inputLeagueName").GetComponent<UIInput>();
		leagueIcon = createLeagueBox.transform.Find("leagueIcon").GetComponent<UISprite>();
		inputLeagueNote = createLeagueBox.transform.Find("inputLeagueNote").GetComponent<UIInput>();
		createBt = createLeagueBox.transform.Find("createBt").GetComponent<UIButton>();
		createCostGameMoney = createBt.transform.Find("createCostGameMoney").GetComponent<UILabel>();
		
		iconListBox = transform.Find("iconListBox").GetComponent<UIPanel>();
		iconList = iconListBox.transform.Find("iconGridBox/iconList").GetComponent<UIGrid>();
		
		myLeaguePanel = transform.Find("myLeaguePanel").GetComponent<UIPanel>();
		
		leagueInfoBox = myLeaguePanel.transform.Find("leagueInfoBox").GetComponent<UIPanel>();
		myLeagueBt = myLeaguePanel.transform.Find("myLeagueBt").GetComponent<UIButton>();
		leagueBattleBt = myLeaguePanel.transform.Find("leagueBattleBt").GetComponent<UIButton>();
		leagueMemberBt = myLeaguePanel.transform.Find("leagueMemberBt").GetComponent<UIButton>();
		leagueShopBt = myLeaguePanel.transform.Find("leagueShopBt").GetComponent<UIButton>();
		leagueRecordBt = myLeaguePanel.transform.Find("leagueRecordBt").GetComponent<UIButton>();
		recordBox = myLeaguePanel.transform.Find("recordBox").gameObject;
		leagueRankBt = leagueInfoBox.transform.Find("leagueRankBt").GetComponent<UIButton>();
		myLeagueCondition = leagueInfoBox.transform.Find("myLeagueCondition").GetComponent<UILabel>();
		myConditionBt1 = myLeagueCondition.transform.Find("conditionBt1").GetComponent<UIButton>();
		myConditionBt2 = myLeagueCondition.transform.Find("conditionBt2").GetComponent<UIButton>();
		leaveLeagueBt = leagueInfoBox.transform.Find("leaveLeagueBt").GetComponent<UIButton>();
		myLeagueIcon = leagueInfoBox.transform.Find("myLeagueIcon").GetComponent<UIButton>();
		myLeagueLv = leagueInfoBox.transform.Find("myLeagueLv").GetComponent<UILabel>();
		myLeagueMoney = leagueInfoBox.transform.Find("myLeagueMoney").GetComponent<UILabel>();
		inputLeagueNoteEdit = leagueInfoBox.transform.Find("inputLeagueNote").GetComponent<UIInput>();
		taskBt = leagueInfoBox.transform.Find("taskBt").GetComponent<UIButton>();


		leagueMemberBox = myLeaguePanel.transform.Find("leagueMemberBox").GetComponent<UIPanel>();
		memberAddBt = leagueMemberBox.transform.Find("memberAddBt").GetComponent<UIButton>();
		userLeagueHonor = leagueMemberBox.transform.Find("userInfoBox/userLeagueHonor").GetComponent<UILabel>();
		userBattleTime = leagueMemberBox.transform.Find("userInfoBox/userBattleTime").GetComponent<UILabel>();
		userPower = leagueMemberBox.transform.Find("userInfoBox/userPower").GetComponent<UILabel>();
		userBattleTime = leagueMemberBox.transform.Find("userInfoBox/userBattleTime").GetComponent<UILabel>();
		memberList = leagueMemberBox.transform.Find("memberListBox/memberGridBox/memberList").GetComponent<UIGrid>();
		memberApplyListBox = leagueMemberBox.transform.Find("memberApplyListBox").GetComponent<UIPanel>();
		memberApplyList = memberApplyListBox.transform.Find("memberApplyGridBox/memberApplyList").GetComponent<UIGrid>();
		
		
		leagueBattleBox = myLeaguePanel.transform.Find("leagueBattleBox").GetComponent<UIPanel>();
		leagueBattleList = leagueBattleBox.transform.Find("leagueBattleListBox/leagueBattleGridBox/leagueBattleList").GetComponent<UIGrid>();

		// powerBox is looked up under leagueMemberBox, because the post menu opens over the member
		// list.
		powerBox = leagueMemberBox.transform.Find("memberListBox/powerBox").GetComponent<UIPanel>();
		powerBt1 = powerBox.transform.Find("powerBt1").GetComponent<UIButton>();
		powerBt2 = powerBox.transform.Find("powerBt2").GetComponent<UIButton>();
		powerBt3 = powerBox.transform.Find("powerBt3").GetComponent<UIButton>();
		powerBt4 = powerBox.transform.Find("powerBt4").GetComponent<UIButton>();

		leagueLvUpBox = leagueInfoBox.transform.Find("leagueLvUpBox").GetComponent<UIPanel>();
		// The level-up button is a direct child of leagueInfoBox, not of leagueLvUpBox, so it
		// stays visible while the box itself is hidden.
		leagueLvUpBt = leagueInfoBox.transform.Find("leagueLvUpBt").GetComponent<UIButton>();

		giveLeagueMoneyBox = leagueInfoBox.transform.Find("giveLeagueMoneyBox").GetComponent<UIPanel>();
		member1Bt = giveLeagueMoneyBox.transform.Find("member1Bt").GetComponent<UIButton>();
		member5Bt = giveLeagueMoneyBox.transform.Find("member5Bt").GetComponent<UIButton>();
		member10Bt = giveLeagueMoneyBox.transform.Find("member10Bt").GetComponent<UIButton>();

		leagueShopBox = myLeaguePanel.transform.Find("leagueShopBox").GetComponent<UIPanel>();
		leagueShopGridBox = leagueShopBox.transform.Find("leagueShopListBox/leagueShopGridBox").GetComponent<UIScrollView>();
		leagueShopList = leagueShopGridBox.transform.Find("leagueShopList").GetComponent<UIGrid>();
		gotoBuyBt = leagueShopBox.transform.Find("gotoBuyBt").GetComponent<UIButton>();
		gotoExchangeBt = leagueShopBox.transform.Find("gotoExchangeBt").GetComponent<UIButton>();
		buyInfoBox = leagueShopBox.transform.Find("buyInfoBox").GetComponent<UIPanel>();
		buyMoneyBt = buyInfoBox.transform.Find("buyMoneyBt").GetComponent<UIButton>();
		moneyIcon = buyInfoBox.transform.Find("leagueMoneyIcon").GetComponent<UISprite>();
		honorIcon = buyInfoBox.transform.Find("leagueHonorIcon").GetComponent<UISprite>();
		goodsImg = buyInfoBox.transform.Find("goodsImg").GetComponent<UISprite>();
		goodsBg = buyInfoBox.transform.Find("goodsBg").GetComponent<UISprite>();
		goodsName = buyInfoBox.transform.Find("goodsName").GetComponent<UILabel>();
		goodsExplain = buyInfoBox.transform.Find("goodsExplain").GetComponent<UILabel>();
		goodsInfo = buyInfoBox.transform.Find("goodsInfo").GetComponent<UILabel>();
		costMoney = buyInfoBox.transform.Find("costMoney").GetComponent<UILabel>();
		inputNum = buyInfoBox.transform.Find("inputNum").GetComponent<UIInput>();
		addBt = buyInfoBox.transform.Find("addBt").GetComponent<UIButton>();
		reduceBt = buyInfoBox.transform.Find("reduceBt").GetComponent<UIButton>();



		// Looked up with the full path from the window root rather than through the cached
		// leagueInfoBox.
		leagueBuffList = transform.Find("myLeaguePanel/leagueInfoBox/leagueBuffBox/leagueBuffList").GetComponent<UIGrid>();

	}

	/// <summary>
	/// Runs after Awake, so every cached reference already exists when listeners are attached. It
	/// wires handlers, hides all pop-up boxes, chooses the view from league_id, sends the first
	/// request, and then consumes entry flags left in Common.
	/// </summary>
	public override void Start()
	{
		base.Start();
		// Each pop-up has a full-size clickBox child whose click closes it through
		// IncClass.closeMiniWin.
		UIEventListener.Get(memberApplyListBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(iconListBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(powerBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;

		UIEventListener.Get(joinLeagueBt.gameObject).onClick = showLeagueList;
		UIEventListener.Get(createLeagueBt.gameObject).onClick = showCreateLeaguePanel;
		// onPress handlers receive a bool. Each one returns unless it is true, so the handler runs
		// once on press-down and not again on release.
		UIEventListener.Get(conditionBt1.gameObject).onPress = changeCondition;
		UIEventListener.Get(conditionBt2.gameObject).onPress = changeCondition;
		UIEventListener.Get(createBt.gameObject).onPress = sendCreateLeague;
		
		UIEventListener.Get(leaveLeagueBt.gameObject).onClick = exitLeague;
		UIEventListener.Get(myLeagueIcon.gameObject).onClick = showIconList;
		UIEventListener.Get(myConditionBt1.gameObject).onPress = changeConditionEdit;
		UIEventListener.Get(myConditionBt2.gameObject).onPress = changeConditionEdit;
		UIEventListener.Get(myLeagueBt.gameObject).onClick = showLeagueInfo;
		UIEventListener.Get(leagueBattleBt.gameObject).onClick = showLeagueBattleInfo;
		UIEventListener.Get(leagueMemberBt.gameObject).onClick = showMemberList;
		UIEventListener.Get(memberAddBt.gameObject).onClick = showApplyList;
		UIEventListener.Get(leagueShopBt.gameObject).onClick = showLeagueShop;
		UIEventListener.Get(leagueRankBt.gameObject).onClick = openUserRankWin;
		UIEventListener.Get(leagueIcon.gameObject).onClick = showIconList;
		UIEventListener.Get(leagueRecordBt.gameObject).onClick = showRecordBox;
		
		UIEventListener.Get(leagueInfoBox.transform.Find("giveLeagueMoneyBt").gameObject).onClick = showGiveMoneyBox;
		UIEventListener.Get(member1Bt.gameObject).onClick = chooseGvieLeagueMoney;
		UIEventListener.Get(member5Bt.gameObject).onClick = chooseGvieLeagueMoney;
		UIEventListener.Get(member10Bt.gameObject).onClick = chooseGvieLeagueMoney;
		UIEventListener.Get(giveLeagueMoneyBox.transform.Find("confirmBt").gameObject).onClick = sendGiveMoney;
		UIEventListener.Get(giveLeagueMoneyBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		
		UIEventListener.Get(leagueInfoBox.transform.Find("leaguePlanetBt").gameObject).onClick = openLeagueGalaxyFameWin;
		UIEventListener.Get(leagueInfoBox.transform.Find("leagueGateBt").gameObject).onClick = openLeagueGateWin;
		UIEventListener.Get(powerBt1.gameObject).onPress = changeLeaguePower;
		UIEventListener.Get(powerBt2.gameObject).onPress = changeLeaguePower;
		UIEventListener.Get(powerBt3.gameObject).onPress = changeLeaguePower;
		UIEventListener.Get(powerBt4.gameObject).onPress = changeLeaguePower;
		UIEventListener.Get(leagueLvUpBt.gameObject).onClick = showUpBox;
		UIEventListener.Get(leagueLvUpBox.transform.Find("cancelBt").gameObject).onClick = IncClass.closeMiniWin;
		
		// Every icon child routes to changeIcon, which uses the child's name as the sprite name.
		// Children must therefore be named league followed by a number.
		for(int i=0;i<iconList.transform.childCount;i++)
		{
			GameObject item = iconList.transform.GetChild(i).gameObject;
			UIEventListener.Get(item).onClick = changeIcon;
		}

		// Both shop switch buttons share one handler. loadShopList shows only one of them at a
		// time, and sendGetShopList flips leagueShopType whichever is pressed.
		UIEventListener.Get(gotoBuyBt.gameObject).onClick = sendGetShopList;
		UIEventListener.Get(gotoExchangeBt.gameObject).onClick = sendGetShopList;

		UIEventListener.Get(addBt.gameObject).onPress = addNum;
		UIEventListener.Get(reduceBt.gameObject).onPress = addNum;
		UIEventListener.Get(buyInfoBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(buyMoneyBt.gameObject).onPress = buyItem;

		UIEventListener.Get(taskBt.gameObject).onClick = openLeagueTaskWin;

		// Each text change is filtered through ReplaceKey.doReplace, and the result is written
		// back into the field.
		EventDelegate.Add(inputLeagueName.onChange, onInputChange);
		EventDelegate.Add(inputLeagueNote.onChange, onInputChangeNote);
		EventDelegate.Add(inputLeagueNoteEdit.onChange, onInputChangeNoteEdit);

		// Starting state: only the info tab content is active, and every pop-up is hidden. The
		// level-up button stays hidden until getLeagueInfo finds a high enough post.
		buyInfoBox.gameObject.SetActive(false);
		giveLeagueMoneyBox.gameObject.SetActive(false);
		leagueInfoBox.gameObject.SetActive(true);
		leagueMemberBox.gameObject.SetActive(false);
		leagueBattleBox.gameObject.SetActive(false);
		leagueListBox.gameObject.SetActive(false);
		leagueShopBox.gameObject.SetActive(false);
		powerBox.gameObject.SetActive(false);
		memberApplyListBox.gameObject.SetActive(false);
		iconListBox.gameObject.SetActive(false);
		createLeagueBox.gameObject.SetActive(false);
		leagueLvUpBox.gameObject.SetActive(false);
		leagueLvUpBt.gameObject.SetActive(false);

		// condition is still 0 here, so the label shows the first '|'-separated entry of text 404.
		leagueCondition.text = IncClass.Inter(404).Split(new char[]{'|'})[condition];
		// A league_id above 0 means the user already belongs to a league. The reply to 12204 goes
		// to getLeagueInfo, and the reply to 12201 goes to getLeagueList.
		if(Common.userVo.league_id > 0)
		{
			//有军团，进入军团首页
			joinLeaguePanel.gameObject.SetActive(false);
			myLeaguePanel.gameObject.SetActive(true);
			Net.send(12204);
		}else{
			//无军团，进入军团列表
			joinLeaguePanel.gameObject.SetActive(true);
			myLeaguePanel.gameObject.SetActive(false);
			leagueListBox.gameObject.SetActive(true);
			Net.send(12201);
		}

		// Entry flag: battleType 14 opens the battle tab directly. It is reset to 0 first, so
		// later openings start on the info tab.
		if(Common.battleType == 14)
		{
			Common.battleType = 0;
			showLeagueBattleInfo(leagueBattleBt.gameObject);
		}

		// Entry flag: leagueWinType 1 opens the shop tab. It is cleared the same way before use.
		if(Common.leagueWinType == 1)
		{
			Common.leagueWinType = 0;
			showLeagueShop(leagueShopBt.gameObject);
		}

		// When the user has an unfinished special task with id 4000, a RecommendLeagueWin is
		// opened on top of this window.
		if(Common.userVo.special_task_list.Find(n=>n.task_id == 4000 && !n.is_finish) != null)
		{
			Main.Instance.OpenWindow("RecommendLeagueWin");
		}
	}

	/// <summary>
	/// The three input filters differ only in which field they rewrite. Each one runs on every
	/// change.
	/// </summary>
	private void onInputChange()
	{
		inputLeagueName.value = ReplaceKey.doReplace(inputLeagueName.value);
	}

	private void onInputChangeNote()
	{
		inputLeagueNote.value = ReplaceKey.doReplace(inputLeagueNote.value);
	}

	private void onInputChangeNoteEdit()
	{
		inputLeagueNoteEdit.value = ReplaceKey.doReplace(inputLeagueNoteEdit.value);
	}

	/// <summary>
	/// Pushes Common.userVo.guild_honor into the current user's member row and the honor labels,
	/// and writes leagueGameMoney into the shop money label. The loop stops at the first matching
	/// user id. If the user has no row, only the labels change. Called from both shop-list handlers
	/// and from refreshLeagueInfo.
	/// </summary>
	public void refreshData()
	{
		for(int i=0;i<memberList.transform.childCount;i++)
		{
			ItemLeagueMemberList item = memberList.transform.GetChild(i).GetComponent<ItemLeagueMemberList>();
			if(item._userId == Common.userId)
			{
				item._leagueHonor = Common.userVo.guild_honor;
				break;
			}
		}
		myLeagueHonor = Common.userVo.guild_honor;
		userLeagueHonor.text = myLeagueHonor.ToString();

		UILabel nowLeagueHonor = leagueShopBox.transform.Find("nowLeagueHonor").GetComponent<UILabel>();
		nowLeagueHonor.text = Common.userVo.guild_honor.ToString();
		UILabel nowLeagueMoney = leagueShopBox.transform.Find("nowLeagueMoney").GetComponent<UILabel>();
		nowLeagueMoney.text = leagueGameMoney.ToString();//军团库里金钱
	}

	/// <summary>
	/// Closes this window first, so closeWin can send any pending note edit, then opens
	/// LeagueCompetitionWin.
	/// </summary>
	void openLeagueTaskWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		closeWin();
		Main.Instance.OpenWindow("LeagueCompetitionWin");
	}

	/// <summary>
	/// Switches to the other shop list. Type 1 becomes 2 and sends 12231, whose reply goes to
	/// getShopList. Type 2 becomes 1 and sends 12233, whose reply goes to getExShopList. The grid
	/// is emptied immediately so the old rows are not shown while the reply is pending.
	/// </summary>
	void sendGetShopList(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if(leagueShopType == 1)
		{
			leagueShopType = 2;
			Net.send(12231);
		}else if(leagueShopType == 2){
			leagueShopType = 1;
			Net.send(12233);
		}
		//清空军团商店
		while(leagueShopList.transform.childCount > 0)
		{
			DestroyImmediate(leagueShopList.transform.GetChild(0).gameObject);
		}
	}

	/// <summary>
	/// Opens the donation box with the smallest amount preselected. The call also sets
	/// giveGameToleagueHonor to 10000 and plays the button sound.
	/// </summary>
	void showGiveMoneyBox(GameObject go)
	{
		giveLeagueMoneyBox.gameObject.SetActive(true);
		chooseGvieLeagueMoney(member1Bt.gameObject);
	}

	/// <summary>
	/// Refuses locally once today's donations are used up. For example, with donate_num 3 and
	/// donate_num_max 3, tip 1618 is shown and no request is sent.
	/// </summary>
	void sendGiveMoney(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if(myLeagueInfoVo.donate_num >= myLeagueInfoVo.donate_num_max)
		{
			IncClass.tipTextWin(1618);
			return;
		}
		send_guild_donate obj = new send_guild_donate();
		obj.game_money = giveGameToleagueHonor;
		Net.send(12235,obj);
	}

	/// <summary>
	/// Resets all three buttons to the unselected sprite, then marks the one whose name matches. A
	/// name that matches none leaves nothing marked and the amount unchanged.
	/// </summary>
	void chooseGvieLeagueMoney(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		member1Bt.normalSprite = "ChooseTypeBt0";
		member5Bt.normalSprite = "ChooseTypeBt0";
		member10Bt.normalSprite = "ChooseTypeBt0";

		if(go.name == "member1Bt")
		{
			giveGameToleagueHonor = 10000;
			member1Bt.normalSprite = "ChooseTypeBt1";
		}else if(go.name == "member5Bt"){
			giveGameToleagueHonor = 50000;
			member5Bt.normalSprite = "ChooseTypeBt1";
		}else if(go.name == "member10Bt"){
			giveGameToleagueHonor = 100000;
			member10Bt.normalSprite = "ChooseTypeBt1";
		}
	}

	/// <summary>
	/// Checks in order: stock against count, then total cost against the matching balance. Only
	/// then does it close the box and send a buy request for sort 15 or an exchange request for
	/// sort 18.
	/// </summary>
	void buyItem(GameObject go,bool s)
	{
		if(!s)
			return;
		SoundAction.PlayUISound("buttonAll");
		// inputNum holds a value already clamped by addNum, which showBuyInfo runs before the box
		// can be used.
		short inputCount = short.Parse(inputNum.value);

		// Asking for more than the row's remaining num shows tip 839.
		if(nowShopItem.dataVo.num < inputCount)
		{
			IncClass.tipTextWin(839);
			return;
		}
		//金钱兑换
		if(nowShopItem.dataVo.price_goods_sort == 15)
		{
			// Sort 15 is paid from league funds. For example, price 200 and count 3 gives 600,
			// which must not exceed leagueGameMoney.
			if(nowShopItem.dataVo.price * inputCount > leagueGameMoney)
			{
				IncClass.tipTextWin(840);
				return;
			}
			//军团荣誉兑换
		}else if(nowShopItem.dataVo.price_goods_sort == 18){
			// Sort 18 is paid from the user's own guild honor, read live from Common.userVo.
			if(nowShopItem.dataVo.price * inputCount > Common.userVo.guild_honor)
			{
				IncClass.tipTextWin(750);
				return;
			}
		}
		// Any other price_goods_sort passes both checks, so the box still closes, but neither
		// branch below sends anything.
		buyInfoBox.gameObject.SetActive(false);
		if(nowShopItem.dataVo.price_goods_sort == 15)
		{
			send_guild_buy_shop obj = new send_guild_buy_shop();
			obj.id = nowShopItem.dataVo.id;
			obj.num = inputCount;
			Net.send(12232,obj);
		}else if(nowShopItem.dataVo.price_goods_sort == 18){
			send_guild_exchange_goods obj = new send_guild_exchange_goods();
			obj.id = nowShopItem.dataVo.id;
			obj.num = inputCount;
			Net.send(12234,obj);
		}
	}

	/// <summary>
	/// Steps the count by one, clamps it, and rewrites the cost label. The button name decides the
	/// direction, and any name other than addBt counts down.
	/// </summary>
	void addNum(GameObject go,bool s)
	{
		if(!s)
			return;
		int inputCount = int.Parse(inputNum.value);
		if(go.name == "addBt")
		{
			inputCount += 1;
		}else{
			inputCount -= 1;
		}
		// The upper clamp to stock applies only in shop type 1. For example, with stock 5 and
		// value 5, add gives 6, which is clamped back to 5.
		if(leagueShopType == 1 && inputCount > nowShopItem.dataVo.num)
		{
			inputCount = nowShopItem.dataVo.num;
		}
		// The lower bound is applied after the stock cap. A value of 0, as set by showBuyInfo,
		// therefore becomes 1 whichever button is pressed.
		if(inputCount < 1)
			inputCount = 1;
		if(nowShopItem.dataVo.price_goods_sort == 15)
		{
			// When the total is more than the balance, the cost is wrapped in NGUI colour markup
			// so the label shows it in red. Otherwise it is shown as plain text.
			if(nowShopItem.dataVo.price * inputCount > leagueGameMoney)
			{
				costMoney.text = "[FF2525]" + nowShopItem.dataVo.price * inputCount + "[-]";
			}else{
				costMoney.text = (nowShopItem.dataVo.price * inputCount).ToString();
			}
		}else if(nowShopItem.dataVo.price_goods_sort == 18){
			if(nowShopItem.dataVo.price * inputCount > Common.userVo.guild_honor)
			{
				costMoney.text = "[FF2525]" + nowShopItem.dataVo.price * inputCount + "[-]";
			}else{
				costMoney.text = (nowShopItem.dataVo.price * inputCount).ToString();
			}
		}
		// Writes the clamped count back so the field and the cost label agree.
		inputNum.value = inputCount.ToString();
	}

	/// <summary>
	/// Fills the level-up box from the latest info. The progress bar is now_active divided by
	/// need_active, so 300 of 1200 gives a fill of 0.25.
	/// </summary>
	void showUpBox(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if(myLeagueInfoVo == null)
			return;
		leagueLvUpBox.gameObject.SetActive(true);
		UILabel needLeagueExpLab = leagueLvUpBox.transform.Find("needLeagueExpLab").GetComponent<UILabel>();
		UISprite expPro = needLeagueExpLab.transform.Find("expPro").GetComponent<UISprite>();
		UILabel leagueMoneyMaxBefore = leagueLvUpBox.transform.Find("leagueMoneyMaxBefore").GetComponent<UILabel>();
		UILabel leagueMoneyMaxAfter = leagueLvUpBox.transform.Find("leagueMoneyMaxAfter").GetComponent<UILabel>();
		UILabel leagueMemberBefore = leagueLvUpBox.transform.Find("leagueMemberBefore").GetComponent<UILabel>();
		UILabel leagueMemberAfter = leagueLvUpBox.transform.Find("leagueMemberAfter").GetComponent<UILabel>();
		needLeagueExpLab.text = myLeagueInfoVo.now_active + "/" + myLeagueInfoVo.need_active;
		expPro.fillAmount = (float)myLeagueInfoVo.now_active/(float)myLeagueInfoVo.need_active;
		leagueMoneyMaxBefore.text = nowLeagueMaxGameMoney.ToString();
		leagueMoneyMaxAfter.text = nextLeagueMaxGameMoney.ToString();
		leagueMemberBefore.text = nowLeagueMaxMember.ToString();
		leagueMemberAfter.text = nextLeagueMaxMember.ToString();
	}
	//判断军团界面的显示
	public void refreshPanel()
	{
		if(Common.userVo.league_id > 0)
		{
			//有军团，进入军团首页
			joinLeaguePanel.gameObject.SetActive(false);
			myLeaguePanel.gameObject.SetActive(true);
			leagueListBox.gameObject.SetActive(false);
			Net.send(12204);
		}else{
			//无军团，进入军团列表
			joinLeaguePanel.gameObject.SetActive(true);
			myLeaguePanel.gameObject.SetActive(false);
			showLeagueList(joinLeagueBt.gameObject);
			Net.send(12201);
		}
	}

	void sendUpPlanet(GameObject go,bool s)
	{
		if(!s)
			return;
		SoundAction.PlayUISound("buttonAll");
		Net.send(12211);
	}

	/// <summary>
	/// Asks for confirmation with text 820 and passes doExitLeague as the callback, so the leave
	/// request is sent from there and not here.
	/// </summary>
	void exitLeague(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		IncClass.confirmWin(IncClass.Inter(820),doExitLeague,null);
	}

	void doExitLeague(object obj)
	{
		Net.send(12211);
	}

	/// <summary>
	/// Members below MaxPower get tip 798 instead of the picker. Non-members, who use it while
	/// creating a league, are not checked. The reply to 12236 goes to getUsedLeagueIconList, which
	/// hides icons already in use.
	/// </summary>
	void showIconList(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if(myPower != LeaguePower.MaxPower && Common.userVo.league_id > 0)
		{
			IncClass.tipTextWin(798);
			return;
		}
		iconListBox.gameObject.SetActive(true);
		Net.send(12236);
	}

	/// <summary>
	/// Both sub-windows open only after league info has loaded. Before that, the click only plays
	/// the sound.
	/// </summary>
	void openLeagueGalaxyFameWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if(myLeagueInfoVo != null)
		{
			Main.Instance.OpenWindow("LeagueGalaxyFameWin");
		}
	}

	void openLeagueGateWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if(myLeagueInfoVo != null)
		{
			Main.Instance.OpenWindow("LeagueGateWin");
		}
	}

	/// <summary>
	/// The clicked child's name is the sprite name. Both the creation preview and the my-league
	/// icon take it, and removing "league" gives the numeric id; for example, league7 becomes 7.
	/// </summary>
	void changeIcon(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");

		iconListBox.gameObject.SetActive(false);
		string tempIconName = go.name;
		leagueIcon.spriteName = tempIconName;
		myLeagueIcon.normalSprite = tempIconName;
		string tempLeagueIconId = myLeagueIcon.normalSprite.Replace("league",string.Empty);
		// Only a loaded member sends the change, together with the current condition and note and
		// limit_lv 0. During creation the choice is kept in leagueIcon and sent later by
		// sendCreateLeague.
		if(Common.userVo.league_id > 0 && isLoadOver)
		{
			send_update_guild_info _updateLeagueInfo = new send_update_guild_info();
			_updateLeagueInfo.condition = condition;
			_updateLeagueInfo.info = inputLeagueNoteEdit.value;
			_updateLeagueInfo.icon_id = short.Parse(tempLeagueIconId);
			_updateLeagueInfo.limit_lv = 0;
			Net.send(12208,_updateLeagueInfo);
		}
	}

	/// <summary>
	/// Every tab handler follows the same pattern: the chosen tab gets sprite TypeBt1_1, the others
	/// TypeBt1_0, and exactly one content box is left active. This tab requests nothing and shows
	/// whatever getLeagueInfo last filled.
	/// </summary>
	void showLeagueInfo(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		myLeagueBt.normalSprite = "TypeBt1_1";
		leagueMemberBt.normalSprite = "TypeBt1_0";
		leagueBattleBt.normalSprite = "TypeBt1_0";
		leagueShopBt.normalSprite = "TypeBt1_0";
		leagueRecordBt.normalSprite = "TypeBt1_0";
		
		leagueInfoBox.gameObject.SetActive(true);
		leagueMemberBox.gameObject.SetActive(false);
		leagueBattleBox.gameObject.SetActive(false);
		leagueShopBox.gameObject.SetActive(false);
		leagueListBox.gameObject.SetActive(false);
		recordBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Requests the battle report list each time the tab opens. The reply goes to
	/// getLeagueBattleList.
	/// </summary>
	void showLeagueBattleInfo(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		myLeagueBt.normalSprite = "TypeBt1_0";
		leagueMemberBt.normalSprite = "TypeBt1_0";
		leagueBattleBt.normalSprite = "TypeBt1_1";
		leagueShopBt.normalSprite = "TypeBt1_0";
		leagueRecordBt.normalSprite = "TypeBt1_0";
		
		leagueInfoBox.gameObject.SetActive(false);
		leagueMemberBox.gameObject.SetActive(false);
		leagueBattleBox.gameObject.SetActive(true);
		leagueShopBox.gameObject.SetActive(false);
		leagueListBox.gameObject.SetActive(false);
		recordBox.gameObject.SetActive(false);
		
		Net.send(12228);
	}

	/// <summary>
	/// Also closes the post menu and always starts on shop type 1. 12233 is answered through
	/// getExShopList.
	/// </summary>
	void showLeagueShop(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		powerBox.gameObject.SetActive(false);
		myLeagueBt.normalSprite = "TypeBt1_0";
		leagueMemberBt.normalSprite = "TypeBt1_0";
		leagueBattleBt.normalSprite = "TypeBt1_0";
		leagueShopBt.normalSprite = "TypeBt1_1";
		leagueRecordBt.normalSprite = "TypeBt1_0";
		
		leagueInfoBox.gameObject.SetActive(false);
		leagueMemberBox.gameObject.SetActive(false);
		leagueBattleBox.gameObject.SetActive(false);
		leagueShopBox.gameObject.SetActive(true);
		leagueListBox.gameObject.SetActive(false);
		recordBox.gameObject.SetActive(false);
		
		leagueShopType = 1;

		Net.send(12233);

		//清空军团商店
		while(leagueShopList.transform.childCount > 0)
		{
			DestroyImmediate(leagueShopList.transform.GetChild(0).gameObject);
		}
	}

	/// <summary>
	/// No request is sent here. The rows come from getLeagueInfo and are patched by
	/// refreshLeagueMemberList.
	/// </summary>
	void showMemberList(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		powerBox.gameObject.SetActive(false);


		myLeagueBt.normalSprite = "TypeBt1_0";
		leagueMemberBt.normalSprite = "TypeBt1_1";
		leagueBattleBt.normalSprite = "TypeBt1_0";
		leagueShopBt.normalSprite = "TypeBt1_0";
		leagueRecordBt.normalSprite = "TypeBt1_0";

		leagueInfoBox.gameObject.SetActive(false);
		leagueMemberBox.gameObject.SetActive(true);
		leagueBattleBox.gameObject.SetActive(false);
		leagueShopBox.gameObject.SetActive(false);
		leagueListBox.gameObject.SetActive(false);
		recordBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Rebuilds the log text each time the tab opens, if league info has loaded.
	/// </summary>
	void showRecordBox(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		myLeagueBt.normalSprite = "TypeBt1_0";
		leagueMemberBt.normalSprite = "TypeBt1_0";
		leagueBattleBt.normalSprite = "TypeBt1_0";
		leagueShopBt.normalSprite = "TypeBt1_0";
		leagueRecordBt.normalSprite = "TypeBt1_1";

		leagueInfoBox.gameObject.SetActive(false);
		leagueMemberBox.gameObject.SetActive(false);
		leagueBattleBox.gameObject.SetActive(false);
		leagueShopBox.gameObject.SetActive(false);
		leagueListBox.gameObject.SetActive(false);
		recordBox.gameObject.SetActive(true);

		if(myLeagueInfoVo != null)
		{
			UILabel noteInfo = recordBox.transform.Find("noteCutBox/noteInfo").GetComponent<UILabel>();
			noteInfo.text = string.Empty;
			string logInfo = string.Empty;
			// Sorts newest first and stores the sorted list back, so entries appended by
			// refreshLeagueRecord take their place by time on the next open.
			myLeagueInfoVo.log_list = myLeagueInfoVo.log_list.OrderByDescending(n => n.time).ToList();
			for(int i=0;i<myLeagueInfoVo.log_list.Count;i++)
			{
				proto_guild_log_info logItem = myLeagueInfoVo.log_list[i];
				// Each entry's key_id selects a text template, and its parameter_list fills the
				// placeholders. Entries are separated by newlines.
				logInfo += string.Format(IncClass.Inter(logItem.key_id),logItem.parameter_list.ToArray()) + "\n";
			}
			noteInfo.text = logInfo;
		}
	}

	void openUserRankWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		Main.Instance.OpenWindow("UserRankWin");
		Common.showRankType = 2;
	}

	/// <summary>
	/// The pop-up is shown at once. Its rows are filled when the reply reaches getMemberApplyList.
	/// </summary>
	void showApplyList(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		Net.send(12205);
		
		memberApplyListBox.gameObject.SetActive(true);
	}

	/// <summary>
	/// Button name selects the post type. Types 1, 2 and 4 are sent at once for leagueMemberItem.
	/// Button 3 first asks for confirmation with text 804, and confirmPowerChange then sends type
	/// 3.
	/// </summary>
	void changeLeaguePower(GameObject go,bool s)
	{
		if(!s)
			return;
		SoundAction.PlayUISound("buttonAll");
		send_update_guild_post _updateLeaguePost = new send_update_guild_post();
		// The user id is read before the type 4 branch destroys the row and clears
		// leagueMemberItem.
		_updateLeaguePost.user_id = leagueMemberItem._userId;
		if(go.name == "powerBt1")
		{
			_updateLeaguePost.type = 1;
		}else if(go.name == "powerBt2"){
			_updateLeaguePost.type = 2;
		}else if(go.name == "powerBt3"){
			IncClass.confirmWin(IncClass.Inter(804),confirmPowerChange,null);
			powerBox.gameObject.SetActive(false);
			return;
		}else if(go.name == "powerBt4"){
			_updateLeaguePost.type = 4;
			// A type 4 change removes the member's row locally before any reply. DestroyImmediate
			// makes the grid reposition without it.
			DestroyImmediate(leagueMemberItem.gameObject);
			memberList.repositionNow = true;
			leagueMemberItem = null;
		}
		Net.send(12210,_updateLeaguePost);
		powerBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Reads leagueMemberItem when the confirmation runs, not when the menu was opened.
	/// </summary>
	void confirmPowerChange(object obj)
	{
		send_update_guild_post _updateLeaguePost = new send_update_guild_post();
		_updateLeaguePost.user_id = leagueMemberItem._userId;
		_updateLeaguePost.type = 3;
		Net.send(12210,_updateLeaguePost);
	}

	/// <summary>
	/// Creation-time condition picker. The sbyte is stepped and kept between 0 and 1; for example,
	/// 0 stepped down gives -1, which becomes 0. The value is only sent later by sendCreateLeague.
	/// </summary>
	void changeCondition(GameObject go,bool s)
	{
		if(!s)
			return;
		SoundAction.PlayUISound("buttonAll");
		if(go.name == "conditionBt1")
		{
			condition -= 1;
		}else{
			condition += 1;
		}
		if(condition < 0)
			condition = 0;
		if(condition > 1)
			condition = 1;
		leagueCondition.text = IncClass.Inter(404).Split(new char[]{'|'})[condition];
	}

	/// <summary>
	/// Same stepping as changeCondition, but blocked until league info has loaded, and the new
	/// condition is sent at once together with the current icon id and note text.
	/// </summary>
	void changeConditionEdit(GameObject go,bool s)
	{
		if(!s)
			return;
		if(!isLoadOver)
			return;

		SoundAction.PlayUISound("buttonAll");
		if(go.name == "conditionBt1")
		{
			condition -= 1;
		}else{
			condition += 1;
		}
		if(condition < 0)
			condition = 0;
		if(condition > 1)
			condition = 1;
		myLeagueCondition.text = IncClass.Inter(404).Split(new char[]{'|'})[condition];
		//修改军团设置
		string tempLeagueIconId = myLeagueIcon.normalSprite.Replace("league",string.Empty);
		send_update_guild_info _updateLeagueInfo = new send_update_guild_info();
		_updateLeagueInfo.condition = condition;
		_updateLeagueInfo.info = inputLeagueNoteEdit.value;
		_updateLeagueInfo.icon_id = short.Parse(tempLeagueIconId);
		_updateLeagueInfo.limit_lv = 0;
		Net.send(12208,_updateLeagueInfo);
	}

	/// <summary>
	/// Only switches the join/create tabs. The list itself is filled by getLeagueList after a 12201
	/// request.
	/// </summary>
	void showLeagueList(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		joinLeagueBt.normalSprite = "TypeBt1_1";
		createLeagueBt.normalSprite = "TypeBt1_0";
		
		leagueListBox.gameObject.SetActive(true);
		createLeagueBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Also requests the icons already in use, so getUsedLeagueIconList can hide them and preselect
	/// a free one.
	/// </summary>
	public void showCreateLeaguePanel(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		joinLeagueBt.normalSprite = "TypeBt1_0";
		createLeagueBt.normalSprite = "TypeBt1_1";
		
		leagueListBox.gameObject.SetActive(false);
		createLeagueBox.gameObject.SetActive(true);
		Net.send(12236);
	}

	/// <summary>
	/// Checks gold against the creation cost from getLeagueList, then a non-empty name. The note
	/// may be empty. The reply goes to createLeague.
	/// </summary>
	void sendCreateLeague(GameObject go,bool s)
	{
		if(!s)
			return;
		SoundAction.PlayUISound("buttonAll");
		if(Common.userVo.game_money < createLeagueNeedGameMoney)
		{
			IncClass.tipTextWin(395);
			return;
		}
		string tempLeagueName = inputLeagueName.value;
		if(tempLeagueName == string.Empty)
		{
			IncClass.tipTextWin(625);
			return;
		}
		string tempNote = inputLeagueNote.value;

		// The icon id comes from the preview sprite name with "league" removed, the same format
		// changeIcon writes.
		string tempLeagueIconId = leagueIcon.spriteName.Replace("league",string.Empty);
		send_create_guild _createLeague = new send_create_guild();
		_createLeague.guild_icon = short.Parse(tempLeagueIconId);
		_createLeague.guild_name = tempLeagueName;
		_createLeague.condition = condition;
		_createLeague.guild_icon = short.Parse(tempLeagueIconId);
		_createLeague.info = tempNote;
		Net.send(12200,_createLeague);

	}
	//申请加入军团页面
	void sendGetApplyList()
	{
		Net.send(12205);
	}
	
	/// <summary>
	/// HeadData is the message code. Net.recv decodes the body by that code, and the switch passes
	/// it to the matching handler. Codes without a case go to IncClass.getResult. Any exception
	/// from a handler is caught here, logged with its stack trace and reported through BuglyAgent
	/// tagged with this object's name, so it does not propagate further.
	/// </summary>
	public void requestData(ServerData e)
	{
		ushort errorCode = e.HeadData;
		object item = Net.recv(errorCode,e._data);
		try{
			switch(errorCode)
			{
			case 12200:
				createLeague(item);
				break;
			case 12201:
				getLeagueList(item);
				break;
			case 12227:
				refreshLeagueList(item);
				break;
			case 12204:
				getLeagueInfo(item);
				break;
			case 12205:
				getMemberApplyList(item);
				break;
			case 12207:
				refreshApplyList(item);
				break;
			case 12213:
				refreshLeagueMemberList(item);
				break;
			case 12228:
				getLeagueBattleList(item);
				break;
			case 12229:
				refreshLeagueInfo(item);
				break;
			case 12231:
				// These two cases cast before the call. The handlers take object and cast again.
				getShopList((recv_guild_shop_list)item);
				break;
			case 12233:
				getExShopList((recv_get_exchange_list)item);
				break;
			case 12234:
				refreshShopList(item);
				break;
			case 12236:
				getUsedLeagueIconList(item);
				break;
			case 12238:
				refreshLeagueRecord(item);
				break;
			default :
				IncClass.getResult(item);
				break;
			}
		}catch(Exception e1){
			Debug.Log(e1.StackTrace);
			BuglyAgent.ReportException(e1,this.name);
		}
	}

	/// <summary>
	/// 重新加载军团记录
	/// </summary>
	/// <param name="obj">Object.</param>
	void refreshLeagueRecord(object obj)
	{
		recv_ref_guild_log_list _logList = (recv_ref_guild_log_list)obj;
		for(int i=0;i<_logList.log_list.Count;i++)
		{
			myLeagueInfoVo.log_list.Add(_logList.log_list[i]);
		}
	}
	
	/// <summary>
	/// Hides each in-use icon, found by the child name league plus its id. Ids with no such child
	/// are skipped. It then makes the first child whose id is not in use the creation preview. If
	/// every icon is in use, the preview is left unchanged.
	/// </summary>
	void getUsedLeagueIconList(object obj)
	{
		recv_get_use_icon_list _getUsedIconList = (recv_get_use_icon_list)obj;
		//移除一部分使用掉的头像
		for(int i=0;i<_getUsedIconList.icon_list.Count;i++)
		{
			short tempIconId = _getUsedIconList.icon_list[i];
			Transform tempIconItem = iconList.transform.Find("league" + tempIconId);
			if(tempIconItem)
			{
				tempIconItem.gameObject.SetActive(false);
			}
		}
		iconList.repositionNow = true;
		//默认选择列表中第一个未使用掉的头像
		for(int i=0;i<iconList.transform.childCount;i++)
		{
			UISprite tempIconItem = iconList.transform.GetChild(i).GetComponent<UISprite>();
			// Parses the id back from the sprite name, so each icon child's sprite must also be
			// league followed by a number.
			short tempLeagueIconId = short.Parse(tempIconItem.spriteName.Replace("league",string.Empty));//当前项的图标
			if(!_getUsedIconList.icon_list.Contains(tempLeagueIconId))
			{
				leagueIcon.spriteName = tempIconItem.spriteName;
				break;
			}
		}
	}
	
	/// <summary>
	/// Handles the exchange reply. On success in shop type 1, the list is requested again so the
	/// rows show updated stock.
	/// </summary>
	void refreshShopList(object obj)
	{
		recv_guild_exchange_goods _buyResult = (recv_guild_exchange_goods)obj;
		if(IncClass.getBackResult(_buyResult.result))
		{
			if(leagueShopType == 1)
				Net.send(12233);
		}
	}

	/// <summary>
	/// Both list replies refresh the balance labels first, then rebuild the grid the same way.
	/// </summary>
	void getShopList(object obj)
	{
		recv_guild_shop_list _getShopList = (recv_guild_shop_list)obj;
		refreshData();
		loadShopList(_getShopList.shop_list);
	}

	void getExShopList(object obj)
	{
		recv_get_exchange_list _getShopList = (recv_get_exchange_list)obj;
		refreshData();
		loadShopList(_getShopList.shop_list);
	}
	/// <summary>
	/// 设置军团商店
	/// </summary>
	/// <param name="__shopVos">Shop vos.</param>
	void loadShopList(List<proto_shop_info> __shopVos)
	{
		UILabel nowLeagueHonor = leagueShopBox.transform.Find("nowLeagueHonor").GetComponent<UILabel>();
		UILabel nowLeagueMoney = leagueShopBox.transform.Find("nowLeagueMoney").GetComponent<UILabel>();

		if(leagueShopType == 1)
		{
			nowLeagueHonor.gameObject.SetActive(true);
			nowLeagueMoney.gameObject.SetActive(false);
			gotoBuyBt.gameObject.SetActive(true);
			gotoExchangeBt.gameObject.SetActive(false);
		}else{
			nowLeagueHonor.gameObject.SetActive(false);
			nowLeagueMoney.gameObject.SetActive(true);
			gotoBuyBt.gameObject.SetActive(false);
			gotoExchangeBt.gameObject.SetActive(true);
		}
		
		while(leagueShopList.transform.childCount > 0)
		{
			DestroyImmediate(leagueShopList.transform.GetChild(0).gameObject);
		}
		// One prefab is loaded, and a row is added for each shop entry. Each row receives its data
		// through initData.
		GameObject itemObj = LoadRes.loadRes("ItemLeagueShopList");
		for(int i=0;i<__shopVos.Count;i++)
		{
			proto_shop_info shopVo = __shopVos[i];
			ItemLeagueShopList item = NGUITools.AddChild(leagueShopList.gameObject,itemObj).AddComponent<ItemLeagueShopList>();
			item.initData(shopVo);
		}
		leagueShopList.repositionNow = true;
		// Moves the scroll view back to the top so a shorter new list is not left scrolled out of
		// view.
		leagueShopGridBox.ResetPosition();
	}

	/// <summary>
	/// Partial update of league numbers that does not rebuild members. myLeagueInfoVo must already
	/// exist. Donation counts change only when the reply's user_id is the current user's.
	/// </summary>
	void refreshLeagueInfo(object obj)
	{
		recv_ref_guild_info _refInfo = (recv_ref_guild_info)obj;
		leagueGameMoney = _refInfo.user_guild_info.now_league_money;
		myLeagueInfoVo.now_active = _refInfo.user_guild_info.now_active;
		myLeagueInfoVo.need_active = _refInfo.user_guild_info.need_active;
		nextLeagueMaxMember = _refInfo.user_guild_info.next_max_num;
		nextLeagueMaxGameMoney = _refInfo.user_guild_info.next_max_league_money;
		
		nowLeagueMaxMember = _refInfo.user_guild_info.max_num;
		nowLeagueMaxGameMoney = _refInfo.user_guild_info.max_league_money;

		myLeagueLv.text = "Lv." + _refInfo.user_guild_info.lv;
		myLeagueMoney.text = leagueGameMoney + "/" + nowLeagueMaxGameMoney;
		if(_refInfo.user_id == Common.userId)
		{
			UILabel giveInfo = giveLeagueMoneyBox.transform.Find("giveInfo").GetComponent<UILabel>();
			myLeagueInfoVo.donate_num = _refInfo.user_guild_info.donate_num;
			myLeagueInfoVo.donate_num_max = _refInfo.user_guild_info.donate_num_max;
			// Remaining donations are shown as left/max; for example, max 5 with 2 used gives 3/5.
			giveInfo.text = string.Format(IncClass.Inter(733),myLeagueInfoVo.give_game_to_league_honor,(myLeagueInfoVo.donate_num_max - myLeagueInfoVo.donate_num) + "/" + myLeagueInfoVo.donate_num_max);
		}
		refreshData();

		//技能
		while(leagueBuffList.transform.childCount > 0)
		{
			DestroyImmediate(leagueBuffList.transform.GetChild(0).gameObject);
		}
		GameObject buffItem = Resources.Load("ItemLeagueBuffList") as GameObject;
		List<proto_goods_info> tempList = _refInfo.user_guild_info.guild_eff_list;
		// Unlike getLeagueInfo, this path accepts a null effect list and keeps the empty buff
		// grid.
		if(tempList != null)
		{
			for(int i=0;i<tempList.Count;i++)
			{
				proto_goods_info item = tempList[i];
				ItemLeagueBuffList tempItemList = NGUITools.AddChild(leagueBuffList.gameObject,buffItem).AddComponent<ItemLeagueBuffList>();
				tempItemList.initData(item);
			}
			leagueBuffList.repositionNow = true;
		}
	}

	/// <summary>
	/// Rebuilds the battle report grid, newest report first.
	/// </summary>
	void getLeagueBattleList(object obj)
	{
		recv_guild_report_list _reportList = (recv_guild_report_list)obj;
		//清除军团战报列表
		while(leagueBattleList.transform.childCount > 0)
		{
			DestroyImmediate(leagueBattleList.transform.GetChild(0).gameObject);
		}
		GameObject leagueBattleItemObj = LoadRes.loadRes("ItemLeagueBattleList");
		_reportList.report_list = _reportList.report_list.OrderByDescending(n=>n.time).ToList();
		for(int i=0;i<_reportList.report_list.Count;i++)
		{
			proto_report_info reportInfo = _reportList.report_list[i];
			ItemLeagueBattleList reportItem = NGUITools.AddChild(leagueBattleList.gameObject,leagueBattleItemObj).AddComponent<ItemLeagueBattleList>();
			reportItem.initData(reportInfo);
		}
		leagueBattleList.repositionNow = true;
	}

	/// <summary>
	/// On success, removes the single application row whose _id matches the handled application.
	/// The loop ends at the first match.
	/// </summary>
	void refreshApplyList(object obj)
	{
		recv_update_user_guild_app _updateApplyItem = (recv_update_user_guild_app)obj;
		if(IncClass.getBackResult(_updateApplyItem.result))
		{
			for(int i=0;i<memberApplyList.transform.childCount;i++)
			{
				ItemLeagueApplyList itemApplyList = memberApplyList.transform.GetChild(i).GetComponent<ItemLeagueApplyList>();
				if(_updateApplyItem.user_guild_appid == itemApplyList._id)
				{
					Destroy(itemApplyList.gameObject);
					break;
				}
			}
			memberApplyList.repositionNow = true;
		}
	}

	/// <summary>
	/// Rebuilds the application grid from the reply. Each row gets only id, level and name.
	/// </summary>
	void getMemberApplyList(object obj)
	{
		recv_get_user_guild_app_list _getApplyList = (recv_get_user_guild_app_list)obj;
		//清除申请列表
		while(memberApplyList.transform.childCount > 0)
		{
			DestroyImmediate(memberApplyList.transform.GetChild(0).gameObject);
		}
		GameObject memberApplyInfo = Resources.Load("ItemLeagueApplyList") as GameObject;
		for(int i=0;i<_getApplyList.app_list.Count;i++)
		{
			proto_guild_app_info applyItem = _getApplyList.app_list[i];
			ItemLeagueApplyList item = NGUITools.AddChild(memberApplyList.gameObject,memberApplyInfo).AddComponent<ItemLeagueApplyList>();
			item._id = applyItem.id;
			item._lv = applyItem.lv;
			item._name = applyItem.name;
		}
		memberApplyList.repositionNow = true;
	}

	/// <summary>
	/// Merges the reply into the existing member rows instead of rebuilding them. Matching rows get
	/// the new post and are moved, MidPower to the top and NoPower to the bottom. Unknown user ids
	/// get new rows. Members missing from the reply keep their rows.
	/// </summary>
	void refreshLeagueMemberList(object obj)
	{
		recv_ref_guild_member_list _getMemberList = (recv_ref_guild_member_list)obj;
		//重置列表数据
		int temp_myPower = _getMemberList.now_post;
		// A now_post of 0 leaves myPower unchanged.
		if(temp_myPower > 0)
			myPower = temp_myPower;
		List<proto_guild_member_info> tempList = _getMemberList.member_list;
		for(int i=0;i<tempList.Count;i++)
		{
			proto_guild_member_info item = tempList[i];
			bool isRefresh = false;
			for(int k = 0;k<memberList.transform.childCount;k++)
			{
				ItemLeagueMemberList tempItem = memberList.transform.GetChild(k).GetComponent<ItemLeagueMemberList>();
				if(item.user_id == tempItem._userId)
				{
					tempItem._memberPower = item.post;
					// Post is 1-based. Post 1 selects the first '|'-separated entry of text 405.
					tempItem._memberPowerStr = IncClass.Inter(405).Split(new char[]{'|'})[tempItem._memberPower-1];
					tempItem.initData();
					if(tempItem._memberPower == LeaguePower.MidPower)
					{
						tempItem.transform.SetAsFirstSibling();
					}else if(tempItem._memberPower == LeaguePower.NoPower){
						tempItem.transform.SetAsLastSibling();
					}
					isRefresh = true;
					break;
				}
			}
			//有新成员加入的情况
			if(!isRefresh)
			{
				GameObject itemObj = Resources.Load("ItemLeagueMemberList") as GameObject;
				
				ItemLeagueMemberList memberItem = NGUITools.AddChild(memberList.gameObject,itemObj).AddComponent<ItemLeagueMemberList>();
				memberItem._userId = item.user_id;
				memberItem._memberLv = item.lv;
				memberItem._loginTime = item.login_time;
				memberItem._isOnline = item.is_online;
				memberItem._memberName = item.name;
				memberItem._memberPower = item.post;
				memberItem._memberPowerStr = IncClass.Inter(405).Split(new char[]{'|'})[memberItem._memberPower-1];
				memberItem._battleTime = item.battle_num;
				memberItem._leagueHonor = item.guild_honor;
			}
		}
		memberList.repositionNow = true;
	}

	/// <summary>
	/// On success, switches from the join view to the my-league view and asks for the new league's
	/// full info.
	/// </summary>
	void createLeague(object obj)
	{
		recv_create_guild _createInfo = (recv_create_guild)obj;
		if(IncClass.getBackResult(_createInfo.result))
		{
			joinLeaguePanel.gameObject.SetActive(false);
			myLeaguePanel.gameObject.SetActive(true);
			Net.send(12204);
		}
	}

	/// <summary>
	/// Full rebuild of the my-league view. isLoadOver is set first, so the edit handlers and
	/// closeWin are allowed to send from here on.
	/// </summary>
	void getLeagueInfo(object obj)
	{
		isLoadOver = true;
		recv_get_guild_info userGuileVo = (recv_get_guild_info)obj;
		myLeagueInfoVo = userGuileVo.user_guild_info;
		//清除成员
		while(memberList.transform.childCount > 0)
		{
			DestroyImmediate(memberList.transform.GetChild(0).gameObject);
		}
		GameObject itemObj = Resources.Load("ItemLeagueMemberList") as GameObject;


		UILabel giveInfo = giveLeagueMoneyBox.transform.Find("giveInfo").GetComponent<UILabel>();
		giveInfo.text = string.Format(IncClass.Inter(733),myLeagueInfoVo.give_game_to_league_honor,(myLeagueInfoVo.donate_num_max - myLeagueInfoVo.donate_num) + "/" + myLeagueInfoVo.donate_num_max);

		//技能
		while(leagueBuffList.transform.childCount > 0)
		{
			DestroyImmediate(leagueBuffList.transform.GetChild(0).gameObject);
		}
		GameObject buffItem = Resources.Load("ItemLeagueBuffList") as GameObject;
		List<proto_goods_info> tempList = userGuileVo.user_guild_info.guild_eff_list;
		for(int i=0;i<tempList.Count;i++)
		{
			proto_goods_info item = tempList[i];
			ItemLeagueBuffList tempItemList = NGUITools.AddChild(leagueBuffList.gameObject,buffItem).AddComponent<ItemLeagueBuffList>();
			tempItemList.initData(item);
		}
		leagueBuffList.repositionNow = true;
		//军团资金
		leagueGameMoney = userGuileVo.user_guild_info.now_league_money;
		//我的权限
		myPower = userGuileVo.user_guild_info.now_post;
		// MaxPower and MidPower both get level-up, condition and application controls. The loop
		// below then narrows condition editing and the note field to MaxPower alone when it
		// reaches the current user's row.
		if(myPower == LeaguePower.MaxPower || myPower == LeaguePower.MidPower)
		{
			leagueLvUpBt.gameObject.SetActive(true);
			myConditionBt1.gameObject.SetActive(true);
			myConditionBt2.gameObject.SetActive(true);
			memberAddBt.gameObject.SetActive(true);
		}else{
			leagueLvUpBt.gameObject.SetActive(false);
			myConditionBt1.gameObject.SetActive(false);
			myConditionBt2.gameObject.SetActive(false);
			memberAddBt.gameObject.SetActive(false);
		}
		//刷新军团信息
		UILabel myLeagueMember = leagueInfoBox.transform.Find("myLeagueMember").GetComponent<UILabel>();
		UILabel myLeagueRank = leagueInfoBox.transform.Find("myLeagueRank").GetComponent<UILabel>();
		UILabel myLeagueName = leagueInfoBox.transform.Find("myLeagueName").GetComponent<UILabel>();
		UILabel myLeagueStars = leagueInfoBox.transform.Find("myLeagueStars").GetComponent<UILabel>();
		UILabel myLeagueGateNumLab = leagueInfoBox.transform.Find("myLeagueGateNumLab").GetComponent<UILabel>();
		myLeagueMember.text = userGuileVo.user_guild_info.now_num+"/"+userGuileVo.user_guild_info.max_num;
		myLeagueRank.text = userGuileVo.user_guild_info.rank.ToString();
		myLeagueName.text = Common.userVo.league_name;
		myLeagueGateNumLab.text = userGuileVo.user_guild_info.star_num.ToString();
		myLeagueLv.text = "Lv." + userGuileVo.user_guild_info.lv.ToString();
		nowLeagueMaxMember = userGuileVo.user_guild_info.max_num;
		nowLeagueMaxGameMoney = userGuileVo.user_guild_info.max_league_money;
		myLeagueMoney.text = leagueGameMoney + "/" + nowLeagueMaxGameMoney;
		nextLeagueMaxMember = userGuileVo.user_guild_info.next_max_num;
		nextLeagueMaxGameMoney = userGuileVo.user_guild_info.next_max_league_money;
		// Builds the sprite name in the same league-plus-id form that the icon handlers remove
		// "league" from.
		myLeagueIcon.normalSprite = "league" + userGuileVo.user_guild_info.icon_id;
		inputLeagueNoteEdit.value = userGuileVo.user_guild_info.info;

		// Snapshot taken after the field is filled, so closeWin sends an update only if the user
		// changes the note afterwards.
		oldNote = inputLeagueNoteEdit.value;

		condition = userGuileVo.user_guild_info.condition;
		// The server's condition indexes the '|'-split text 404 directly.
		myLeagueCondition.text = IncClass.Inter(404).Split(new char[]{'|'})[condition];
		
		List<proto_guild_member_info> memberInfoList = userGuileVo.user_guild_info.member_list;
		
		for(int i=0;i<memberInfoList.Count;i++)
		{
			proto_guild_member_info memberItem = memberInfoList[i];

			ItemLeagueMemberList temp_memberItem = NGUITools.AddChild(this.memberList.gameObject,itemObj).AddComponent<ItemLeagueMemberList>();
			temp_memberItem._userId = memberItem.user_id;
			temp_memberItem._memberLv = memberItem.lv;
			temp_memberItem._loginTime = memberItem.login_time;
			temp_memberItem._isOnline = memberItem.is_online;
			temp_memberItem._memberName = memberItem.name;
			temp_memberItem._memberPower = memberItem.post;
			temp_memberItem._battleTime = memberItem.battle_num;
			temp_memberItem._leagueHonor = memberItem.guild_honor;
			//保护
			string[] powerTextList = IncClass.Inter(405).Split(new char[]{'|'});
			// Posts outside 1 to the number of names leave _memberPowerStr unset. For example,
			// with 4 names, post 5 gets no text.
			if(temp_memberItem._memberPower > 0 && temp_memberItem._memberPower <= powerTextList.Length)
				temp_memberItem._memberPowerStr = powerTextList[temp_memberItem._memberPower-1];
			if(temp_memberItem._userId == Common.userId)
			{
				myLeagueHonor = temp_memberItem._leagueHonor;
				userBattleTime.text = temp_memberItem._battleTime.ToString();
				userLeagueHonor.text = myLeagueHonor.ToString();
				userPower.text = temp_memberItem._memberPowerStr;
				
				if(myPower == LeaguePower.MaxPower)
				{
					myConditionBt1.gameObject.SetActive(true);
					myConditionBt2.gameObject.SetActive(true);
					inputLeagueNoteEdit.enabled = true;
				}else{
					myConditionBt1.gameObject.SetActive(false);
					myConditionBt2.gameObject.SetActive(false);
					inputLeagueNoteEdit.enabled = false;
				}
			}
		}
		this.memberList.repositionNow = true;
	}

	/// <summary>
	/// Updates rows already in the list. A guild whose condition comes back as 0 has its row
	/// removed, and other rows get all fields and a redraw. Guilds in the reply with no row are
	/// ignored.
	/// </summary>
	void refreshLeagueList(object obj)
	{
		recv_ref_guild_list _refLeagueList = (recv_ref_guild_list)obj;

		for(int i=0;i<leagueList.transform.childCount;i++)
		{
			ItemLeagueWinLeagueList item = leagueList.GetChild(i).gameObject.GetComponent<ItemLeagueWinLeagueList>();

			for(int k=0;k<_refLeagueList.guild_list.Count;k++)
			{
				proto_user_guild_info _guildInfo = _refLeagueList.guild_list[k];
				if(item._id == _guildInfo.id)
				{
					if(_guildInfo.condition == 0)
					{
						DestroyImmediate(item.gameObject);
						// DestroyImmediate moves later children down by one, so the index steps
						// back and the next row is not skipped.
						i--;
					}else{
						item._id = _guildInfo.id;item._lv = _guildInfo.lv;item._name = _guildInfo.name;item._condition = _guildInfo.condition;item._nowNum = _guildInfo.now_num;item._maxNum = _guildInfo.max_num;item._picId = _guildInfo.icon_id;item._starNum = _guildInfo.planet_num;item._isApply = _guildInfo.is_doing;
						item.initData();
					}
					break;
				}
			}
		}

		leagueList.repositionNow = true;
	}

	/// <summary>
	/// Ignored while the list box is hidden. Otherwise it clears the list, stores the creation cost
	/// and adds one row for each guild.
	/// </summary>
	void getLeagueList(object obj)
	{
		if(!leagueListBox.isActiveAndEnabled)
		{
			return;
		}
		recv_get_guild_list _getLeagueList = (recv_get_guild_list)obj;
		//清除大厅军团列表
		while(leagueList.transform.childCount > 0)
		{
			DestroyImmediate(leagueList.transform.GetChild(0).gameObject);
		}
		GameObject leagueItemObj = LoadRes.loadRes("ItemLeagueWinLeagueList");
		createLeagueNeedGameMoney = _getLeagueList.need_game_money;
		createCostGameMoney.text = createLeagueNeedGameMoney.ToString();
		List<proto_user_guild_info> leagueInfoList = _getLeagueList.guild_list;
		for(int i=0;i<leagueInfoList.Count;i++)
		{
			proto_user_guild_info leagueInfo = leagueInfoList[i];
			//添加项目
			ItemLeagueWinLeagueList _leagueItem = NGUITools.AddChild(this.leagueList.gameObject,leagueItemObj).AddComponent<ItemLeagueWinLeagueList>();
			_leagueItem._id = leagueInfo.id;
			_leagueItem._lv = leagueInfo.lv;
			_leagueItem._name = leagueInfo.name;
			_leagueItem._condition = leagueInfo.condition;
			_leagueItem._nowNum = leagueInfo.now_num;
			_leagueItem._maxNum = leagueInfo.max_num;
			_leagueItem._picId = leagueInfo.icon_id;
			_leagueItem._starNum = leagueInfo.planet_num;
			_leagueItem._isApply = leagueInfo.is_doing;
		}
		leagueList.repositionNow = true;
	}

	/// <summary>
	/// Opens the buy box for a shop row. The currency icon and button label follow
	/// price_goods_sort, 15 for league funds and 18 for honor. The background sprite comes from
	/// goods sort and rank, except sort 15, which always gets goodsBg_2_5.
	/// </summary>
	public void showBuyInfo(ItemLeagueShopList __item)
	{
		nowShopItem = __item;
		buyInfoBox.gameObject.SetActive(true);
		goodsImg.spriteName = nowShopItem.goodsVo._icon;

		UILabel buyLabel = buyMoneyBt.transform.Find("buyLabel").GetComponent<UILabel>();
		UILabel exchangeLabel = buyMoneyBt.transform.Find("exchangeLabel").GetComponent<UILabel>();

		if(nowShopItem.dataVo.price_goods_sort == 15)
		{
			moneyIcon.gameObject.SetActive(true);
			buyLabel.gameObject.SetActive(true);
			honorIcon.gameObject.SetActive(false);
			exchangeLabel.gameObject.SetActive(false);
		}else if(nowShopItem.dataVo.price_goods_sort == 18){
			moneyIcon.gameObject.SetActive(false);
			buyLabel.gameObject.SetActive(false);
			honorIcon.gameObject.SetActive(true);
			exchangeLabel.gameObject.SetActive(true);
		}

		costMoney.text = nowShopItem.dataVo.price.ToString();

		goodsName.text = nowShopItem.goodsVo._name;
		goodsBg.spriteName = "goodsBg_" + nowShopItem.goodsVo._goodsSortId + "_"+ nowShopItem.goodsVo._rank;
		if(nowShopItem.dataVo.price_goods_sort == 15)
		{
			goodsBg.spriteName = "goodsBg_2_"+ 5;
		}
		goodsExplain.text = string.Format(IncClass.Inter(399),nowShopItem.dataVo.num);
		goodsInfo.text = nowShopItem.goodsVo._info;
		
		// Starts the count at 0 and runs addNum as if add was pressed. The lower clamp raises the
		// count to 1, and the cost label is drawn with the colour check.
		inputNum.defaultText = "0";
		inputNum.value = "0";
		addNum(addBt.gameObject,true);
	}

	/// <summary>
	/// Runs the base close, then sends the edited note if the user is MaxPower, info has loaded and
	/// the text differs from oldNote. 12237 is sent on every close.
	/// </summary>
	public override void closeWin()
	{
		base.closeWin();

		//修改军团说明
		if(myPower == LeaguePower.MaxPower && isLoadOver && oldNote != inputLeagueNoteEdit.value)
		{
			string tempLeagueIconId = myLeagueIcon.normalSprite.Replace("league",string.Empty);
			send_update_guild_info _updateLeagueInfo = new send_update_guild_info();
			_updateLeagueInfo.condition = condition;
			_updateLeagueInfo.info = inputLeagueNoteEdit.value;
			_updateLeagueInfo.icon_id = short.Parse(tempLeagueIconId);
			_updateLeagueInfo.limit_lv = 0;
			Net.send(12208,_updateLeagueInfo);
		}
		Net.send(12237);
	}

	/// <summary>
	/// Clears the static handle and Common.NowWin when the window object is destroyed.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		Instance = null;
		Common.NowWin = null;
	}
}

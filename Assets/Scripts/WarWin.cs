/*
 * Runs the pre-battle screen: the player fills five launch slots (hero1 to hero5) from a
 * scrollable ship list, or picks a team listed by the server, then sees cost and travel time and
 * launches the attack. Start wires every button, sets what is visible from the static Common
 * battle context, and asks for the hero list and a first cost quote. Replies come back through
 * requestData, which routes each message id to a handler such as loadHeroList or getNeedBattleRes.
 * Each change to the selection calls sendNeedBattleRes, which rebuilds the ready-hero list with
 * getGoBattleHeroArrStr and asks for a new quote. readyGoBattle checks power, resources and the
 * shield, then goBattle picks one message by Common.battleType (or by Common.battleMapSortId),
 * closes the window, and closeWin resets the shared Common battle fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Awake, Start, closeWin and OnDestroy each call the BaseUI version first and then do their own
/// work.
/// </summary>
public class WarWin : BaseUI
{
	/// <summary>
	/// Scroll view that wraps shipList; chooseShipSort resets its position after a filter change.
	/// </summary>
	private UIScrollView heroScrollView;

	private GameObject shipListBox;

	private GameObject teamListBox;

	public UIPanel flyBox;

	private UIGrid shipList;

	private UIGrid teamList;

	/// <summary>
	/// One entry per hero in the ship list. loadHeroList fills this list, reuses entries that match
	/// on _id, and sorts it by _firePower from high to low. Other handlers find entries by
	/// _userRigId or by dataVo.user_hero_id.
	/// </summary>
	public List<ItemWarHeroList> heroVos = new List<ItemWarHeroList>();

	/// <summary>
	/// Area ids of the chosen route, sent as map_area_id_list or to_map_area_id_list. When it is
	/// empty, sendNeedBattleRes shows the go button only if the target is the current area.
	/// checkIsNearArae appends to it and sendNeedBattleRes removes fromAreaId from it.
	/// </summary>
	public List<sbyte> _roadList = new List<sbyte>();

	private UIButton newTeamBt;

	private UIButton outsideTeamBt;

	private UIButton cityGotoWarBt;

	private UIButton mapGotoWarBt;

	private GameObject roadTipsLab;

	private UIButton chooseFormationBt;

	private UISprite formationImg;

	private UIButton supportBt;

	private UIButton setStandBt;

	private GameObject cityWarBox;

	private GameObject mapWarBox;

	/// <summary>
	/// First of the five launch slots, created in Awake on warShipBox children. Slot order is the
	/// order of the ids sent to the server, and hero1 also supplies the formation id and the
	/// captain picture.
	/// </summary>
	public ItemWarHeroList hero1;

	public ItemWarHeroList hero2;

	public ItemWarHeroList hero3;

	public ItemWarHeroList hero4;

	public ItemWarHeroList hero5;

	private GameObject teamBox;

	private UIButton saveTeamBt;

	private UIButton freeTeamBt;

	private UIButton teamBt1;

	private UIButton teamBt2;

	private UIButton teamBt3;

	private UIButton teamBt4;

	private UIPanel shipSortBox;

	private UIButton shipSortListBt;

	private UIButton shipSortBt1;

	private UIButton shipSortBt2;

	private UIButton shipSortBt3;

	private UIButton shipSortBt4;

	private UIButton shipSortBt5;

	private UIButton shipSortAllBt;

	private UILabel enemyPlace;

	private UILabel enemyName;

	private UILabel startLocationLab;

	private UILabel costParticle;

	private UILabel costGameMoneyLab;

	private UILabel warTime;

	private UILabel battleState;

	private UIButton setRoadBt;

	private UILabel supportInfo;

	private GameObject supportTip;

	private GameObject supportTipBox;

	private GameObject supportBox;

	private UIButton member3Bt;

	private UIButton member5Bt;

	private UIButton member10Bt;

	private ItemGoods supportItemGoods;

	private UIButton buyGoodsBt;

	private UILabel allBattlePoint;

	private UIPanel quickWarBox;

	private UIButton quickWarBt;

	private ItemGoods itemGoods1;

	private ItemGoods itemGoods2;

	private ItemGoods itemGoods3;

	private UIButton useBt1;

	private UIButton useBt2;

	private UIButton useBt3;

	private UIButton cancelBt1;

	private UIButton cancelBt2;

	private UIButton cancelBt3;

	private UISprite chooseImg1;

	private UISprite chooseImg2;

	private UISprite chooseImg3;

	private UISprite captainHeadImg;

	private GameObject formationBox;

	private GameObject formationPositionBox;

	private UIButton formationBt;

	private GameObject formation1;

	private GameObject formation2;

	private GameObject formation3;

	private GameObject formation4;

	private GameObject formation5;

	/// <summary>
	/// Team picked from the team list. When it is not null it replaces the five slots as the source
	/// of team_id, battle power and captain picture, and goBattle no longer needs hero1.
	/// </summary>
	public ItemWarWinTeamList nowTeam;

	/// <summary>
	/// Particle cost from the last quote, clamped at zero in getNeedBattleRes; readyGoBattle
	/// refuses to launch if it is above Common.userVo.particle.
	/// </summary>
	private int _needParticle;

	private int _needGameMoney;

	/// <summary>
	/// Travel seconds from the last quote, clamped at zero; zero shows "--:--:--" and keeps
	/// quickWarBt as it was.
	/// </summary>
	private int _battleWalkTime;

	/// <summary>
	/// Extra seconds chosen in supportMemberNumber (900, 1800 or 3600). They are added to the walk
	/// time for the start time shown in supportInfo when the quote has is_set false.
	/// </summary>
	private int _supportWaitTime;

	/// <summary>
	/// One of itemGoods1 to itemGoods3 once a quick item is picked. cancelQuickItem swaps in a new
	/// ItemGoods so that showQuickWarBox matches none of the three.
	/// </summary>
	public ItemGoods readyUseItem;

	/// <summary>
	/// 1 when Common.battleType is 9, otherwise 0; sent as state in every quote request.
	/// </summary>
	private sbyte _missionType;

	/// <summary>
	/// Number (2 to 5) of the formation position being dragged, or 0 when no drag is in progress.
	/// </summary>
	private int _nowPosition;

	/// <summary>
	/// Goods id sent as item_id in quotes and attack messages; 0 means no item is chosen.
	/// </summary>
	private int _readyUseGoodsId;

	/// <summary>
	/// Saved-team slot 1 to 4 picked with teamBt1 to teamBt4. It is 0 for the free slot, and
	/// saveTeam does nothing while it is 0.
	/// </summary>
	private int _nowTeamNum;

	/// <summary>
	/// Set to 0, 1 or 2 by supportMemberNumber and sent as one3 in the battleType 2 attack
	/// messages; it holds 3 until a member button is chosen.
	/// </summary>
	private int supportNumIndex = 3;

	/// <summary>
	/// Start area of the march. checkIsNowArea compares it, together with toAreaId, against
	/// Common.battleAreaId.
	/// </summary>
	public sbyte fromAreaId;

	/// <summary>
	/// Target area, reset to Common.battleAreaId by switchTeamType and goBattle; initData and
	/// getNeedBattleRes look up its name for the enemy label.
	/// </summary>
	public sbyte toAreaId;

	/// <summary>
	/// Set in Awake and cleared in closeWin, so other code sees null once the window starts
	/// closing.
	/// </summary>
	public static WarWin Instance;

	/// <summary>
	/// Ship type filter chosen in chooseShipSort, 0 meaning all types. readyByFirePower and
	/// refreshHero both apply it.
	/// </summary>
	private int nowRigTypeId;

	private int allBattlePointNum;

	/// <summary>
	/// Caches every child widget by path. Transform.Find returns null for a path that does not
	/// match, so a renamed child in the prefab throws a NullReferenceException here or at its first
	/// use.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		// Instance is set before the lookups, so other code can reach the window even if a later
		// lookup throws.
		Instance = this;
		allBattlePoint = base.transform.Find("allBattlePoint").GetComponent<UILabel>();
		shipListBox = base.transform.Find("shipListBox").gameObject;
		teamListBox = base.transform.Find("teamListBox").gameObject;
		newTeamBt = base.transform.Find("newTeamBt").GetComponent<UIButton>();
		outsideTeamBt = base.transform.Find("outsideTeamBt").GetComponent<UIButton>();
		mapWarBox = base.transform.Find("mapWarBox").gameObject;
		cityWarBox = base.transform.Find("cityWarBox").gameObject;
		cityGotoWarBt = cityWarBox.transform.Find("cityGotoWarBt").GetComponent<UIButton>();
		mapGotoWarBt = mapWarBox.transform.Find("mapGotoWarBt").GetComponent<UIButton>();
		roadTipsLab = mapWarBox.transform.Find("roadTipsLab").gameObject;
		supportBt = mapWarBox.transform.Find("supportBt").GetComponent<UIButton>();
		setStandBt = mapWarBox.transform.Find("setStandBt").GetComponent<UIButton>();
		heroScrollView = base.transform.Find("shipListBox/shipListGridBox").GetComponent<UIScrollView>();
		shipList = shipListBox.transform.Find("shipListGridBox/shipList").GetComponent<UIGrid>();
		teamList = teamListBox.transform.Find("teamListGridBox/teamList").GetComponent<UIGrid>();
		flyBox = base.transform.Find("flyBox").GetComponent<UIPanel>();
		// The slots and the goods views get their scripts added at run time instead of read from
		// the prefab, so each Awake adds new components to these children.
		hero1 = base.transform.Find("warShipBox/itemWarHeroList1").gameObject.AddComponent<ItemWarHeroList>();
		hero2 = base.transform.Find("warShipBox/itemWarHeroList2").gameObject.AddComponent<ItemWarHeroList>();
		hero3 = base.transform.Find("warShipBox/itemWarHeroList3").gameObject.AddComponent<ItemWarHeroList>();
		hero4 = base.transform.Find("warShipBox/itemWarHeroList4").gameObject.AddComponent<ItemWarHeroList>();
		hero5 = base.transform.Find("warShipBox/itemWarHeroList5").gameObject.AddComponent<ItemWarHeroList>();
		teamBox = base.transform.Find("warShipBox/teamBox").gameObject;
		saveTeamBt = teamBox.transform.Find("saveTeamBt").GetComponent<UIButton>();
		freeTeamBt = teamBox.transform.Find("freeTeamBt").GetComponent<UIButton>();
		teamBt1 = teamBox.transform.Find("teamBt1").GetComponent<UIButton>();
		teamBt2 = teamBox.transform.Find("teamBt2").GetComponent<UIButton>();
		teamBt3 = teamBox.transform.Find("teamBt3").GetComponent<UIButton>();
		teamBt4 = teamBox.transform.Find("teamBt4").GetComponent<UIButton>();
		chooseFormationBt = base.transform.Find("chooseFormationBt").GetComponent<UIButton>();
		formationImg = chooseFormationBt.transform.Find("formationImg").GetComponent<UISprite>();
		formationBox = base.transform.Find("formationBox").gameObject;
		formationBt = formationBox.transform.Find("formationBt").GetComponent<UIButton>();
		formationPositionBox = formationBox.transform.Find("formationPositionBox").gameObject;
		formation1 = formationPositionBox.transform.Find("formation1").gameObject;
		formation2 = formationPositionBox.transform.Find("formation2").gameObject;
		formation3 = formationPositionBox.transform.Find("formation3").gameObject;
		formation4 = formationPositionBox.transform.Find("formation4").gameObject;
		formation5 = formationPositionBox.transform.Find("formation5").gameObject;
		captainHeadImg = base.transform.Find("captainHead/captainHeadImg").GetComponent<UISprite>();
		startLocationLab = mapWarBox.transform.Find("startLocationLab").GetComponent<UILabel>();
		setRoadBt = mapWarBox.transform.Find("setRoadBt").GetComponent<UIButton>();
		enemyPlace = mapWarBox.transform.Find("enemyPlace").GetComponent<UILabel>();
		enemyName = mapWarBox.transform.Find("enemyName").GetComponent<UILabel>();
		costParticle = mapWarBox.transform.Find("costParticle").GetComponent<UILabel>();
		costGameMoneyLab = mapWarBox.transform.Find("costGameMoneyLab").GetComponent<UILabel>();
		warTime = mapWarBox.transform.Find("warTime").GetComponent<UILabel>();
		quickWarBt = mapWarBox.transform.Find("quickWarBt").GetComponent<UIButton>();
		battleState = cityWarBox.transform.Find("battleState").GetComponent<UILabel>();
		shipSortBox = base.transform.Find("shipSortBox").GetComponent<UIPanel>();
		shipSortListBt = base.transform.Find("shipSortListBt").GetComponent<UIButton>();
		shipSortBt1 = shipSortBox.transform.Find("shipSortListBg/shipSortBt1").GetComponent<UIButton>();
		shipSortBt2 = shipSortBox.transform.Find("shipSortListBg/shipSortBt2").GetComponent<UIButton>();
		shipSortBt3 = shipSortBox.transform.Find("shipSortListBg/shipSortBt3").GetComponent<UIButton>();
		shipSortBt4 = shipSortBox.transform.Find("shipSortListBg/shipSortBt4").GetComponent<UIButton>();
		shipSortBt5 = shipSortBox.transform.Find("shipSortListBg/shipSortBt5").GetComponent<UIButton>();
		shipSortAllBt = shipSortBox.transform.Find("shipSortListBg/shipSortAllBt").GetComponent<UIButton>();
		supportBox = base.transform.Find("supportBox").gameObject;
		supportInfo = mapWarBox.transform.Find("supportInfo").GetComponent<UILabel>();
		member3Bt = supportBox.transform.Find("member3Bt").GetComponent<UIButton>();
		member5Bt = supportBox.transform.Find("member5Bt").GetComponent<UIButton>();
		member10Bt = supportBox.transform.Find("member10Bt").GetComponent<UIButton>();
		supportItemGoods = supportBox.transform.Find("supportItemGoods").gameObject.AddComponent<ItemGoods>();
		supportTip = supportBt.transform.Find("supportTip").gameObject;
		supportTipBox = mapWarBox.transform.Find("supportTipBox").gameObject;
		buyGoodsBt = supportBox.transform.Find("buyGoodsBt").GetComponent<UIButton>();
		quickWarBox = base.transform.Find("quickWarBox").GetComponent<UIPanel>();
		itemGoods1 = quickWarBox.transform.Find("itemGoods1").gameObject.AddComponent<ItemGoods>();
		itemGoods2 = quickWarBox.transform.Find("itemGoods2").gameObject.AddComponent<ItemGoods>();
		itemGoods3 = quickWarBox.transform.Find("itemGoods3").gameObject.AddComponent<ItemGoods>();
		useBt1 = quickWarBox.transform.Find("useBt1").GetComponent<UIButton>();
		useBt2 = quickWarBox.transform.Find("useBt2").GetComponent<UIButton>();
		useBt3 = quickWarBox.transform.Find("useBt3").GetComponent<UIButton>();
		cancelBt1 = quickWarBox.transform.Find("cancelBt1").GetComponent<UIButton>();
		cancelBt2 = quickWarBox.transform.Find("cancelBt2").GetComponent<UIButton>();
		cancelBt3 = quickWarBox.transform.Find("cancelBt3").GetComponent<UIButton>();
		chooseImg1 = quickWarBox.transform.Find("chooseImg1").GetComponent<UISprite>();
		chooseImg2 = quickWarBox.transform.Find("chooseImg2").GetComponent<UISprite>();
		chooseImg3 = quickWarBox.transform.Find("chooseImg3").GetComponent<UISprite>();
	}

	public override void Start()
	{
		base.Start();
		// Clicking outside the sort panel closes it through the shared closeMiniWin handler.
		UIEventListener.Get(shipSortBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(cityGotoWarBt.gameObject).onClick = readyGoBattle;
		UIEventListener.Get(mapGotoWarBt.gameObject).onClick = readyGoBattle;
		UIEventListener.Get(cityWarBox.transform.Find("autoRigBt").gameObject).onClick = readyByFirePower;
		UIEventListener.Get(mapWarBox.transform.Find("autoRigBt").gameObject).onClick = readyByFirePower;
		UIEventListener.Get(setStandBt.gameObject).onClick = setStandBy;
		UIEventListener.Get(setRoadBt.gameObject).onClick = openChooseRoadWin;
		UIEventListener.Get(newTeamBt.gameObject).onClick = switchTeamType;
		UIEventListener.Get(outsideTeamBt.gameObject).onClick = switchTeamType;
		UIEventListener.Get(saveTeamBt.gameObject).onClick = saveTeam;
		UIEventListener.Get(freeTeamBt.gameObject).onClick = chooseTeam;
		UIEventListener.Get(teamBt1.gameObject).onClick = chooseTeam;
		UIEventListener.Get(teamBt2.gameObject).onClick = chooseTeam;
		UIEventListener.Get(teamBt3.gameObject).onClick = chooseTeam;
		UIEventListener.Get(teamBt4.gameObject).onClick = chooseTeam;
		UIEventListener.Get(chooseFormationBt.gameObject).onClick = showFormationBox;
		UIEventListener.Get(formationBt.gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(formationBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		// Positions 2 to 5 of each of the five formation layouts get a drag item that drags a
		// clone. Position 1 gets none, so the lead slot can never be dragged. onDragStartPostion
		// records the source position and onDragEndPosition swaps on drop.
		for (int i = 1; i < 6; i++)
		{
			GameObject gameObject = formationPositionBox.transform.Find("formation" + i).gameObject;
			for (int j = 2; j < 6; j++)
			{
				GameObject gameObject2 = gameObject.transform.Find("position" + j).gameObject;
				UIDragDropItem uIDragDropItem = gameObject2.transform.Find("rigBt").gameObject.AddComponent<UIDragDropItem>();
				UIEventListener.Get(uIDragDropItem.gameObject).onDragStart = onDragStartPostion;
				UIEventListener.Get(uIDragDropItem.gameObject).onDrop = onDragEndPosition;
				uIDragDropItem.cloneOnDrag = true;
			}
		}
		UIEventListener.Get(quickWarBt.gameObject).onClick = showQuickWarBox;
		UIEventListener.Get(quickWarBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(quickWarBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(useBt1.gameObject).onClick = useQuickItem;
		UIEventListener.Get(useBt2.gameObject).onClick = useQuickItem;
		UIEventListener.Get(useBt3.gameObject).onClick = useQuickItem;
		UIEventListener.Get(cancelBt1.gameObject).onClick = cancelQuickItem;
		UIEventListener.Get(cancelBt2.gameObject).onClick = cancelQuickItem;
		UIEventListener.Get(cancelBt3.gameObject).onClick = cancelQuickItem;
		UIEventListener.Get(shipSortListBt.gameObject).onClick = showHideSortBox;
		UIEventListener.Get(shipSortBt1.gameObject).onClick = chooseShipSort;
		UIEventListener.Get(shipSortBt2.gameObject).onClick = chooseShipSort;
		UIEventListener.Get(shipSortBt3.gameObject).onClick = chooseShipSort;
		UIEventListener.Get(shipSortBt4.gameObject).onClick = chooseShipSort;
		UIEventListener.Get(shipSortBt5.gameObject).onClick = chooseShipSort;
		UIEventListener.Get(shipSortAllBt.gameObject).onClick = chooseShipSort;
		UIEventListener.Get(supportBt.gameObject).onClick = supportBattle;
		UIEventListener.Get(member3Bt.gameObject).onPress = supportMemberNumber;
		UIEventListener.Get(member5Bt.gameObject).onPress = supportMemberNumber;
		UIEventListener.Get(member10Bt.gameObject).onPress = supportMemberNumber;
		UIEventListener.Get(supportBox.transform.Find("closeBt").gameObject).onClick = cancelSupport;
		UIEventListener.Get(supportBox.transform.Find("supportBt").gameObject).onClick = confirmSupport;
		UIEventListener.Get(buyGoodsBt.gameObject).onClick = buySupportItem;
		// Starts with every optional panel hidden; later code in Start and in the reply handlers
		// shows what applies to this battle.
		shipSortBox.gameObject.SetActive(false);
		hero1.gameObject.SetActive(false);
		hero2.gameObject.SetActive(false);
		hero3.gameObject.SetActive(false);
		hero4.gameObject.SetActive(false);
		hero5.gameObject.SetActive(false);
		hero1._isReady = true;
		hero2._isReady = true;
		hero3._isReady = true;
		hero4._isReady = true;
		hero5._isReady = true;
		chooseFormationBt.gameObject.SetActive(false);
		formationBox.gameObject.SetActive(false);
		formation1.gameObject.SetActive(false);
		formation2.gameObject.SetActive(false);
		formation3.gameObject.SetActive(false);
		formation4.gameObject.SetActive(false);
		formation5.gameObject.SetActive(false);
		captainHeadImg.spriteName = string.Empty;
		quickWarBox.gameObject.SetActive(false);
		quickWarBt.gameObject.SetActive(false);
		cancelBt1.gameObject.SetActive(false);
		cancelBt2.gameObject.SetActive(false);
		cancelBt3.gameObject.SetActive(false);
		setRoadBt.gameObject.SetActive(false);
		saveTeamBt.gameObject.SetActive(false);
		// The stand-by toggle is shown only when the current map item has _sortId 2; goBattle
		// reads its sprite as the is_garrison flag.
		setStandBt.gameObject.SetActive(Common.nowMapItem != null && Common.nowMapItem._sortId == 2);
		// Fills the enemy labels before the first quote arrives; it uses whatever toAreaId holds
		// at this point.
		initData();
		supportBox.gameObject.SetActive(false);
		supportBt.gameObject.SetActive(false);
		supportInfo.gameObject.SetActive(false);
		supportTip.gameObject.SetActive(false);
		supportTipBox.gameObject.SetActive(false);
		// Support visibility is set by several checks in a row, and each later one overwrites
		// supportBt, so the battleMapSortId test and then the league test decide the final state.
		// Only the supportInfo label set for battleType 3 or 4 is left standing.
		if (Common.battleType == 1 || Common.battleType == 2 || Common.battleType == 5)
		{
			supportBt.gameObject.SetActive(true);
		}
		else if (Common.battleType == 3)
		{
			supportBt.gameObject.SetActive(false);
			supportInfo.gameObject.SetActive(true);
		}
		else if (Common.battleType == 4)
		{
			supportBt.gameObject.SetActive(false);
			supportInfo.gameObject.SetActive(true);
		}
		if (Common.battleMapSortId == 1)
		{
			supportBt.gameObject.SetActive(true);
		}
		else
		{
			supportBt.gameObject.SetActive(false);
		}
		// No league, the player's own target, or a target in the same league hides support.
		// Otherwise, on map sort 8 or 10 and unless battleType is 9, the support box opens at once
		// through supportBattle.
		if (Common.userVo.league_id == 0L || Common.battleTUserId == Common.userId || Common.battleTLeagueId == Common.userVo.league_id)
		{
			supportBt.gameObject.SetActive(false);
		}
		else if (Common.battleMapSortId == 8 || Common.battleMapSortId == 10)
		{
			if (Common.battleType != 9)
			{
				supportBattle(null);
			}
		}
		cityWarBox.gameObject.SetActive(false);
		mapWarBox.gameObject.SetActive(false);
		// && binds tighter than ||, so this reads as (battleMapSortId > 0 and battleType is not 5)
		// or battleType is 6, 9, 3, 2 or 4. Example: sort id 0 with battleType 5 matches none of
		// these and shows the city box.
		if (Common.battleMapSortId > 0 && Common.battleType != 5 || Common.battleType == 6 || Common.battleType == 9 || Common.battleType == 3 || Common.battleType == 2 || Common.battleType == 4)
		{
			mapWarBox.gameObject.SetActive(true);
		}
		else
		{
			cityWarBox.gameObject.SetActive(true);
		}
		if (Common.battleType == 9)
		{
			_missionType = 1;
		}
		else
		{
			_missionType = 0;
		}
		// battleType 9 swaps the go button's caption from the war label to the trading label.
		UILabel component = mapGotoWarBt.transform.Find("warLabel").GetComponent<UILabel>();
		UILabel component2 = mapGotoWarBt.transform.Find("tradingLabel").GetComponent<UILabel>();
		if (Common.battleType == 9)
		{
			component2.gameObject.SetActive(true);
			component.gameObject.SetActive(false);
		}
		else
		{
			component2.gameObject.SetActive(false);
			component.gameObject.SetActive(true);
		}
		// These battle types disable the team list, so only the five slots can be used for them.
		if (Common.battleType == 10 || Common.battleType == 18 || Common.battleType == 20 || Common.battleType == 19 || Common.battleType == 11 || Common.battleType == 21 || Common.battleType == 7 || Common.battleType == 8 || Common.battleType == 23 || Common.battleType == 13 || Common.battleType == 9)
		{
			outsideTeamBt.isEnabled = false;
		}
		else
		{
			outsideTeamBt.isEnabled = true;
		}
		// Calls the UIButton overload directly, so no click sound plays. It still requests the
		// hero list, and its sendNeedBattleRes only resets the labels because no slot is filled
		// yet.
		switchTeamType(newTeamBt);
		// First quote, sent with no heroes; battleType 1 leaves mission_id unset, the other types
		// send Common.missionId. The reply lands in getNeedBattleRes.
		if (Common.battleType == 1)
		{
			send_team_get_battle_res send_team_get_battle_res = new send_team_get_battle_res();
			send_team_get_battle_res.state = _missionType;
			Net.send(10604, send_team_get_battle_res);
		}
		else
		{
			send_team_get_battle_res send_team_get_battle_res2 = new send_team_get_battle_res();
			send_team_get_battle_res2.mission_id = Common.missionId;
			send_team_get_battle_res2.state = _missionType;
			Net.send(10604, send_team_get_battle_res2);
		}
	}

	/// <summary>
	/// Writes the target area name with Common.battleMapX and Common.battleMapY, and the enemy
	/// name. map_area_config.GetObj must find toAreaId, because obj.Name is read without a null
	/// check.
	/// </summary>
	public void initData()
	{
		map_area_config obj = map_area_config.GetObj(toAreaId);
		enemyPlace.text = obj.Name + "(" + Common.battleMapX + "," + Common.battleMapY + ")";
		enemyName.text = Common.battleTUserName;
		// The state text is one '|'-separated localized string indexed by Common.battleType. If
		// battleType is past the last entry, Split throws IndexOutOfRange and the empty catch
		// leaves battleState unchanged; with "a|b|c" and battleType 5, for example, nothing is
		// written.
		try
		{
			string text = IncClass.Inter(780);
			battleState.text = text.Split('|')[Common.battleType];
		}
		catch
		{
		}
	}

	/// <summary>
	/// Flips between "ChooseTypeBt1_0" and "ChooseTypeBt1_1"; the sprite itself is the state, and
	/// goBattle sends is_garrison true only for "ChooseTypeBt1_1".
	/// </summary>
	private void setStandBy(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		setStandBt.normalSprite = ((!(setStandBt.normalSprite == "ChooseTypeBt1_0")) ? "ChooseTypeBt1_0" : "ChooseTypeBt1_1");
	}

	/// <summary>
	/// Reached through setRoadBt, which is shown only when the start area differs from the target
	/// area.
	/// </summary>
	private void openChooseRoadWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		Main.Instance.OpenWindow("ChooseRoadWin");
	}

	/// <summary>
	/// Stores the five slot ids in slot order, comma-joined, under a per-user, per-slot PlayerPrefs
	/// key: for example "15,16,0,0,0" under "TeamNum_42_2". chooseTeam reads the same key back.
	/// </summary>
	private void saveTeam(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if (_nowTeamNum > 0)
		{
			List<string> list = new List<string>();
			list.Add(hero1._id.ToString());
			list.Add(hero2._id.ToString());
			list.Add(hero3._id.ToString());
			list.Add(hero4._id.ToString());
			list.Add(hero5._id.ToString());
			PlayerPrefs.SetString("TeamNum_" + Common.userId + "_" + _nowTeamNum, string.Join(",", list.ToArray()));
			IncClass.tipTextWin(1588);
		}
	}

	/// <summary>
	/// Marks the pressed team button as chosen by disabling it and giving it the "TeamBt1" sprite,
	/// re-enables the others, and empties all five slots. The free button then unlocks every ship;
	/// a numbered button refills the slots from PlayerPrefs.
	/// </summary>
	private void chooseTeam(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// Reset first, so a click on the free button leaves 0 and saveTeam stays disabled.
		_nowTeamNum = 0;
		saveTeamBt.gameObject.SetActive(go.name != freeTeamBt.name);
		freeTeamBt.isEnabled = go.name != freeTeamBt.name;
		teamBt1.isEnabled = go.name != teamBt1.name;
		teamBt2.isEnabled = go.name != teamBt2.name;
		teamBt3.isEnabled = go.name != teamBt3.name;
		teamBt4.isEnabled = go.name != teamBt4.name;
		freeTeamBt.normalSprite = ((!freeTeamBt.isEnabled) ? "TeamBt1" : "TeamBt0");
		teamBt1.normalSprite = ((!teamBt1.isEnabled) ? "TeamBt1" : "TeamBt0");
		teamBt2.normalSprite = ((!teamBt2.isEnabled) ? "TeamBt1" : "TeamBt0");
		teamBt3.normalSprite = ((!teamBt3.isEnabled) ? "TeamBt1" : "TeamBt0");
		teamBt4.normalSprite = ((!teamBt4.isEnabled) ? "TeamBt1" : "TeamBt0");
		hero1.clearData();
		hero2.clearData();
		hero3.clearData();
		hero4.clearData();
		hero5.clearData();
		if (go.name == freeTeamBt.name)
		{
			// The free team makes every ship in the list selectable again by enabling its rig
			// button.
			heroVos.ForEach(delegate(ItemWarHeroList n)
			{
				n.heroRig.isEnabled = true;
			});
		}
		else
		{
			// The slot number comes from the button name: "teamBt3" gives 3.
			_nowTeamNum = int.Parse(go.name.Replace("teamBt", string.Empty));
			string @string = PlayerPrefs.GetString("TeamNum_" + Common.userId + "_" + _nowTeamNum, string.Empty);
			if (!string.IsNullOrEmpty(@string))
			{
				// Entry i goes to slot i+1, and indexes 4 and above all go to hero5. An id with no
				// matching heroVos entry is skipped, so that slot stays cleared; a malformed entry
				// makes long.Parse throw.
				string[] array = @string.Split(',');
				for (int i = 0; i < array.Length; i++)
				{
					long __userHeroId = long.Parse(array[i]);
					ItemWarHeroList itemWarHeroList = heroVos.Find((ItemWarHeroList n) => n.dataVo.user_hero_id == __userHeroId);
					if ((bool)itemWarHeroList)
					{
						ItemWarHeroList itemWarHeroList2 = null;
						if (i == 0)
						{
							itemWarHeroList2 = hero1;
						}
						else if (i == 1)
						{
							itemWarHeroList2 = hero2;
						}
						else if (i == 2)
						{
							itemWarHeroList2 = hero3;
						}
						else if (i == 3)
						{
							itemWarHeroList2 = hero4;
						}
						else
						{
							itemWarHeroList2 = hero5;
						}
						// Disables the list entry's rig button, links the entry to its slot,
						// copies the fields the launch list reads (dataVo, _id, _firePower,
						// _state), then runs the entry's onFlyOver(null).
						itemWarHeroList.heroRig.isEnabled = false;
						itemWarHeroList._targetHero = itemWarHeroList2;
						itemWarHeroList._targetHero.dataVo = itemWarHeroList.dataVo;
						itemWarHeroList._targetHero._id = itemWarHeroList._id;
						itemWarHeroList._targetHero._firePower = itemWarHeroList._firePower;
						itemWarHeroList._targetHero._state = itemWarHeroList._state;
						itemWarHeroList.onFlyOver(null);
					}
				}
			}
		}
	}

	/// <summary>
	/// Click handler for the two type buttons; plays the click sound and forwards the UIButton.
	/// </summary>
	private void switchTeamType(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		switchTeamType(go.GetComponent<UIButton>());
	}

	/// <summary>
	/// Resets both type sprites to unselected, shows the team box and the ship list only for the
	/// new-team view, and shows the team list only for the outside view; the chosen button then
	/// gets "TypeBt1_1".
	/// </summary>
	private void switchTeamType(UIButton __bt)
	{
		newTeamBt.normalSprite = "TypeBt1_0";
		outsideTeamBt.normalSprite = "TypeBt1_0";
		teamBox.gameObject.SetActive(__bt.name == newTeamBt.name);
		// The ship list is hidden with alpha 0 rather than deactivated, so its entries stay active
		// but invisible.
		shipListBox.GetComponent<UIPanel>().alpha = ((__bt == newTeamBt) ? 1 : 0);
		teamListBox.gameObject.SetActive(__bt == outsideTeamBt);
		// toAreaId is reset first, so checkIsNowArea below reduces to whether fromAreaId equals
		// Common.battleAreaId.
		toAreaId = Common.battleAreaId;
		if (__bt.name == newTeamBt.name)
		{
			mapWarBox.transform.Find("autoRigBt").gameObject.SetActive(true);
			// Dropping the team and taking the player's own area as the start makes the five slots
			// the source again.
			nowTeam = null;
			startLocationLab.text = IncClass.Inter(5009);
			fromAreaId = Common.userVo.my_area_id;
			setRoadBt.gameObject.SetActive(!checkIsNowArea());
			IncClass.buttonTip(setRoadBt);
			newTeamBt.normalSprite = "TypeBt1_1";
			// battleType 7 asks for the other hero list (10618, handled by getHeroCloneList);
			// every other type asks 10600, handled by getHeroList. Both end in loadHeroList.
			if (Common.battleType == 7)
			{
				Net.send(10618);
			}
			else
			{
				Net.send(10600);
			}
			sendNeedBattleRes();
		}
		else if (__bt.name == outsideTeamBt.name)
		{
			// The outside view hides auto-fill, clears the slots, and requests the team list,
			// which getOutsideTeam builds.
			mapWarBox.transform.Find("autoRigBt").gameObject.SetActive(false);
			hero1.clearData();
			hero2.clearData();
			hero3.clearData();
			hero4.clearData();
			hero5.clearData();
			outsideTeamBt.normalSprite = "TypeBt1_1";
			Net.send(10627);
		}
	}

	/// <summary>
	/// The dragged rigBt sits under a "positionN" parent, so "position3" gives 3.
	/// </summary>
	private void onDragStartPostion(GameObject go)
	{
		_nowPosition = int.Parse(go.transform.parent.name.Replace("position", string.Empty));
	}

	/// <summary>
	/// Swaps two formation positions when a drag is dropped near another position: both the sprites
	/// and the underlying slot data. _nowPosition 0 means no drag started here, so the drop is
	/// ignored.
	/// </summary>
	private void onDragEndPosition(GameObject go, GameObject __drag)
	{
		if (_nowPosition == 0)
		{
			return;
		}
		// The layout used is the one for hero1's formation_id, the same one showFormationInfo
		// activates.
		GameObject gameObject = formationPositionBox.transform.Find("formation" + hero1.dataVo.formation_id).gameObject;
		GameObject gameObject2 = gameObject.transform.Find("position" + _nowPosition).gameObject;
		string spriteName = gameObject2.transform.Find("rigBt/rigImg").GetComponent<UISprite>().spriteName;
		// An empty position shows "none" and cannot be dragged.
		if (spriteName == "none")
		{
			return;
		}
		for (int i = 2; i < 6; i++)
		{
			if (_nowPosition == i)
			{
				continue;
			}
			GameObject gameObject3 = gameObject.transform.Find("position" + i).gameObject;
			string spriteName2 = gameObject3.transform.Find("rigBt/rigImg").GetComponent<UISprite>().spriteName;
			// A target counts as hit when the dragged clone ends within 0.2 world units of that
			// position; only the first position that qualifies is swapped.
			if (Vector2.Distance(__drag.transform.position, gameObject3.transform.position) < 0.2f)
			{
				gameObject2.transform.Find("rigBt/rigImg").GetComponent<UISprite>().spriteName = spriteName2;
				gameObject3.transform.Find("rigBt/rigImg").GetComponent<UISprite>().spriteName = spriteName;
				// Position N corresponds to slot itemWarHeroListN, matching the mapping in
				// showFormationInfo.
				ItemWarHeroList component = base.transform.Find("warShipBox/itemWarHeroList" + _nowPosition).GetComponent<ItemWarHeroList>();
				ItemWarHeroList component2 = base.transform.Find("warShipBox/itemWarHeroList" + i).GetComponent<ItemWarHeroList>();
				// A scratch instance holds slot A's data while copyData moves B into A and the
				// saved copy into B; both slots then rerun initData on their new dataVo.
				ItemWarHeroList toHeroVo = new ItemWarHeroList();
				IncClass.copyData(component, toHeroVo);
				IncClass.copyData(component2, component);
				IncClass.copyData(toHeroVo, component2);
				component.initData(component.dataVo);
				component2.initData(component2.dataVo);
				// A slot that received an empty position has no rig, so it is hidden.
				if (component._userRigId == 0L)
				{
					component.gameObject.SetActive(false);
				}
				if (component2._userRigId == 0L)
				{
					component2.gameObject.SetActive(false);
				}
				break;
			}
		}
		// Cleared after each drop so that a later drop without a start is ignored.
		_nowPosition = 0;
	}

	/// <summary>
	/// Opens the formation panel and draws the layout for hero1's formation; the button is shown
	/// only when hero1 is active and has formation_lv above 0.
	/// </summary>
	private void showFormationBox(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		formationBox.gameObject.SetActive(true);
		showFormationInfo();
	}

	/// <summary>
	/// Auto-fill. It calls onClickHero on each ship in heroVos order, which loadHeroList sorts from
	/// strongest to weakest. A ship is taken only if its rig button is enabled, it has a rig, it
	/// matches the type filter, and it is not killed, ready or under repair.
	/// </summary>
	private void readyByFirePower(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		for (int i = 0; i < heroVos.Count; i++)
		{
			ItemWarHeroList itemWarHeroList = heroVos[i];
			if (itemWarHeroList.heroRig.isEnabled && itemWarHeroList._userRigId > 0 && ((itemWarHeroList._rigTypeId == nowRigTypeId || nowRigTypeId == 0) && (!itemWarHeroList._isKill && !itemWarHeroList._isReady)) && !itemWarHeroList._isRepair)
			{
				itemWarHeroList.onClickHero(itemWarHeroList.gameObject);
			}
		}
	}

	/// <summary>
	/// Redraws the quick-item slots if their panel is open, and re-reads the stock of goods (2,
	/// 207) with a need of 1 for the support item view.
	/// </summary>
	public void refreshData()
	{
		if (quickWarBox.isActiveAndEnabled)
		{
			getQuickWarItemList();
		}
		Goods goodsVo = IncClass.getGoodsVo(2, 207);
		goodsVo._needNum = 1;
		supportItemGoods.initData(goodsVo);
	}

	/// <summary>
	/// For each of the three items, the chosen one shows its check mark and cancel button and the
	/// others show their use buttons; then the item data is reloaded.
	/// </summary>
	private void showQuickWarBox(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		chooseImg1.gameObject.SetActive(false);
		chooseImg2.gameObject.SetActive(false);
		chooseImg3.gameObject.SetActive(false);
		useBt1.gameObject.SetActive(false);
		useBt2.gameObject.SetActive(false);
		useBt3.gameObject.SetActive(false);
		cancelBt1.gameObject.SetActive(false);
		cancelBt2.gameObject.SetActive(false);
		cancelBt3.gameObject.SetActive(false);
		if (readyUseItem == itemGoods1)
		{
			chooseImg1.gameObject.SetActive(true);
			cancelBt1.gameObject.SetActive(true);
		}
		else
		{
			useBt1.gameObject.SetActive(true);
		}
		if (readyUseItem == itemGoods2)
		{
			chooseImg2.gameObject.SetActive(true);
			cancelBt2.gameObject.SetActive(true);
		}
		else
		{
			useBt2.gameObject.SetActive(true);
		}
		if (readyUseItem == itemGoods3)
		{
			chooseImg3.gameObject.SetActive(true);
			cancelBt3.gameObject.SetActive(true);
		}
		else
		{
			useBt3.gameObject.SetActive(true);
		}
		getQuickWarItemList();
	}

	/// <summary>
	/// The button name picks the slot. With none in stock it goes to the buy flow, which calls
	/// buyItemAndUse; otherwise it records the goods id, asks for a new quote and closes the panel.
	/// </summary>
	private void useQuickItem(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if (go.name == "useBt1")
		{
			readyUseItem = itemGoods1;
		}
		else if (go.name == "useBt2")
		{
			readyUseItem = itemGoods2;
		}
		else if (go.name == "useBt3")
		{
			readyUseItem = itemGoods3;
		}
		// A button name other than the three would leave readyUseItem as it was, so this line
		// assumes one of them was pressed.
		if (readyUseItem.goodsVo._nowNum == 0)
		{
			IncClass.checkBuyItem(readyUseItem.goodsVo, buyItemAndUse, string.Empty);
			return;
		}
		_readyUseGoodsId = readyUseItem.goodsVo._goodsId;
		sendNeedBattleRes();
		quickWarBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Purchase callback from checkBuyItem, which passes the shop_config. If the money is short it
	/// opens the top-up tip; otherwise it sends a buy of one and then, without waiting for the buy
	/// reply, records the item and asks for a new quote.
	/// </summary>
	private void buyItemAndUse(object obj)
	{
		shop_config shop_config2 = (shop_config)obj;
		Goods goodsVo = IncClass.getGoodsVo(shop_config2.GoodsSortId, shop_config2.GoodsId);
		if (Common.userVo.money < goodsVo._buyPrice)
		{
			IncClass.tipBuyRmbWin(goodsVo._buyPrice);
			return;
		}
		send_buy_shop send_buy_shop = new send_buy_shop();
		send_buy_shop.id = shop_config2.Id;
		send_buy_shop.num = 1;
		Net.send(11901, send_buy_shop);
		_readyUseGoodsId = readyUseItem.goodsVo._goodsId;
		sendNeedBattleRes();
		quickWarBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Drops the chosen quick item: a new ItemGoods matches none of the three slots, the id returns
	/// to 0, and a new quote is requested without the item.
	/// </summary>
	private void cancelQuickItem(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		readyUseItem = new ItemGoods();
		_readyUseGoodsId = 0;
		quickWarBox.gameObject.SetActive(false);
		sendNeedBattleRes();
	}

	/// <summary>
	/// Opens the support box with the first member button chosen, by calling the press handler with
	/// pressed set to true.
	/// </summary>
	private void supportBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		supportBox.gameObject.SetActive(true);
		supportMemberNumber(member3Bt.gameObject, true);
	}

	/// <summary>
	/// On map sort 8 or 10 support cannot be declined: tip 1563 is shown and the box stays open.
	/// Otherwise it sets the shared Common.battleType to 1 and hides the support widgets.
	/// </summary>
	private void cancelSupport(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if (Common.battleMapSortId == 8 || Common.battleMapSortId == 10)
		{
			IncClass.tipTextWin(1563);
			return;
		}
		Common.battleType = 1;
		supportInfo.gameObject.SetActive(false);
		supportTip.gameObject.SetActive(false);
		supportBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Support is taken only if goods (2, 207) are in stock: it then sets Common.battleType to 2
	/// and asks for a new quote. The box closes either way.
	/// </summary>
	private void confirmSupport(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		Goods goodsVo = IncClass.getGoodsVo(2, 207);
		if (goodsVo._nowNum > 0)
		{
			Common.battleType = 2;
			supportTip.gameObject.SetActive(true);
			supportInfo.gameObject.SetActive(true);
			sendNeedBattleRes();
		}
		supportBox.gameObject.SetActive(false);
	}

	/// <summary>
	/// Used as an onPress handler, so it fires on both press and release; only the press (s true)
	/// is handled. GetComponentInParent lets a press on a child of the button count. Example:
	/// member5Bt gives supportNumIndex 1 and 1800 extra seconds.
	/// </summary>
	private void supportMemberNumber(GameObject go, bool s)
	{
		if (!s)
		{
			return;
		}
		SoundAction.PlayUISound("buttonAll");
		member3Bt.normalSprite = "ChooseTypeBt0";
		member5Bt.normalSprite = "ChooseTypeBt0";
		member10Bt.normalSprite = "ChooseTypeBt0";
		UIButton componentInParent = go.GetComponentInParent<UIButton>();
		componentInParent.normalSprite = "ChooseTypeBt1";
		if (componentInParent == member3Bt)
		{
			supportNumIndex = 0;
			_supportWaitTime = 900;
		}
		else if (componentInParent == member5Bt)
		{
			supportNumIndex = 1;
			_supportWaitTime = 1800;
		}
		else if (componentInParent == member10Bt)
		{
			supportNumIndex = 2;
			_supportWaitTime = 3600;
		}
		Goods goodsVo = IncClass.getGoodsVo(2, 207);
		goodsVo._needNum = 1;
		supportItemGoods.initData(goodsVo);
	}

	/// <summary>
	/// Runs the shared buy check on the support item; buyItem sends the purchase.
	/// </summary>
	private void buySupportItem(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		IncClass.checkBuyItem(supportItemGoods.goodsVo, buyItem, string.Empty);
	}

	/// <summary>
	/// Sends a purchase of one unit of the shop row that checkBuyItem returned.
	/// </summary>
	private void buyItem(object obj)
	{
		shop_config shop_config2 = (shop_config)obj;
		send_buy_shop send_buy_shop = new send_buy_shop();
		send_buy_shop.id = shop_config2.Id;
		send_buy_shop.num = 1;
		Net.send(11901, send_buy_shop);
	}

	/// <summary>
	/// Sums ship power from the team's hero list when a team is chosen, otherwise from the five
	/// slots. For battleType 19 with a BaseBattleWin open, it shows "sum/limit" in red when over:
	/// 900 against 1000 stays plain, 1100 turns red.
	/// </summary>
	public void refreshBattlePoint()
	{
		if (nowTeam != null)
		{
			allBattlePointNum = nowTeam.dataVo.hero_list.Sum((proto_hero_info n) => n.user_rig_info.power);
		}
		else
		{
			allBattlePointNum = hero1._firePower + hero2._firePower + hero3._firePower + hero4._firePower + hero5._firePower;
		}
		if (Common.battleType == 19 && (bool)BaseBattleWin.Instance)
		{
			allBattlePoint.text = allBattlePointNum + "/" + BaseBattleWin.Instance._allowPower;
			allBattlePoint.color = ((allBattlePointNum <= BaseBattleWin.Instance._allowPower) ? ColorType.NoColor : ColorType.RedColor);
		}
		else
		{
			allBattlePoint.text = allBattlePointNum.ToString();
		}
	}

	/// <summary>
	/// Works out the go and support buttons and the route tip, then either clears the cost labels
	/// (nothing picked) or sends a quote request, message 10604, with the ready heroes, the item,
	/// the route and the team.
	/// </summary>
	public void sendNeedBattleRes()
	{
		List<long> goBattleHeroArrStr = getGoBattleHeroArrStr();
		// With no route the go button works only when the start area and the target area are both
		// Common.battleAreaId; with a route it is always shown.
		if (_roadList.Count == 0)
		{
			mapGotoWarBt.gameObject.SetActive(checkIsNowArea());
			if (Common.battleMapSortId == 1 || Common.battleMapSortId == 8 || Common.battleMapSortId == 10)
			{
				supportBt.gameObject.SetActive(checkIsNowArea());
			}
			else
			{
				supportBt.gameObject.SetActive(false);
			}
		}
		else
		{
			mapGotoWarBt.gameObject.SetActive(true);
			if (Common.battleMapSortId == 1 || Common.battleMapSortId == 8 || Common.battleMapSortId == 10)
			{
				if (Common.battleTLeagueId != Common.userVo.league_id || Common.userVo.league_id == 0L)
				{
					if (Common.battleTUserId != Common.userId)
					{
						supportBt.gameObject.SetActive(true);
					}
				}
			}
		}
		// This test runs last and overrides the branches above: no league, own target, same-league
		// target, or battleType 9 always hides support.
		if (Common.userVo.league_id == 0L || Common.battleTUserId == Common.userId || Common.battleTLeagueId == Common.userVo.league_id || Common.battleType == 9)
		{
			supportBt.gameObject.SetActive(false);
		}
		// The route tip appears whenever the go button ended up hidden.
		roadTipsLab.gameObject.SetActive(!mapGotoWarBt.isActiveAndEnabled);
		// The start area is taken out of the route before it is sent; List.Remove drops only its
		// first occurrence and does nothing if it is absent.
		_roadList.Remove(fromAreaId);
		if (goBattleHeroArrStr.Count == 0 && nowTeam == null)
		{
			supportTipBox.gameObject.SetActive(false);
			allBattlePoint.text = "-";
			warTime.text = "--:--:--";
			costParticle.text = "-";
			costGameMoneyLab.text = "-";
			captainHeadImg.spriteName = string.Empty;
		}
		else
		{
			// When slot 1 is empty but a later slot is not, the first filled slot among 2 to 5 is
			// cleared and onClickHero(null) is called on the list entry it came from, so slot 1
			// can be filled from the list again.
			if (hero1._id == 0L)
			{
				if (hero2._id > 0L)
				{
					hero2.clearData();
					if ((bool)hero2._fromHero)
					{
						hero2._fromHero.onClickHero(null);
					}
				}
				else if (hero3._id > 0L)
				{
					hero3.clearData();
					if ((bool)hero3._fromHero)
					{
						hero3._fromHero.onClickHero(null);
					}
				}
				else if (hero4._id > 0L)
				{
					hero4.clearData();
					if ((bool)hero4._fromHero)
					{
						hero4._fromHero.onClickHero(null);
					}
				}
				else if (hero5._id > 0L)
				{
					hero5.clearData();
					if ((bool)hero5._fromHero)
					{
						hero5._fromHero.onClickHero(null);
					}
				}
			}
			// battleType 6 sends the move coordinates Common.battleMoveX and Common.battleMoveY;
			// the other types send the map goods and map sort ids instead.
			if (Common.battleType == 6)
			{
				send_team_get_battle_res send_team_get_battle_res = new send_team_get_battle_res();
				send_team_get_battle_res.mission_id = Common.missionId;
				send_team_get_battle_res.state = _missionType;
				send_team_get_battle_res.hero_id_list = goBattleHeroArrStr;
				send_team_get_battle_res.item_id = _readyUseGoodsId;
				send_team_get_battle_res.map_area_id = Common.battleAreaId;
				send_team_get_battle_res.x = Common.battleMoveX;
				send_team_get_battle_res.y = Common.battleMoveY;
				send_team_get_battle_res.map_area_id_list = _roadList;
				send_team_get_battle_res.team_id = ((nowTeam == null) ? 0 : nowTeam.dataVo.team_id);
				send_team_get_battle_res.item_id = _readyUseGoodsId;
				Net.send(10604, send_team_get_battle_res);
			}
			else
			{
				send_team_get_battle_res send_team_get_battle_res2 = new send_team_get_battle_res();
				send_team_get_battle_res2.mission_id = Common.missionId;
				send_team_get_battle_res2.map_goods_id = Common.battleMapId;
				send_team_get_battle_res2.map_sort_id = Common.battleMapSortId;
				send_team_get_battle_res2.state = _missionType;
				send_team_get_battle_res2.hero_id_list = goBattleHeroArrStr;
				send_team_get_battle_res2.item_id = _readyUseGoodsId;
				send_team_get_battle_res2.map_area_id = Common.battleAreaId;
				send_team_get_battle_res2.map_area_id_list = _roadList;
				send_team_get_battle_res2.team_id = ((nowTeam == null) ? 0 : nowTeam.dataVo.team_id);
				send_team_get_battle_res2.item_id = _readyUseGoodsId;
				Net.send(10604, send_team_get_battle_res2);
			}
		}
	}

	/// <summary>
	/// Toggles the sort panel open or closed.
	/// </summary>
	private void showHideSortBox(GameObject go)
	{
		if (shipSortBox.isActiveAndEnabled)
		{
			shipSortBox.gameObject.SetActive(false);
		}
		else
		{
			shipSortBox.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The button name picks the type filter (1 to 5, or 0 for all), and its label text becomes the
	/// sort button's caption. Ships not matching the filter are deactivated, and the grid and
	/// scroll view are laid out again.
	/// </summary>
	private void chooseShipSort(GameObject go)
	{
		UIButton componentInParent = go.GetComponentInParent<UIButton>();
		string text = componentInParent.transform.Find("Label").GetComponent<UILabel>().text;
		shipSortBox.gameObject.SetActive(false);
		switch (go.name)
		{
		case "shipSortBt1":
			nowRigTypeId = 1;
			break;
		case "shipSortBt2":
			nowRigTypeId = 2;
			break;
		case "shipSortBt3":
			nowRigTypeId = 3;
			break;
		case "shipSortBt4":
			nowRigTypeId = 4;
			break;
		case "shipSortBt5":
			nowRigTypeId = 5;
			break;
		case "shipSortAllBt":
			nowRigTypeId = 0;
			break;
		}
		shipSortListBt.transform.Find("Label").GetComponent<UILabel>().text = text;
		for (int i = 0; i < heroVos.Count; i++)
		{
			ItemWarHeroList itemWarHeroList = heroVos[i];
			if (nowRigTypeId == 0 || itemWarHeroList._rigTypeId == nowRigTypeId)
			{
				itemWarHeroList.gameObject.SetActive(true);
			}
			else
			{
				itemWarHeroList.gameObject.SetActive(false);
			}
		}
		// UIGrid applies repositionNow on its next update, so the immediate reset still sees the
		// old layout; scroll repeats the reset 0.3 seconds later.
		shipList.repositionNow = true;
		heroScrollView.ResetPosition();
		Invoke("scroll", 0.3f);
	}

	private void scroll()
	{
		heroScrollView.ResetPosition();
	}

	/// <summary>
	/// Checks run in order and the first failure shows a tip and stops. The checks are the power
	/// floor (battleType 21) and ceiling (battleType 19), the support item requirement on map sort
	/// 8 or 10, particles, game money and an empty selection. The player's own shield then triggers
	/// a confirmation before goBattle.
	/// </summary>
	private void readyGoBattle(GameObject go)
	{
		// Power is recomputed from the five slots here, so a chosen team's power is not counted
		// for these checks.
		allBattlePointNum = hero1._firePower + hero2._firePower + hero3._firePower + hero4._firePower + hero5._firePower;
		if (Common.battleType == 21 && allBattlePointNum < Common.needBattlePoint)
		{
			IncClass.tipTalkWin(string.Format(IncClass.Inter(819), Common.needBattlePoint));
			return;
		}
		if (Common.battleType == 19 && (bool)BaseBattleWin.Instance && BaseBattleWin.Instance._allowPower < allBattlePointNum)
		{
			IncClass.tipTalkWin(string.Format(IncClass.Inter(1578), BaseBattleWin.Instance._allowPower));
			return;
		}
		// Against another league on map sort 8 or 10, launching needs the support item in stock
		// and support confirmed; battleType 1 is what cancelSupport sets.
		if (Common.battleMapSortId == 10 || Common.battleMapSortId == 8)
		{
			if (Common.battleTLeagueId != Common.userVo.league_id)
			{
				Goods goodsVo = IncClass.getGoodsVo(2, 207);
				if (goodsVo._nowNum == 0 || Common.battleType == 1)
				{
					IncClass.tipTalkWin(1644);
					return;
				}
			}
		}
		if (_needParticle > Common.userVo.particle)
		{
			IncClass.tipTextWin(IncClass.Inter(363));
			return;
		}
		if (_needGameMoney > Common.userVo.game_money)
		{
			IncClass.tipTextWin(IncClass.Inter(5015));
			return;
		}
		List<long> goBattleHeroArrStr = getGoBattleHeroArrStr();
		if (goBattleHeroArrStr.Count == 0 && nowTeam == null)
		{
			IncClass.tipTextWin(502);
		}
		else if ((Common.battleMapSortId == 1 || Common.battleType == 6 || Common.battleMapSortId == 7) && (bool)Map.Instance && (bool)Map.Instance.myCity && Map.Instance.myCity.dataVo != null && Map.Instance.myCity.dataVo.shield_time > 0)
		{
			IncClass.confirmWin(IncClass.Inter(585), goBattle, null);
		}
		else
		{
			goBattle(null);
		}
	}

	/// <summary>
	/// Builds one launch message from the ready heroes, the team id and hero1's formation, chosen
	/// by Common.battleType, and then closes EventWin and this window. Types it does not list fall
	/// through to a second switch on Common.battleMapSortId.
	/// </summary>
	private void goBattle(object obj)
	{
		// Slot 1 must hold a hero unless a team is chosen, because the launch takes its formation
		// from slot 1.
		if (hero1.dataVo == null || hero1._id == 0)
		{
			if (nowTeam == null)
			{
				IncClass.tipTextWin(5005);
				return;
			}
		}
		List<long> goBattleHeroArrStr = getGoBattleHeroArrStr();
		long team_id = (nowTeam == null) ? 0 : nowTeam.dataVo.team_id;
		int formation_id = 0;
		if (nowTeam == null && hero1.dataVo != null)
		{
			formation_id = hero1.dataVo.formation_id;
		}
		// From and to areas are reset to the player's area and the battle area right before
		// sending.
		fromAreaId = Common.userVo.my_area_id;
		toAreaId = Common.battleAreaId;
		switch (Common.battleType)
		{
		case 24:
		{
			send_team_atk_stargate send_team_atk_stargate = new send_team_atk_stargate();
			send_team_atk_stargate.atk_info = new proto_team_atk();
			send_team_atk_stargate.atk_info.formation_id = formation_id;
			send_team_atk_stargate.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_atk_stargate.atk_info.team_id = team_id;
			Net.send(10626, send_team_atk_stargate);
			break;
		}
		case 23:
		{
			send_team_open_mystery send_team_open_mystery = new send_team_open_mystery();
			send_team_open_mystery.atk_info = new proto_team_atk();
			send_team_open_mystery.atk_info.formation_id = formation_id;
			send_team_open_mystery.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_open_mystery.atk_info.team_id = team_id;
			Net.send(10698, send_team_open_mystery);
			break;
		}
		case 22:
		{
			send_team_open_match send_team_open_match = new send_team_open_match();
			send_team_open_match.atk_info = new proto_team_atk();
			send_team_open_match.atk_info.formation_id = formation_id;
			send_team_open_match.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_open_match.atk_info.team_id = team_id;
			Net.send(10699, send_team_open_match);
			break;
		}
		case 21:
		{
			send_team_atk_guild_fb send_team_atk_guild_fb = new send_team_atk_guild_fb();
			send_team_atk_guild_fb.atk_info = new proto_team_atk();
			send_team_atk_guild_fb.atk_info.formation_id = formation_id;
			send_team_atk_guild_fb.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_atk_guild_fb.atk_info.item_id = _readyUseGoodsId;
			send_team_atk_guild_fb.atk_info.one2 = Common.missionId;
			send_team_atk_guild_fb.atk_info.one3 = Common.raidId;
			send_team_atk_guild_fb.atk_info.one4 = Common.raidHard;
			send_team_atk_guild_fb.atk_info.team_id = team_id;
			Net.send(10625, send_team_atk_guild_fb);
			break;
		}
		case 19:
		{
			send_team_atk_battle_fort send_team_atk_battle_fort = new send_team_atk_battle_fort();
			send_team_atk_battle_fort.atk_info = new proto_team_atk();
			send_team_atk_battle_fort.atk_info.formation_id = formation_id;
			send_team_atk_battle_fort.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_atk_battle_fort.atk_info.item_id = _readyUseGoodsId;
			send_team_atk_battle_fort.atk_info.one2 = Common.battleBaseId;
			send_team_atk_battle_fort.atk_info.team_id = team_id;
			send_team_atk_battle_fort.is_index = Common.isIndex;
			Net.send(10623, send_team_atk_battle_fort);
			break;
		}
		case 11:
		{
			send_team_atk_famous send_team_atk_famous = new send_team_atk_famous();
			send_team_atk_famous.atk_info = new proto_team_atk();
			send_team_atk_famous.atk_info.formation_id = formation_id;
			send_team_atk_famous.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_atk_famous.atk_info.item_id = _readyUseGoodsId;
			send_team_atk_famous.atk_info.one2 = Common.battleChallengeId;
			send_team_atk_famous.atk_info.team_id = team_id;
			Net.send(10619, send_team_atk_famous);
			break;
		}
		case 10:
		{
			send_team_atk_arena send_team_atk_arena = new send_team_atk_arena();
			send_team_atk_arena.atk_info = new proto_team_atk();
			send_team_atk_arena.atk_info.formation_id = formation_id;
			send_team_atk_arena.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_atk_arena.atk_info.item_id = _readyUseGoodsId;
			send_team_atk_arena.atk_info.one2 = Common.battleArenaRank;
			send_team_atk_arena.atk_info.team_id = team_id;
			Net.send(10616, send_team_atk_arena);
			break;
		}
		case 18:
		{
			send_set_arean send_set_arean = new send_set_arean();
			send_set_arean.hero_id_list = goBattleHeroArrStr;
			Net.send(13804, send_set_arean);
			break;
		}
		case 20:
		{
			send_set_city_def send_set_city_def = new send_set_city_def();
			send_set_city_def.hero_id_list = goBattleHeroArrStr;
			Net.send(16801, send_set_city_def);
			break;
		}
		case 7:
		{
			send_team_atk_expedition send_team_atk_expedition = new send_team_atk_expedition();
			send_team_atk_expedition.atk_info = new proto_team_atk();
			send_team_atk_expedition.atk_info.formation_id = formation_id;
			send_team_atk_expedition.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_atk_expedition.atk_info.one2 = Common.battleMarchPosition;
			send_team_atk_expedition.atk_info.one3 = PlayerPrefs.GetInt("MarchAutoBattle_" + Common.userId, 0);
			send_team_atk_expedition.atk_info.team_id = team_id;
			Net.send(10620, send_team_atk_expedition);
			break;
		}
		case 8:
		{
			// The raid launch needs RaidWin open. Its difficulty is sent one higher than raidHard,
			// and with auto-battle off (pref 0) the raid window is destroyed after sending.
			if (RaidWin.Instance != null)
			{
				int @int = PlayerPrefs.GetInt("RaidAutoBattle_" + Common.raidId, 0);
				send_team_atk_fb send_team_atk_fb = new send_team_atk_fb();
				send_team_atk_fb.atk_info = new proto_team_atk();
				send_team_atk_fb.atk_info.formation_id = formation_id;
				send_team_atk_fb.atk_info.hero_id_list = goBattleHeroArrStr;
				send_team_atk_fb.atk_info.one2 = Common.raidId;
				send_team_atk_fb.atk_info.one3 = RaidWin.Instance.raidHard + 1;
				send_team_atk_fb.atk_info.one4 = @int;
				send_team_atk_fb.atk_info.team_id = team_id;
				Net.send(10606, send_team_atk_fb);
				if (@int == 0)
				{
					UnityEngine.Object.Destroy(RaidWin.Instance.gameObject);
				}
			}
			break;
		}
		case 13:
		{
			send_team_atk_chapte send_team_atk_chapte = new send_team_atk_chapte();
			send_team_atk_chapte.atk_info = new proto_team_atk();
			send_team_atk_chapte.atk_info.formation_id = formation_id;
			send_team_atk_chapte.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_atk_chapte.atk_info.one2 = Common.battleStoryId;
			send_team_atk_chapte.atk_info.one3 = ((!Common.battleStoryIsHard) ? 0 : 1);
			send_team_atk_chapte.atk_info.one4 = ((!Common.battleStoryIsHard) ? 0 : PlayerPrefs.GetInt("StoryAutoBattle_" + Common.userId, 0));
			send_team_atk_chapte.atk_info.team_id = team_id;
			Net.send(10622, send_team_atk_chapte);
			break;
		}
		case 2:
		{
			if (Common.battleMapSortId == 8 || Common.battleMapSortId == 10)
			{
				send_team_atk_map_goods send_team_atk_map_goods = new send_team_atk_map_goods();
				send_team_atk_map_goods.atk_info = new proto_team_atk();
				send_team_atk_map_goods.atk_info.formation_id = formation_id;
				send_team_atk_map_goods.atk_info.hero_id_list = goBattleHeroArrStr;
				send_team_atk_map_goods.atk_info.item_id = _readyUseGoodsId;
				send_team_atk_map_goods.atk_info.map_area_id = Common.battleAreaId;
				send_team_atk_map_goods.atk_info.one2 = Common.battleMapId;
				send_team_atk_map_goods.atk_info.one3 = supportNumIndex;
				send_team_atk_map_goods.atk_info.to_map_area_id_list = _roadList;
				send_team_atk_map_goods.atk_info.team_id = team_id;
				Net.send(10602, send_team_atk_map_goods);
			}
			else
			{
				send_team_atk_set send_team_atk_set = new send_team_atk_set();
				send_team_atk_set.atk_info = new proto_team_atk();
				send_team_atk_set.atk_info.formation_id = formation_id;
				send_team_atk_set.atk_info.hero_id_list = goBattleHeroArrStr;
				send_team_atk_set.atk_info.item_id = _readyUseGoodsId;
				send_team_atk_set.atk_info.map_area_id = Common.battleAreaId;
				send_team_atk_set.atk_info.one2 = Common.battleMapId;
				send_team_atk_set.atk_info.one3 = supportNumIndex;
				send_team_atk_set.atk_info.to_map_area_id_list = _roadList;
				send_team_atk_set.atk_info.team_id = team_id;
				Net.send(10607, send_team_atk_set);
			}
			break;
		}
		case 3:
		{
			send_team_atk_set_walk send_team_atk_set_walk = new send_team_atk_set_walk();
			send_team_atk_set_walk.atk_info = new proto_team_atk();
			send_team_atk_set_walk.atk_info.formation_id = formation_id;
			send_team_atk_set_walk.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_atk_set_walk.atk_info.item_id = _readyUseGoodsId;
			send_team_atk_set_walk.atk_info.map_area_id = Common.battleAreaId;
			send_team_atk_set_walk.atk_info.one2 = Common.missionId;
			send_team_atk_set_walk.atk_info.one3 = Common.battleCamps;
			send_team_atk_set_walk.atk_info.to_map_area_id_list = _roadList;
			send_team_atk_set_walk.atk_info.team_id = team_id;
			Net.send(10608, send_team_atk_set_walk);
			break;
		}
		// battleType 5 sends nothing, but the window still closes below.
		case 5:
			break;
		case 6:
		{
			send_team_garrison send_team_garrison = new send_team_garrison();
			send_team_garrison.atk_info = new proto_team_atk();
			send_team_garrison.atk_info.formation_id = formation_id;
			send_team_garrison.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_garrison.atk_info.item_id = _readyUseGoodsId;
			send_team_garrison.atk_info.map_area_id = Common.battleAreaId;
			send_team_garrison.atk_info.one2 = Common.battleMoveX;
			send_team_garrison.atk_info.one3 = Common.battleMoveY;
			send_team_garrison.atk_info.to_map_area_id_list = _roadList;
			send_team_garrison.atk_info.team_id = team_id;
			Net.send(10611, send_team_garrison);
			break;
		}
		case 9:
		{
			send_team_atk_cargo send_team_atk_cargo = new send_team_atk_cargo();
			send_team_atk_cargo.atk_info = new proto_team_atk();
			send_team_atk_cargo.atk_info.formation_id = formation_id;
			send_team_atk_cargo.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_atk_cargo.atk_info.item_id = _readyUseGoodsId;
			send_team_atk_cargo.atk_info.map_area_id = Common.battleAreaId;
			send_team_atk_cargo.atk_info.one2 = Common.battleMapId;
			send_team_atk_cargo.atk_info.one3 = Common.battleTradingGoodsId;
			send_team_atk_cargo.atk_info.to_map_area_id_list = _roadList;
			send_team_atk_cargo.atk_info.team_id = team_id;
			Net.send(10615, send_team_atk_cargo);
			break;
		}
		case 12:
		{
			send_team_begin_explore send_team_begin_explore = new send_team_begin_explore();
			send_team_begin_explore.atk_info = new proto_team_atk();
			send_team_begin_explore.atk_info.formation_id = formation_id;
			send_team_begin_explore.atk_info.hero_id_list = goBattleHeroArrStr;
			send_team_begin_explore.atk_info.item_id = _readyUseGoodsId;
			send_team_begin_explore.atk_info.map_area_id = Common.battleAreaId;
			send_team_begin_explore.atk_info.one2 = Common.battleMapId;
			send_team_begin_explore.atk_info.to_map_area_id_list = _roadList;
			send_team_begin_explore.atk_info.team_id = team_id;
			Net.send(10621, send_team_begin_explore);
			break;
		}
		default:
			switch (Common.battleMapSortId)
			{
			case 1:
				// On map sort 1 a battleId above 0 means joining a battle (10605); otherwise the
				// city is attacked (10601).
				if (Common.battleId > 0)
				{
					send_team_add_battle send_team_add_battle2 = new send_team_add_battle();
					send_team_add_battle2.atk_info = new proto_team_atk();
					send_team_add_battle2.atk_info.formation_id = formation_id;
					send_team_add_battle2.atk_info.hero_id_list = goBattleHeroArrStr;
					send_team_add_battle2.atk_info.item_id = _readyUseGoodsId;
					send_team_add_battle2.atk_info.map_area_id = Common.battleAreaId;
					send_team_add_battle2.atk_info.one2 = Common.battleId;
					send_team_add_battle2.atk_info.one3 = Common.battleCamps;
					send_team_add_battle2.atk_info.to_map_area_id_list = _roadList;
					send_team_add_battle2.atk_info.team_id = team_id;
					Net.send(10605, send_team_add_battle2);
				}
				else
				{
					send_team_atk_city send_team_atk_city = new send_team_atk_city();
					send_team_atk_city.atk_info = new proto_team_atk();
					send_team_atk_city.atk_info.formation_id = formation_id;
					send_team_atk_city.atk_info.hero_id_list = goBattleHeroArrStr;
					send_team_atk_city.atk_info.item_id = _readyUseGoodsId;
					send_team_atk_city.atk_info.map_area_id = Common.battleAreaId;
					send_team_atk_city.atk_info.one2 = Common.battleMapId;
					send_team_atk_city.atk_info.to_map_area_id_list = _roadList;
					send_team_atk_city.atk_info.team_id = team_id;
					Net.send(10601, send_team_atk_city);
				}
				break;
			case 2:
			case 4:
			case 5:
			case 8:
			case 10:
			case 12:
			case 13:
			case 14:
			case 18:
			{
				send_team_atk_map_goods send_team_atk_map_goods2 = new send_team_atk_map_goods();
				send_team_atk_map_goods2.atk_info = new proto_team_atk();
				send_team_atk_map_goods2.atk_info.formation_id = formation_id;
				send_team_atk_map_goods2.atk_info.hero_id_list = goBattleHeroArrStr;
				send_team_atk_map_goods2.atk_info.item_id = _readyUseGoodsId;
				send_team_atk_map_goods2.atk_info.map_area_id = Common.battleAreaId;
				send_team_atk_map_goods2.atk_info.one2 = Common.battleMapId;
				send_team_atk_map_goods2.atk_info.one3 = Common.battleMinePosition;
				send_team_atk_map_goods2.atk_info.to_map_area_id_list = _roadList;
				send_team_atk_map_goods2.atk_info.team_id = team_id;
				// The garrison flag comes from the stand-by toggle's sprite that setStandBy flips.
				send_team_atk_map_goods2.is_garrison = setStandBt.normalSprite == "ChooseTypeBt1_1";
				Net.send(10602, send_team_atk_map_goods2);
				break;
			}
			case 7:
			case 9:
			{
				send_team_atk_head_off send_team_atk_head_off = new send_team_atk_head_off();
				send_team_atk_head_off.atk_info = new proto_team_atk();
				send_team_atk_head_off.atk_info.formation_id = formation_id;
				send_team_atk_head_off.atk_info.hero_id_list = goBattleHeroArrStr;
				send_team_atk_head_off.atk_info.item_id = _readyUseGoodsId;
				send_team_atk_head_off.atk_info.map_area_id = Common.battleAreaId;
				send_team_atk_head_off.atk_info.one2 = Common.battleMapId;
				send_team_atk_head_off.atk_info.to_map_area_id_list = _roadList;
				send_team_atk_head_off.atk_info.team_id = team_id;
				Net.send(10603, send_team_atk_head_off);
				break;
			}
			case 6:
			{
				send_team_add_battle send_team_add_battle = new send_team_add_battle();
				send_team_add_battle.atk_info = new proto_team_atk();
				send_team_add_battle.atk_info.formation_id = formation_id;
				send_team_add_battle.atk_info.hero_id_list = goBattleHeroArrStr;
				send_team_add_battle.atk_info.item_id = _readyUseGoodsId;
				send_team_add_battle.atk_info.map_area_id = Common.battleAreaId;
				send_team_add_battle.atk_info.one2 = Common.battleId;
				send_team_add_battle.atk_info.one3 = Common.battleCamps;
				send_team_add_battle.atk_info.to_map_area_id_list = _roadList;
				send_team_add_battle.atk_info.team_id = team_id;
				Net.send(10605, send_team_add_battle);
				break;
			}
			}
			break;
		}
		// After any launch, EventWin is closed if open, and then this window is closed through
		// closeWin.
		if ((bool)EventWin.Instance)
		{
			EventWin.Instance.closeWin(EventWin.Instance.gameObject);
		}
		closeWin();
	}

	/// <summary>
	/// Returns the _id of each slot, in order from hero1 to hero5, that has an id, _state 0, and is
	/// neither under repair nor killed. An empty list with no team means nothing can be launched.
	/// </summary>
	private List<long> getGoBattleHeroArrStr()
	{
		List<long> list = new List<long>();
		if (hero1._id > 0 && hero1._state == 0 && !hero1._isRepair && !hero1._isKill)
		{
			list.Add(hero1._id);
		}
		if (hero2._id > 0 && hero2._state == 0 && !hero2._isRepair && !hero2._isKill)
		{
			list.Add(hero2._id);
		}
		if (hero3._id > 0 && hero3._state == 0 && !hero3._isRepair && !hero3._isKill)
		{
			list.Add(hero3._id);
		}
		if (hero4._id > 0 && hero4._state == 0 && !hero4._isRepair && !hero4._isKill)
		{
			list.Add(hero4._id);
		}
		if (hero5._id > 0 && hero5._state == 0 && !hero5._isRepair && !hero5._isKill)
		{
			list.Add(hero5._id);
		}
		return list;
	}

	/// <summary>
	/// Decodes each reply by its header and routes it to its handler; any other header goes to
	/// IncClass.getResult. An exception in a handler is logged and reported to Bugly with the
	/// window name instead of being thrown on.
	/// </summary>
	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object obj = Net.recv(headData, e._data);
		try
		{
			switch (headData)
			{
			case 10600:
				getHeroList(obj);
				break;
			case 10618:
				getHeroCloneList(obj);
				break;
			case 10604:
				getNeedBattleRes(obj);
				break;
			case 10609:
				supportBattleOver(obj);
				break;
			case 10612:
				finishRepair(obj);
				break;
			case 10614:
				refreshHero(obj);
				break;
			case 10627:
				getOutsideTeam(obj);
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
	/// Rebuilds the team list from the reply. DestroyImmediate is needed in the loop, because
	/// Object.Destroy waits until the end of the frame and childCount would never drop.
	/// </summary>
	private void getOutsideTeam(object obj)
	{
		recv_get_team_list recv_get_team_list = (recv_get_team_list)obj;
		GameObject original = LoadRes.loadRes("ItemWarWinTeamList");
		while (teamList.transform.childCount > 0)
		{
			UnityEngine.Object.DestroyImmediate(teamList.transform.GetChild(0).gameObject);
		}
		for (int i = 0; i < recv_get_team_list.team_list.Count; i++)
		{
			proto_team_info toTeamVo = recv_get_team_list.team_list[i];
			ItemWarWinTeamList itemWarWinTeamList = NGUITools.AddChild(teamList.gameObject, original).AddComponent<ItemWarWinTeamList>();
			itemWarWinTeamList.initData(toTeamVo);
		}
		teamList.repositionNow = true;
	}

	/// <summary>
	/// Shows the quick panel and fills its three item views with items of Item_Sort_Id 14, in
	/// config order. Indexes 0 and 1 go to slots 1 and 2; index 2 and every later index write slot
	/// 3, so the last such item is the one shown there.
	/// </summary>
	private void getQuickWarItemList()
	{
		List<item_config> list = item_config.GetList().FindAll((item_config n) => n.Item_Sort_Id == 14);
		quickWarBox.gameObject.SetActive(true);
		for (int i = 0; i < list.Count; i++)
		{
			Goods goodsVo = IncClass.getGoodsVo(2, list[i].Id);
			ItemGoods itemGoods = null;
			UILabel uILabel = null;
			UILabel uILabel2 = null;
			if (i == 0)
			{
				itemGoods = itemGoods1;
				uILabel = quickWarBox.transform.Find("itemNameLab1").GetComponent<UILabel>();
				uILabel2 = quickWarBox.transform.Find("reduceTimeLab1").GetComponent<UILabel>();
			}
			else if (i == 1)
			{
				itemGoods = itemGoods2;
				uILabel = quickWarBox.transform.Find("itemNameLab2").GetComponent<UILabel>();
				uILabel2 = quickWarBox.transform.Find("reduceTimeLab2").GetComponent<UILabel>();
			}
			else
			{
				itemGoods = itemGoods3;
				uILabel = quickWarBox.transform.Find("itemNameLab3").GetComponent<UILabel>();
				uILabel2 = quickWarBox.transform.Find("reduceTimeLab3").GetComponent<UILabel>();
			}
			itemGoods.initData(goodsVo);
			uILabel.text = itemGoods.goodsVo._name;
			uILabel2.text = itemGoods.goodsVo._info;
		}
	}

	/// <summary>
	/// Updates repair and kill state and HP of listed ships, matched by _userRigId, and reruns
	/// initData. A ship that no longer matches the type filter is hidden again, since initData may
	/// have shown it.
	/// </summary>
	private void refreshHero(object obj)
	{
		recv_team_ref_team recv_team_ref_team = (recv_team_ref_team)obj;
		for (int i = 0; i < recv_team_ref_team.hero_list.Count; i++)
		{
			proto_hero_info data = recv_team_ref_team.hero_list[i];
			long __id = data.user_rig_id;
			ItemWarHeroList itemWarHeroList = heroVos.Find((ItemWarHeroList n) => n._userRigId == __id);
			if ((bool)itemWarHeroList)
			{
				itemWarHeroList._isKill = data.user_rig_info.is_kill;
				itemWarHeroList._isRepair = data.user_rig_info.is_repair;
				itemWarHeroList._needRepairItemNum = data.user_rig_info.need_num;
				itemWarHeroList._repairRigNeedTime = data.user_rig_info.rig_need_time;
				itemWarHeroList._repairRigLastTime = data.user_rig_info.rig_time;
				itemWarHeroList._nowHp = data.user_rig_info.now_hp;
				itemWarHeroList.initData(data);
				if (nowRigTypeId > 0 && itemWarHeroList._rigTypeId != nowRigTypeId)
				{
					itemWarHeroList.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// If the server asks for money to finish the repair, the player confirms the price first and
	/// sendFinishRepair pays it; with need_money 0 the matching ship finishes its repair at once.
	/// </summary>
	private void finishRepair(object obj)
	{
		recv_team_over_repair_rig recv_team_over_repair_rig = (recv_team_over_repair_rig)obj;
		long __id = recv_team_over_repair_rig.user_rig_id;
		int need_money = recv_team_over_repair_rig.need_money;
		if (need_money > 0)
		{
			IncClass.confirmWin(string.Format(IncClass.Inter(394), need_money), sendFinishRepair, recv_team_over_repair_rig);
			return;
		}
		ItemWarHeroList itemWarHeroList = heroVos.Find((ItemWarHeroList n) => n._userRigId == __id);
		if ((bool)itemWarHeroList)
		{
			itemWarHeroList.finishRepair();
		}
	}

	/// <summary>
	/// Shows the top-up tip if the money is short. Otherwise it subtracts the cost from the local
	/// money before sending the paid repair (is_money true); nothing is sent if the ship is no
	/// longer listed.
	/// </summary>
	private void sendFinishRepair(object obj)
	{
		recv_team_over_repair_rig recv_team_over_repair_rig = (recv_team_over_repair_rig)obj;
		long __id = recv_team_over_repair_rig.user_rig_id;
		int need_money = recv_team_over_repair_rig.need_money;
		if (need_money > Common.userVo.money)
		{
			IncClass.tipBuyRmbWin(need_money);
			return;
		}
		ItemWarHeroList itemWarHeroList = heroVos.Find((ItemWarHeroList n) => n._userRigId == __id);
		if ((bool)itemWarHeroList)
		{
			Common.userVo.money -= need_money;
			send_team_over_repair_rig send_team_over_repair_rig = new send_team_over_repair_rig();
			send_team_over_repair_rig.user_rig_id = __id;
			send_team_over_repair_rig.is_money = true;
			Net.send(10612, send_team_over_repair_rig);
			SoundAction.PlayUISound("sound_repairFinish");
		}
	}

	/// <summary>
	/// When the support request succeeds, tip 435 is shown and the window closes.
	/// </summary>
	private void supportBattleOver(object obj)
	{
		recv_team_not_set recv_team_not_set = (recv_team_not_set)obj;
		if (IncClass.getBackResult(recv_team_not_set.result))
		{
			IncClass.tipWin(IncClass.Inter(435));
			closeWin();
		}
	}

	/// <summary>
	/// Applies a quote. The labels first show the old costs, and then changeNumMovie counts from
	/// the old to the new value: old 50 and new 80 start at 50 with a step of 30. It also sets the
	/// captain, the formation button, travel time, support start time, the quick-war button,
	/// late-arrival warnings and total power.
	/// </summary>
	private void getNeedBattleRes(object obj)
	{
		recv_team_get_battle_res recv_team_get_battle_res = (recv_team_get_battle_res)obj;
		supportTipBox.gameObject.SetActive(false);
		if (Common.battleMapSortId != 1 && Common.battleMapSortId != 8 && Common.battleMapSortId != 10)
		{
			supportBt.gameObject.SetActive(false);
		}
		costParticle.text = _needParticle.ToString();
		costGameMoneyLab.text = _needGameMoney.ToString();
		// The formation button needs an active hero1 with formation_lv above 0, and no chosen
		// team.
		chooseFormationBt.gameObject.SetActive(hero1.isActiveAndEnabled && nowTeam == null && hero1.dataVo != null && hero1.dataVo.formation_lv > 0);
		if (nowTeam != null)
		{
			captainHeadImg.spriteName = nowTeam.dataVo.hero_list[0].hero_pic;
		}
		else if (hero1.isActiveAndEnabled)
		{
			captainHeadImg.spriteName = hero1._heroPicStr;
			formation_config obj2 = formation_config.GetObj(hero1.dataVo.formation_id);
			formationImg.spriteName = obj2.Pic;
			chooseFormationBt.transform.Find("formationLv").GetComponent<UILabel>().text = "Lv." + hero1.dataVo.formation_lv;
		}
		else
		{
			captainHeadImg.spriteName = string.Empty;
		}
		_battleWalkTime = recv_team_get_battle_res.time;
		if (_battleWalkTime < 0)
		{
			_battleWalkTime = 0;
		}
		// Negative costs from the server are treated as 0.
		int num = ((recv_team_get_battle_res.need_particle < 0) ? 0 : recv_team_get_battle_res.need_particle);
		int num2 = ((recv_team_get_battle_res.need_game_money < 0) ? 0 : recv_team_get_battle_res.need_game_money);
		float num3 = recv_team_get_battle_res.x;
		float num4 = recv_team_get_battle_res.y;
		// Server coordinates are divided by 200 for the map grid: x 1050 gives 5. A zero or
		// negative value keeps the old coordinates.
		if (num3 > 0f && num4 > 0f)
		{
			Common.battleMapX = (int)(num3 / 200f);
			Common.battleMapY = (int)(num4 / 200f);
		}
		map_area_config obj3 = map_area_config.GetObj(toAreaId);
		enemyPlace.text = obj3.Name + "(" + Common.battleMapX + "," + Common.battleMapY + ")";
		_needParticle = num;
		_needGameMoney = num2;
		// With is_set the server's start time is shown; otherwise the start is now plus the walk
		// time plus the support wait: 120 s walk and 900 s wait give 1020 s from system_time.
		if (recv_team_get_battle_res.is_set)
		{
			supportInfo.text = string.Format(IncClass.Inter(434), IncClass.convertLongToDateTimeStr(recv_team_get_battle_res.start_time));
		}
		else
		{
			supportInfo.text = string.Format(IncClass.Inter(434), IncClass.convertLongToDateTimeStr((long)Common.userVo.system_time + (long)_battleWalkTime + (long)_supportWaitTime));
		}
		if (_battleWalkTime == 0)
		{
			warTime.text = "--:--:--";
		}
		else
		{
			warTime.text = IncClass.secondToTime(_battleWalkTime);
		}
		int num5 = Convert.ToInt32(costParticle.text);
		IncClass.Instance.changeNumMovie(costParticle, num5, num - num5);
		costParticle.color = ((_needParticle <= Common.userVo.particle) ? ColorType.NoColor : ColorType.RedColor);
		int num6 = Convert.ToInt32(costGameMoneyLab.text);
		IncClass.Instance.changeNumMovie(costGameMoneyLab, num6, num2 - num6);
		costGameMoneyLab.color = ((_needGameMoney <= Common.userVo.game_money) ? ColorType.NoColor : ColorType.RedColor);
		// The quick-war button appears once there is travel time, except for battleType 9. The
		// one-time hint then fires once and clears Common.isTipQuickWarButton.
		if (_battleWalkTime > 0)
		{
			if (Common.battleType == 9)
			{
				quickWarBt.gameObject.SetActive(false);
			}
			else
			{
				quickWarBt.gameObject.SetActive(true);
			}
		}
		if (quickWarBt.isActiveAndEnabled && Common.isTipQuickWarButton)
		{
			IncClass.buttonTip(quickWarBt);
			Common.isTipQuickWarButton = false;
		}
		// For battleType 3 and 4, arriving after start_time turns the time red and shows the gap:
		// start in 600 s with 900 s of travel shows the warning with 600 s.
		if (Common.battleType == 3 || Common.battleType == 4)
		{
			int num7 = recv_team_get_battle_res.start_time - Common.userVo.system_time;
			if (_battleWalkTime > num7)
			{
				warTime.text = "[FF2525]" + IncClass.secondToTime(_battleWalkTime) + "[-]";
				IncClass.buttonTip(quickWarBt);
				supportTipBox.gameObject.SetActive(true);
				UILabel component = supportTipBox.transform.Find("supportTimeTip").GetComponent<UILabel>();
				component.text = string.Format(IncClass.Inter(808), IncClass.secondToTime(num7));
			}
		}
		if (nowTeam != null)
		{
			allBattlePointNum = nowTeam.dataVo.hero_list.Sum((proto_hero_info n) => n.user_rig_info.power);
		}
		else
		{
			allBattlePointNum = hero1._firePower + hero2._firePower + hero3._firePower + hero4._firePower + hero5._firePower;
		}
		if (Common.battleType == 19 && (bool)BaseBattleWin.Instance)
		{
			allBattlePoint.text = allBattlePointNum + "/" + BaseBattleWin.Instance._allowPower;
			allBattlePoint.color = ((allBattlePointNum <= BaseBattleWin.Instance._allowPower) ? ColorType.NoColor : ColorType.RedColor);
		}
		else
		{
			allBattlePoint.text = allBattlePointNum.ToString();
		}
	}

	/// <summary>
	/// Reply to 10618; the hero list goes through the same loader as the normal list.
	/// </summary>
	private void getHeroCloneList(object obj)
	{
		recv_team_expedition_hero_list recv_team_expedition_hero_list = (recv_team_expedition_hero_list)obj;
		loadHeroList(recv_team_expedition_hero_list.hero_list);
	}

	private void getHeroList(object obj)
	{
		recv_team_hero_list recv_team_hero_list = (recv_team_hero_list)obj;
		loadHeroList(recv_team_hero_list.hero_list);
	}

	/// <summary>
	/// Creates or updates one list entry per hero, matching on user_hero_id, and copies ship and
	/// special stats into it. Killed or rig-less ships move to the end and ready ships to the
	/// front; heroVos is then sorted from high to low _firePower.
	/// </summary>
	private void loadHeroList(List<proto_hero_info> __heroVos)
	{
		for (int i = 0; i < __heroVos.Count; i++)
		{
			proto_hero_info proto_hero_info2 = __heroVos[i];
			// A hero without rig info gets an empty one, so every field read below has default
			// values.
			if (proto_hero_info2.user_rig_info == null)
			{
				proto_hero_info2.user_rig_info = new proto_rig_info();
			}
			long __id = proto_hero_info2.user_hero_id;
			long userRigId = proto_hero_info2.user_rig_id;
			int heroLv = proto_hero_info2.hero_lv;
			int heroRank = proto_hero_info2.hero_rank;
			int rigTypeId = proto_hero_info2.user_rig_info.rig_type_id;
			string heroName = proto_hero_info2.hero_name;
			string heroPic = proto_hero_info2.hero_pic;
			int rank = proto_hero_info2.user_rig_info.rig_rank;
			int rigLv = proto_hero_info2.user_rig_info.rig_lv;
			int range = proto_hero_info2.user_rig_info.range;
			float dodge = proto_hero_info2.user_rig_info.dodge;
			float hit = proto_hero_info2.user_rig_info.hit;
			int nowHp = proto_hero_info2.user_rig_info.now_hp;
			int maxHp = proto_hero_info2.user_rig_info.max_hp;
			int maxArmyHp = proto_hero_info2.user_rig_info.max_army_hp;
			int fire = proto_hero_info2.user_rig_info.fire;
			float speed = proto_hero_info2.user_rig_info.speed;
			int state = proto_hero_info2.state;
			bool isKill = proto_hero_info2.user_rig_info.is_kill;
			bool isRepair = proto_hero_info2.user_rig_info.is_repair;
			int need_num = proto_hero_info2.user_rig_info.need_num;
			int rig_need_time = proto_hero_info2.user_rig_info.rig_need_time;
			int rig_time = proto_hero_info2.user_rig_info.rig_time;
			int army_num = proto_hero_info2.user_rig_info.army_num;
			int army_atk = proto_hero_info2.user_rig_info.army_atk;
			int army_hp = proto_hero_info2.user_rig_info.army_hp;
			// These battle types ignore damage: every ship counts as full HP, state 0, and not
			// killed or repairing.
			if (Common.battleType == 10 || Common.battleType == 18 || Common.battleType == 13 || Common.battleType == 20 || Common.battleType == 8 || Common.battleType == 23)
			{
				nowHp = maxHp;
				state = 0;
				isKill = false;
				isRepair = false;
			}
			List<proto_rig_special_info> special_list = proto_hero_info2.user_rig_info.special_list;
			string specialName = string.Empty;
			float specialNum = 0f;
			float specialNumNext = 0f;
			string specialName2 = string.Empty;
			float specialNum2 = 0f;
			float specialNumNext2 = 0f;
			string specialName3 = string.Empty;
			float specialNum3 = 0f;
			float specialNumNext3 = 0f;
			if (special_list != null)
			{
				for (int j = 0; j < special_list.Count; j++)
				{
					proto_rig_special_info proto_rig_special_info = special_list[j];
					if (j == 0)
					{
						specialName = proto_rig_special_info.special_name;
						// Only the first three specials are kept, each rounded to two decimals
						// through "f2" text: 0.12345 becomes 0.12.
						specialNum = Convert.ToSingle(proto_rig_special_info.special_num.ToString("f2"));
						specialNumNext = Convert.ToSingle(proto_rig_special_info.special_num_next.ToString("f2"));
					}
					else if (j == 1)
					{
						specialName2 = proto_rig_special_info.special_name;
						specialNum2 = Convert.ToSingle(proto_rig_special_info.special_num.ToString("f2"));
						specialNumNext2 = Convert.ToSingle(proto_rig_special_info.special_num_next.ToString("f2"));
					}
					else if (j == 2)
					{
						specialName3 = proto_rig_special_info.special_name;
						specialNum3 = Convert.ToSingle(proto_rig_special_info.special_num.ToString("f2"));
						specialNumNext3 = Convert.ToSingle(proto_rig_special_info.special_num_next.ToString("f2"));
					}
				}
			}
			ItemWarHeroList itemWarHeroList = heroVos.Find((ItemWarHeroList n) => n._id == __id);
			if (itemWarHeroList == null)
			{
				// New entries are created from Data.rigHeroPerfab under shipList and appended to
				// heroVos; entry names follow this reply's index.
				itemWarHeroList = NGUITools.AddChild(shipList.gameObject, Data.rigHeroPerfab).AddComponent<ItemWarHeroList>();
				heroVos.Add(itemWarHeroList);
			}
			itemWarHeroList.name = "ItemWarHeroList" + (i + 1);
			itemWarHeroList._id = __id;
			itemWarHeroList._heroRank = heroRank;
			itemWarHeroList._userRigId = userRigId;
			itemWarHeroList._rigTypeId = rigTypeId;
			itemWarHeroList._heroLv = heroLv;
			itemWarHeroList._heroName = heroName;
			itemWarHeroList._heroPicStr = heroPic;
			itemWarHeroList._rank = rank;
			itemWarHeroList._rigLv = rigLv;
			itemWarHeroList._range = range;
			itemWarHeroList._nowHp = nowHp;
			itemWarHeroList._maxHp = maxHp;
			itemWarHeroList._atk = fire;
			itemWarHeroList._hit = hit;
			itemWarHeroList._dodge = dodge;
			itemWarHeroList._speed = speed;
			itemWarHeroList._specialName1 = specialName;
			itemWarHeroList._specialNum1 = specialNum;
			itemWarHeroList._specialNumNext1 = specialNumNext;
			itemWarHeroList._specialName2 = specialName2;
			itemWarHeroList._specialNum2 = specialNum2;
			itemWarHeroList._specialNumNext2 = specialNumNext2;
			itemWarHeroList._specialName3 = specialName3;
			itemWarHeroList._specialNum3 = specialNum3;
			itemWarHeroList._specialNumNext3 = specialNumNext3;
			itemWarHeroList._armyNum = army_num;
			itemWarHeroList._armyHp = army_hp;
			itemWarHeroList._armyAtk = army_atk;
			itemWarHeroList._state = state;
			itemWarHeroList._isKill = isKill;
			itemWarHeroList._isRepair = isRepair;
			itemWarHeroList._needRepairItemNum = need_num;
			itemWarHeroList._repairRigNeedTime = rig_need_time;
			itemWarHeroList._repairRigLastTime = rig_time;
			itemWarHeroList.initData(proto_hero_info2);
			if (itemWarHeroList._isKill || itemWarHeroList._userRigId == 0)
			{
				itemWarHeroList.transform.SetAsLastSibling();
			}
			else if (state != 1 && !isRepair)
			{
				itemWarHeroList.transform.SetAsFirstSibling();
			}
		}
		shipList.repositionNow = true;
		// Parameters are swapped in the lambda, so this sorts from high to low: powers 10 and 30
		// end as 30, 10.
		heroVos.Sort((ItemWarHeroList y, ItemWarHeroList x) => x._firePower.CompareTo(y._firePower));
	}

	/// <summary>
	/// Selects a listed team and clears the previous selection. The start area becomes the team's
	/// area and the start label shows its coordinates; a new quote follows.
	/// </summary>
	public void chooseTeam(ItemWarWinTeamList __item)
	{
		if (nowTeam != null)
		{
			nowTeam.choose(false);
		}
		nowTeam = __item;
		nowTeam.choose(true);
		fromAreaId = __item.dataVo.map_area_id;
		setRoadBt.gameObject.SetActive(!checkIsNowArea());
		IncClass.buttonTip(setRoadBt);
		startLocationLab.text = nowTeam.areaName + "(" + nowTeam.dataVo.x + "," + nowTeam.dataVo.y + ")";
		sendNeedBattleRes();
	}

	/// <summary>
	/// Shows the layout for hero1's formation_id. Each config row for that id and level maps
	/// Position p to "position" p+1 and to slot itemWarHeroList p+1, so Position 1 uses position2
	/// and hero2. Empty slots show "none", and the first effect is shown rounded to whole percent:
	/// 12.6 gives "+13%".
	/// </summary>
	private void showFormationInfo()
	{
		hideAllFormationPosition();
		formation_config obj = formation_config.GetObj(hero1.dataVo.formation_id);
		formationBox.transform.Find("formationName").GetComponent<UILabel>().text = obj.Name;
		formationBox.transform.Find("formationLv").GetComponent<UILabel>().text = "Lv." + hero1.dataVo.formation_lv;
		GameObject gameObject = formationPositionBox.transform.Find("formation" + hero1.dataVo.formation_id).gameObject;
		gameObject.gameObject.SetActive(true);
		List<formation_position_config> list = formation_position_config.GetList().FindAll((formation_position_config n) => n.FormationId == hero1.dataVo.formation_id && n.Lv == hero1.dataVo.formation_lv);
		for (int i = 0; i < list.Count; i++)
		{
			formation_position_config formation_position_config2 = list[i];
			int num = formation_position_config2.Position + 1;
			GameObject gameObject2 = gameObject.transform.Find("position" + num).gameObject;
			UISprite component = gameObject2.transform.Find("rigBt/rigImg").GetComponent<UISprite>();
			ItemWarHeroList component2 = base.transform.Find("warShipBox/itemWarHeroList" + num).GetComponent<ItemWarHeroList>();
			if (component2._id > 0 && !string.IsNullOrEmpty(component2.rigGoodsVo._rigPic))
			{
				component.spriteName = component2.rigGoodsVo._rigPic;
			}
			else
			{
				component.spriteName = "none";
			}
			UILabel component3 = gameObject2.transform.Find("formationEffect").GetComponent<UILabel>();
			List<EquipEff> formationInfo = IncClass.getFormationInfo(formation_position_config2);
			if (formationInfo != null && formationInfo.Count > 0)
			{
				string eff_name = formationInfo[0].eff_name;
				float eff_num = formationInfo[0].eff_num;
				component3.text = eff_name + " +" + eff_num.ToString("f0") + "%";
			}
		}
	}

	/// <summary>
	/// Hides all five layouts so that only the one showFormationInfo turns on is shown.
	/// </summary>
	private void hideAllFormationPosition()
	{
		formation1.gameObject.SetActive(false);
		formation2.gameObject.SetActive(false);
		formation3.gameObject.SetActive(false);
		formation4.gameObject.SetActive(false);
		formation5.gameObject.SetActive(false);
	}

	/// <summary>
	/// True only when the start and target areas both equal Common.battleAreaId.
	/// </summary>
	private bool checkIsNowArea()
	{
		if (Common.battleAreaId == fromAreaId && Common.battleAreaId == toAreaId)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Checks whether the start and target areas have a link between them, in either direction,
	/// through planets with Map_Sort_Id 10 and their comma-separated To_Planet_Arr lists. On a
	/// match it adds toAreaId to _roadList before returning true; a non-numeric entry makes
	/// int.Parse throw.
	/// </summary>
	private bool checkIsNearArae()
	{
		List<planet_config> list = planet_config.GetList().FindAll((planet_config n) => n.Map_Sort_Id == 10 && (n.Map_Area_Id == fromAreaId || n.Map_Area_Id == toAreaId));
		for (int i = 0; i < list.Count; i++)
		{
			planet_config planet_config2 = list[i];
			if (planet_config2.Map_Area_Id == fromAreaId)
			{
				string[] array = planet_config2.To_Planet_Arr.Split(',');
				for (int j = 0; j < array.Length; j++)
				{
					int num = int.Parse(array[j]);
					if (toAreaId == planet_config.GetObj(num).Map_Area_Id)
					{
						_roadList.Add(toAreaId);
						return true;
					}
				}
			}
			if (planet_config2.Map_Area_Id != toAreaId)
			{
				continue;
			}
			string[] array2 = planet_config2.To_Planet_Arr.Split(',');
			for (int k = 0; k < array2.Length; k++)
			{
				int num2 = int.Parse(array2[k]);
				if (fromAreaId == planet_config.GetObj(num2).Map_Area_Id)
				{
					_roadList.Add(toAreaId);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Tells the server the window is closed (10613), asks other open windows' data to refresh, and
	/// resets the shared battle fields so the next battle starts clean.
	/// </summary>
	public override void closeWin()
	{
		base.closeWin();
		Net.send(10613);
		if ((bool)LeagueBattleWin.Instance)
		{
			Net.send(14700);
		}
		if ((bool)ArenaWin.Instance && Common.battleType == 18)
		{
			Net.send(13800);
		}
		if ((bool)DefensSettingWin.Instance && Common.battleType == 20)
		{
			Net.send(16800);
		}
		if ((bool)MineWin.Instance && Common.nowMapItem != null)
		{
			send_map_res_data_get_mine_info send_map_res_data_get_mine_info = new send_map_res_data_get_mine_info();
			send_map_res_data_get_mine_info.map_id = Common.nowMapItem._id;
			Net.send(13200, send_map_res_data_get_mine_info);
		}
		if ((bool)StarExplorationWin.Instance)
		{
			send_get_explore_planet_info send_get_explore_planet_info = new send_get_explore_planet_info();
			send_get_explore_planet_info.planet_id = (int)Common.battleMapId;
			Net.send(11703, send_get_explore_planet_info);
		}
		Common.missionId = 0L;
		Common.battleId = 0L;
		Common.battleMapSortId = 0;
		Common.battleMinePosition = 0;
		Instance = null;
	}

	/// <summary>
	/// Clears Common.NowWin when the window object is destroyed.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		Common.NowWin = null;
	}
}

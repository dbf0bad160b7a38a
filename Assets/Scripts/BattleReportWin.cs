/*
 * Shows the result of one finished battle in one of three layouts, picked from the server's reply:
 * a per-player report with rewards, a guild-versus-guild table, or a two-side summary for replayed
 * videos. Start hides every panel, wires the close buttons and sends a single report request; the
 * network layer then passes the reply to requestData, which decodes it and routes it through
 * getBattleReport or getBattleReportVideo into showBattleReport. That method activates exactly one
 * panel and fills it from the same proto_report_info. A reply with a negative battle id re-sends
 * the request after one second.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Object = UnityEngine.Object;

public class BattleReportWin : BaseUI 
{
	private UIPanel pvpReportPanel;
	private UIScrollView killArmyListBox;
	private UIGrid killArmyList;
	private UILabel battleMetal;
	private UILabel battleParticle;
	private UILabel battleHonor;
	private UILabel battleGameMoney;
	private UISprite battleWinImg;
	private UISprite battleLoseImg;
	private UIGrid rewardGoodsList;
	
	private UIPanel gvgReportPanel;
	private UIPanel shareReportPanel;
	
	private GameObject battleResultBox;
	private UIGrid battleResultList;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it refers to the most recently awakened window, or
	/// is null once that window is destroyed.
	/// </summary>
	public static BattleReportWin Instance;
	/// <summary>
	/// Sent only on the openBattleType 1 path, and read when Start sends the request, so the caller
	/// must assign it before the window's first frame.
	/// </summary>
	public long battleId;
	
	/// <summary>
	/// Gets one entry for each reward ItemGoods created in showBattleReport.
	/// </summary>
	private List<ItemGoods> itemList = new List<ItemGoods>();
	
	public override void Awake()
	{
		base.Awake();
		Instance = this;
		
		// Every widget is looked up once by hierarchy path; if a node is renamed, Find returns
		// null and the chained GetComponent call throws inside Awake.
		pvpReportPanel = (UIPanel)transform.Find("pvpReportPanel").GetComponent<UIPanel>();
		killArmyListBox = (UIScrollView)pvpReportPanel.transform.Find("killArmyBox/killArmyListBox").GetComponent<UIScrollView>();
		killArmyList = (UIGrid)killArmyListBox.transform.Find("killArmyList").GetComponent<UIGrid>();
		battleMetal = (UILabel)pvpReportPanel.transform.Find("battleMetal").GetComponent<UILabel>();
		battleParticle = (UILabel)pvpReportPanel.transform.Find("battleParticle").GetComponent<UILabel>();
		battleHonor = (UILabel)pvpReportPanel.transform.Find("battleHonor").GetComponent<UILabel>();
		battleGameMoney = (UILabel)pvpReportPanel.transform.Find("battleGameMoney").GetComponent<UILabel>();
		rewardGoodsList= (UIGrid)pvpReportPanel.transform.Find("rewardGoodsListBox/rewardGoodsListGridBox/rewardGoodsList").GetComponent<UIGrid>();
		battleWinImg = (UISprite)pvpReportPanel.transform.Find("battleWinImg").GetComponent<UISprite>();
		battleLoseImg = (UISprite)pvpReportPanel.transform.Find("battleLoseImg").GetComponent<UISprite>();
		
		gvgReportPanel = (UIPanel)transform.Find("gvgReportPanel").GetComponent<UIPanel>();
		shareReportPanel = (UIPanel)transform.Find("shareReportPanel").GetComponent<UIPanel>();
		
		
		battleResultBox = transform.Find("battleResultBox").gameObject;
		// The grid sits under a child that is also named battleResultBox, so the path repeats that
		// name.
		battleResultList = (UIGrid)battleResultBox.transform.Find("battleResultBox/battleResultGridBox/battleResultList").GetComponent<UIGrid>();
	}
	
	public override void Start()
	{
		base.Start();
		
		// Everything starts hidden; showBattleReport later turns on only the panel and win or lose
		// image that match the reply.
		pvpReportPanel.gameObject.SetActive(false);
		gvgReportPanel.gameObject.SetActive(false);
		shareReportPanel.gameObject.SetActive(false);
		
		battleResultBox.gameObject.SetActive(false);
		battleWinImg.gameObject.SetActive(false);
		battleLoseImg.gameObject.SetActive(false);
		
		UIEventListener.Get(pvpReportPanel.transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		// The guild and share panels close on a tap anywhere on their background or list
		// container, while the player panel closes only through its close button.
		UIEventListener.Get(gvgReportPanel.transform.Find("clickBox").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(gvgReportPanel.transform.Find("gvgReportListBox/Container").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(shareReportPanel.transform.Find("clickBox").gameObject).onClick = clickCloseWin;
		
		
		UIEventListener.Get(pvpReportPanel.transform.Find("battleResultBt").gameObject).onClick = showBattleResultBox;
		// This button closes only the result popup through IncClass.closeMiniWin and leaves the
		// report window open.
		UIEventListener.Get(battleResultBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		
		// The request goes out only after all listeners are set, so the reply can't arrive before
		// the panels are ready.
		getBattleReport();
	}

	private void showBattleResultBox(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		battleResultBox.gameObject.SetActive(true);
	}

	private void getBattleReport()
	{
		// Type 1 asks for a report using this window's battleId plus Common.isIndex. Type 2 asks
		// for a video using the static Common.battleId instead. Any other value sends nothing, and
		// the window stays blank.
		if(Common.openBattleType == 1){
			send_get_battle_report _rVo = new send_get_battle_report();
			_rVo.battle_id = battleId;
			_rVo.is_index =  Common.isIndex;
			Net.send((ushort)MessageId.send_report_info, _rVo);
		}else if(Common.openBattleType == 2){//视频
			send_get_video_report _rVo = new send_get_video_report();
			_rVo.battle_id = Common.battleId;
			Net.send((ushort)MessageId.send_report_video, _rVo);
		}
	}

	
	public void requestData(ServerData e)
    {
        // Net.recv decodes the payload before the try block, so only exceptions thrown by the
        // handlers are logged and reported through BuglyAgent.
        ushort messageId = e.HeadData;
        object msgData = Net.recv(messageId, e._data);
        try
        {
            switch (messageId)
            {

                case (ushort)MessageId.recv_report_info:
                    getBattleReport(msgData);
                    break;
                case (ushort)MessageId.recv_report_video:
                    getBattleReportVideo(msgData);
                    break;
                // Any other message id goes to IncClass.getResult.
                default:
                    IncClass.getResult(msgData);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, name);
        }
    }
    

	//战报内容
    private void getBattleReport(object obj)
    {
        recv_get_battle_report _rVo = (recv_get_battle_report)obj;
		showBattleReport(_rVo.report_info);
    }

	private void getBattleReportVideo(object obj)
	{
		recv_get_video_report _rVo = (recv_get_video_report)obj;
        showBattleReport(_rVo.report_info);
    }
    
    private void showBattleReport(proto_report_info __rVo){
    	long battleId = __rVo.battle_id;
		// A negative id leaves the panels hidden and uses Invoke by name to run the parameterless
		// getBattleReport again one second later. This repeats until a non-negative id arrives.
		if(battleId < 0){
			Invoke("getBattleReport", 1f);
			return;
		}
		
		int battleType = __rVo.battle_type;
		
		// This check runs before the video check, so battle types 5 and 10 always get the guild
		// table, even when they come from a video.
		if(battleType == 5 || battleType == 10){
			gvgReportPanel.gameObject.SetActive(true);

			getGvgReport(__rVo);

			return;
		}
		
		if(Common.openBattleType == 2){//如果是　视频
			shareReportPanel.gameObject.SetActive(true);
			getPvpShareReport(__rVo);
			return;
		}
		
		pvpReportPanel.gameObject.SetActive(true);
       	bool _isWin = __rVo.is_win;
		// Only the matching image is activated. Both were hidden in Start, so a reply can never
		// show both.
		if(_isWin == true){
			battleWinImg.gameObject.SetActive(true);
		}else{
			battleLoseImg.gameObject.SetActive(true);
			// On a loss, Common.isTipStronger is set only when the user is below level 30 and
			// Common.battleType is not 23.
			if(Common.userVo.user_lv < 30 && Common.battleType != 23){
				Common.isTipStronger = true;
			}
		}
		
		int metal = __rVo.metal;
		// Each counter counts up from 0 to the reply value, but only when its label is active in
		// the hierarchy; an inactive label gets no animation and keeps its prefab text.
		if(battleMetal.isActiveAndEnabled){
			IncClass.Instance.changeNumMovie(battleMetal, 0, metal, string.Empty);
		}

		int particle = __rVo.particle;
		if(battleParticle.isActiveAndEnabled){
			IncClass.Instance.changeNumMovie(battleParticle, 0, particle, string.Empty);
		}
		
		int honor = __rVo.honor;
		if(battleHonor.isActiveAndEnabled){
			IncClass.Instance.changeNumMovie(battleHonor, 0, honor, string.Empty);
		}

		int gameMoney = __rVo.game_money;
		if(battleGameMoney.isActiveAndEnabled){
			IncClass.Instance.changeNumMovie(battleGameMoney, 0, gameMoney, string.Empty);
		}

		// The row prefab is loaded once and cloned under the grid, one row for each hit_list
		// entry.
		GameObject killArmyLists = LoadRes.loadRes("ItemBattleReportWinKillArmyList");
		for(int i=0; i < __rVo.hit_list.Count; i++){
			proto_report_rig_info temp = __rVo.hit_list[i];
			ItemBattleReportWinKillArmyList battleReportWinKillArmyList = NGUITools.AddChild(killArmyList.gameObject, killArmyLists).AddComponent<ItemBattleReportWinKillArmyList>();
			battleReportWinKillArmyList.initData(temp);
		}
		// repositionNow makes the grid lay out the new rows, and ResetPosition moves the scroll
		// view back to its start.
		killArmyList.repositionNow = true;
		killArmyListBox.ResetPosition();
		
		// DestroyImmediate removes the child at once, so childCount drops on each pass. Destroy
		// only takes effect at the end of the frame, and with it this loop would never end.
		while(rewardGoodsList.transform.childCount >0){
			Object.DestroyImmediate(rewardGoodsList.transform.GetChild(0).gameObject);
		}
		List<proto_goods_info> rewardGoodsLists = __rVo.goods_list;
		for(int i=0; i< rewardGoodsLists.Count; i++){
			proto_goods_info _gVo = rewardGoodsLists[i];
			ItemGoods prefab = NGUITools.AddChild(rewardGoodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
			prefab.initData(_gVo);
			itemList.Add(prefab);
		}
		rewardGoodsList.repositionNow = true;
		
		GameObject battleResultLists = LoadRes.loadRes("ItemBattleResultList");

		// Damage rows are shown from highest to lowest atk_rate; for example, rates 0.2, 0.5 and
		// 0.3 are listed as 0.5, 0.3, 0.2.
		List<proto_report_rig_info> harmLists = __rVo.harm_list.OrderByDescending(n=>n.atk_rate).ToList();
		if(harmLists != null){
			for(int i=0; i < harmLists.Count; i++){
				proto_report_rig_info battleResult = harmLists[i];
				ItemBattleResultList temp = NGUITools.AddChild(battleResultList.gameObject, battleResultLists).AddComponent<ItemBattleResultList>();
				temp.initData(battleResult);
			}
			battleResultList.repositionNow = true;
		}
		
		// Mission completion or failure, keyed by Common.battleStoryId, is recorded through
		// TDGAMission only for report-type openings where Common.battleType is 13.
		if(Common.openBattleType == 1 && Common.battleType == 13) {
			if(_isWin == true){
				TDGAMission.OnCompleted(Common.battleStoryId.ToString());
			}else{
				TDGAMission.OnFailed(Common.battleStoryId.ToString(), "Loss");
			}

		}
	}

	/// <summary>
	/// Fills the two-side video summary. The left box is the player's side and uses the reply's
	/// unprefixed fields; the right box uses the t-prefixed fields.
	/// </summary>
	private void getPvpShareReport(proto_report_info __gVo)
	{
		UIPanel myLeagueBox = (UIPanel)shareReportPanel.transform.Find("myLeagueBox").GetComponent<UIPanel>();
		UIPanel enemyLeagueBox = (UIPanel)shareReportPanel.transform.Find("enemyLeagueBox").GetComponent<UIPanel>();

		UISprite myLeagueLeftWinImg = (UISprite)myLeagueBox.transform.Find("leftWinImg").GetComponent<UISprite>();
		UISprite myLeagueRightLoseImg = (UISprite)myLeagueBox.transform.Find("leftLoseImg").GetComponent<UISprite>();

		UISprite enemyLeagueRightWinImg = (UISprite)enemyLeagueBox.transform.Find("rightWinImg").GetComponent<UISprite>();
		UISprite enemyLeagueRightLoseImg = (UISprite)enemyLeagueBox.transform.Find("rightLoseImg").GetComponent<UISprite>();
		
		// All four result images are hidden first, so only the pair picked below stays visible.
		myLeagueLeftWinImg.gameObject.SetActive(false);
		myLeagueRightLoseImg.gameObject.SetActive(false);
		
		enemyLeagueRightWinImg.gameObject.SetActive(false);
		enemyLeagueRightLoseImg.gameObject.SetActive(false);
		
		UIPanel leftLeagueBox = myLeagueBox;
		UIPanel rightLeagueBox = enemyLeagueBox;
		
		// A win_camps value of 1 marks the left side as winner and the right as loser; every other
		// value reverses this.
		if(__gVo.win_camps == 1){
			myLeagueLeftWinImg.gameObject.SetActive(true);
			enemyLeagueRightLoseImg.gameObject.SetActive(true);
		}else{
			myLeagueRightLoseImg.gameObject.SetActive(true);
			enemyLeagueRightWinImg.gameObject.SetActive(true);
		}
		
		UISprite leftLeagueIcon = (UISprite)leftLeagueBox.transform.Find("leagueImg").GetComponent<UISprite>();
		UILabel leftLeagueName = (UILabel)leftLeagueBox.transform.Find("leagueName").GetComponent<UILabel>();
		UILabel leftRigNum = (UILabel)leftLeagueBox.transform.Find("rigNum").GetComponent<UILabel>();
		UILabel leftKillRigNum = (UILabel)leftLeagueBox.transform.Find("killRigNum").GetComponent<UILabel>();
		UILabel leftLossRigNum = (UILabel)leftLeagueBox.transform.Find("lossRigNum").GetComponent<UILabel>();
		
		UISprite rightLeagueIcon = (UISprite)rightLeagueBox.transform.Find("leagueImg").GetComponent<UISprite>();
		UILabel rightLeagueName = (UILabel)rightLeagueBox.transform.Find("leagueName").GetComponent<UILabel>();
		UILabel rightRigNum = (UILabel)rightLeagueBox.transform.Find("rigNum").GetComponent<UILabel>();
		UILabel rightKillRigNum = (UILabel)rightLeagueBox.transform.Find("killRigNum").GetComponent<UILabel>();
		UILabel rightLossRigNum = (UILabel)rightLeagueBox.transform.Find("lossRigNum").GetComponent<UILabel>();
		//工会图标名称
		leftLeagueIcon.spriteName = "league"+ __gVo.guild_icon_id; 
		leftLeagueName.text = __gVo.name;
		
		rightLeagueIcon.spriteName = "league"+ __gVo.tguild_icon_id; 
		rightLeagueName.text = __gVo.tname;
		
		leftRigNum.text = __gVo.num.ToString();
		leftKillRigNum.text = __gVo.kill_rig_num.ToString();
		// Each side's losses are shown as the other side's kills: left losses use tkill_rig_num,
		// and right losses use kill_rig_num.
		leftLossRigNum.text = __gVo.tkill_rig_num.ToString();
		
		rightRigNum.text = __gVo.tnum.ToString();
		rightKillRigNum.text = __gVo.tkill_rig_num.ToString();
		rightLossRigNum.text = __gVo.kill_rig_num.ToString();
	}
	
	/// <summary>
	/// Adds one row for each guild in guild_list. A row is marked as the winner when its guild_id
	/// equals win_guild_id, so at most the rows with that id show a win.
	/// </summary>
	private void getGvgReport(proto_report_info __gVo)
	{
		
		long winID = __gVo.win_guild_id;
		
		List<proto_guild_report_rig_info> guildLists = __gVo.guild_list;
	
		UIGrid gvgReportList = (UIGrid)gvgReportPanel.transform.Find("gvgReportListBox/gvgReportGridBox/gvgReportList").GetComponent<UIGrid>();
		GameObject gvgReportLists = LoadRes.loadRes("ItemGvgReportList");
		//战果
		for(int i=0; i< guildLists.Count; i++){
			proto_guild_report_rig_info temp = guildLists[i];
			ItemGvgReportList gvgList = NGUITools.AddChild(gvgReportList.gameObject, gvgReportLists).AddComponent<ItemGvgReportList>();
			
			
			if(winID == temp.guild_id){
				gvgList._isWin = true;
			}else{
				gvgList._isWin = false;
			}

			gvgList.initData(temp);
			
			// The player's own league row is moved to the front of the sibling order and every
			// other row to the back. For guilds A, B, C where B is the player's own, the order
			// becomes B, A, C.
			if(temp.guild_id == Common.userVo.league_id)
			{
				gvgList.transform.SetAsFirstSibling();
			}else{
				gvgList.transform.SetAsLastSibling();
			}
			
		}
		// repositionNow makes the grid lay out the rows once they are in their final sibling
		// order.
		gvgReportList.repositionNow = true;
	}

	
	/// <summary>
	/// After its own close, this also closes the Battle window, but only when Battle.Instance
	/// exists and is active and enabled.
	/// </summary>
	public override void closeWin()
	{
		base.closeWin();
		if(Battle.Instance && Battle.Instance.isActiveAndEnabled){
			Battle.Instance.closeWin();
		}
	}
	
	/// <summary>
	/// Clears both static references so no later code reaches this destroyed window.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		Instance = null;
		Common.NowWin = null;
	}
}

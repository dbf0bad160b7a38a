/*
 * Runs the hero recruiting panel with three offer slots. Start wires the refresh and general
 * buttons and requests the offers with 11800. getHeroInfo copies each offer into the slot chosen
 * by its posi, sets the counts, refresh cost and free or paid button, then restarts a one-second
 * countdown. employHero takes a slot item, checks hall capacity and game money, and sends 11802;
 * the reply raises the count and opens NewHeroWin with that slot's data. refreshHero confirms
 * before discarding high-rank offers, charges money while the cooldown runs, and isRefreshing
 * blocks repeat clicks until getHeroInfo clears it.
 */
using System.Collections.Generic;
using UnityEngine;

/** 招募面板 */
public class EmployHeroWin : BaseUI {

	public static EmployHeroWin Instance;

	private ItemEmployHero employBox1;
	
	private ItemEmployHero employBox2;
	
	private ItemEmployHero employBox3;
	
	private UILabel employNum;
	
	private UILabel refreshTime;
	
	private UIButton moneyRefreshBt;
	
	private UIButton freeRefreshBt;
	
	private UILabel needNumLab;

	private UIPanel generalBox;

	//请求的刷新时间
	private int refreshTimeNum = 0;
	
	private ItemEmployHero nowHeroItem;
	
	private int refreshNeedMoney = 0;

	private int nowHeroNum;
	
	private int maxHeroNum;
	
	//是否正在刷新
	private bool isRefreshing = false;
	
	private static ConfirmWin.ConfirmClick rt;
	
	public override void Awake() {
		base.Awake ();
		Instance = this;

		employBox1 				= transform.Find ("employBox1").gameObject.AddComponent<ItemEmployHero> ();
		employBox2 				= transform.Find ("employBox2").gameObject.AddComponent<ItemEmployHero> ();
		employBox3 				= transform.Find ("employBox3").gameObject.AddComponent<ItemEmployHero> ();
		employNum				= transform.Find ("employNum").GetComponent<UILabel> ();
		refreshTime				= transform.Find ("refreshTime").GetComponent<UILabel> ();
		moneyRefreshBt			= transform.Find ("moneyRefreshBt").GetComponent<UIButton>();
		freeRefreshBt			= transform.Find ("freeRefreshBt").GetComponent<UIButton> ();
		needNumLab				= moneyRefreshBt.transform.Find ("needNumLab").GetComponent<UILabel> ();
		generalBox				= transform.Find ("generalBox").GetComponent<UIPanel>();
	}
	
	public override void Start() {
		base.Start ();
		
		UIEventListener.Get (moneyRefreshBt.gameObject).onClick = refreshHero;
		UIEventListener.Get (freeRefreshBt.gameObject).onClick = refreshHero;
		// The look button lives inside generalBox, which stays hidden until an offer list reports
		// a general.
		UIEventListener.Get (generalBox.transform.Find ("lookBt").gameObject).onClick = openGeneralWin;
		
		generalBox.gameObject.SetActive (false);

		Net.send (11800);
	}

	private void openGeneralWin(GameObject go) {
		SoundAction.PlayUISound("buttonAll");

		// GeneralWin opens only for a positive id, but the box is hidden in both cases.
		if (Common.userGeneralId > 0) {
			Main.Instance.OpenWindow("GeneralWin");
		}
		generalBox.gameObject.SetActive (false);
	}

	public void employHero(ItemEmployHero __heroItem){
		// At or above capacity, a confirm box offers the build-level box; openBuildLvBox also
		// closes this window.
		if(nowHeroNum >= maxHeroNum){
			//提示需要升级大厅
			IncClass.confirmWin(IncClass.Inter(662),openBuildLvBox,null);
			return;
		}
		
		nowHeroItem = __heroItem;
		
		// The price check uses the chosen slot's _gameMoney. If money is short, the confirm offers
		// IncClass.openBuyResWin with argument 4 and nothing is sent.
		if(Common.userVo.game_money < nowHeroItem._gameMoney){
			IncClass.confirmWin(IncClass.Inter(785),IncClass.openBuyResWin,(sbyte)4);
			return;
		}

		send_recruit_hero send = new send_recruit_hero ();
		send.id = nowHeroItem._id;
		Net.send (11802,send);
	}

	private void openBuildLvBox(object obj){
		IncClass.openBuildLvBox(5);
		closeWin ();
	}
	
	/**刷新武将*/
	private void refreshHero(GameObject go){
		
		// isRefreshing is checked before the sound plays, so repeat clicks are silent.
		if(isRefreshing){
			return;
		}
		
		SoundAction.PlayUISound("buttonAll");
		
		//是否有红色武将
		if(employBox1._rank > 3 || employBox2._rank > 3 || employBox3._rank > 3){
			IncClass.confirmWin(IncClass.Inter(495),sendRefreshHero,null);
			return;
		}
		
		// A positive refreshTimeNum means the paid button is showing, so the refresh costs
		// refreshNeedMoney.
		if(refreshTimeNum > 0){
			
			// The key is per user id, and the same key is handed to the confirm box in the else
			// branch. When it reads 1, the prompt is skipped and only the money check runs.
			if(PlayerPrefs.GetInt("IsNoTipRefreshHeroUseMoney_" + Common.userVo.user_id) == 1){
				//提示需要多少元宝
				if(refreshNeedMoney > Common.userVo.money){
					//充值面板
					IncClass.tipBuyRmbWin(refreshNeedMoney);
					return;
				}
				
				//刷新武将
				sendRefreshHero(null);
			}else{
				IncClass.confirmWin(string.Format(IncClass.Inter(431),refreshNeedMoney),sendRefreshHero,"IsNoTipRefreshHeroUseMoney_" + Common.userVo.user_id,null);
			}
			
		}else{
			//刷新武将
			sendRefreshHero(null);
		}
	}
	
	private void sendRefreshHero(object obj){
		// The flag is set before sending and cleared only in getHeroInfo.
		isRefreshing = true;
		Net.send (11801);
	}

	// 处理后端数据
	public void requestData(ServerData e) {
	
		ushort keyCode = e.HeadData;
		object backData = Net.recv(keyCode, e._data );
		
		try {
			switch(keyCode) {
			case 11800:
				getHeroInfo(backData);
				break;
			case 11802:
				//招募武将返回
				employHeroReturn(backData);
				break;
			default:
				IncClass.getResult(backData);//统一处理异常
				break;
			}
		}catch (System.Exception msg){
			Debug.Log(msg.Message);
			BuglyAgent.ReportException(msg,this.name);
		}
	}
	
	
	/**招募到显示出新武将*/
	private void employHeroReturn(object obj){
		recv_recruit_hero recv = (recv_recruit_hero)obj;
		if(IncClass.getBackResult(recv.result)){
			// Position 0 and 1 pick boxes 1 and 2; any other value uses box 3, matching
			// getHeroInfo.
			int position = recv.position;
			//音效
			SoundAction.PlayUISound ("sound_EmployHero");
			
			nowHeroNum ++;
			if(nowHeroNum > maxHeroNum){
				// Over the maximum, the count is wrapped in an NGUI colour tag to show red, for
				// example "6/5".
				employNum.text = "[FF2525]" + nowHeroNum + "/" + maxHeroNum + "[-]";
			}else{
				employNum.text = nowHeroNum + "/" + maxHeroNum;
			}

			// NewHeroWin.Instance is read right after OpenWindow, so the window must exist by
			// then. Each slot is cleared before its dataVo is passed on.
			Main.Instance.OpenWindow("NewHeroWin");
			if(position == 0){
				employBox1.showNone();
				NewHeroWin.Instance.initData(employBox1.dataVo);
			}else if(position == 1){
				employBox2.showNone();
				NewHeroWin.Instance.initData(employBox2.dataVo);
			}else{
				employBox3.showNone();
				NewHeroWin.Instance.initData(employBox3.dataVo);
			}

		}
	}
	
	
	/**获得武将信息*/
	private void getHeroInfo(object obj){
		
		isRefreshing = false;
		
		recv_hero_root_list recv = (recv_hero_root_list)obj;
		
		// All slots are cleared first, so a slot missing from the list stays empty.
		employBox1.showNone ();
		employBox2.showNone ();
		employBox3.showNone ();

		// A positive hero_famous_id shows generalBox; openGeneralWin checks the same id again
		// later.
		Common.userGeneralId = recv.hero_famous_id;
		//检测一下是否抽到概览武将
		if (Common.userGeneralId > 0) {
			SoundAction.PlayUISound("srHero");
			generalBox.gameObject.SetActive(true);
		} else {
			generalBox.gameObject.SetActive(false);
		}

		refreshNeedMoney 				= recv.need_money;
		needNumLab.text				= refreshNeedMoney.ToString();
		//已招募的武将数 时间 一定为int
		nowHeroNum 						= recv.now_num;
		maxHeroNum						= recv.max_num;
		if(nowHeroNum > maxHeroNum){
			employNum.text				= "[FF2525]" + nowHeroNum + "/" + maxHeroNum + "[-]";
		}else{
			employNum.text				= nowHeroNum + "/" + maxHeroNum;
		}
		
		refreshTimeNum					= recv.ref_time;

		List<proto_hero_info> heros = recv.hero_list;
		for(int i = 0;i < heros.Count;i ++){
			proto_hero_info heroVo = heros[i];
			long _id				 		= heroVo.user_hero_id;
			int position 					= heroVo.posi;
			int rigTypeId 					= heroVo.rig_type_id;
			string heroName 				= heroVo.hero_name;
			string heroPic 				= heroVo.hero_pic;
			int perceive 					= heroVo.hero_perceive;
			int captain 					= heroVo.hero_catain;
			int control 					= heroVo.hero_control;

			float perceiveEff 			= heroVo.perceive_eff;
			float captainEff 				= heroVo.captain_eff;
			float controlEff 				= heroVo.control_eff;
			
			int gameMoney 					= heroVo.game_money;
			int rank 						= heroVo.hero_rank;
			int rigTypeNum 				= heroVo.rig_type_num;

			ItemEmployHero item;
			
			if(position == 0){
				item				= employBox1;
			}else if(position == 1){
				item				= employBox2;
			}else{
				item				= employBox3;
			}
			
			// Fields are copied before initData; employHero and refreshHero later read _gameMoney,
			// _id and _rank from them.
			item._id					= _id;
			item._rigTypeId			= rigTypeId;
			item._captain				= captain;
			item._control				= control;
			item._perceive			= perceive;
			item._captainEff			= captainEff;
			item._controlEff			= controlEff;
			item._perceiveEff			= perceiveEff;
			item._name				= heroName;
			item._heroPic				= heroPic;
			item._gameMoney			= gameMoney;
			item._rank				= rank;
			item._rigTypeNum			= rigTypeNum;

			item.initData(heroVo);

			if(rank > 3){
				SoundAction.PlayUISound("srHero");
			}
		}
		
		// At zero or below only the free button shows; otherwise only the paid button with its
		// cost label shows.
		if(refreshTimeNum <= 0){
			freeRefreshBt.gameObject.SetActive(true);
			moneyRefreshBt.gameObject.SetActive(false);
		}else{
			freeRefreshBt.gameObject.SetActive(false);
			moneyRefreshBt.gameObject.SetActive(true);
		}
		
		// Cancelling first keeps a single timer when the list arrives again. The first tick runs
		// immediately.
		base.CancelInvoke("refreshTimer");
		base.InvokeRepeating("refreshTimer",0,1);
	}
	
	private void refreshTimer(){
		// With ref_time 3, the ticks show 2, 1 and 0, then the next tick stops the timer and turns
		// the label green.
		if(refreshTimeNum > 0){
			refreshTimeNum --;
			refreshTime.text 		= IncClass.secondToTime(refreshTimeNum);
			refreshTime.color		= ColorType.RedColor;
		}else{
			base.CancelInvoke("refreshTimer");
			refreshTime.color				= ColorType.GreenColor;
		}
	}

	public override void OnDestroy() {
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
	
}

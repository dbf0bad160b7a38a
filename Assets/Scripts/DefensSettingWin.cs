/*
 * Shows the defence setup panel. Awake attaches an ItemRigHero to each of the five slot objects.
 * Start wires the war button and requests the defending hero list with 16800. The reply fills the
 * slots in list order and sums the heroes' power into the total label. The war button sets
 * Common.battleType to 20 before opening WarWin.
 */
using UnityEngine;

/** 城防布置面板 */
public class DefensSettingWin: BaseUI {
	
	public static DefensSettingWin Instance;
	
	private UIButton warBt;

	private ItemRigHero itemArenaChangeRigList1;
	
	private ItemRigHero itemArenaChangeRigList2;
	
	private ItemRigHero itemArenaChangeRigList3;
	
	private ItemRigHero itemArenaChangeRigList4;
	
	private ItemRigHero itemArenaChangeRigList5;

	private UILabel allBattlePoint;

	public override void Awake() {
		base.Awake ();
		Instance = this;

		itemArenaChangeRigList1 = transform.Find ("itemArenaChangeRigList1").gameObject.AddComponent<ItemRigHero>();
		itemArenaChangeRigList1 = transform.Find ("itemArenaChangeRigList2").gameObject.AddComponent<ItemRigHero> ();
		itemArenaChangeRigList1 = transform.Find ("itemArenaChangeRigList3").gameObject.AddComponent<ItemRigHero> ();
		itemArenaChangeRigList1 = transform.Find ("itemArenaChangeRigList4").gameObject.AddComponent<ItemRigHero> ();
		itemArenaChangeRigList1 = transform.Find ("itemArenaChangeRigList5").gameObject.AddComponent<ItemRigHero> ();
		allBattlePoint			= transform.Find ("allBattlePoint").GetComponent<UILabel> ();
	}

	public override void Start() {
		base.Start ();
		UIEventListener.Get (transform.Find ("warBt").gameObject).onClick = openWarWin;
		// The list request is sent once per window opening; the reply arrives later through
		// requestData.
		Net.send (16800);
	}
	
	private void openWarWin(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		
		Common.battleType = 20;//镇守防御
		Main.Instance.OpenWindow(
			"WarWin"
			);
	}
	
	// 处理后端数据
	public void requestData(ServerData e) {
		
		ushort keyCode = e.HeadData;
		object backData = Net.recv(keyCode, e._data );
		
		try {
			switch(keyCode) {
			case 16800:
				getCityDefList(backData);//获得防守武将列表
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

	/**获得防守武将列表*/
	private void getCityDefList(object obj) {
		recv_get_city_def recv = (recv_get_city_def)obj;

		int totalBattlePoint = 0;
		for (int i = 0; i < recv.hero_list.Count; i++) {
			proto_hero_info heroVo = recv.hero_list[i];
			// Slot i is found by the name "itemArenaChangeRigList" + (i + 1), so heroes land in
			// slots 1 to 5 in list order. A sixth hero finds no child, and the resulting exception
			// is caught in requestData.
			ItemRigHero item = transform.Find ("itemArenaChangeRigList" + (i + 1)).GetComponent<ItemRigHero>();
			item.initData(heroVo);
			// The total is the sum of user_rig_info.power over every listed hero; an empty list
			// shows 0.
			totalBattlePoint += heroVo.user_rig_info.power;
		}
		allBattlePoint.text = totalBattlePoint.ToString();
	}

	public override void OnDestroy() {
		base.OnDestroy ();
		Instance = null;
		// Common.NowWin is cleared as well as Instance.
		Common.NowWin = null;
	}

	
}

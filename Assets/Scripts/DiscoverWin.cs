/*
 * Backs the exploration panel. Start requests data with 11700, and requestData routes the 11700
 * and 11703 replies. Hero counts are kept in public fields, and recoverAllowHeroNum restores the
 * count saved before exploring and redraws the label.
 */
using UnityEngine;

/** 探索面版 */
public class DiscoverWin : BaseUI {
	
	public static DiscoverWin Instance;

	private UILabel heroNum;

	public int _nowBuildLv = 0;

	//探索前的可用武将数量
	public int _preHeroNum = 0;
	
	public int _nowHeroNum = 0;
	
	public int _maxHeroNum = 0;

	//正在探索id
	public int _discoverId = 0;
	
	public override void Awake() {
		base.Awake ();
		Instance = this;

		heroNum = transform.Find ("heroNum").GetComponent<UILabel> ();
	}

	public override void Start() {
		base.Start ();

		Net.send (11700);
	}

	/**恢复探索前的可用英雄数量*/
	public void recoverAllowHeroNum(){
		_nowHeroNum = _preHeroNum;
		// The label shows remaining over maximum: with _maxHeroNum 5 and _nowHeroNum 2 it reads
		// "3/5".
		heroNum.text = (_maxHeroNum - _nowHeroNum) + "/" + _maxHeroNum;
	}

	public void requestData(ServerData e) {
		
		ushort keyCode = e.HeadData;
		object backData = Net.recv(keyCode, e._data );
		
		try {
			switch(keyCode) {
			case 11700:
				getDiscoverList(backData);
				break;
			case 11703:
				refreshDiscover(backData);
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

	private void refreshDiscover(object obj) {


	}

	private void getDiscoverList(object obj) {
	
	}

	public override void OnDestroy() {
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}

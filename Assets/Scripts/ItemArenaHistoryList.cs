/*
 * Shows one arena battle record with the battle time and two sides: the player from the unprefixed
 * fields and the opponent from the _t fields. Each side shows a portrait, level, rank, rank change
 * and win mark. Awake caches the widgets, and Start fills them once from public fields assigned
 * beforehand. The replay button writes _battleId into Common and opens the Battle scene. The share
 * button appears only when _isHaveVideo is true; it hands the id to ArenaWin and opens its channel
 * box.
 */
using UnityEngine;

public class ItemArenaHistoryList : MonoBehaviour {
	public long _battleId;
	public string _time;
	
	public string _pic;
	public string _name;
	public int _lv;
	public int _rank;
	public int _lossRank;
	public bool _isWin;
	
	public string _tPic;
	public string _tName;
	public int _tLv;
	public int _tRank;
	public int _tLossRank;
	public bool _tIsWin;
	
	public bool _isHaveVideo;
	
	private UISprite myUserImg;
	private UILabel myUserName;
	private UILabel myLv;
	private UILabel myRank;
	private UILabel myChangeNum;
	private UISprite myUpImg;
	private UISprite myDownImg;
	private UISprite myWinImg;
	
	private UISprite enemyUserImg;
	private UILabel enemyUserName;
	private UILabel enemyLv;
	private UILabel enemyRank;
	private UILabel enemyChangeNum;
	private UISprite enemyUpImg;
	private UISprite enemyDownImg;
	private UISprite enemyWinImg;
	
	private UILabel battleTime;
	private UIButton lookBattleBt;
	
	private UIButton shareBattleBt;
	
	private void Awake()
	{
		myUserImg = transform.Find("myUserImg").GetComponent<UISprite>();
		myUserName = transform.Find("myUserName").GetComponent<UILabel>();
		myLv = transform.Find("myLv").GetComponent<UILabel>();
		myRank = transform.Find("myRank").GetComponent<UILabel>();
		// The change label and both arrows are children of the rank label. Deactivating the rank
		// object would hide them as well.
		myChangeNum = myRank.transform.Find("myChangeNum").GetComponent<UILabel>();
		myUpImg = myRank.transform.Find("myUpImg").GetComponent<UISprite>();
		myDownImg = myRank.transform.Find("myDownImg").GetComponent<UISprite>();
		myWinImg = transform.Find("myWinImg").GetComponent<UISprite>();
		
		enemyUserImg = transform.Find("enemyUserImg").GetComponent<UISprite>();
		enemyUserName = transform.Find("enemyUserName").GetComponent<UILabel>();
		enemyLv = transform.Find("enemyLv").GetComponent<UILabel>();
		enemyRank = transform.Find("enemyRank").GetComponent<UILabel>();
		enemyChangeNum = enemyRank.transform.Find("enemyChangeNum").GetComponent<UILabel>();
		enemyUpImg = enemyRank.transform.Find("enemyUpImg").GetComponent<UISprite>();
		enemyDownImg = enemyRank.transform.Find("enemyDownImg").GetComponent<UISprite>();
		enemyWinImg = transform.Find("enemyWinImg").GetComponent<UISprite>();
		
		battleTime = transform.Find("battleTime").GetComponent<UILabel>();
		lookBattleBt = transform.Find("lookBattleBt").GetComponent<UIButton>();
		
		shareBattleBt = transform.Find("shareBattleBt").GetComponent<UIButton>();
	}
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(lookBattleBt.gameObject).onClick = lookBattle;
		
		UIEventListener.Get(shareBattleBt.gameObject).onClick = shareBattle;
		
		battleTime.text = _time;
		
		// The share button is visible only when a video exists for this battle.
		shareBattleBt.gameObject.SetActive(_isHaveVideo);
		
		myUserImg.spriteName = _pic;
		myUserName.text = _name;
		myLv.text = "Lv." +_lv;
		
		// _isWin is checked first, so if both flags are true only the player's mark shows. If both
		// are false, neither win image is touched and each keeps its current state.
		if(_isWin)
		{
			myWinImg.gameObject.SetActive(true);
			enemyWinImg.gameObject.SetActive(false);
		}
		else if(_tIsWin)
		{
			myWinImg.gameObject.SetActive(false);
			enemyWinImg.gameObject.SetActive(true);
		}
		
		// Rank 0 is displayed as "-". The block after the change display also hides the change
		// widgets for that case.
		if(_rank==0)
		{
			myRank.text = "-";
		}
		else{
			myRank.text = _rank.ToString();
		}
		// A positive _lossRank shows the up arrow and the number in the [2CFF72] tag. A negative
		// value shows the down arrow and the absolute value in the [FF2525] tag, so -3 displays as
		// 3. Zero shows "-" with no arrow.
		if(_lossRank>0){
        	myUpImg.gameObject.SetActive(true);
        	myDownImg.gameObject.SetActive(false);
        	myChangeNum.text = "[2CFF72]"+_lossRank+"[-]";
        }else if(_lossRank<0){
        	myUpImg.gameObject.SetActive(false);
        	myDownImg.gameObject.SetActive(true);
        	myChangeNum.text = "[FF2525]"+(Mathf.Abs(_lossRank))+"[-]";
        }
        else{
        	myUpImg.gameObject.SetActive(false);
        	myDownImg.gameObject.SetActive(false);
        	myChangeNum.text = "-";
        }
        // This has to stay after the change block. For an unranked player it overrides whatever
        // that block enabled, regardless of _lossRank.
        if(_rank==0)
        {
        	myUpImg.gameObject.SetActive(false);
        	myDownImg.gameObject.SetActive(false);
        	myChangeNum.gameObject.SetActive(false);
        }
        
        enemyUserImg.spriteName = _tPic;
		enemyUserName.text = _tName;
		enemyLv.text = "Lv." +_tLv;
		
		// The opponent side repeats the player's rules using the _t fields.
		if(_tRank==0)
		{
			enemyRank.text = "-";
		}
		else{
			// Only the opponent side reactivates its change label here. The player's change label
			// is never re-enabled, so it relies on its starting active state.
			enemyChangeNum.gameObject.SetActive(true);
			enemyRank.text = _tRank.ToString();
		}
		if(_tLossRank>0){
        	enemyUpImg.gameObject.SetActive(true);
        	enemyDownImg.gameObject.SetActive(false);
        	enemyChangeNum.text = "[2CFF72]"+_tLossRank+"[-]";
        }else if(_tLossRank<0){
        	enemyUpImg.gameObject.SetActive(false);
        	enemyDownImg.gameObject.SetActive(true);
        	enemyChangeNum.text = "[FF2525]"+(Mathf.Abs(_tLossRank))+"[-]";
        }
        else{
        	enemyUpImg.gameObject.SetActive(false);
        	enemyDownImg.gameObject.SetActive(false);
        	enemyChangeNum.text = "-";
        }
        // Like the player block, this runs last so an unranked opponent never shows arrows or a
        // change value.
        if(_tRank==0)
        {
        	enemyUpImg.gameObject.SetActive(false);
        	enemyDownImg.gameObject.SetActive(false);
        	enemyChangeNum.gameObject.SetActive(false);
        }
	}
	//看战斗回放
	private void lookBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		// Both Common values are written before openScene, so they are already set when the Battle
		// scene opens. openBattleType is set to 2 on this path.
		Common.battleId = _battleId;
		Common.openBattleType = 2;
		Main.Instance.openScene("Battle");
	}
	//分享战斗
	private void shareBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// The id is stored on ArenaWin before the channel box is shown. Picking a channel is
		// handled outside this row.
		ArenaWin.Instance._readyShareBattleId = _battleId;
		ArenaWin.Instance.chooseChannelBox.gameObject.SetActive(true);
	}
}

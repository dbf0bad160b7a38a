/*
 * Shows a map gate's owning league and battle state. The owner fills the public fields and then
 * calls initData. That shows fallback text IncClass.Inter(506) and no icon for an unowned gate,
 * colors the league name green when it is the player's own league and red otherwise, and shows the
 * battle icon during a battle or war. A click only plays a sound.
 */
using UnityEngine;

public class ItemGate : MonoBehaviour {
	
    public long _id; //角ID
	public long _leagueId;
	public string _leagueName;
	public string _leagueIcon;
	public bool _isWar;
	public bool _isBattle;
	public bool _isOpen;
	public int _mapSort;
	public int _mapX;
	public int _mapY;
	
	private UILabel leagueName;
	private UISprite leagueImg;
	private UISprite battleImg;
	void Awake() {
		leagueName = transform.Find("leagueName").GetComponent<UILabel>();
		leagueImg = transform.Find("leagueImg").GetComponent<UISprite>();
		battleImg = transform.Find("battleImg").GetComponent<UISprite>();
	}
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(gameObject).onClick = showAtk;
	}
	
	public void initData() {
		if(_leagueId==0) {
			leagueImg.gameObject.SetActive(false);
			leagueName.text = IncClass.Inter(506);
		}
		else {
			if(_leagueId==Common.userVo.league_id) {
				leagueName.text = "[06FF00]"+_leagueName+"[-]";
			}
			else {
				leagueName.text = "[FF0000]"+_leagueName+"[-]";
			}
			
			leagueImg.gameObject.SetActive(true);
			leagueImg.spriteName = _leagueIcon;
		}
		
		if(_isBattle || _isWar) {
			battleImg.gameObject.SetActive(true);
		}
		else {
			battleImg.gameObject.SetActive(false);
		}
	}
	
	private void showAtk(GameObject go) {
		SoundAction.PlayUISound("buttonAll");
	}
	
	public void hideAtk() {
		
	}
	
	//攻击城门
	private void atkGate(GameObject go) {
		SoundAction.PlayUISound("buttonAll");
		if(Common.userVo.league_id==0) {
			IncClass.tipTextWin(660);
			return;
		}

        if (!_isOpen)
        {
            IncClass.tipTextWin(526);
            return;
        }
        Common.battleMapId = _id;
        Common.battleMapSortId = 8; //联盟地图攻击
        Common.battleTUserName = IncClass.GetMapSortName(_mapSort); //攻击对像名字
        Common.battleType = 5;
        // Integer division, e.g. _mapX 1050 gives 5.
        Common.battleMapX = _mapX / 200;
        Common.battleMapY = _mapY / 200;
        Common.battleAreaId = Common.mapAreaId;
        Main.Instance.OpenWindow("WarWin");
	}
}

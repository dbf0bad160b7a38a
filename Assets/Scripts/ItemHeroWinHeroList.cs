/*
 * A list row in the hero window that shows one hero, the rig that hero has equipped (if any) and
 * status tips, and reports clicks back to HeroWin. Awake caches the child widgets by path and
 * wires the drag scroll view and click handler. initData writes into those cached widgets, so it
 * must run after Awake. It copies a proto_hero_info into the public underscore fields, which
 * HeroWin can read through the row reference that chooseHero passes it. choose and cancelChoose
 * swap the button's normal sprite to mark the selected row.
 */
using UnityEngine;

public class ItemHeroWinHeroList : MonoBehaviour
{
	public long _id;
	public int _rank;
	public int _rigTypeId;
	public long _userRigId;
	public string _rigName;
	public string _rigInfo;
	public int _rigRank;
	public int _lv;
	public int _nowExp;
	public int _maxExp;
	public int _state;
	public string _heroPic;
	public string _rigBigPic;
	public int _nowHp;
	public int _maxHp;
	public bool _isRepair;
	public bool _isKill;
	public int _firePower;
	
	private UISprite heroIcon;
	private UILabel heroName;
	private UILabel heroLv;
	private UILabel heroRigName;
	private UILabel rigTypeLab;
	private UISprite rigRankImg;
	private UISprite heroBg;
	private UIButton thisBt;
	private GameObject warTip;
	private GameObject freeTip;
	private GameObject repairTip;
	private GameObject noRigTip;
	private GameObject redPoint;
	
	public proto_hero_info dataVo;
	private Goods _rigGoodsVo;
	
	private void Awake()
	{
		thisBt = GetComponent<UIButton>();
		heroIcon = transform.Find("heroIcon").GetComponent<UISprite>();
		heroName = transform.Find("heroName").GetComponent<UILabel>();
		heroLv = transform.Find("heroLv").GetComponent<UILabel>();
		heroRigName = transform.Find("heroRigName").GetComponent<UILabel>();
		rigTypeLab = transform.Find("rigTypeLab").GetComponent<UILabel>();
		rigRankImg = heroRigName.transform.Find("rigRankImg").GetComponent<UISprite>();
		heroBg = transform.Find("heroBg").GetComponent<UISprite>();
		warTip = transform.Find("warTip").gameObject;
		freeTip = transform.Find("freeTip").gameObject;
		repairTip = transform.Find("repairTip").gameObject;
		noRigTip = transform.Find("noRigTip").gameObject;
		redPoint = transform.Find("redPoint").gameObject;
		
		UIDragScrollView _UIDragScrollView = transform.GetComponent<UIDragScrollView>();
		// Ties this row's drag to HeroWin's grid scroll view, so HeroWin.Instance must already
		// exist when the row wakes.
		_UIDragScrollView.scrollView = HeroWin.Instance.heroGridBox;
		UIEventListener.Get(gameObject).onClick = chooseHero;
		// Every row starts unselected; choose and cancelChoose switch between this sprite and
		// ListBt1.
		thisBt.normalSprite = "ListBt0";
	}
	
	public void initData(proto_hero_info __dataVo)
	{
		bool isShow = true;
		dataVo = __dataVo;
		// The red point shows when rig_type_num is positive but no rig is equipped (user_rig_id is
		// 0).
		redPoint.gameObject.SetActive(dataVo.rig_type_num > 0 && dataVo.user_rig_id == 0);
		// A missing rig record is replaced with an empty one so the reads below never hit null;
		// the empty record is stored back on the shared dataVo.
		if (dataVo.user_rig_info == null) 
			dataVo.user_rig_info = new proto_rig_info();
		// Rig name, info, rank and picture are refreshed only when rig_id is positive; otherwise
		// they keep whatever this row held before.
		if (dataVo.user_rig_info.rig_id > 0) {
			_rigGoodsVo = IncClass.getGoodsVo(11, dataVo.user_rig_info.rig_id);
			_rigInfo = _rigGoodsVo._info;
			_rigRank = _rigGoodsVo._rank;
			_rigName = _rigGoodsVo._name;
			_rigBigPic = _rigGoodsVo._bigPic;
		}
		_userRigId = dataVo.user_rig_info.user_rig_id;
		_nowHp = dataVo.user_rig_info.now_hp;
		_maxHp = dataVo.user_rig_info.max_hp;
		_isKill = dataVo.user_rig_info.is_kill;
		_isRepair = dataVo.user_rig_info.is_repair;
		_firePower = dataVo.user_rig_info.power;
		_id = dataVo.user_hero_id;
		_rank = dataVo.hero_rank;
		_rigTypeId = dataVo.rig_type_id;
		_lv = dataVo.hero_lv;
		_heroPic = dataVo.hero_pic;
		_state = dataVo.state;
		_nowExp = dataVo.now_exp;
		_maxExp = dataVo.max_exp;
		
		heroBg.spriteName = "HeroBg" + _rank;
		heroIcon.spriteName = _heroPic;
		heroName.text = dataVo.hero_name;
		heroLv.text = "Lv." + _lv;
		// NGUI colour markup wraps the rig name, and [-] ends the colour.
		heroRigName.text = "[5CA6DE]" + _rigName + "[-]";
		rigRankImg.spriteName = "SmallRank" + dataVo.user_rig_info.rig_lv;

		rig_type_config rigConfigVo = rig_type_config.GetObj(dataVo.rig_type_id);
		rigTypeLab.text = rigConfigVo.Name;
		
		warTip.gameObject.SetActive(false);
		freeTip.gameObject.SetActive(false);
		repairTip.gameObject.SetActive(false);
		// With no rig (_userRigId is 0), the rig-type name and no-rig tip show in place of the rig
		// name, and all status tips stay hidden.
		rigTypeLab.gameObject.SetActive(_userRigId == 0);
		heroRigName.gameObject.SetActive(_userRigId > 0);
		noRigTip.gameObject.SetActive(_userRigId == 0);
		if (_userRigId > 0) {
			// warTip shows for states 1, 4 and 5. Its label uses localized text 1594 for state 1
			// and 1593 for the other two.
			warTip.gameObject.SetActive(_state == 1 || _state == 4 || _state == 5);
			warTip.transform.Find("stateLab").GetComponent<UILabel>().text = _state == 1 ? IncClass.Inter(1594) : IncClass.Inter(1593);
			// freeTip needs state 0 with no repair, while repairTip shows whenever is_repair is
			// true.
			freeTip.gameObject.SetActive(_state == 0 && !dataVo.user_rig_info.is_repair);
			repairTip.gameObject.SetActive(dataVo.user_rig_info.is_repair == isShow);
		}
	}

	private void chooseHero(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// Passes the whole row so HeroWin can read its fields and later call choose or
		// cancelChoose on it.
		HeroWin.Instance.chooseHero(this);
	}
	
	public void choose()
	{
		thisBt.normalSprite = "ListBt1";
	}
	
	public void cancelChoose()
	{
		thisBt.normalSprite = "ListBt0";
	}
}

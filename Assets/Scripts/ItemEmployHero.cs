/*
 * Fills one hero card in the hiring window, or shows an empty placeholder. The caller sets the
 * public fields before initData, which draws the card from them plus the skill list of the passed
 * record, and colours the cost red when the player cannot pay. Pressing the hire button hands this
 * item to EmployHeroWin. showNone clears the ids and swaps in the placeholder.
 */
using UnityEngine;

public class ItemEmployHero : MonoBehaviour
{
	public long _id;							// 名将配置id
	public string _name;				// 名将被号
	public string _heroPic;					// 头像
	public string _rigName;				// 战机名
	public int _gameMoney;							// 雇佣战金
	public int _captain;					// 统率力
	public int _perceive;					// 智力
	public int _control;				// 物攻力
	public float _captainEff;  // 统率加减成
	public float _perceiveEff;
	public float _controlEff;
	
	public int _rigTypeId;				// 兵种类型(1,2,3,4）
	public int _rank;				// 名将品阶
	public int _rigTypeNum;				// 此兵种数量

	private UILabel heroQuality1;
	private UILabel heroQuality2;
	private UILabel heroQuality3;
	private GameObject employBox;
	private UISprite heroPic;
	private UISprite heroHeadBg;
	private UISprite skillPic;
	private UISprite skillBg;
	private UILabel costGameMoney;

	private UILabel heroName;
	private UILabel heroSkill;
	private UIButton employBt;
	private UILabel myRigNum;
	
	private GameObject noneHero;
	
	public proto_hero_info dataVo;

	void Awake()
	{
		noneHero = transform.Find("noneHero").gameObject;
		employBox = transform.Find("employBox").gameObject;
		heroQuality1 = employBox.transform.Find("heroQuality1").GetComponent<UILabel>();
		heroQuality2 = employBox.transform.Find("heroQuality2").GetComponent<UILabel>();
		heroQuality3 = employBox.transform.Find("heroQuality3").GetComponent<UILabel>();
		heroPic = employBox.transform.Find("heroPic").GetComponent<UISprite>();
		heroHeadBg = heroPic.transform.Find("heroHeadBg").GetComponent<UISprite>();
		skillPic = employBox.transform.Find("skillPic").GetComponent<UISprite>();
		skillBg = skillPic.transform.Find("skillBg").GetComponent<UISprite>();
		// The added ItemData holds the skill's tip id set in initData; the skill icon's press
		// handler is attached in Start.
		skillPic.gameObject.AddComponent<ItemData> ();
		costGameMoney = employBox.transform.Find("costGameMoney").GetComponent<UILabel>();
		heroName = employBox.transform.Find("heroName").GetComponent<UILabel>();
		heroSkill = employBox.transform.Find("heroSkill").GetComponent<UILabel>();
		myRigNum = employBox.transform.Find("myRigNum").GetComponent<UILabel>();
		employBt = employBox.transform.Find("employBt").GetComponent<UIButton>();
	}
	
	void Start()
	{
		UIEventListener.Get(employBt.gameObject).onPress = setNowHeroItem;
		UIEventListener.Get(skillPic.gameObject).onPress = IncClass.desTipWin;
	}

	// 赋值
	public void initData(proto_hero_info __dataVo)
	{
		dataVo = __dataVo;

		// Switches from the placeholder back to the card, undoing showNone.
		employBox.gameObject.SetActive (true);
		noneHero.gameObject.SetActive (false);
		
		heroPic.spriteName = _heroPic;
		heroHeadBg.spriteName = "HeroBg" + _rank;
		
		// Only the first passive skill is shown, and here the skill frame uses _rank rather than
		// the record's rank. For skill_id 7 the tip id is 80007.
		skillPic.gameObject.SetActive (dataVo.passive_skill_list.Count > 0);
		if (dataVo.passive_skill_list.Count > 0) {
			int skillId = dataVo.passive_skill_list[0].skill_id;
			skillPic.GetComponent<ItemData> ().id = 80000 + skillId;
			skillPic.spriteName = "Skill_" + skillId;
			skillBg.spriteName = "SkillRank" + _rank;
		}
		
		heroName.text = IncClass.rankColor(_name, _rank);
		heroQuality1.text = _captain.ToString ();
		heroQuality2.text = _control.ToString ();
		heroQuality3.text = _perceive.ToString ();
		// Inter(553) is a format string taking the troop type's name and the count in _rigTypeNum.
		myRigNum.text = string.Format(IncClass.Inter(553), IncClass.getRigTypeName(_rigTypeId), _rigTypeNum.ToString());
		heroSkill.text = IncClass.getRigTypeName(_rigTypeId);
		
		// Compared against the player's current money: with 500 in hand and a cost of 800, the
		// label shows 800 in red markup; otherwise it is plain.
		if (Common.userVo.game_money < _gameMoney) {
			costGameMoney.text = "[FF2525]" + _gameMoney + "[-]";
		} else {
			costGameMoney.text = _gameMoney.ToString ();
		}
	}
	
	private void setNowHeroItem(GameObject go, bool s)
	{
		// Only the press-down (s true) triggers the hire request; the release is ignored.
		if (!s) {
			return;
		}
		
		EmployHeroWin.Instance.employHero (this);
	}
	
	// 空状态
	public void showNone()
	{
		// Only _id and _rank are cleared; the other fields and the hidden card widgets keep their
		// last values.
		_id = 0;
		_rank = 0;
		noneHero.gameObject.SetActive (true);
		employBox.gameObject.SetActive (false);
	}
}

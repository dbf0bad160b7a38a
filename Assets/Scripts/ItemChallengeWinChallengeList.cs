/*
 * Fills one row of a challenge list for a named general and routes its buttons. Awake caches the
 * child widgets by name, and Start attaches the click handlers. The caller must set the public
 * fields before calling initData, because initData reads them rather than the record; it takes
 * only the skill list and rank from the passed record. The friendliness value decides which
 * buttons show, and each button passes _id on, through a shared Common value or a network message,
 * before handing off to another window or the server.
 */
using UnityEngine;

public class ItemChallengeWinChallengeList : MonoBehaviour
{
	public int _id;							// 副本id
	public string _pic;					// 头像图标
	public int _nowFriendlyNum;	// 当前好友度
	public string _name;		// 名将名字
	public int _captain;					// 统率力
	public int _control;				// 物攻力
	public int _perceive;				// 智力
	public int _rigTypeId;				// 兵种类型(1,2,3,4）
	public bool _isHave;					// 是否已经雇佣

	private UISprite heroImg;
	private UISprite friendlyPro;
	private UILabel friendlyNum;
	private UISprite lockBg;
	private UILabel haveEmployTip;
	private UISprite skillPic;
	private UISprite skillBg;
	private UILabel generalName;
	private UILabel generalSkill;
	private UILabel heroQuality1;
	private UILabel heroQuality2;
	private UILabel heroQuality3;
	private UIButton battleBt;
	private UIButton employBt;
	private UIButton giftBt;
	
	public proto_hero_info dataVo;

	void Awake()
	{
		heroImg = transform.Find("heroImg").GetComponent<UISprite>();
		friendlyNum = transform.Find("friendlyNum").GetComponent<UILabel>();
		friendlyPro = friendlyNum.transform.Find("friendlyPro").GetComponent<UISprite>();
		lockBg = transform.Find("lockBg").GetComponent<UISprite>();
		haveEmployTip = transform.Find("haveEmployTip").GetComponent<UILabel>();
		skillPic = transform.Find("skillPic").GetComponent<UISprite>();
		skillBg = skillPic.transform.Find("skillBg").GetComponent<UISprite>();
		// The added ItemData is where initData stores the skill's tip id; the press handler
		// attached in Start sits on the same object.
		skillPic.gameObject.AddComponent<ItemData> ();
		generalName = transform.Find("generalName").GetComponent<UILabel>();
		generalSkill = transform.Find("generalSkill").GetComponent<UILabel>();
		heroQuality1 = transform.Find("heroQuality1").GetComponent<UILabel>();
		heroQuality2 = transform.Find("heroQuality2").GetComponent<UILabel>();
		heroQuality3 = transform.Find("heroQuality3").GetComponent<UILabel>();
		battleBt = transform.Find("battleBt").GetComponent<UIButton>();
		employBt = transform.Find("employBt").GetComponent<UIButton>();
		giftBt = transform.Find("giftBt").GetComponent<UIButton>();
	}

	void Start()
	{
		UIEventListener.Get(battleBt.gameObject).onClick = readyBattle;
		UIEventListener.Get(employBt.gameObject).onClick = employHero;
		UIEventListener.Get(giftBt.gameObject).onClick = getGift;
		UIEventListener.Get(skillPic.gameObject).onPress = IncClass.desTipWin;
	}

	public void initData(proto_hero_info __dataVo)
	{
		dataVo = __dataVo;

		generalName.text = _name;
		heroImg.spriteName = _pic;
		heroQuality1.text = _captain.ToString ();
		heroQuality2.text = _control.ToString ();
		heroQuality3.text = _perceive.ToString ();
		// Only the first passive skill is shown. With an empty list the icon is hidden and its id
		// and sprites keep their old values. For skill_id 12 the tip id becomes 80012 and the
		// sprite "Skill_12".
		skillPic.gameObject.SetActive(dataVo.passive_skill_list.Count > 0);
		if (dataVo.passive_skill_list.Count > 0) {
			int skillId = dataVo.passive_skill_list[0].skill_id;
			skillPic.GetComponent<ItemData> ().id = 80000 + skillId;
			skillPic.spriteName = "Skill_" + skillId;
			skillBg.spriteName = "SkillRank" + dataVo.hero_rank;
		}
		friendlyNum.text = _nowFriendlyNum + "/100";
		// Label and bar share the 0–100 scale: 45 gives "45/100" and a fill of 0.45.
		friendlyPro.fillAmount = ( float)_nowFriendlyNum / 100f;
		generalSkill.text = IncClass.getRigTypeName(_rigTypeId);
		// Exactly one branch runs: 0 shows only the lock, any other value under 100 (negatives
		// included) shows battle and gift, and 100 or more shows only employ.
		if (_nowFriendlyNum == 0) {
			lockBg.gameObject.SetActive(true);
			battleBt.gameObject.SetActive(false);
			giftBt.gameObject.SetActive(false);
			employBt.gameObject.SetActive(false);
			haveEmployTip.gameObject.SetActive(false);
		}
		else if (_nowFriendlyNum < 100) {
			lockBg.gameObject.SetActive(false);
			battleBt.gameObject.SetActive(true);
			giftBt.gameObject.SetActive(true);
			employBt.gameObject.SetActive(false);
			haveEmployTip.gameObject.SetActive(false);
		}
		else if (_nowFriendlyNum >= 100) {
			lockBg.gameObject.SetActive(false);
			battleBt.gameObject.SetActive(false);
			giftBt.gameObject.SetActive(false);
			employBt.gameObject.SetActive(true);
			haveEmployTip.gameObject.SetActive(false);
		}
		// Being already hired overrides the friendliness branches above, leaving only the hired
		// tip visible.
		if (_isHave) {
			lockBg.gameObject.SetActive(false);
			battleBt.gameObject.SetActive(false);
			employBt.gameObject.SetActive(false);
			giftBt.gameObject.SetActive(false);
			haveEmployTip.gameObject.SetActive(true);
		}
	}
	
	// 准备战斗
	private void readyBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		Common.battleChallengeId = _id;			// 发起挑战获取剧本id
		// Both shared values are written before WarWin is opened.
		Common.battleType = 11;
		Main.Instance.OpenWindow("WarWin");
	}

	// 雇佣此名将
	private void employHero(GameObject go)
	{
		send_recruito_famous sVo = new send_recruito_famous ();
		sVo.hero_id = _id;
		// Sends message 13901 carrying only the hero id; unlike the other handlers, no UI sound is
		// played and nothing changes locally.
		Net.send (13901, sVo);
	}

	// 要礼物
	private void getGift(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		// _id reaches GeneralWin only through this shared value, which is written before the
		// window opens.
		Common.userGeneralId = _id;
		
		Main.Instance.OpenWindow("GeneralWin");
	}
}

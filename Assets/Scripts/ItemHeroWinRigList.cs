/*
 * A rig card in the hero window. initData fills it from a proto_rig_info: name, level sprite,
 * power, star and HP bars, and the portrait of the hero now on the rig. A click asks HeroWin to
 * switch to this rig. Awake caches the child widgets, and Start then adds a drag handler and click
 * listener to the click box only, not the whole card.
 */
using UnityEngine;

public class ItemHeroWinRigList : MonoBehaviour
{
	private UISprite star;
	private UISprite rigLv;
	private UILabel rigName;
	private UITexture rigBigImg;
	private UISprite rigHpPro;
	private UISprite rigClickBox;
	private UISprite heroImg;
	private UISprite heroBg;
	private UISprite nowHeroImg;
	private UILabel battlePoint;
	
	public proto_rig_info dataVo;
	public Goods rigGoodsVo;
	
	private void Awake()
	{
		star = transform.Find("star").GetComponent<UISprite>();
		rigName = transform.Find("rigName").GetComponent<UILabel>();
		rigBigImg = transform.Find("rigBigImg").GetComponent<UITexture>();
		rigHpPro = transform.Find("rigHpPro").GetComponent<UISprite>();
		rigClickBox = transform.Find("rigClickBox").GetComponent<UISprite>();
		heroImg = transform.Find("heroImg").GetComponent<UISprite>();
		heroBg = heroImg.transform.Find("heroBg").GetComponent<UISprite>();
		nowHeroImg = transform.Find("nowHeroImg").GetComponent<UISprite>();
		rigLv = transform.Find("rigLv").GetComponent<UISprite>();
		battlePoint = transform.Find("battlePoint").GetComponent<UILabel>();
	}
	
	void Start()
	{
		UIDragScrollView _UIDragScrollView = rigClickBox.gameObject.AddComponent<UIDragScrollView>();
		UIEventListener.Get(rigClickBox.gameObject).onClick = changeRig;
	}
	
	public void initData(proto_rig_info __dataVo)
	{
		dataVo = __dataVo;
		rigGoodsVo = IncClass.getGoodsVo(11, dataVo.rig_id);
		rigLv.spriteName = "rigLv" + dataVo.rig_lv;
		battlePoint.text = dataVo.power.ToString();
		// The star bar fills in fifths of rig_rank, e.g. rank 3 gives 0.6.
		star.fillAmount = dataVo.rig_rank / 5f;
		rigName.text = rigGoodsVo._name;
		// The big picture is loaded from Resources by the path stored on the goods record.
		rigBigImg.mainTexture = (Texture2D)Resources.Load(rigGoodsVo._bigPic);
		// The HP bar is now_hp over max_hp as floats, e.g. 450 of 600 gives 0.75.
		rigHpPro.fillAmount = (float)dataVo.now_hp / (float)dataVo.max_hp;
		if (dataVo.hero_info == null) {
			heroImg.gameObject.SetActive(false);
			if (HeroWin.Instance && dataVo.hero_info != null && HeroWin.Instance.nowHeroItem._id == dataVo.hero_info.hero_id) {
				nowHeroImg.gameObject.SetActive(true);
			}
		} else {
			// A rig held by a hero shows that hero's portrait on a background chosen by the hero's
			// rank.
			heroImg.gameObject.SetActive(true);
			heroImg.spriteName = dataVo.hero_info.hero_pic;
			heroBg.spriteName = "HeroBg" + dataVo.hero_info.hero_rank;
		}
		nowHeroImg.gameObject.SetActive(false);
	}

	private void changeRig(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		HeroWin.Instance.sendChangeRig(dataVo.user_rig_id);
	}
}

/*
 * Shows a promotion offer that features a hero. initData sets the price and buy button and clears
 * the reward grid. Goods with sort 7 fill fixed hero widgets, and all other goods are added to the
 * grid. A once-a-second timer shows PromotionWin's countdown until zero, close shuts the window
 * and buy starts payment.
 */
using UnityEngine;

public class ItemPromotionWinPromotionBox2 : MonoBehaviour
{
	private UIGrid goodsList;
	private UILabel timeLab;
	private UIButton buyBt;
	private UILabel priceLab;
	
	private UISprite headImg;
	private UISprite heroRankImg;
	private UILabel heroNameLab;
	private UILabel captainNumLab;
	private UILabel controlNumLab;
	private UILabel perceiveNumLab;
	private UISprite skillPic;
	private UISprite skillBg;
	private UILabel heroSkill;
	public proto_pay_info dataVo;
	
	void Awake ()
	{
		goodsList = transform.Find ("goodsList").GetComponent<UIGrid> ();
		timeLab = transform.Find ("timeLab").GetComponent<UILabel> ();
		buyBt = transform.Find ("buyBt").GetComponent<UIButton> ();
		priceLab = buyBt.transform.Find ("priceLab").GetComponent<UILabel> ();

		headImg = transform.Find ("headImg").GetComponent<UISprite> ();
		heroRankImg = transform.Find ("heroRankImg").GetComponent<UISprite> ();
		heroNameLab = transform.Find ("heroNameLab").GetComponent<UILabel> ();
		captainNumLab = transform.Find ("captainNumLab").GetComponent<UILabel> ();
		controlNumLab = transform.Find ("controlNumLab").GetComponent<UILabel> ();
		perceiveNumLab = transform.Find ("perceiveNumLab").GetComponent<UILabel> ();
		heroSkill = transform.Find ("heroSkill").GetComponent<UILabel> ();
		skillPic = transform.Find ("skillPic").GetComponent<UISprite> ();
		skillBg = skillPic.transform.Find ("skillBg").GetComponent<UISprite> ();
		
		
		// ItemData carries the skill id that the desTipWin press handler uses; initData sets it
		// per offer.
		skillPic.gameObject.AddComponent<ItemData> ();
		
		
		UIEventListener.Get (transform.Find ("closeBt").gameObject).onClick = closePromotionWin;
		UIEventListener.Get (buyBt.gameObject).onClick = gotoBuy;
		// IncClass.desTipWin is the press handler for the skill icon.
		UIEventListener.Get (skillPic.gameObject).onPress = IncClass.desTipWin;
	}

	public void initData (proto_pay_info __dataVo)
	{
		dataVo = __dataVo;
		
		priceLab.text = dataVo.isbuy ? IncClass.Inter (1560) : IncClass.Inter (100000 + dataVo.need_rmb);
		buyBt.isEnabled = !dataVo.isbuy;

		
		// DestroyImmediate is needed so childCount drops each pass and the loop ends.
		while (goodsList.transform.childCount > 0) {
			DestroyImmediate (goodsList.transform.GetChild (0).gameObject);
		}
		for (int i = 0; i < dataVo.goods_info.goods_list.Count; i++) {
			proto_goods_info _goodsVo = dataVo.goods_info.goods_list [i];
			// Each sort 7 entry overwrites the same hero widgets, so if several are present the
			// last one is shown. Unlike Box1, grid items keep their prefab scale.
			if (_goodsVo.goods_sort_id == 7) {
				Goods _goods = IncClass.getGoodsVo (_goodsVo.goods_sort_id, (int)_goodsVo.goods_id);
				string _icon = _goods._icon;
				string _name = _goods._name;
				int _rigTypeId = _goodsVo.rig_type_id;
				int _rank = _goodsVo.rank;
				int _perceive = _goodsVo.perceive;
				int _captain = _goodsVo.captain;
				int _control = _goodsVo.control;

				// The rank frame uses the Goods config rank, while the skill background below uses
				// the offer entry's rank.
				heroRankImg.spriteName = "HeroBg" + _goods._rank;
				headImg.spriteName = _goods._icon;
				heroNameLab.text = _goods._name;	
				
				captainNumLab.text = _goodsVo.captain.ToString ();
				controlNumLab.text = _goodsVo.control.ToString ();
				perceiveNumLab.text = _goodsVo.perceive.ToString ();
				
				// Only the first passive skill is shown. Example: skill_id 12 gives ItemData id
				// 80012 and sprite "Skill_12".
				skillPic.gameObject.SetActive (_goodsVo.passive_skill_list.Count > 0);
				if (_goodsVo.passive_skill_list.Count > 0) {
					int _skillId = _goodsVo.passive_skill_list [0].skill_id;
					skillPic.GetComponent<ItemData> ().id = 80000 + _skillId;
					skillPic.spriteName = "Skill_" + _skillId;
					skillBg.spriteName = "SkillRank" + _rank;
				}			
				heroSkill.text = IncClass.getRigTypeName (_rigTypeId);
			} else {
				ItemGoods itemGoods = NGUITools.AddChild (goodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods> ();
				itemGoods.initData (_goodsVo);
			}
		}
		
		
		
		goodsList.repositionNow = true;
		
		// Cancelling before restarting keeps repeated initData calls from stacking timers.
		CancelInvoke ("timer");
		InvokeRepeating ("timer", 0f, 1f);
	}

	void timer ()
	{
		if (PromotionWin.Instance.refreshTimeNum > 0) {
			timeLab.text = IncClass.secondToTime (PromotionWin.Instance.refreshTimeNum);
		} else {
			CancelInvoke ("timer");
		}
	}
	
	void closePromotionWin (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		
		PromotionWin.Instance.closeWin ();
	}
	
	void gotoBuy (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		IncClass.gotoPay (dataVo.pay_game_id, dataVo.need_rmb);
	}
}

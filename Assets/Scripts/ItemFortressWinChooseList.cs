/*
 * Shows one equipment candidate in the fortress window and sends the request to lock it in.
 * initData resolves the goods display data, fills the labels, and rebuilds the attribute rows from
 * the equipment's effect list. It also shows the free choose button or the paid change button
 * depending on FortressWin.Instance._inheritNeedMoney. Both buttons call chooseEquip, which
 * records this cell as the window's current choice and sends message 10401 with the equipment id
 * and the current build id.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemFortressWinChooseList : MonoBehaviour {
	public int _id; //物品ID
	
	public int _atk;
	public int _maxHp;
	public float _hit;
	public float _dodge;
	public int _range;
	public float _speed;
	
	private UIGrid qualityList;
	private UISprite buildImg;
	private UILabel nameLab;
	private UILabel infoLab;
	private UIButton chooseBt;
	private UIButton changeBt;
	private UILabel changeNumLab;
	private UILabel lvLab;
	
	public proto_goods_info _equipVo;
	public Goods goodsVo;
	void Awake() {
		qualityList = transform.Find("qualityList").GetComponent<UIGrid>();
		buildImg = transform.Find("buildImg").GetComponent<UISprite>();
		nameLab = transform.Find("nameLab").GetComponent<UILabel>();
		lvLab = transform.Find("lvLab").GetComponent<UILabel>();
		infoLab = transform.Find("infoLab").GetComponent<UILabel>();
		chooseBt = transform.Find("chooseBt").GetComponent<UIButton>();
		changeBt = transform.Find("changeBt").GetComponent<UIButton>();
		changeNumLab = changeBt.transform.Find("changeNumLab").GetComponent<UILabel>();
		
		UIEventListener.Get(chooseBt.gameObject).onClick = chooseEquip;
		UIEventListener.Get(changeBt.gameObject).onClick = chooseEquip;
	}
	
	public void initData(proto_goods_info __eVo) {
		_equipVo = __eVo;
		goodsVo = IncClass.getGoodsVo(_equipVo.goods_sort_id,_equipVo.goods_id);
        _id = __eVo.goods_id;
		buildImg.spriteName = goodsVo._bigPic;
		// Sizes the sprite to its atlas dimensions.
		buildImg.width = buildImg.GetAtlasSprite().width;
		buildImg.height = buildImg.GetAtlasSprite().height;
		nameLab.text = goodsVo._name;
		lvLab.text = "Lv."+_equipVo.lv;
		infoLab.text = goodsVo._info;
		changeNumLab.text = FortressWin.Instance._inheritNeedMoney.ToString();
		// Exactly one button shows for a cost of 0 or more; a negative cost would hide both.
		chooseBt.gameObject.SetActive(FortressWin.Instance._inheritNeedMoney == 0);
		changeBt.gameObject.SetActive(FortressWin.Instance._inheritNeedMoney > 0);
		
		// DestroyImmediate removes the child at once, so childCount falls; a deferred Destroy
		// would keep this loop running forever.
		while(qualityList.transform.childCount>0) {
			DestroyImmediate(qualityList.transform.GetChild(0).gameObject);
		}
		GameObject __go;
		GameObject __prefq = LoadRes.loadRes("ItemFortressWinQualityList");
		equip_config __equipConfigVo = equip_config.GetObj(_equipVo.goods_id);
		List<EquipEff> __effs = IncClass.getEquipInfo(__equipConfigVo);
		for(int i = 0; i < __effs.Count; i++) {
			EquipEff __effVo = __effs[i];
			__go = NGUITools.AddChild(qualityList.gameObject,__prefq);
			__go.transform.Find("nameLab").GetComponent<UILabel>().text = __effVo.eff_name;
			__go.transform.Find("numLab").GetComponent<UILabel>().text = __effVo.eff_str;
		}
		// Asks the grid to lay out the new rows.
		qualityList.repositionNow=true;
	}
	
	private void chooseEquip(GameObject go) {
        // Plays the click sound only when called from a button, since go may be null.
        if (go != null)
        {
			SoundAction.PlayUISound("buttonAll");
		}
        if (FortressWin.Instance)
        {
            if (FortressWin.Instance.nowChooseItem)
            {
			}
			FortressWin.Instance.nowChooseItem = this;
		}
		send_lock_fort_equip __s = new send_lock_fort_equip();
		__s.equip_id = _equipVo.goods_id;
		__s.user_build_id = Common.nowBuild._id;
		Net.send(10401,__s);
	}
}

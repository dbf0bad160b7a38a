/*
 * Shows one troop entry in one of two ways: from a count record, with number, name and star bar,
 * or from a goods lookup by id, with the count and stars hidden.
 */
using UnityEngine;

public class ItemEnemyList : MonoBehaviour
{
	public string _rigPic;
	public int _num;
	public string _rigName;
	public bool _isFinish; // 兵种是否派遣
	private UISprite heroShipImg;
	private UILabel num;
	private UILabel rigName;
	private UISprite starImg;
	
	void Awake()
	{
		heroShipImg = transform.Find("heroShipImg").GetComponent<UISprite>();
		num = transform.Find("num").GetComponent<UILabel>();
		rigName = transform.Find("rigName").GetComponent<UILabel>();
		starImg = transform.Find("starImg").GetComponent<UISprite>();
	}

	/// <summary>
	/// Copies count, picture and name from the record. The star bar fills rank out of five, so rank
	/// 3 gives 0.6.
	/// </summary>
	public void initData(proto_rig_num_info __eVo, bool __isShowName = true)
	{
		_num = __eVo.num;
		_rigPic = __eVo.rig_pic;
		_rigName = __eVo.rig_name;
		
		// 敌方兵种头像
		heroShipImg.spriteName = _rigPic;
		
		// 第几个兵种
		num.text = _num.ToString ();
		
		// 战备名称
		rigName.text = _rigName;
		
		//　战机星级(1,2,3,4,5)
		starImg.fillAmount = (float)__eVo.rig_rank / 5f;
		
		rigName.gameObject.SetActive(__isShowName);
	}

	/// <summary>
	/// Neither overload reactivates the count or star objects, so once this one runs they stay
	/// hidden on this item.
	/// </summary>
	public void initData(int __rigId)
	{
		// Looks up goods with the type argument 11 for this id and uses its picture and name.
		Goods _vo = IncClass.getGoodsVo ((sbyte)11, __rigId);
		
		// 敌方兵种头像
		heroShipImg.spriteName = _vo._rigPic;
		
		// 第几个兵种
		num.gameObject.SetActive(false);
		
		// 战备名称
		rigName.text = _vo._name;
		
		//　战机星级(1,2,3,4,5)
		starImg.gameObject.SetActive(false);
	}
}

/*
 * Shows a warship's icon and level sprite in an army list, taking the icon from the goods table
 * under sort id 11 by rig_id.
 */
using UnityEngine;

public class ItemRigArmy : MonoBehaviour
{
	private UISprite rigImg;
  private UISprite rigLv;
  public Goods rigGoodsVo;

	void Awake()
	{
    rigImg = transform.Find("rigImg").GetComponent<UISprite>();
    rigLv = transform.Find("rigLv").GetComponent<UISprite>();
	}
  

	/// <summary>
	/// 舰队属性
	/// </summary>
	public void initData(proto_rig_info __rVo)
  {
    rigGoodsVo = IncClass.getGoodsVo(11, __rVo.rig_id );
    rigImg.spriteName = rigGoodsVo._rigPic;
    rigLv.spriteName = "rigLv" + __rVo.rig_lv;
  }
}

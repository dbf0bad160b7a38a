/*
 * Shows a rig's picture, power and star fill from a proto_rig_info; showHideInfo then hides
 * details according to the spy level.
 */
using UnityEngine;

public class ItemRigs : MonoBehaviour 
{
	private UISprite rigImg;
	private UILabel battlePoint;
	private UISprite star;
	public proto_rig_info dataVo=null;
	public Goods rigGoodsVo;
	
	void Awake()
	{
		rigImg=transform.Find("rigImg").GetComponent<UISprite>();
		battlePoint=transform.Find("battlePoint").GetComponent<UILabel>();
		star=transform.Find("star").GetComponent<UISprite>();
	}

	public void initData(proto_rig_info __dataVo)
	{
		dataVo=__dataVo;
		rigGoodsVo=IncClass.getGoodsVo(11,dataVo.rig_id);
		rigImg.spriteName=rigGoodsVo._rigPic;
		battlePoint.text=__dataVo.power.ToString();
		star.fillAmount=(__dataVo.rig_rank)/5f;
	}

	/// <summary>
	/// Level 0 swaps in the Rig_0 picture; stars and power show only above level 1.
	/// </summary>
	public void showHideInfo(int __spyLv)
	{
		if(__spyLv==0)
		{
			rigImg.spriteName="Rig_0";
		}

		star.gameObject.SetActive(__spyLv>1);
		battlePoint.gameObject.SetActive(__spyLv>1);
	}
}

/*
 * Fills one rig row of a battle result: initData calls init each time to look up the child
 * widgets, then writes name, picture, star fill, power, damage dealt and taken, and attack rate.
 */
using UnityEngine;
public class ItemBattleResultList : MonoBehaviour {
	private void init(){
		rigName = transform.Find ("rigName").GetComponent<UILabel> ();
		atkNum = transform.Find ("atkNum").GetComponent<UILabel> ();
		atkPro = transform.Find ("atkPro").GetComponent<UILabel> ();
		unAtkNum = transform.Find ("unAtkNum").GetComponent<UILabel> ();
		rigImg = transform.Find ("rigImg").GetComponent<UISprite> ();
		battlePoint = transform.Find ("battlePoint").GetComponent<UILabel> ();
		star = transform.Find ("star").GetComponent<UISprite> ();
	}
	private UILabel rigName;
	private UILabel atkNum;
	private UILabel atkPro;
	private UILabel unAtkNum;
	private UISprite rigImg;
	private UILabel battlePoint;
	private UISprite star;
	public void initData(proto_report_rig_info  __rsVo){
		init ();
		rigName.text = __rsVo.rig_name;
		rigImg.spriteName = __rsVo.rig_pic;
		// Rank out of 5 becomes the fill fraction, e.g. rank 3 gives 0.6.
		star.fillAmount = 1.0f * __rsVo.rig_rank / 5;
		battlePoint.text = __rsVo.power.ToString();
		atkNum.text = __rsVo.atk_harm.ToString();
		unAtkNum.text = __rsVo.def_harm.ToString();
		// Two decimals plus a percent sign, e.g. 12.5 becomes "12.50%".
		atkPro.text = __rsVo.atk_rate.ToString("f2") + "%";
	}
}

/*
 * Shows one arena leaderboard row, filled through initData rather than Start. Awake writes "-"
 * placeholders and hides the rank image, so a row that never receives data shows dashes.
 */
using UnityEngine;

public class ItemArenaRankList : MonoBehaviour {
	private UISprite rankImg;
	private UILabel rankNum;
	private UILabel userName;
	private UILabel userLv;
	private UILabel battleInfo;
	
	public proto_arean_info dataVo;
	
	private void Awake()
	{
		rankImg = transform.Find("rankImg").GetComponent<UISprite>();
		rankNum = transform.Find("rankNum").GetComponent<UILabel>();
		userName = transform.Find("userName").GetComponent<UILabel>();
		userLv = transform.Find("userLv").GetComponent<UILabel>();
		battleInfo = transform.Find("battleInfo").GetComponent<UILabel>();
		
		rankNum.text = "-";
		userName.text = "-";
		userLv.text = "-";
		battleInfo.text = "-";
		
		rankImg.gameObject.SetActive(false);
	}
	
	public void initData(proto_arean_info __dataVo)
	{
		dataVo = __dataVo;

		// Ranks above 3 appear as a number in [i] markup. Ranks 1 to 3 use the sprite "rankImg"
		// plus the rank, for example "rankImg2". A rank of 0 or below changes neither widget.
		if(dataVo.rank>3)
		{
			rankImg.gameObject.SetActive(false);
			rankNum.gameObject.SetActive(true);
			rankNum.text = "[i]"+dataVo.rank+"[-]";
		}
		else if(dataVo.rank>0){
			rankImg.gameObject.SetActive(true);
			rankNum.gameObject.SetActive(false);
			rankImg.spriteName = "rankImg"+dataVo.rank;
		}
		userName.text = dataVo.name;
		userLv.text = "Lv."+dataVo.lv;
		battleInfo.text = string.Format(IncClass.Inter(600),dataVo.win_num,dataVo.loss_num);
		
		// A user_id of 0 overwrites the level and record just written with "-", while the name is
		// still shown.
		if(dataVo.user_id==0)
		{
			userLv.text = "-";
			battleInfo.text = "-";
		}
	}
}

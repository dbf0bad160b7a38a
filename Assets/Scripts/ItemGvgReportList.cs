/*
 * Fills one league row of a guild battle report. _isWin must be set before initData, which shows
 * the win or lose mark accordingly. The league name is green for the player's own league and red
 * otherwise, the icon is "league" followed by the icon id, and the three rig counts go into their
 * labels.
 */
using UnityEngine;

public class ItemGvgReportList : MonoBehaviour {
	public bool _isWin;
	
	private UISprite leagueImg;
	private UILabel leagueName;
	private UILabel rigNum;
	private UILabel killRigNum;
	private UILabel lossRigNum;
	private UISprite loseImg;
	private UISprite winImg;
	
	// Use this for initialization
	void Awake () {
		leagueImg = transform.Find("leagueImg").GetComponent<UISprite>();
		leagueName = transform.Find("leagueName").GetComponent<UILabel>();
		rigNum = transform.Find("rigNum").GetComponent<UILabel>();
		killRigNum = transform.Find("killRigNum").GetComponent<UILabel>();
		lossRigNum = transform.Find("lossRigNum").GetComponent<UILabel>();
		loseImg = transform.Find("loseImg").GetComponent<UISprite>();
		winImg = transform.Find("winImg").GetComponent<UISprite>();
	}

	public void initData(proto_guild_report_rig_info __gVo) {
		if(_isWin) {
			winImg.gameObject.SetActive(true);
			loseImg.gameObject.SetActive(false);
		}
		else {
			winImg.gameObject.SetActive(false);
			loseImg.gameObject.SetActive(true);
		}
		
		string __name = __gVo.name;
		string __iconId = "league"+__gVo.guild_icon_id;
		// These locals shadow the label fields of the same name, so the assignments below use
		// this.
		int rigNum = __gVo.rig_num;
		int lossRigNum = __gVo.loss_rig_num;
		int killRigNum = __gVo.kill_rig_num;
		if(__gVo.guild_id==Common.userVo.league_id) {
			 
			leagueName.text = "[2CFF72]"+__name+"[-]";
		}
		else {
			leagueName.text = "[FF2525]"+__name+"[-]";
		}
		leagueImg.spriteName = __iconId;
		this.rigNum.text = rigNum.ToString();
		this.lossRigNum.text = lossRigNum.ToString();
		this.killRigNum.text = killRigNum.ToString();
	}
}

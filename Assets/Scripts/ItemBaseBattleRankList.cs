/*
 * A ranking row that shows a rank (a sprite for the top three, text otherwise), a name, the guild
 * honor and the guild icon. initLeagueRank and initUserRank differ only in whether the guild name
 * or the user name is shown. Both add a server prefix when the server id is known.
 */
using UnityEngine;

public class ItemBaseBattleRankList : MonoBehaviour {
	private UISprite rankImg;
	private UILabel rankNum;
	private UILabel nameLab;
	private UILabel leagueHonor;
	private UISprite leagueIcon;

	void Awake () 
	{
		rankImg = transform.Find("rankImg").GetComponent<UISprite>();
		rankNum = transform.Find("rankNum").GetComponent<UILabel>();
		nameLab = transform.Find("name").GetComponent<UILabel>();
		leagueHonor = transform.Find("leagueHonor").GetComponent<UILabel>();
		leagueIcon = transform.Find("leagueIcon").GetComponent<UISprite>();
	}

	public void initLeagueRank(proto_guild_rank_info __rVo)
	{
		int __rank = __rVo.rank;
		// Ranks 1 to 3 use the sprites rankImg1 to rankImg3. Higher ranks show the number, so rank
		// 5 shows "5".
		if (__rank > 3) {
			rankImg.gameObject.SetActive(false);
			rankNum.gameObject.SetActive(true);
			rankNum.text = __rank.ToString();
		} else {
			rankImg.gameObject.SetActive(true);
			rankNum.gameObject.SetActive(false);
			rankImg.spriteName = "rankImg" + __rank;
		}

		nameLab.text = __rVo.guild_name;

		// A positive server id is looked up in Common.allServerVos. A match gives a name such as
		// "[S1]Name"; with no match the plain name stays.
		if (__rVo.serveer_id > 0) {
			ServerVo __svVo = Common.allServerVos.Find (delegate (ServerVo n) {
				return n.serverId == __rVo.serveer_id;
			});
			if (__svVo != null) {
				nameLab.text = "[" + __svVo.serverName + "]" + __rVo.guild_name;
			}
		}

		leagueHonor.text = __rVo.guild_honor.ToString();

		leagueIcon.spriteName = "league" + __rVo.guild_icon_id;
	}

	/// <summary>
	/// The layout is the same as initLeagueRank, but the user name is shown. Honor and icon still
	/// come from the guild fields.
	/// </summary>
	public void initUserRank(proto_guild_rank_info __rVo)
	{
		int __rank = __rVo.rank;
		if (__rank > 3) {
			rankImg.gameObject.SetActive(false);
			rankNum.gameObject.SetActive(true);
			rankNum.text = __rank.ToString();
		} else {
			rankImg.gameObject.SetActive(true);
			rankNum.gameObject.SetActive(false);
			rankImg.spriteName = "rankImg" + __rank;
		}

		nameLab.text = __rVo.user_name;

		if (__rVo.serveer_id > 0) {
			ServerVo __svVo = Common.allServerVos.Find (delegate (ServerVo n) {
				return n.serverId == __rVo.serveer_id;
			});
			if (__svVo != null) {
				nameLab.text = "[" + __svVo.serverName + "]" + __rVo.user_name;
			}
		}

		leagueHonor.text = __rVo.guild_honor.ToString();

		leagueIcon.spriteName = "league" + __rVo.guild_icon_id;
	}
}

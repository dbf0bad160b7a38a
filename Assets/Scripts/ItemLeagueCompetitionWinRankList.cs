/*
 * Fills one ranking row with a player's rank, score and name; Awake caches the child widgets by
 * name, so initData must run after Awake.
 */
using UnityEngine;

public class ItemLeagueCompetitionWinRankList : MonoBehaviour
{
	UILabel rankNumLab;
	UISprite rankImg;
	UILabel integralNumLab;
	UILabel nameLab;
	public proto_guild_task_user_score_info dataVo;

	void Awake ()
	{
		rankNumLab = transform.Find ("rankNumLab").GetComponent <UILabel> ();
		rankImg = transform.Find ("rankImg").GetComponent <UISprite> ();
		integralNumLab = transform.Find ("integralNumLab").GetComponent <UILabel> ();
		nameLab = transform.Find ("nameLab").GetComponent <UILabel> ();
	}

	public void initData (proto_guild_task_user_score_info __dataVo)
	{
		dataVo = __dataVo;
		rankNumLab.text = dataVo.rank.ToString ();
		// Ranks up to 3 get their own sprite, for example rank 2 gives "RankNumBg2", while every
		// rank above 3 shares plain "RankNumBg".
		rankImg.spriteName = dataVo.rank > 3 ? "RankNumBg" : "RankNumBg" + dataVo.rank;
		integralNumLab.text = dataVo.score.ToString ();
		nameLab.text = dataVo.name;
	}
}

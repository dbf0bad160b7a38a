/*
 * Fills one reward tier row: the score it needs, a state text chosen by comparing that score with
 * the guild's current score, a box sprite picked by position, and one goods icon per reward entry,
 * rebuilt on each call.
 */
using UnityEngine;

public class ItemLeagueCompetitionWinRewardList : MonoBehaviour
{
	UILabel integralNumLab;
	UISprite rankImg;
	UILabel stateLab;
	UIGrid goodsList;
	public proto_guild_task_reward_info dataVo;

	/// <summary>
	/// Both are read inside initData, so the caller must set them before calling it.
	/// </summary>
	public int _nowGuildScore;
	public int _position;

	void Awake ()
	{
		integralNumLab = transform.Find ("integralNumLab").GetComponent<UILabel> ();
		rankImg = transform.Find ("rankImg").GetComponent<UISprite> ();
		stateLab = transform.Find ("stateLab").GetComponent<UILabel> ();
		goodsList = transform.Find ("goodsList").GetComponent<UIGrid> ();
	}

	public void initData (proto_guild_task_reward_info __dataVo)
	{
		dataVo = __dataVo;
		integralNumLab.text = dataVo.need_score.ToString ();
		// A guild score equal to need_score counts as reached and gets text 5007; only a higher
		// need_score gives 5008.
		stateLab.text = dataVo.need_score > _nowGuildScore ? IncClass.Inter (5008) : IncClass.Inter (5007);
		rankImg.spriteName = "BoxIcon" + _position;
		// DestroyImmediate makes childCount drop on each pass; Destroy is deferred to the end of
		// the frame, so this loop would never end with it.
		while (goodsList.transform.childCount > 0) {
			DestroyImmediate (goodsList.transform.GetChild (0).gameObject);
		}
		for (int i = 0; i < dataVo.goods_list.Count; i++) {
			GameObject goods = NGUITools.AddChild (goodsList.gameObject, Data.itemGoodsPrefab);
			ItemGoods itemGoods = goods.AddComponent<ItemGoods> ();
			itemGoods.initData (dataVo.goods_list [i]);
		}
		// Asks the grid to lay out the newly added icons on its next update.
		goodsList.repositionNow = true;
	}
}

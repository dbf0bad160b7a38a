/*
 * Draws one row of a ranking list: the row background is highlighted when it belongs to the
 * current user, ranks 1 to 3 use medal sprites, and lower ranks show the number as text.
 */
using UnityEngine;

public class ItemWorldTaskWinRankList : MonoBehaviour
{
	UISprite rankImg;
	UILabel rankNumLab;
	UILabel nameLab;
	UILabel numLab;
	UISprite thisBg;

	public proto_rank_info dataVo;

	void Awake()
	{
		rankImg = transform.Find("rankImg").GetComponent<UISprite>();
		rankNumLab = transform.Find("rankNumLab").GetComponent<UILabel>();
		nameLab = transform.Find("nameLab").GetComponent<UILabel>();
		numLab = transform.Find("numLab").GetComponent<UILabel>();
		thisBg = GetComponent<UISprite>();
	}

	public void initData(proto_rank_info __dataVo)
	{
		dataVo = __dataVo;
		thisBg.spriteName = dataVo.user_id == Common.userId ? "ListBg1" : "ListBg0";
		if (dataVo.rank > 3) {
			rankImg.gameObject.SetActive(false);
			rankNumLab.gameObject.SetActive(true);
			rankNumLab.text = dataVo.rank.ToString();
		} else {
			rankImg.gameObject.SetActive(true);
			rankNumLab.gameObject.SetActive(false);
			// The medal sprite name is the rank plus "st", e.g. rank 2 gives "2st".
			rankImg.spriteName = dataVo.rank + "st";
		}
		nameLab.text = dataVo.user_name;
		numLab.text = dataVo.value.ToString();
	}
}

/*
 * Shows one league row in a ranking list from a proto_guild_rank_info: rank, name, level, power,
 * emblem and member count. Ranks 1 to 3 use a medal sprite and higher ranks a plain number label.
 */
using UnityEngine;

public class ItemRankWinLeagueRankList : MonoBehaviour
{
  private UISprite leagueRankImg;
  private UILabel leagueRank;
  private UILabel leagueName;
  private UILabel leagueLv;
  private UILabel leaguePower;
  private UISprite leagueIcon;
  private UILabel leagueMember;

	/// <summary>
	/// 个人信息
	/// </summary>
	public proto_guild_rank_info dataVo;
	
	void Awake()
	{
    leagueRankImg = transform.Find("leagueRankImg").GetComponent<UISprite>();
    leagueRank = transform.Find("leagueRank").GetComponent<UILabel>();
    leagueName = transform.Find("leagueName").GetComponent<UILabel>();
    leagueLv = transform.Find("leagueLv").GetComponent<UILabel>();
    leaguePower = transform.Find("leaguePower").GetComponent<UILabel>();
    leagueIcon = transform.Find("leagueIcon").GetComponent<UISprite>();
    leagueMember = transform.Find("leagueMember").GetComponent<UILabel>();
	}
	
	/// <summary>
	/// 初始化数据
	/// </summary>
	public void initData(proto_guild_rank_info __rVo)
	{
		dataVo = __rVo;
    int rank = __rVo.rank;
    // Only one of the two rank widgets is active: rank 2 shows the sprite "rankImg2", and rank 7
    // shows the text "7".
    if(rank > 3)
    {
      leagueRankImg.gameObject.SetActive(false);
      leagueRank.gameObject.SetActive(true);
      leagueRank.text = rank.ToString();
    }
    else
    {
      leagueRankImg.gameObject.SetActive(true);
      leagueRank.gameObject.SetActive(false);
      leagueRankImg.spriteName = "rankImg" + rank;
    }
    leagueName.text = __rVo.guild_name;
    leaguePower.text = __rVo.power.ToString();
    leagueLv.text = "Lv." + __rVo.lv;
    leagueIcon.spriteName = "league" + dataVo.guild_icon_id;
    leagueMember.text = dataVo.user_num + "/" + dataVo.user_max_num;
    // A full league turns the count red, and more than half full turns it yellow, e.g. 16/30 is
    // yellow since 16 > 30/2 = 15; otherwise the color is left as it was, so a reused row keeps
    // its previous color.
    if(dataVo.user_num == dataVo.user_max_num)
    {
      leagueMember.color = ColorType.RedColor;
    }
    else if(dataVo.user_num > dataVo.user_max_num/2)
    {
      leagueMember.color = ColorType.YellowColor;
    }
	}
}

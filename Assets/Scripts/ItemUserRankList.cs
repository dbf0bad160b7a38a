/*
 * Fills one leaderboard row from a rank record. Ranks one to three show a medal sprite with a
 * matching background, and every lower rank shows its number on a shared background.
 */
using UnityEngine;

public class ItemUserRankList : MonoBehaviour
{
    private UISprite rankImg;
    private UILabel rankNum;
    private UILabel userName;
    private UILabel userLv;
    private UILabel userBattlePoint;
    private UISprite bg;

    void Awake()
    {
        this.rankImg = this.transform.Find("rankImg").GetComponent<UISprite>();
        this.rankNum = this.transform.Find("rankNum").GetComponent<UILabel>();
        this.userName = this.transform.Find("userName").GetComponent<UILabel>();
        this.userLv = this.transform.Find("userLv").GetComponent<UILabel>();
        this.userBattlePoint = this.transform.Find("userBattlePoint").GetComponent<UILabel>();
        this.bg = this.transform.Find("bg").GetComponent<UISprite>();
    }
    public void initData(proto_rank_info __rVo)
    {
        int rank = __rVo.rank;
        // For example rank 7 shows the text "7" on "rankBg4", while rank 2 uses "rankImg2" and
        // "rankBg2".
        if (rank > 3)
        {
            this.rankImg.gameObject.SetActive(false);
            this.rankNum.gameObject.SetActive(true);
            this.rankNum.text = rank.ToString();
            this.bg.spriteName = "rankBg4";
        }
        else
        {
            this.rankImg.gameObject.SetActive(true);
            this.rankNum.gameObject.SetActive(false);
            this.rankImg.spriteName = "rankImg" + rank;
            this.bg.spriteName = "rankBg" + rank;
        }
        this.userName.text = __rVo.user_name;
        this.userBattlePoint.text = __rVo.power.ToString();
        // The level is shown with a "Lv." prefix, so level 12 reads "Lv.12".
        this.userLv.text = "Lv." + __rVo.lv;
    }
}

/*
 * Renders one friend row with name, avatar, guild and unread marker, and routes clicks. A click on
 * the row goes to SocialWin.chooseFriend, while the function button opens HeadFunctionWin and
 * hands it this item. choose flips both the row background and the function button sprite, so
 * selection shows in two places. initData must follow Awake, because both handlers and
 * HeadFunctionWin read the dataVo it stores.
 */
using LitJson;
using UnityEngine;

public class ItemSocialWinPlayerList : MonoBehaviour
{
    private UILabel userNameLab;
    private UISprite userHeadImg;
    private UILabel leagueNameLab;
    private UISprite leagueIconImg;
    private UIButton functionBt;
    /// <summary>
    /// Public so other code can toggle the marker, but Awake replaces any inspector value with the
    /// child named redPoint.
    /// </summary>
    public GameObject redPoint;
    private GameObject noLeagueTipsLab;
    private UISprite thisBg;

    public proto_friend_info dataVo;

    void Awake()
    {
        userNameLab = transform.Find("userNameLab").GetComponent<UILabel>();
        userHeadImg = transform.Find("userHeadImg").GetComponent<UISprite>();
        leagueNameLab = transform.Find("leagueNameLab").GetComponent<UILabel>();
        leagueIconImg = transform.Find("leagueIconImg").GetComponent<UISprite>();
        functionBt = transform.Find("functionBt").GetComponent<UIButton>();
        redPoint = transform.Find("redPoint").gameObject;
        noLeagueTipsLab = transform.Find("noLeagueTipsLab").gameObject;
        thisBg = GetComponent<UISprite>();

        UIEventListener.Get(functionBt.gameObject).onClick = showFunctionBox;
        UIEventListener.Get(this.gameObject).onClick = clickChoose;
    }

    public void initData(proto_friend_info __dataVo)
    {
        dataVo = __dataVo;
        userNameLab.text = dataVo.user_name;
        userHeadImg.spriteName = dataVo.user_pic;
        leagueNameLab.text = dataVo.guild_name;
        leagueIconImg.spriteName = "league" + dataVo.guild_icon_id;
        // is_red drives the unread marker directly.
        redPoint.gameObject.SetActive(dataVo.is_red);
        // A positive guild_icon_id shows guild name and icon, and zero shows the no-league tip
        // instead.
        leagueNameLab.gameObject.SetActive(dataVo.guild_icon_id > 0);
        leagueIconImg.gameObject.SetActive(dataVo.guild_icon_id > 0);

        noLeagueTipsLab.gameObject.SetActive(dataVo.guild_icon_id == 0);
    }

    void showFunctionBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The window is opened before initData is called on its Instance, so
        // HeadFunctionWin.Instance has to be set by the time OpenWindow returns.
        Main.Instance.OpenWindow("HeadFunctionWin");
        HeadFunctionWin.Instance.initData(this);
    }

    void clickChoose(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        SocialWin.Instance.chooseFriend(this);
    }

    public void choose(bool __isChoose)
    {
        thisBg.spriteName = __isChoose ? "ChooseList1_1" : "ChooseList1_0";
        // Only normalSprite is swapped, so the button's idle look follows the selection.
        functionBt.normalSprite = __isChoose ? "FunctionBt1" : "FunctionBt0";
    }
}

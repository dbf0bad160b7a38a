/*
 * Renders one search-result row for a player and lets the user send a friend request from it.
 * Awake caches child widgets by name and binds the add button. initData must therefore run after
 * Awake and before any click, because sendAddFriend reads the dataVo that initData stores. After a
 * request is sent, the row destroys itself and flags the parent grid in SocialWin to lay out
 * again.
 */
using LitJson;
using UnityEngine;

public class ItemSocialWinFindPlayerList : MonoBehaviour
{
    private UILabel userNameLab;
    private UISprite userHeadImg;
    private UILabel leagueNameLab;
    private UISprite leagueIconImg;
    private UIButton addBt;
    private GameObject noLeagueTipsLab;
    private UISprite thisBg;

    public proto_friend_info dataVo;

    void Awake()
    {
        userNameLab = transform.Find("userNameLab").GetComponent<UILabel>();
        userHeadImg = transform.Find("userHeadImg").GetComponent<UISprite>();
        leagueNameLab = transform.Find("leagueNameLab").GetComponent<UILabel>();
        leagueIconImg = transform.Find("leagueIconImg").GetComponent<UISprite>();
        addBt = transform.Find("addBt").GetComponent<UIButton>();
        noLeagueTipsLab = transform.Find("noLeagueTipsLab").gameObject;
        thisBg = GetComponent<UISprite>();

        UIEventListener.Get(addBt.gameObject).onClick = sendAddFriend;
    }

    public void initData(proto_friend_info __dataVo)
    {
        dataVo = __dataVo;
        if (dataVo.is_online)
        {
            // Online and offline states append different localized text wrapped in NGUI color
            // markup. Each is closed by [-] so the color does not spill past the suffix.
            userNameLab.text = dataVo.user_name + "[46C714](" + IncClass.Inter(821) + ")[-]";
        }
        else
        {
            userNameLab.text = dataVo.user_name + "[424242](" + IncClass.Inter(1596) + ")[-]";
        }
        userHeadImg.spriteName = dataVo.user_pic;
        leagueNameLab.text = dataVo.guild_name;
        leagueIconImg.spriteName = "league" + dataVo.guild_icon_id;
        // guild_icon_id also serves as the membership flag: a positive id shows guild name and
        // icon, and exactly zero shows the no-league tip. A negative id would hide all three.
        leagueNameLab.gameObject.SetActive(dataVo.guild_icon_id > 0);
        leagueIconImg.gameObject.SetActive(dataVo.guild_icon_id > 0);

        noLeagueTipsLab.gameObject.SetActive(dataVo.guild_icon_id == 0);
    }

    void sendAddFriend(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Offline players are refused locally with a tip, and no request is sent.
        if (!dataVo.is_online)
        {
            IncClass.tipTextWin(1597);//目前无法添加，请先注册登录好友的账号
            return;
        }
        send_add_friend send = new send_add_friend();
        send.user_id = dataVo.user_id;
        send.type = 0;
        send.state = 0;
        Net.send(12505, send);
        // Destroy takes effect at frame end, so setting repositionNow lets the grid lay out again
        // without this row.
        Destroy(this.gameObject);
        SocialWin.Instance.findPlayerList.repositionNow = true;
    }
}

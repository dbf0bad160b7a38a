/*
 * Shows one blocked user's name, head and guild, and lets the player remove the block.
 */
using UnityEngine;

public class ItemSocialWinBlackList : MonoBehaviour 
{
	private UILabel userNameLab;
	private UISprite userHeadImg;
	private UILabel leagueNameLab;
	private UISprite leagueIconImg;
	private GameObject noLeagueTipsLab;
	private UIButton deleteBt;
	public proto_friend_info dataVo=null;

	void Awake()
	{
		userNameLab=transform.Find("userNameLab").GetComponent<UILabel>();
		userHeadImg=transform.Find("userHeadImg").GetComponent<UISprite>();
		leagueNameLab=transform.Find("leagueNameLab").GetComponent<UILabel>();
		leagueIconImg=transform.Find("leagueIconImg").GetComponent<UISprite>();
		deleteBt=transform.Find("deleteBt").GetComponent<UIButton>();
		noLeagueTipsLab=transform.Find("noLeagueTipsLab").gameObject;
		
		UIEventListener.Get(deleteBt.gameObject).onClick=removeBlackList;
	}
	
	public void initData(proto_friend_info __dataVo)
	{
		dataVo=__dataVo;
		userNameLab.text=dataVo.user_name;
		userHeadImg.spriteName=dataVo.user_pic;
		
		leagueNameLab.text=dataVo.guild_name;
		leagueIconImg.spriteName="league"+dataVo.guild_icon_id;
		
		// A positive guild icon id shows the guild name and icon, zero shows the no-league tip,
		// and a negative id shows neither.
		leagueNameLab.gameObject.SetActive(dataVo.guild_icon_id>0);
		leagueIconImg.gameObject.SetActive(dataVo.guild_icon_id>0);
		
		noLeagueTipsLab.gameObject.SetActive(dataVo.guild_icon_id==0);
	}
	
	void removeBlackList(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// Sends message 12505 with type 1 and state 1 for this user. It then removes the row
		// without waiting for a reply and asks the SocialWin black list to reposition the
		// remaining rows.
		send_add_friend s=new send_add_friend();
		s.user_id=dataVo.user_id;
		s.type=1;
		s.state=1;
		Net.send(12505,s);

		Destroy(this.gameObject);
		SocialWin.Instance.blackList.repositionNow=true;
	}
}

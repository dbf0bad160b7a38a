/*
 * Fills one private chat line with the sender's head, name, time and text, and records the line's
 * height.
 */
using UnityEngine;

public class ItemSocialWinChatList: MonoBehaviour
{
	private UISprite headImg;
	private UILabel userName;
	private UILabel chatTime;
	private UILabel chatTxt;
	
	public proto_private_chat_info dataVo=null;
	public proto_friend_info friendDataVo=null;
	public int _height=0;

	void Awake()
	{
		userName=transform.Find("userName").GetComponent<UILabel>();
		headImg=transform.Find("headImg").GetComponent<UISprite>();
		chatTime=transform.Find("chatTime").GetComponent<UILabel>();
		chatTxt=transform.Find("chatTxt").GetComponent<UILabel>();
	}

	public void initData(proto_private_chat_info __dataVo)
	{
		dataVo=__dataVo;
		// The sender is first looked up in SocialWin.newestVos and then matched against the
		// current user; if neither matches, the head and name stay as they were.
		friendDataVo=SocialWin.Instance.newestVos.Find(n=>n.user_id==dataVo.user_id);

		if(friendDataVo!=null)
		{
			headImg.spriteName=friendDataVo.user_pic;
			userName.text=friendDataVo.user_name;
		}
		else if(dataVo.user_id==Common.userId)
		{
			headImg.spriteName=Common.userVo.user_pic;
			userName.text=Common.userVo.user_name;
		}
		
		chatTime.text=IncClass.convertLongToDateTimeStr(dataVo.time);
		chatTxt.text=dataVo.content;
		// The label height plus 66, e.g. 40 gives 106.
		_height=chatTxt.height+66;
	}
}

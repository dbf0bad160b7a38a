/*
 * Runs the chat window: Start requests the full list, getChatList rebuilds every row from that
 * reply, and pushed lines are added one at a time by loadGlobalChat. Rows of all three channels
 * stay children of chatList, and switching channel only toggles which rows are active. sortList
 * then stacks the active rows upward from the newest. addChat drops blocked users and hidden
 * channels and caps the list at 50 rows. Sending has a one-second lockout, and the task list is
 * hidden while the window is open and shown again in OnDestroy.
 */
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// 聊天窗口: world, league and battle channels. Lines come from 12300 on open and from the 20017
/// push (Main.getChatInfo -> loadGlobalChat); 20023 removes a battle line (deleteItemChat).
/// </summary>
public class ChatWin : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null while the window is closed and callers
	/// from outside must check it.
	/// </summary>
	public static ChatWin Instance;

	UIButton worldChatBt;
	UIButton leagueChatBt;
	UIButton battleChatBt;

	UIScrollView chatListGridBox;
	GameObject chatList;

	UIInput inputChatTxt;
	UIButton sendChatBt;

	// 当前频道(与proto_chat_info.chat_sort相同): 0世界 1联盟 2战场
	int _sort = 0;
	/// <summary>
	/// Cleared by each send and set back one second later by setAllowSend, which limits sending to
	/// once a second.
	/// </summary>
	bool isAllowSend = true;

	void Awake()
	{
		Instance = this;

		worldChatBt = transform.Find("worldChatBt").GetComponent<UIButton>();
		leagueChatBt = transform.Find("leagueChatBt").GetComponent<UIButton>();
		battleChatBt = transform.Find("battleChatBt").GetComponent<UIButton>();

		chatListGridBox = transform.Find("chatListBox/chatListGridBox").GetComponent<UIScrollView>();
		chatList = chatListGridBox.transform.Find("chatList").gameObject;

		inputChatTxt = transform.Find("inputChatTxt").GetComponent<UIInput>();
		sendChatBt = transform.Find("sendChatBt").GetComponent<UIButton>();
	}

	void Start()
	{
		UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(worldChatBt.gameObject).onClick = changeChannel;
		UIEventListener.Get(leagueChatBt.gameObject).onClick = changeChannel;
		UIEventListener.Get(battleChatBt.gameObject).onClick = changeChannel;
		UIEventListener.Get(sendChatBt.gameObject).onClick = sendChat;

		// 地点分享(PositionListWin、MapItemActBox)放入输入框
		inputChatTxt.value = Common.chatInfo;
		// Cleared after use, so the shared text fills the input only once and not on the next
		// opening.
		Common.chatInfo = string.Empty;

		// 聊天窗口打开时不显示任务列表(SysWin.getTaskInfo)
		if (SysWin.Instance) {
			SysWin.Instance.taskListBox.gameObject.SetActive(false);
		}

		// The world channel is shown before the reply arrives, and rows added later take their
		// visibility from _sort.
		showChannel(0);
		Net.send(12300);
	}

	//切换频道
	void changeChannel(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if (go.name == "worldChatBt") {
			showChannel(0);
		} else if (go.name == "leagueChatBt") {
			showChannel(1);
		} else if (go.name == "battleChatBt") {
			showChannel(2);
		}
	}

	void showChannel(int __sort)
	{
		_sort = __sort;
		// The active channel's button gets TypeBt1_1 and the other two get TypeBt1_0.
		worldChatBt.normalSprite = _sort == 0 ? "TypeBt1_1" : "TypeBt1_0";
		leagueChatBt.normalSprite = _sort == 1 ? "TypeBt1_1" : "TypeBt1_0";
		battleChatBt.normalSprite = _sort == 2 ? "TypeBt1_1" : "TypeBt1_0";

		for (int i = 0; i < chatList.transform.childCount; i++) {
			ItemChatWinChatList __item = chatList.transform.GetChild(i).GetComponent<ItemChatWinChatList>();
			// Rows of other channels are only deactivated, not removed, and sortList skips
			// inactive rows.
			__item.gameObject.SetActive(__item._sort == _sort);
		}
		sortList();
	}

	//发送聊天
	void sendChat(GameObject go)
	{
		if (inputChatTxt.value == string.Empty) {
			return;
		}
		if (!isAllowSend) {
			// A press within a second of the last send shows tip 622 and sends nothing.
			IncClass.tipTextWin(622);
			return;
		}
		SoundAction.PlayUISound("buttonAll");
		send_send_chat_info __sendVo = new send_send_chat_info();
		__sendVo.content = ReplaceKey.doReplace(inputChatTxt.value);
		// 发送频道: 1世界 2公会 3战役广播
		__sendVo.chat_sort = (sbyte)(_sort + 1);
		if (_sort == 2) {
			__sendVo.battle_id = Common.battleId;
		}
		Net.send(12301, __sendVo);

		// 自己的消息由20017推送回来(loadGlobalChat)
		inputChatTxt.value = string.Empty;
		isAllowSend = false;
		// Invoke finds the method by its name string, so renaming setAllowSend would leave sending
		// locked for good.
		Invoke("setAllowSend", 1);
	}

	void setAllowSend()
	{
		isAllowSend = true;
	}

	public void requestData(ServerData e)
	{
		ushort __head = e.HeadData;
		object obj = Net.recv(__head, e._data);
		// A failure while handling a reply is logged and reported through BuglyAgent, not thrown,
		// so later replies still reach this window.
		try {
			switch (__head) {
				case 12300:
					getChatList(obj);
					break;
				default:
					IncClass.getResult(obj);
					break;
			}
		} catch (Exception ex) {
			Debug.Log(ex.Message);
			BuglyAgent.ReportException(ex, name);
		}
	}

	void getChatList(object obj)
	{
		recv_get_chat_list __recvVo = (recv_get_chat_list)obj;
		// DestroyImmediate drops childCount at once; with Destroy the children would remain until
		// the end of the frame and this loop would not end.
		while (chatList.transform.childCount > 0) {
			DestroyImmediate(chatList.transform.GetChild(0).gameObject);
		}
		// Rows are added oldest first, so the newest ends up as the last child, which is the order
		// sortList and the 50-row cap rely on.
		foreach (proto_chat_info __chatVo in __recvVo.chat_list.OrderBy(n => n.time)) {
			addChat(__chatVo);
		}
		Invoke("sortList", 0.05f);
	}

	//世界聊天推送(20017)
	public void loadGlobalChat(proto_chat_info __chatVo)
	{
		addChat(__chatVo);
		Invoke("sortList", 0.05f);
	}

	//删除支援战斗消息(20023), 只有战场广播(类型2、3)带关卡id
	public void deleteItemChat(long __missionId)
	{
		// The loop walks backwards because DestroyImmediate removes a child at once and shifts the
		// later indexes down.
		for (int i = chatList.transform.childCount - 1; i >= 0; i--) {
			ItemChatWinChatList __item = chatList.transform.GetChild(i).GetComponent<ItemChatWinChatList>();
			if ((__item._type == 2 || __item._type == 3) && __item._missionId == __missionId) {
				DestroyImmediate(__item.gameObject);
			}
		}
		sortList();
	}

	void addChat(proto_chat_info __chatVo)
	{
		// 黑名单和ChatFilterWin屏蔽的频道不显示
		if (Common.myBlackVos.Contains(__chatVo.user_id)) {
			return;
		}
		// User id 0 marks a system line: on the world channel HideWorldChat hides players (id > 0)
		// and HideSystemChat hides id 0, and each flag defaults to 0 (shown).
		if (__chatVo.chat_sort == 0) {
			if (PlayerPrefs.GetInt("HideWorldChat", 0) == 1 && __chatVo.user_id > 0) {
				return;
			} else if (PlayerPrefs.GetInt("HideSystemChat", 0) == 1 && __chatVo.user_id == 0) {
				return;
			}
		} else if (__chatVo.chat_sort == 1 && PlayerPrefs.GetInt("HideLeagueChat", 0) == 1) {
			return;
		} else if (__chatVo.chat_sort == 2 && PlayerPrefs.GetInt("HideBattleChat", 0) == 1) {
			return;
		}

		GameObject goTmp = LoadRes.loadRes("ItemChatWinChatList");
		// NGUITools.AddChild instantiates the prefab as the last child of chatList, which keeps
		// the children in arrival order.
		ItemChatWinChatList item = NGUITools.AddChild(chatList, goTmp).AddComponent<ItemChatWinChatList>();
		item._type = __chatVo.chat_type;
		item._sort = __chatVo.chat_sort;
		item._userId = __chatVo.user_id;
		item._userHeadPic = __chatVo.pic;
		item._name = __chatVo.user_name;
		item._userName = __chatVo.user_name;
		item._leagueName = __chatVo.guild_name;
		item._lv = __chatVo.lv;
		item._vipLv = __chatVo.vip_lv;
		item._time = IncClass.convertLongToDateTimeStr(__chatVo.time);
		// A language_title of 0 or less means no title; a positive id is looked up through
		// IncClass.Inter.
		item._title = __chatVo.language_title > 0 ? IncClass.Inter(__chatVo.language_title) : string.Empty;
		item._info = __chatVo.content;
		item._missionId = __chatVo.mission_id;
		item._camps = __chatVo.camps;
		item._targetName = __chatVo.target_name;
		item._mapAreaId = __chatVo.map_area_id;
		item._battleId = __chatVo.battle_id;
		// When the line carries no battle info, the attacker and defender fields keep their
		// defaults.
		if (__chatVo.my_battle_info != null) {
			item._atkUserName = __chatVo.my_battle_info.user_name;
			item._atkLeagueName = __chatVo.my_battle_info.guild_name;
			item._atkLeagueIconId = __chatVo.my_battle_info.guild_icon;
		}
		if (__chatVo.he_battle_info != null) {
			item._defUserName = __chatVo.he_battle_info.user_name;
			item._defLeagueName = __chatVo.he_battle_info.guild_name;
			item._defLeagueIconId = __chatVo.he_battle_info.guild_icon;
		}
		item.initData(__chatVo);
		item.gameObject.SetActive(item._sort == _sort);

		// 最多保留50条
		if (chatList.transform.childCount > 50) {
			DestroyImmediate(chatList.transform.GetChild(0).gameObject);
		}
	}

	// 由下往上排列, 最新一条在0
	void sortList()
	{
		// Starting from the newest row, each active row is placed at the summed height of the rows
		// below it. For example, newest rows of height 40 and 60 land at y 0 and y 40.
		int __py = 0;
		for (int i = chatList.transform.childCount - 1; i >= 0; i--) {
			ItemChatWinChatList __item = chatList.transform.GetChild(i).GetComponent<ItemChatWinChatList>();
			if (!__item.gameObject.activeSelf) {
				continue;
			}
			__item._py = __py;
			__item.transform.localPosition = new Vector2(0, __py);
			__py += __item._height;
		}
		chatListGridBox.UpdatePosition();
		Invoke("resetPosition", 0.05f);
	}

	void resetPosition()
	{
		chatListGridBox.Scroll(-0.001f);
	}

	void clickCloseWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		closeWin();
	}

	public void closeWin()
	{
		// Destroying the object runs OnDestroy, which clears Instance and Common.NowWin.
		Destroy(this.gameObject);
	}

	void OnDestroy()
	{
		Instance = null;
		Common.NowWin = null;
		// The task list is shown again only if it has entries; otherwise it stays hidden as Start
		// left it.
		if (SysWin.Instance && SysWin.Instance.taskList.transform.childCount > 0) {
			SysWin.Instance.taskListBox.gameObject.SetActive(true);
		}
	}
}

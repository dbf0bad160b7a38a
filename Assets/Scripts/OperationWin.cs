/*
 * Drives the player operation window. Awake caches every panel and control by hierarchy path, and
 * Start then wires the click handlers, hides the sub-panels, asks the server for month-card data
 * and fills the player header from Common.userVo. Each menu button either opens one sub-panel
 * (account binding, language, push settings, notice, gift code, game settings) or opens another
 * window through Main.Instance. Binding, push settings and gift codes go out through Net.send.
 * Replies come back through requestData, which dispatches on the message id. Sound, music and
 * auto-login values persist in PlayerPrefs, and a visitor account stored per PlatCode decides
 * whether binding is offered at all.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LitJson;

/// <summary>
/// 操作界面
/// </summary>
public class OperationWin : BaseUI
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so other code can reach the live window; it is null
	/// while no window exists.
	/// </summary>
	public static OperationWin Instance;

	private GameObject userInfoBox;				//玩家信息界面
	private GameObject medalBox;				//月卡菜单
	/// <summary>
	/// The four medal sprites and the four day labels below form fixed slots. getMedalInfo maps
	/// pay_game_id 37, 38, 39 and 45 to slots 1 to 4, and builds each sprite name from the sprite
	/// object's own name.
	/// </summary>
	private UISprite medalImg1;					//月卡菜单-月卡图片1
	private UISprite medalImg2;					//月卡菜单-月卡图片2
	private UISprite medalImg3;					//月卡菜单-月卡图片3
	private UISprite medalImg4;					//月卡菜单-月卡图片4
	
	private UILabel medalDays1;					//月卡菜单-剩余天数1
	private UILabel medalDays2;					//月卡菜单-剩余天数2
	private UILabel medalDays3;					//月卡菜单-剩余天数3
	private UILabel medalDays4;					//月卡菜单-剩余天数4

	/// <summary>
	/// Grid holding operation1 to operation7. It is re-laid out whenever accountSetBt is shown or
	/// hidden, so the remaining buttons close the gap.
	/// </summary>
	private UIGrid operationList;				//操作菜单
	private UIButton accountSetBt;				//账户设置按钮
	private UIButton operation2;				//操作按钮2
	private UIButton operation3;				//操作按钮3
	private UIButton operation4;				//操作按钮4
	private UIButton operation5;				//操作按钮5
	private UIButton operation6;				//操作按钮6
	private UIButton operation7;				//操作按钮7

	//账户设置
	private GameObject accountBox;				//账户设置界面
	private GameObject bindingBox;				//账户绑定界面
	private GameObject registeredBox;			//账户注册界面
	private GameObject phoneBox;				//手机注册界面
	
	/// <summary>
	/// Grid of binding channels. Only account1 (phone) and account2 (id and password) get handlers;
	/// Start sets onClick to null for the other four.
	/// </summary>
	private UIGrid accountList;					//渠道服列表
	private UIButton phoneRegBt;				//手机注册账户按钮
	private UIButton accountRegBt;				//账号注册账户按钮
	private UIButton gamecenterRegBt;			//gamecenter注册账户按钮
	private UIButton facebookRegBt;				//facebook注册账户按钮
	private UIButton twitterRegBt;				//twitter注册账户按钮
	private UIButton googleRegBt;				//google注册账户按钮

	private UIButton getConfirmNumBt;			//获取验证码按钮
	/// <summary>
	/// Seconds left on the verification-code cooldown. getCodeTimer counts it down once per second
	/// and resets it to 60 when it runs out. showPhoneBox also resets it, but only while no
	/// countdown is running.
	/// </summary>
	private int _getCodeTimeNum = 60;

	private GameObject languageBox;				//语言设置界面

	private GameObject pushBox;					//消息设置界面
	private GameObject noteBox;					//公告界面

	private GameObject giftCodeBox;				//礼品码领取界面
	private UIInput inputGiftCode;				//礼品码输入

	private GameObject settingBox;				//游戏设置界面
	private UIButton soundBt;					//声音设置按钮
	private UIButton musicBt;					//音乐设置按钮
	private UIButton backLoginBt;				//返回登陆界面按钮
	private UIButton exitGameBt;				//退出游戏按钮

	/// <summary>
	/// Finds every control once by child path. A wrong path throws here, because Find returns null
	/// and .gameObject or GetComponent is then used on it. Awake runs before Start, so Start can
	/// rely on every field being set.
	/// </summary>
	public override void Awake ()
	{
		base.Awake ();
		Instance = this;

		//资源赋值
		userInfoBox = transform.Find ("userInfoBox").gameObject;
		operationList = userInfoBox.transform.Find ("operationListBox/operationListGridBox/operationList").GetComponent<UIGrid> ();
		accountSetBt = operationList.transform.Find ("operation1").GetComponent<UIButton>();
		operation2 = operationList.transform.Find ("operation2").GetComponent<UIButton>();
		operation3 = operationList.transform.Find ("operation3").GetComponent<UIButton>();
		operation4= operationList.transform.Find ("operation4").GetComponent<UIButton>();
		operation5 = operationList.transform.Find ("operation5").GetComponent<UIButton>();
		operation6 = operationList.transform.Find ("operation6").GetComponent<UIButton>();
		operation7 = operationList.transform.Find ("operation7").GetComponent<UIButton>();

		medalBox = userInfoBox.transform.Find("medalBox").gameObject;
		medalImg1 = medalBox.transform.Find("medalImg1").GetComponent<UISprite>();
		medalImg2 = medalBox.transform.Find("medalImg2").GetComponent<UISprite>();
		medalImg3 = medalBox.transform.Find("medalImg3").GetComponent<UISprite>();
		medalImg4 = medalBox.transform.Find("medalImg4").GetComponent<UISprite>();
		
		
		medalDays1 = medalBox.transform.Find("medalDays1").GetComponent<UILabel>();
		medalDays2 = medalBox.transform.Find("medalDays2").GetComponent<UILabel>();
		medalDays3 = medalBox.transform.Find("medalDays3").GetComponent<UILabel>();
		medalDays4 = medalBox.transform.Find("medalDays4").GetComponent<UILabel>();

		accountBox = transform.Find ("accountBox").gameObject;
		bindingBox = accountBox.transform.Find ("bindingBox").gameObject;
		registeredBox = accountBox.transform.Find ("registeredBox").gameObject;
		phoneBox = accountBox.transform.Find ("phoneBox").gameObject;
		
		accountList = bindingBox.transform.Find("accountListBox/accountListGridBox/accountList").GetComponent<UIGrid>();
		phoneRegBt = accountList.transform.Find ("account1").GetComponent<UIButton>();
		accountRegBt = accountList.transform.Find ("account2").GetComponent<UIButton>();
		gamecenterRegBt = accountList.transform.Find ("account3").GetComponent<UIButton>();
		facebookRegBt = accountList.transform.Find ("account4").GetComponent<UIButton>();
		twitterRegBt = accountList.transform.Find ("account5").GetComponent<UIButton>();
		googleRegBt = accountList.transform.Find ("account6").GetComponent<UIButton>();

		getConfirmNumBt = phoneBox.transform.Find ("getConfirmNumBt").GetComponent<UIButton> ();

		languageBox = transform.Find ("languageBox").gameObject;
		pushBox = transform.Find ("pushBox").gameObject;
		noteBox = transform.Find ("noteBox").gameObject;
		giftCodeBox = transform.Find ("giftCodeBox").gameObject;
		inputGiftCode = giftCodeBox.transform.Find ("inputGiftCode").GetComponent<UIInput> ();

		settingBox = transform.Find ("settingBox").gameObject;
		soundBt = settingBox.transform.Find ("soundBt").GetComponent <UIButton>();
		musicBt = settingBox.transform.Find ("musicBt").GetComponent <UIButton>();
		backLoginBt = settingBox.transform.Find ("backLoginBt").GetComponent <UIButton>();
		exitGameBt = settingBox.transform.Find ("exitGameBt").GetComponent <UIButton>();
	}

	/// <summary>
	/// Handlers are wired only after Awake has filled the fields. The method ends by hiding all
	/// sub-panels, sending message 15400 (its reply reaches getMedalInfo through requestData) and
	/// painting the header.
	/// </summary>
	public override void Start ()
	{
		base.Start ();

		UIEventListener.Get(transform.Find("closePanel/closeBt").gameObject).onClick = clickCloseWin;
		//玩家信息框
		UIEventListener.Get(userInfoBox.transform.Find("changeNameBt").gameObject).onClick = showChangeRoleBox;
		UIEventListener.Get(userInfoBox.transform.Find("userImg").gameObject).onClick = openChangeHeadWin;
		//月卡按钮
		UIEventListener.Get(medalBox.gameObject).onClick = openMedalWin;
		//账户设置
		UIEventListener.Get(accountSetBt.gameObject).onClick = showAccountBox;
		//账户绑定界面
		UIEventListener.Get(bindingBox.transform.Find("closeBt").gameObject).onClick = hideAccountBox;
		// The phone and id panels close through IncClass.closeMiniWin. The binding list's own
		// close button uses hideAccountBox instead, which hides the whole accountBox.
		UIEventListener.Get(phoneBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(registeredBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

		UIEventListener.Get(registeredBox.transform.Find("registeredBt").gameObject).onClick = sendBindAccount;
		UIEventListener.Get(phoneBox.transform.Find("registeredBt").gameObject).onClick = sendBindPhone;
		UIEventListener.Get(getConfirmNumBt.gameObject).onClick = sendGetPhoneCode;

		UIEventListener.Get(phoneRegBt.gameObject).onClick = showPhoneBox;
		UIEventListener.Get(accountRegBt.gameObject).onClick = showRegisteredBox;
		// Channels 3 to 6 get no handler, so tapping them does nothing.
		UIEventListener.Get(gamecenterRegBt.gameObject).onClick = null;
		UIEventListener.Get(facebookRegBt.gameObject).onClick = null;
		UIEventListener.Get(twitterRegBt.gameObject).onClick = null;
		UIEventListener.Get(googleRegBt.gameObject).onClick = null;
		//语言选择
		UIEventListener.Get(languageBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;

		UIEventListener.Get(operation2.gameObject).onClick = showLanguageBox;
		//推送设置
		UIEventListener.Get(pushBox.transform.Find("closeBt").gameObject).onClick = closePushBox;
		UIEventListener.Get(operation3.gameObject).onClick = showPushBox;
		// i runs 1 to 12, covering push1 to push12, and all twelve buttons share choosePushSet.
		// showPushBox and closePushBox map the same numbers to settings.
		for (int i=1; i<13; i++)
		{
			UIButton pushBt = pushBox.transform.Find("pushListBox/pushListGridBox/pushList/push"+i+"/chooseBt").GetComponent<UIButton>();
			UIEventListener.Get(pushBt.gameObject).onClick = choosePushSet;
		}
		//消息排行榜
		UIEventListener.Get(operation4.gameObject).onClick = openUserRankWin;
		//游戏公告
		UIEventListener.Get(operation5.gameObject).onClick = showNoteBox;
		UIEventListener.Get(noteBox.transform.Find("confirmBt").gameObject).onClick = IncClass.closeMiniWin;
		//礼品码
		UIEventListener.Get(giftCodeBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(operation6.gameObject).onClick = showGiftCodeBox;
		UIEventListener.Get(giftCodeBox.transform.Find("pickBt").gameObject).onClick = sendGiftCode;
		//游戏设置界面
		UIEventListener.Get(settingBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get(operation7.gameObject).onClick = showSettingBox;
		UIEventListener.Get(musicBt.gameObject).onClick = changeMusic;
		UIEventListener.Get(soundBt.gameObject).onClick = changeSound;
		UIEventListener.Get(backLoginBt.gameObject).onClick = backLogin;
		UIEventListener.Get (exitGameBt.gameObject).onClick = IncClass.exitGame;

		//屏蔽退出游戏
		exitGameBt.gameObject.SetActive (Application.platform != RuntimePlatform.IPhonePlayer);

		//游客登陆显示注册按钮
		string visitorAccount = PlayerPrefs.GetString ("VisitorAccount_"+Common.PlatCode);
		// Binding is offered only when PlatCode is below 2000, the player is not yet bound and a
		// visitor account is stored for this PlatCode. For example, PlatCode 2001 always hides the
		// button, and so does an empty stored visitor account.
		accountSetBt.gameObject.SetActive (Common.PlatCode < 2000 && !Common.isAcccount && !string.IsNullOrEmpty(visitorAccount));

		// Re-lays out the grid so that a hidden accountSetBt leaves no gap.
		operationList.repositionNow = true;
		// Starts with every sub-panel closed, whatever state the prefab was saved in.
		hideAllBox ();

		//请求月卡数据
		Net.send (15400);

		refreshData ();
	}

	/// <summary>
	/// Re-reads every header value from Common.userVo on each call, so it can simply be called
	/// again after the user data changes.
	/// </summary>
	public void refreshData()
	{
		UILabel userName = userInfoBox.transform.Find ("userName").GetComponent<UILabel>();
		UISprite userImg = userInfoBox.transform.Find ("userImg").GetComponent<UISprite>();
		UILabel userLv = userInfoBox.transform.Find ("userLv").GetComponent<UILabel>();
		UILabel _exp= userInfoBox.transform.Find ("userExp").GetComponent<UILabel>();
		UILabel userLeague = userInfoBox.transform.Find ("userLeague").GetComponent<UILabel>();
		UISprite _leagueImg = userLeague.transform.Find ("leagueIcon").GetComponent<UISprite>();
		UISprite expPro = userInfoBox.transform.Find ("userExpPro").GetComponent<UISprite>();
		UILabel userBattlePoint = userInfoBox.transform.Find ("userBattlePoint").GetComponent<UILabel>();

		userName.text = Common.userName;
		userImg.spriteName = Common.userVo.user_pic;
		userLv.text = "Lv."+Common.userVo.user_lv;
		_exp.text = Common.userVo.exp + "/" + Common.userVo.exp_max;
		userLeague.text = Common.userVo.league_name;
		// The sprite name is "league" followed by the icon number; for example, icon 3 gives
		// "league3".
		_leagueImg.spriteName = "league" + Common.userVo.league_icon;
		// The fill is the float ratio exp/exp_max; for example, 30/120 gives 0.25. An exp_max of 0
		// makes this division yield infinity or NaN.
		expPro.fillAmount = Common.userVo.exp / (float)Common.userVo.exp_max;
		userBattlePoint.text = Common.userVo.fire_power.ToString();
	}

	//绑定渠道账户
	private void sendBindAccount(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		UIInput id = registeredBox.transform.Find ("inputid").GetComponent<UIInput> ();
		UIInput pw = registeredBox.transform.Find ("inputpw").GetComponent<UIInput> ();

		// Inserts the id and password into text 1615 and turns literal \n sequences into line
		// breaks. On confirm, doSendBindAccount receives the id and password joined with '|'.
		IncClass.confirmWin (string.Format(IncClass.Inter (1615), id.value, pw.value).Replace ("\\n", "\n"), 
		                     doSendBindAccount, id.value+"|"+pw.value);
	}
	
	/// <summary>
	/// Does nothing unless a visitor account is stored for this PlatCode. Splits the payload back
	/// into id and password. If either has fewer than 6 characters, it shows tip 1611 and sends
	/// nothing; for example, "abc|secret1" stops at the id check.
	/// </summary>
	void doSendBindAccount(object obj)
	{
		string _id = (string)obj;
		string _visitorAccount = PlayerPrefs.GetString ("VisitorAccount_"+Common.PlatCode);
		
		if (!string.IsNullOrEmpty (_visitorAccount)) {
			try{
				string[] _ids = _id.Split('|');
				
				if (_ids[0].Length < 6) {
					IncClass.tipTextWin (1611);
					return;
				}
				
				if (_ids[1].Length < 6) {
					IncClass.tipTextWin (1611);
					return;
				}
				
				send_update_account sendData=new send_update_account();
				
				sendData.plat = Common.CPSCode;
				sendData.new_acc_id = _ids[0];
				sendData.new_pwd = _ids[1];
				
				// Message 14602 carries CPSCode and the new credentials. The register button stays
				// disabled until bindAccountBack re-enables it on a failed reply.
				Net.send (14602, sendData);
				registeredBox.transform.Find ("registeredBt").GetComponent<UIButton>().isEnabled = false;
				
			}catch{
				
				// Any exception while building or sending clears the stored visitor account, which
				// also hides the binding button the next time Start runs.
				PlayerPrefs.SetString("VisitorAccount_"+Common.PlatCode, string.Empty);
			}
		}
	}

	//绑定手机账户
	private void sendBindPhone(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		UIInput phoneNum = phoneBox.transform.Find ("inputid").GetComponent<UIInput> ();
		UIInput confirmNum = phoneBox.transform.Find ("inputConfirmNum").GetComponent<UIInput> ();

		string _visitorAccount = PlayerPrefs.GetString ("VisitorAccount_"+Common.PlatCode);
		
		if (!string.IsNullOrEmpty (_visitorAccount)) {

			try{
				// Requires an 11-character phone value and a 6-character code that parses as an
				// int. For example, "12a456" passes the length check but fails TryParse and shows
				// tip 4305.
				if (phoneNum.value.Length != 11) {
					IncClass.tipTextWin (4309);
					return;
				}

				if (confirmNum.value.Length != 6) {
					IncClass.tipTextWin (4305);
					return;
				}

				send_update_account sendData=new send_update_account();
				
				sendData.plat = Common.CPSCode;
				sendData.tel = phoneNum.value;
				int _code;
				if (!int.TryParse(confirmNum.value, out _code)) {
					IncClass.tipTextWin (4305);
					return;
				}
				sendData.code = _code;
				
				// Uses the same message 14602 as id/password binding; bindAccountBack tells the
				// two apart by whether the reply carries tel.
				Net.send (14602, sendData);
				phoneBox.transform.Find ("registeredBt").GetComponent<UIButton>().isEnabled = false;
				
			}catch{
				PlayerPrefs.SetString("VisitorAccount_"+Common.PlatCode, string.Empty);
			}
		}
	}
	//发送手机验证码
	private void sendGetPhoneCode(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		// The label and disabled state are set on every click. The timer and the code request
		// start only when no countdown is running.
		UILabel _label = getConfirmNumBt.transform.Find ("lab").GetComponent<UILabel> ();
		_label.text = string.Format (IncClass.Inter(1626), _getCodeTimeNum);
		getConfirmNumBt.isEnabled = false;
		
		if (!IsInvoking ("getCodeTimer")) {
			
			// A delay of 0 calls getCodeTimer at once and then once every second.
			InvokeRepeating ("getCodeTimer", 0, 1);
			
			//获取验证码
			UIInput _phone = phoneBox.transform.Find ("inputid").GetComponent<UIInput>();
			
			// The countdown is already running at this point, so an invalid number shows tip 4309
			// and the button still stays locked until the countdown ends.
			if (_phone.value.Length != 11) {
				
				IncClass.tipTextWin(4309);
				
				return;
				
			}
			
			StartCoroutine (sendPhoneCode (_phone.value));
		}

	}

	/// <summary>
	/// Shows the current count and then decrements it. Starting from 60, the label reads 60, 59 …
	/// 1. The next call finds 0, stops the repeat, re-enables the button, restores 60 and shows
	/// text 1627.
	/// </summary>
	private void getCodeTimer()
	{
		UILabel _label = getConfirmNumBt.transform.Find ("lab").GetComponent<UILabel> ();
		
		if (_getCodeTimeNum > 0) {
			
			_label.text = string.Format (IncClass.Inter(1626), _getCodeTimeNum --);
			
		} else {
			CancelInvoke ("getCodeTimer");
			
			getConfirmNumBt.isEnabled = true;
			_getCodeTimeNum = 60;
			_label.text = IncClass.Inter(1627);
		}
	}

	private IEnumerator sendPhoneCode(string __phone)
	{
		// Puts the phone number into the Common.GetPhoneCode format. Constructing the WWW starts
		// the request; the coroutine ends at once and never reads the response.
		string form = string.Format(Common.GetPhoneCode, __phone);
		WWW getData = new WWW (form);
		yield break;
	}
	
	//展示账户界面
	private void showAccountBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		// Opens accountBox with only the channel list visible; the phone and id panels inside
		// start hidden every time.
		accountBox.gameObject.SetActive(true);
		registeredBox.gameObject.SetActive (false);
		phoneBox.gameObject.SetActive (false);
	}

	private void hideAccountBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		accountBox.gameObject.SetActive(false);
	}

	private void showPhoneBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		phoneBox.gameObject.SetActive (true);
		UILabel _label = getConfirmNumBt.transform.Find ("lab").GetComponent<UILabel> ();
		// Resets the count and label only while no countdown is running, so reopening the panel
		// mid-countdown keeps the remaining seconds.
		if (!IsInvoking ("getCodeTimer")) {
			_getCodeTimeNum = 60;
			_label.text = IncClass.Inter(1627);
		}
	}

	private void showRegisteredBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		registeredBox.gameObject.SetActive (true);
	}
	//展示语言界面
	private void showLanguageBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		languageBox.gameObject.SetActive (true);
	}

	//打开推送设置界面
	private void showPushBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		pushBox.gameObject.SetActive (true);
		// Shows the current settings. push1 to push9 map to boolean fields of set_info, and push10
		// to push12 map to active_set_list entries with active_type_id 3, 4 and 7. Sprite
		// ChooseTypeBt1_1 means on and ChooseTypeBt1_0 means off. The sprite is the only state
		// that closePushBox reads back.
		for (int i=1; i<13; i++)
		{
			UIButton pushBt = pushBox.transform.Find ("pushListBox/pushListGridBox/pushList/push"+i+"/chooseBt").GetComponent<UIButton>();

			switch (i)
			{
			case 1:
				pushBt.normalSprite = Common.userVo.set_info.push_city ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 2:
				pushBt.normalSprite = Common.userVo.set_info.push_team ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 3:
				pushBt.normalSprite = Common.userVo.set_info.push_building_completed ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 4:
				pushBt.normalSprite = Common.userVo.set_info.push_guild_atk ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 5:
				pushBt.normalSprite = Common.userVo.set_info.push_guild_def ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 6:
				pushBt.normalSprite = Common.userVo.set_info.push_card ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 7:
				pushBt.normalSprite = Common.userVo.set_info.push_hero ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 8:
				pushBt.normalSprite = Common.userVo.set_info.push_ship_atk ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 9:
				pushBt.normalSprite = Common.userVo.set_info.push_def_ship ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 10:
				bool _isHasSet = false;
				// When no entry exists for this type, the button shows off.
				proto_set_active_info _setInfo = Common.userVo.set_info.active_set_list.Find(
					delegate (proto_set_active_info n) {return n.active_type_id == 3;});
				if (_setInfo != null) {
					_isHasSet = _setInfo.is_push;
				}

				pushBt.normalSprite = _isHasSet ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 11:
				bool _isHasSet1 = false;
				proto_set_active_info _setInfo1 = Common.userVo.set_info.active_set_list.Find(
					delegate (proto_set_active_info n) {return n.active_type_id == 4;});
				if (_setInfo1 != null) {
					_isHasSet1 = _setInfo1.is_push;
				}
				
				pushBt.normalSprite = _isHasSet1 ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			case 12:
				bool _isHasSet2 = false;
				proto_set_active_info _setInfo2 = Common.userVo.set_info.active_set_list.Find(
					delegate (proto_set_active_info n) {return n.active_type_id == 7;});
				if (_setInfo2 != null) {
					_isHasSet2 = _setInfo2.is_push;
				}
				
				pushBt.normalSprite = _isHasSet2 ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
				break;
			}
		}
	}

	private void choosePushSet(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		UIButton chooseBt = go.GetComponent<UIButton> ();
		int _chooseIndex = int.Parse(chooseBt.transform.parent.name.Replace("push", string.Empty));
		
		// Only flips the sprite; nothing is stored or sent until closePushBox.
		chooseBt.normalSprite = chooseBt.normalSprite == "ChooseTypeBt1_0" ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
	}

	//关闭推送设置界面
	private void closePushBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		send_user_set _sendData = new send_user_set ();
		_sendData.set_info = Common.userVo.set_info;

		// Overwrites set_info field by field from the sprites, in the same 1-to-12 order that
		// showPushBox uses to read them.
		for (int i=1; i<13; i++)
		{
			UIButton pushBt = pushBox.transform.Find ("pushListBox/pushListGridBox/pushList/push"+i+"/chooseBt").GetComponent<UIButton>();
			
			switch (i)
			{
			case 1:
				_sendData.set_info.push_city = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 2:
				_sendData.set_info.push_team = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 3:
				_sendData.set_info.push_building_completed = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 4:
				_sendData.set_info.push_guild_atk = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 5:
				_sendData.set_info.push_guild_def = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 6:
				_sendData.set_info.push_card = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 7:
				_sendData.set_info.push_hero = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 8:
				_sendData.set_info.push_ship_atk = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 9:
				_sendData.set_info.push_def_ship = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 10:
				proto_set_active_info _hasSetInfo = _sendData.set_info.active_set_list.Find(
					delegate (proto_set_active_info n) {return n.active_type_id == 3;});
				
				// Creating the entry when it is missing means the sent list always holds entries
				// for types 3, 4 and 7 after this loop.
				if (_hasSetInfo == null) {
					_hasSetInfo = new proto_set_active_info();
					_hasSetInfo.active_type_id = 3;
					_sendData.set_info.active_set_list.Add(_hasSetInfo);
				}
				
				_hasSetInfo.is_push = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 11:
				proto_set_active_info _hasSetInfo1 = _sendData.set_info.active_set_list.Find(
					delegate (proto_set_active_info n) {return n.active_type_id == 4;});
				
				if (_hasSetInfo1 == null) {
					_hasSetInfo1 = new proto_set_active_info();
					_hasSetInfo1.active_type_id = 4;
					_sendData.set_info.active_set_list.Add(_hasSetInfo1);
				}
				
				_hasSetInfo1.is_push = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			case 12:
				proto_set_active_info _hasSetInfo2 = _sendData.set_info.active_set_list.Find(
					delegate (proto_set_active_info n) {return n.active_type_id == 7;});
				
				if (_hasSetInfo2 == null) {
					_hasSetInfo2 = new proto_set_active_info();
					_hasSetInfo2.active_type_id = 7;
					_sendData.set_info.active_set_list.Add(_hasSetInfo2);
				}
				
				_hasSetInfo2.is_push = pushBt.normalSprite == "ChooseTypeBt1_1";
				break;
			}
		}

		// Push settings are sent only from this close handler. The reply falls to requestData's
		// default branch, IncClass.getResult.
		Net.send (20028, _sendData);
		
		pushBox.gameObject.SetActive (false);
	}

	//展示公告界面
	private void showNoteBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		noteBox.gameObject.SetActive (true);

		StartCoroutine (loadingNote ());
	}
	
	/// <summary>
	/// Requests Common.NoteUrl, filled with AppKeyId and ChanelId, and waits for it. Parsing
	/// happens before the error check; a request error is only logged. Otherwise each literal
	/// backslash-n in "info" becomes a newline, so "a\nb" shows as two lines. Any exception, such
	/// as a parse failure, is swallowed and leaves the label unchanged.
	/// </summary>
	private IEnumerator loadingNote()
	{
		string __form = string.Format(Common.NoteUrl, Common.AppKeyId, Common.ChanelId);
		WWW getData = new WWW (__form);
		yield return getData;
		try {

			UILabel _labelInfo = noteBox.transform.Find ("noteCutBox/noteInfo").GetComponent<UILabel>();
			
			JsonData jd = JsonMapper.ToObject (getData.text);
			
			if (getData.error != null && getData.error != string.Empty) {
				
				Debug.Log (getData.error);
			} else if(jd["info"] != null) {

				noteBox.gameObject.SetActive (true);

				MatchEvaluator fr = (Match m)=>{
					return "\n";
				};
				
				string _cutStr = Regex.Replace(jd["info"].ToString(), @"\\n", fr);
				_labelInfo.text = _cutStr;
			}
			
		} catch {
			
		}
	}

	//打开修改形象界面
	private void openChangeHeadWin(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		Main.Instance.OpenWindow ("ChangeUserHeadWin");
	}

	//打开月卡界面
	private void openMedalWin(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		Main.Instance.OpenWindow ("MedalWin");
		// Closes this window once MedalWin is open.
		closeWin ();
	}

	//激活礼品码
	private void sendGiftCode(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		// Empty input sends nothing. The panel closes either way, and the reply to 12624 goes
		// through requestData's default branch.
		if (!string.IsNullOrEmpty (inputGiftCode.value)) {

			send_use_code send_data = new send_use_code ();
			send_data.code = inputGiftCode.value;

			Net.send (12624, send_data);

		}

		giftCodeBox.gameObject.SetActive(false);
	}

	//打開消息排行榜
	private void openUserRankWin(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		Main.Instance.OpenWindow ("UserRankWin");
	}

	//展示礼品码领取界面
	private void showGiftCodeBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		giftCodeBox.gameObject.SetActive(true);
	}

	//展示游戏设置界面
	private void showSettingBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		settingBox.gameObject.SetActive (true);

		// Values default to 1 (on) when never saved; 0 means off.
		soundBt.normalSprite = PlayerPrefs.GetInt ("SoundSwitch", 1) == 0 ? "ChooseTypeBt1_0" : "ChooseTypeBt1_1";
		musicBt.normalSprite = PlayerPrefs.GetInt ("MusicSwitch", 1) == 0 ? "ChooseTypeBt1_0" : "ChooseTypeBt1_1";
	}

	private void bindAccount(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		GameCenterManager.GetInstance ().bind ();
	}

	private void backLogin(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		IncClass.confirmWin (IncClass.Inter (568), doBackLogin, null);
	}
	
	void doBackLogin(object obj)
	{
		// PlatCode 2000 and above logs out through SDKInit; lower codes return to the login window
		// through IncClass.returnLoginWin.
		if (Common.PlatCode >= 2000) {
			SDKInit.loginOut ();
		} else {
			IncClass.returnLoginWin (false);
		}
	}

	private void changeMusic(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		// The sprite holds the current state. Each toggle stores MusicSwitch and starts or stops
		// the music at once.
		if (musicBt.normalSprite == "ChooseTypeBt1_0") {

			musicBt.normalSprite = "ChooseTypeBt1_1";
			PlayerPrefs.SetInt ("MusicSwitch", 1);
			SoundAction.RePlayMusic ();
		} else {

			musicBt.normalSprite = "ChooseTypeBt1_0";
			PlayerPrefs.SetInt ("MusicSwitch", 0);
			SoundAction.StopMusic ();
		}
	}

	private void changeSound(GameObject go)
	{
		
		if (soundBt.normalSprite == "ChooseTypeBt1_0") {
			
			soundBt.normalSprite = "ChooseTypeBt1_1";
			PlayerPrefs.SetInt("SoundSwitch", 1);

		} else {
			
			soundBt.normalSprite = "ChooseTypeBt1_0";
			PlayerPrefs.SetInt("SoundSwitch", 0);
		}
		
		// Unlike the other handlers, the click sound plays after the new SoundSwitch value is
		// stored.
		SoundAction.PlayUISound ("buttonAll");
	}
	
	private void showChangeRoleBox(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		Main.Instance.OpenWindow ("ChangeUserNameWin");
	}
	
	/// <summary>
	/// Decodes the payload by message id with Net.recv, then dispatches: 14602 goes to
	/// bindAccountBack, 15400 to getMedalInfo, and anything else to IncClass.getResult. Handler
	/// exceptions are logged and reported through BuglyAgent with this object's name, and are not
	/// rethrown.
	/// </summary>
	public void requestData(ServerData e)
	{
		ushort _msgid = e.HeadData;
		object obj = Net.recv (_msgid, e._data);
		try {
			switch (_msgid) {
			case 14602:
				bindAccountBack (obj);
				break;
			case 15400:
				getMedalInfo (obj);
				break;
			default:
				IncClass.getResult(obj);
				break;
			}
		} catch(System.Exception ex){
			Debug.Log(ex.Message);
			BuglyAgent.ReportException (ex,name);
		}
	}

	//绑定账户
	private void bindAccountBack(object obj)
	{
		recv_update_account _recvData = (recv_update_account)obj;
		
		// On success, marks the player as bound, hides the account panel and its button, and
		// re-lays out the menu. On failure, both register buttons are re-enabled, because either
		// flow may have disabled them.
		if (IncClass.getBackResult (_recvData.result)) {
			Common.isAcccount = true;

			accountBox.gameObject.SetActive(false);
			accountSetBt.gameObject.SetActive(false);

			operationList.repositionNow = true;

			if (!string.IsNullOrEmpty(_recvData.tel))
			{
				PlayerPrefs.SetString ("PrePhoneNum", _recvData.tel);	//自动登陆
				// Copies the stored visitor account under a key made from PlatCode and the phone
				// number. This must run before the visitor key is cleared below.
				PlayerPrefs.SetString ("PhoneRegAccount_"+Common.PlatCode + "_" + _recvData.tel,
				                       PlayerPrefs.GetString("VisitorAccount_"+Common.PlatCode));
				                       
				IncClass.tipWin(string.Format(IncClass.Inter(1628), _recvData.tel) .Replace("\\n", "\n"));
			}else{
				// The id/password reply stores the new credentials for automatic login.
				PlayerPrefs.SetString ("PreAccount", _recvData.new_acc_id);	//自动登陆
				PlayerPrefs.SetString ("PrePassword", _recvData.new_pwd);
				PlayerPrefs.SetString ("MyRegAccount", _recvData.new_acc_id + "|" + _recvData.new_pwd);
				
				IncClass.tipWin (string.Format(
					IncClass.Inter (1616), 
					_recvData.new_acc_id,
					_recvData.new_pwd) .Replace ("\\n", "\n"));
			}
			
			// Clearing the visitor account also keeps binding hidden on later Starts.
			PlayerPrefs.SetString("VisitorAccount_"+Common.PlatCode, string.Empty);
		} else {
			registeredBox.transform.Find ("registeredBt").GetComponent<UIButton>().isEnabled = true;
			phoneBox.transform.Find ("registeredBt").GetComponent<UIButton>().isEnabled = true;
		}
	}

	private void getMedalInfo(object obj)
	{
		recv_get_month_list _recvData = (recv_get_month_list)obj;

		// For each pay_list entry, picks the slot by pay_game_id. A positive loss_day_num shows
		// text 767 with the day count and the sprite "<name>_1"; otherwise it shows text 768 and
		// "<name>_2". For example, medalImg2 with 5 days gets "medalImg2_1". The red point shows
		// only for an active card whose reward is not yet received.
		for (int i = 0; i < _recvData.pay_list.Count; i++)
		{
			proto_pay_info _payInfo = _recvData.pay_list[i];
			Goods _giftGoods = IncClass.getGoodsVo(_payInfo.goods_info.goods_sort_id, (int)_payInfo.goods_info.goods_id);
			string _guideText = _giftGoods._name;

			int _lostDay = _payInfo.loss_day_num;
			int _payId = _payInfo.pay_game_id;

			UILabel medalDays = null;
			UISprite medalImg = null;
			if (_payId == 37)
			{
				medalDays = medalDays1;
				medalImg = medalImg1;
			} else if (_payId == 38)
			{
				medalDays = medalDays2;
				medalImg = medalImg2;
			} else if (_payId == 39)
			{
				medalDays = medalDays3;
				medalImg = medalImg3;
			} else if (_payId == 45)
			{
				medalDays = medalDays4;
				medalImg = medalImg4;
			}

			if (_lostDay > 0)
			{
				medalDays.text = string.Format(IncClass.Inter(767), _lostDay);
				medalImg.spriteName = medalImg.name + "_1";
			} else {
				medalDays.text = IncClass.Inter(768);
				medalImg.spriteName = medalImg.name + "_2";
			}

			medalImg.transform.Find("redPoint").gameObject.SetActive(_lostDay > 0 && !_payInfo.is_receive);
		}
	}

	private void getInfo(object obj)
	{
		recv_get_city_pic_list _recvData = (recv_get_city_pic_list)obj;
		
	}

	private void hideAllBox()
	{
		// phoneBox and registeredBox are not touched here; showAccountBox hides them each time
		// accountBox opens.
		accountBox.gameObject.SetActive (false);
		languageBox.gameObject.SetActive (false);
		pushBox.gameObject.SetActive (false);
		noteBox.gameObject.SetActive (false);
		giftCodeBox.gameObject.SetActive (false);
		settingBox.gameObject.SetActive (false);
	}

	public override void OnDestroy ()
	{
		// Clears the static Instance and Common.NowWin so that nothing keeps using the destroyed
		// window.
		Instance = null;
		Common.NowWin = null;
	}
}

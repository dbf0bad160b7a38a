/*
 * Connects the Quick SDK to the game. Outbound methods build OrderInfo and GameRoleInfo from
 * Common and call QuickSDK, and the overridden listener callbacks pass results back to LoginWin,
 * Main and IncClass. Awake publishes the component as Instance for SDKInit's static methods, and
 * Start registers it as the SDK listener, so callbacks arrive only after Start. Role data comes
 * from Common.userVo, which must be loaded before any role or pay call.
 */
using UnityEngine;
using quicksdk;

public class SDK_Quick : QuickSDKListener
{
	/// <summary>
	/// Holds the last-awakened component; it is null until a scene object with this component runs
	/// Awake.
	/// </summary>
	public static SDK_Quick Instance;
	
	private void showLog(string title, string message)
	{
		Debug.Log(("title: " + title) + (", message: " + message));
	}

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		QuickSDK.getInstance().setListener(this);
	}

	private void Update()
	{
		// On Android the back button is reported as Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			onExit();
		}
	}

	public void onLogin()
	{
		QuickSDK.getInstance().login();
	}

	public void onLogout()
	{
		QuickSDK.getInstance().logout();
	}

	public void onPay()
	{		
		OrderInfo orderInfo = new OrderInfo();
		GameRoleInfo roleInfo = new GameRoleInfo();
		
		
		string productId = Common.productId;
		// The name falls back to the product id when payGameId matches no entry in productIdList.
		string productName = Common.productId;
		ProductVo product = Common.productIdList.Find(delegate (ProductVo n) { return n.payGameId == Common.payGameId; });
		if (product != null)
		{
			productId = product.productId;
			productName = product.productName;
		}

		orderInfo.goodsID = Common.payGameId.ToString();
		orderInfo.goodsName = productName;
		// Holds the server, order, user and app key ids joined by commas. For example, server 3,
		// order 1001 and user 42 give "3,1001,42," followed by AppKeyId.
		orderInfo.extrasParams = Common.serverId + "," + Common.orderId + "," + Common.userId + "," + Common.AppKeyId;
		orderInfo.count = 1;
		// Count is fixed at 1, so amount is the whole order price taken from Common.readyBuyRMB.
		orderInfo.amount = Common.readyBuyRMB;
		orderInfo.callbackUrl = "http://pay.example/sw_mg_rpg/index.php/Home/sdk/quicksdk/pay.html";
		orderInfo.cpOrderID = Common.orderId.ToString();
		
		roleInfo.gameRoleBalance = Common.userVo.money.ToString();
		roleInfo.gameRoleID = Common.userId.ToString();
		roleInfo.gameRoleLevel = Common.userVo.user_lv.ToString();
		roleInfo.gameRoleName = Common.userName;
		roleInfo.partyName = "无";
		roleInfo.serverID = Common.serverId.ToString();
		roleInfo.serverName = Common.serverName;
		roleInfo.vipLevel = Common.userVo.vip_lv.ToString();
		roleInfo.roleCreateTime = Common.userVo.reg_time.ToString();
		
		// The result comes back through onPaySuccess, onPayCancel or onPayFailed.
		QuickSDK.getInstance().pay(orderInfo, roleInfo);
	}
	
	public void onCreatRole()
	{
		// onCreatRole and onEnterGame send the same fixed literals for gender, power, party and
		// profession; only the fields read from Common vary.
		GameRoleInfo roleInfo = new GameRoleInfo();

		roleInfo.gameRoleBalance = Common.userVo.money.ToString();
		roleInfo.gameRoleID = Common.userId.ToString();
		roleInfo.gameRoleLevel = Common.userVo.user_lv.ToString();
		roleInfo.gameRoleName = Common.userName;
		roleInfo.serverID = Common.serverId.ToString();
		roleInfo.serverName = Common.serverName;
		roleInfo.vipLevel = Common.userVo.vip_lv.ToString();
		roleInfo.roleCreateTime = Common.userVo.reg_time.ToString();
		roleInfo.gameRoleGender = "男";
		roleInfo.gameRolePower = "38";
		roleInfo.partyId = "1100";
		roleInfo.partyName = "无";
		roleInfo.professionId = "11";
		roleInfo.profession = "法师";
		roleInfo.partyRoleId = "1";
		roleInfo.partyRoleName = "帮主";
		roleInfo.friendlist = "无";

		QuickSDK.getInstance().createRole(roleInfo);
	}
	
	public void onEnterGame()
	{
		GameRoleInfo roleInfo = new GameRoleInfo();
		roleInfo.gameRoleBalance = Common.userVo.money.ToString();
		roleInfo.gameRoleID = Common.userId.ToString();
		roleInfo.gameRoleLevel = Common.userVo.user_lv.ToString();
		roleInfo.gameRoleName = Common.userName;
		roleInfo.serverID = Common.serverId.ToString();
		roleInfo.serverName = Common.serverName;
		roleInfo.vipLevel = Common.userVo.vip_lv.ToString();
		roleInfo.roleCreateTime = Common.userVo.reg_time.ToString();
		roleInfo.gameRoleGender = "男";
		roleInfo.gameRolePower = "38";
		roleInfo.partyId = "1100";
		roleInfo.partyName = "无";
		roleInfo.professionId = "11";
		roleInfo.profession = "法师";
		roleInfo.partyRoleId = "1";
		roleInfo.partyRoleName = "帮主";
		roleInfo.friendlist = "无";

		QuickSDK.getInstance().enterGame(roleInfo);
	}
	
	public void onUpdateRoleInfo()
	{
		GameRoleInfo roleInfo = new GameRoleInfo();
		roleInfo.gameRoleBalance = Common.userVo.money.ToString();
		roleInfo.gameRoleID = Common.userId.ToString();
		roleInfo.gameRoleLevel = Common.userVo.user_lv.ToString();
		roleInfo.gameRoleName = Common.userName;
		roleInfo.serverID = Common.serverId.ToString();
		roleInfo.serverName = Common.serverName;
		roleInfo.vipLevel = Common.userVo.vip_lv.ToString();
		roleInfo.roleCreateTime = Common.userVo.reg_time.ToString();
		roleInfo.gameRoleGender = "男";
		roleInfo.gameRolePower = "38";
		// Unlike the create and enter reports, the party id here comes from the user's league_id.
		roleInfo.partyId = Common.userVo.league_id.ToString();
		roleInfo.partyName = "无";
		roleInfo.professionId = "1";
		roleInfo.profession = "无";
		roleInfo.partyRoleId = "1";
		roleInfo.partyRoleName = "无";
		roleInfo.friendlist = "无";

		QuickSDK.getInstance().updateRole(roleInfo);
	}
	
	public void onExit()
	{		
		// If the channel shows its own exit dialog, exit() hands control to it and the app closes
		// later in onExitSuccess; otherwise the app quits at once.
		if (QuickSDK.getInstance().isChannelHasExitDialog())
		{
			QuickSDK.getInstance().exit();
		}
		else
		{
			Application.Quit();
		}
	}
	
	private void onExitConfirm(object obj)
	{
		QuickSDK.getInstance().exit();
	}

	public void onShowToolbar()
	{
		QuickSDK.getInstance().showToolBar(quicksdk.ToolbarPlace.QPToolBarPlace_Left_Top);
	}
	
	public void onHideToolbar()
	{
		QuickSDK.getInstance().hideToolBar();
	}
	
	public void onEnterUserCenter()
	{
		QuickSDK.getInstance().callFunction(quicksdk.FuncType.FN_TYPE_SHOW_USERCENTER);
	}
	
	public void onEnterBBS()
	{
		QuickSDK.getInstance().callFunction(quicksdk.FuncType.FN_TYPE_SHOW_GZH);
	}
	
	public void onEnterCustomer()
	{
		QuickSDK.getInstance().callFunction(quicksdk.FuncType.FN_TYPE_SHOW_SERVICE);
	}
	
	public void onUserId()
	{
		string userId = QuickSDK.getInstance().userId();
		showLog("userId", userId);
	}
	
	public void onChannelType()
	{
		int channelType = QuickSDK.getInstance().channelType();
		// SDKInit.Start calls this for platform 8000, and the channel type is stored in
		// Common.CPSCode.
		Common.CPSCode = channelType;
		showLog("channelType", string.Empty + channelType);
	}
	
	public void onFuctionSupport(int type)
	{
		// The int is cast straight to FuncType without a range check.
		bool isSupport = QuickSDK.getInstance().isFunctionSupported(((FuncType)type));
		showLog("fuctionSupport", (!isSupport) ? "no" : "yes");
	}
	
	public void onGetConfigValue(string key)
	{
		string value = QuickSDK.getInstance().getConfigValue(key);
		showLog("onGetConfigValue", (key + ": ") + value);
	}
	
	public void onPauseGame()
	{
		// A timeScale of 0 freezes time-scaled updates; onResumeGame sets it to 1 rather than to
		// any earlier value.
		Time.timeScale = 0f;
		QuickSDK.getInstance().callFunction(quicksdk.FuncType.FN_TYPE_SUSPENSION_FUNCTION);
	}
	
	public void onResumeGame()
	{
		Time.timeScale = 1f;
	}
	
	
	
	public override void onInitSuccess()
	{
		showLog("onInitSuccess", string.Empty);
	}
	
	public override void onInitFailed(ErrorMsg errMsg)
	{
		showLog("onInitFailed", "msg: " + errMsg.errMsg);
	}
	
	public override void onLoginSuccess(UserInfo userInfo)
	{
		// The token is masked in the log.
		showLog("onLoginSuccess", (((("uid: " + userInfo.uid) + " ,username: " + userInfo.userName) + " ,userToken: ***") + ", msg: ") + userInfo.errMsg);
		// The login key for LoginWin is the uid, token and channel type joined by '|'. For
		// example, uid 77, token abc and channel 9 give "77|abc|9". If no LoginWin is open, the
		// result is dropped.
		string userId = userInfo.uid + "|" + userInfo.token + "|" + QuickSDK.getInstance().channelType();
		if(LoginWin.Instance)
		{
			LoginWin.Instance.SDKLogin(userId);
		}
	}
	
	public override void onSwitchAccountSuccess(UserInfo userInfo)
	{
		showLog("onLoginSuccess", (((("uid: " + userInfo.uid) + " ,username: " + userInfo.userName) + " ,userToken: ***") + ", msg: ") + userInfo.errMsg);
		// An account switch returns to the login window with false, while logout passes true.
		IncClass.returnLoginWin(false);
	}
	
	public override void onLoginFailed(ErrorMsg errMsg)
	{
		showLog("onLoginFailed", "msg: " + errMsg.errMsg);
		if(LoginWin.Instance)
		{
			// An empty string is how a failed login is reported to LoginWin.
			LoginWin.Instance.SDKLogin(string.Empty);
		}
	}
	
	public override void onLogoutSuccess()
	{
		showLog("onLogoutSuccess", string.Empty);
		IncClass.returnLoginWin(true);
	}
	
	public override void onPaySuccess(PayResult payResult)
	{
		showLog("onPaySuccess", (((("orderId: " + payResult.orderId) + ", cpOrderId: " + payResult.cpOrderId) + " ,extraParam") + payResult.extraParam));
		if (Main.Instance)
		{
			// Only success closes the wait window; cancel and failure below only log.
			Main.Instance.closeWaitWin("paySuccess");
		}
	}
	
	public override void onPayCancel(PayResult payResult)
	{
		showLog("onPayCancel", (((("orderId: " + payResult.orderId) + ", cpOrderId: " + payResult.cpOrderId) + " ,extraParam") + payResult.extraParam));
	}
	
	public override void onPayFailed(PayResult payResult)
	{
		showLog("onPayFailed", (((("orderId: " + payResult.orderId) + ", cpOrderId: " + payResult.cpOrderId) + " ,extraParam") + payResult.extraParam));
	}
	
	public override void onExitSuccess()
	{
		showLog("onExitSuccess", string.Empty);
		// Finishes the exit-dialog path that onExit starts.
		QuickSDK.getInstance().exitGame();
	}
}

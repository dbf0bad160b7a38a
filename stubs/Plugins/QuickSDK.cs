// Stand-in for the QuickSDK channel SDK (a sign-in and payment service): it reports that it is not
// available, so a login or payment through it fails.
namespace quicksdk
{
    public enum FuncType { FN_TYPE_SHOW_USERCENTER, FN_TYPE_SHOW_GZH, FN_TYPE_SHOW_SERVICE, FN_TYPE_SUSPENSION_FUNCTION }
    public enum ToolbarPlace { QPToolBarPlace_Left_Top }

    public class ErrorMsg { public string errMsg; }
    public class UserInfo { public string uid, userName, token, errMsg; }
    public class PayResult { public string orderId, cpOrderId, extraParam; }

    public class OrderInfo
    {
        public string goodsID, goodsName, extrasParams, callbackUrl, cpOrderID;
        public int count;
        public double amount;
    }

    public class GameRoleInfo
    {
        public string gameRoleBalance, gameRoleID, gameRoleLevel, gameRoleName, partyName, serverID, serverName, vipLevel,
            roleCreateTime, gameRoleGender, gameRolePower, partyId, professionId, profession, partyRoleId, partyRoleName, friendlist;
    }

    public abstract class QuickSDKListener : UnityEngine.MonoBehaviour
    {
        public abstract void onInitSuccess();
        public abstract void onInitFailed(ErrorMsg errMsg);
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onSwitchAccountSuccess(UserInfo userInfo);
        public abstract void onLoginFailed(ErrorMsg errMsg);
        public abstract void onLogoutSuccess();
        public abstract void onPaySuccess(PayResult payResult);
        public abstract void onPayCancel(PayResult payResult);
        public abstract void onPayFailed(PayResult payResult);
        public abstract void onExitSuccess();
    }

    public class QuickSDK
    {
        const string NotAvailable = "QuickSDK is not available";
        static readonly QuickSDK instance = new QuickSDK();
        QuickSDKListener listener;

        public static QuickSDK getInstance() { return instance; }
        public void setListener(QuickSDKListener l) { listener = l; }
        public void login() { if (listener != null) listener.onLoginFailed(new ErrorMsg { errMsg = NotAvailable }); }
        public void logout() { }
        public void pay(OrderInfo order, GameRoleInfo role) { if (listener != null) listener.onPayFailed(new PayResult { cpOrderId = order.cpOrderID, extraParam = NotAvailable }); }
        public void createRole(GameRoleInfo role) { }
        public void enterGame(GameRoleInfo role) { }
        public void updateRole(GameRoleInfo role) { }
        public bool isChannelHasExitDialog() { return false; }
        public void exit() { }
        public void exitGame() { }
        public void showToolBar(ToolbarPlace place) { }
        public void hideToolBar() { }
        public void callFunction(FuncType type) { }
        /// <summary>
        /// No sign-in ever succeeds here, so userId is always null and channelType always 0, where
        /// the real SDK reports the signed-in user's id and the channel's number.
        /// </summary>
        public string userId() { return null; }
        public int channelType() { return 0; }
        public bool isFunctionSupported(FuncType type) { return false; }
        public string getConfigValue(string key) { return null; }
    }
}

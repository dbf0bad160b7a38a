/*
 * Calls Java methods on the current Unity Android activity. Each method fetches
 * UnityPlayer.currentActivity and invokes a method by name, and using blocks release both Java
 * references afterwards. The Java side must define initSdk, setGUId, doLogin, doLoginOut, readyPay
 * and sendLoginSuccess with matching argument lists.
 */
using UnityEngine;

public class SDK_YiJie : MonoBehaviour
{
	public static void doInitSdk()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("initSdk");
			}
		}
	}

	public static void setGUId(string __guid)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("setGUId", new object[]{__guid});
			}
		}
	}

	public static void doLogin()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("doLogin");
			}
		}
	}

	public static void doLoginOut()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("doLoginOut");
			}
		}
	}

	public static void readyPay()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// The product is matched by Common.productId, whereas the Quick path matches by
				// payGameId. With no match a tip is shown and no Java call is made.
				ProductVo poductVo = Common.productIdList.Find(delegate (ProductVo n) { return n.productId == Common.productId; });
				
				if (poductVo == null)
				{
					IncClass.tipTextWin("ProductId error");
					return;
				}
				
				// Nine arguments go in a fixed order; readyBuyRMB keeps its own type while the
				// others are strings.
				jo.Call("readyPay", new object[]{ 
					Common.orderId.ToString(), 
					Common.serverId.ToString(), 
					Common.serverName, 
					Common.userId.ToString(),
					Common.userName, 
					Common.readyBuyRMB, 
					poductVo.productName, 
					poductVo.productId, 
					poductVo.payGameId.ToString()
				});
			}
		}
	}

	public static void loginSuccess()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// The first argument is the event code that SDKInit sets before calling (1
				// created, 2 entered, 3 updated). The VIP level comes from Common.vipLv, not
				// userVo.
				jo.Call("sendLoginSuccess", new object[]{ 
					Common.loginState.ToString(),
					Common.serverId.ToString(), 
					Common.serverName.ToString(), 
					Common.userId.ToString(),
					Common.userName,
					Common.userVo.user_lv.ToString(),
					Common.userVo.money.ToString(),
					Common.vipLv.ToString(),
					Common.userVo.reg_time.ToString()
				});
			}
		}
	}
}

/*
 * Calls doLogin and readyPay on the current Android activity, in the same way as SDK_YiJie, for
 * platform 4000.
 */
using UnityEngine;

public class SDK_YingYongBao: MonoBehaviour
{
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
	
	public static void readyPay()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// Sends six order and user values with no product lookup, unlike the YiJie
				// readyPay.
				jo.Call("readyPay", new object[]{ 
					Common.orderId.ToString(), 
					Common.serverId.ToString(), 
					Common.serverName, 
					Common.userId.ToString(),
					Common.userName, 
					Common.readyBuyRMB
				});
			}
		}
	}
}

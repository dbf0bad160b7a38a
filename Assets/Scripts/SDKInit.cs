/*
 * Sends each game-side SDK action to one channel SDK chosen by Common.PlatCode. Explicit codes are
 * checked first (8000 for Quick, and 4000 and 1111 in some methods), then 2000–3999 goes to
 * SDK_OtherIOS and 4000 or above to SDK_YiJie; other codes do nothing. The role-event methods set
 * Common.loginState before they dispatch, and the YiJie bridge forwards that value.
 */
using UnityEngine;

public class SDKInit : MonoBehaviour
{
	private void Start()
	{
		switch (Common.PlatCode)
		{
		case 4000:
			SDK_YiJie.doInitSdk();
			return;

		case 8000:
			
			// Quick makes no init call here; it only stores the channel type in Common.CPSCode,
			// through SDK_Quick.Instance, which is set in that component's Awake.
			SDK_Quick.Instance.onChannelType();
			
			return;

		default:
			if ((Common.PlatCode >= 2000) && (Common.PlatCode < 4000))
			{
				SDK_OtherIOS.doInitSdk();
			}
			else
			{
				if (Common.PlatCode >= 4000)
				{
					SDK_YiJie.doInitSdk();
				}
			}
			return;
		}
	}

	public static void login()
	{
		switch (Common.PlatCode)
		{
		case 4000:
			SDK_YingYongBao.doLogin();
			return;

		// The explicit 8000 cases must run before the range test, because 8000 is also ≥ 4000 and
		// would otherwise reach the SDK_YiJie branch.
		case 8000:
			
			SDK_Quick.Instance.onLogin();
			
			return;
		}
		
		if ((Common.PlatCode >= 2000) && (Common.PlatCode < 4000))
		{
			SDK_OtherIOS.doLogin();
		}
		else
		{
			if (Common.PlatCode >= 4000)
			{
				SDK_YiJie.doLogin();
			}
		}
	}

	public static void loginOut()
	{
		switch (Common.PlatCode)
		{
		case 8000:
			
			SDK_Quick.Instance.onLogout();
			
			return;
		}

		if ((Common.PlatCode >= 2000) && (Common.PlatCode < 4000))
		{
			SDK_OtherIOS.sendLogOut();
		}
		else
		{
			if (Common.PlatCode >= 4000)
			{
				SDK_YiJie.doLoginOut();
			}
		}
	}

	public static void pay()
	{
		switch (Common.PlatCode)
		{		
		case 1111://my
			
			SDK_MyPay.readyPay();
			
			break;

		case 8000:
			
			SDK_Quick.Instance.onPay();
			
			break;

		case 4000:
			
			SDK_YingYongBao.readyPay();
			
			break;

		default:
			if ((Common.PlatCode >= 2000) && (Common.PlatCode < 4000))
			{
				SDK_OtherIOS.readyPay();
			}
			else
			{
				if (Common.PlatCode >= 4000)
				{
					SDK_YiJie.readyPay();
				}
			}
			break;
		}

		// Set whichever branch ran, even when no SDK was called.
		Common.isPaying = true;
	}

	public static void createSuccess()
	{
		// 1 means created, 2 entered (loginSuccess) and 3 updated. Non-Quick channels get the same
		// loginSuccess call for all three, and SDK_YiJie forwards this value to tell them apart.
		Common.loginState = 1;
		switch (Common.PlatCode)
		{
		case 8000:
			
			SDK_Quick.Instance.onCreatRole();
			
			return;
		}

		if ((Common.PlatCode >= 2000) && (Common.PlatCode < 4000))
		{
			SDK_OtherIOS.loginSuccess();
		}
		else
		{
			if (Common.PlatCode >= 4000)
			{
				SDK_YiJie.loginSuccess();
			}
		}
	}

	public static void loginSuccess()
	{
		Common.loginState = 2;
		switch (Common.PlatCode)
		{
		case 8000:
			
			SDK_Quick.Instance.onEnterGame();
			
			return;
		}

		if ((Common.PlatCode >= 2000) && (Common.PlatCode < 4000))
		{
			SDK_OtherIOS.loginSuccess();
		}
		else
		{
			if (Common.PlatCode >= 4000)
			{
				SDK_YiJie.loginSuccess();
			}
		}
	}

	public static void updateSuccess()
	{
		Common.loginState = 3;
		switch (Common.PlatCode)
		{
		case 8000:
			
			SDK_Quick.Instance.onUpdateRoleInfo();
			
			return;
		}
		if ((Common.PlatCode >= 2000) && (Common.PlatCode < 4000))
		{
			SDK_OtherIOS.loginSuccess();
		}
		else
		{
			if (Common.PlatCode >= 4000)
			{
				SDK_YiJie.loginSuccess();
			}
		}
	}

	/// <summary>
	/// There is no Quick case, so 8000 falls into the ≥ 4000 branch.
	/// </summary>
	public static void setUID(string __str)
	{
		if ((Common.PlatCode >= 2000) && (Common.PlatCode < 4000))
		{
			SDK_OtherIOS.sendSetUID(__str);
		}
		else
		{
			if (Common.PlatCode >= 4000)
			{
				SDK_YiJie.setGUId(__str);
			}
		}
	}

}

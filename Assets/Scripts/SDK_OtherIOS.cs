/*
 * Static entry points for an iOS platform SDK. Each method tests for the iPhone player, but every
 * branch is empty. On any platform a call returns without doing anything, so callers can invoke
 * these without a platform check of their own.
 */
using UnityEngine;
using Jing;

public class SDK_OtherIOS:MonoBehaviour {

	public static void doInitSdk(){
		if(Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}

	public static void doLogin(){
		if(Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}

	public static void readyPay(){
		if(Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}

	public static void loginCheck(){
		if(Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}
	public static void loginSuccess(){
		if(Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}

	public static void sendSetUID(string __str){   //设置账号
		if(Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}

	public static void sendLogOut(){//退出登录
		if(Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}

	public static void resetRedPoint(){
		if(Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}
}	

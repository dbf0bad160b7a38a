/*
 * Unity wrapper around the ReYun Android analytics SDK, using Unity's JNI helpers. Instance finds
 * an existing component or creates one on a new GameObject, and Awake keeps it alive across scene
 * loads. Each Game_ method opens a short-lived AndroidJavaClass for com.reyun.sdk.ReYunGame and
 * calls one static Java method. Game_Init, Game_Register and Game_Login return early when not
 * running on Android, while the other methods call Java with no platform check. Enum arguments are
 * sent as their member names rather than numbers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ReYunGame : MonoBehaviour
{
	private static ReYunGame _instance = null;
	public static ReYunGame Instance {
		get {
			// Unity's overloaded bool test treats a destroyed component as missing, so a new
			// instance is then found or created.
			if (!_instance) {
				_instance = FindObjectOfType(typeof(ReYunGame)) as ReYunGame;
				
				
				if (!_instance) {
					GameObject re_obj = new GameObject ("ReYunGame");
					_instance = re_obj.AddComponent(typeof(ReYunGame)) as ReYunGame;
				}
			}
			return _instance;
		}
	}
	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// Reads UnityPlayer.currentActivity and asks it for the application context. The using blocks
	/// dispose the class and activity wrappers, but the returned context object is left to the
	/// caller.
	/// </summary>
	public static AndroidJavaObject getApplicationContext()
	{
		using( AndroidJavaClass uplayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using( AndroidJavaObject objActivity = uplayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				return objActivity.Call<AndroidJavaObject>("getApplicationContext");
			}
		}
	}
	
	/**
	* 初始化SDK,建议放置在游戏初始化界面
	* 如果您参与了应用合作计划，请使用分配给您的appKey进行配置，如果没有参与应用合作计划，请直接传入“default”即可
	* channelId：设定游戏推广渠道，如果没有设置CHANNEL，在初始化的时候用NULL或者空字符串,渠道建议采用纯字母形式,不要用数字做渠道ID。
	* 通过getDeviceId()可以获得玩家的设备
	* 
	*/
	public void Game_Init(string appId,string channelId) {
		if (Application.platform == RuntimePlatform.Android) {
		using(AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")){
				jc.CallStatic("initWithKeyAndChannelId",getApplicationContext(),appId,channelId);
			}
		}
	}
	/**
	 * 设置账户注册
	 * account:账户ID
	 * gender:账户性别,性别参数是：ReYunGame.Gender.reyun_m 男性，ReYunGame.Gender.reyun_f 女性，ReYunGame.Gender.reyun_o 未知
	 * age:账户年龄
	 * serverId 区服
	 * accountType:账户类型 1：表示授权登陆，可以为自定义， 也可以为接入三方渠道的标识
	 * rolename 角色名称
	 */
	
	public void Game_Register(string account,Gender gender,string age,string serverId,string accountType,string rolename) {
		if (Application.platform != RuntimePlatform.Android) return;
		using (AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")){
			// Enum.GetName turns the value into its member name, so Gender.reyun_f is sent as the
			// string "reyun_f".
			string genderstr = System.Enum.GetName(typeof(Gender),gender);
			// The Java argument order differs from this method's parameter order: accountType
			// comes before the gender string, and age comes after it.
			jc.CallStatic("setNRegisterWithAccountID",account,accountType,genderstr,age,serverId,rolename);

		}
	}
	
	/**
	 * 设置账户登录
	 * accountID:账户ID
	 * genders:账户性别,性别参数是：ReYunGame.Gender.reyun_m 男性，ReYunGame.Gender.reyun_f 女性，ReYunGame.Gender.reyun_o 未知
	 * ages:账户年龄
     * serverId:区服
	 * level:账户等级，如果没有可以传入“0”
	 * rolename:角色名称
	 */
	
	public void Game_Login(string account,Gender genders,string age,string serverId,int level,string rolename){
		if (Application.platform == RuntimePlatform.Android) {
		using (AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")) {
				string sex = System.Enum.GetName(typeof(Gender), genders);
				// Again the order is reordered for Java: level comes right after the account, and
				// the sex string comes after rolename.
				jc.CallStatic ("setNLoginWithAccountID", account, level,serverId,rolename,sex, age);

			}
		}
	 }
	

  /**付费开始
   * transactionId:交易流水号
   * paymentType:付款渠道
   * currencyType:货币种类
   * currencyAmount:货币金额
   * iapName:商品名称
   * virtualCoinAmount:用于玩游戏的虚拟代币，金币，钻石等
   * iapAmount:成功购买数量
   */
	public void Game_SetPaymentStart(string transactionId,string paymentType,string currencyType,float currencyAmount,float virtualCoinAmount,string iapName,int iapAmount){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")){
			jc.CallStatic("setPaymentStart",transactionId,paymentType,currencyType,currencyAmount,virtualCoinAmount,iapName,iapAmount);
		}
	}
	
	/*付费完成
	 * transactionId:交易流水号
	* paymentType:付款渠道
	* currencyType:货币种类
	* currencyAmount:货币金额
	* iapName:商品名称
	* virtualCoinAmount:用于玩游戏的虚拟代币，金币，钻石等
	* iapAmount:成功购买数量
	* level:玩家当前游戏等级
	*/
	public void Game_SetPayment(string transactionId,string paymentType,string currencyType,float currencyAmount,float virtualCoinAmount,string iapName,int iapAmount,int level){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")){
			// Same arguments as setPaymentStart, with the player's level added last.
			jc.CallStatic("setPayment",transactionId,paymentType,currencyType,currencyAmount,virtualCoinAmount,iapName,iapAmount,level);
		}
	}
	
	/*玩家游戏中经济统计
	 * ItemName:游戏道具名称
	 * ItemAmount:游戏道具数量
	 * ItemTotalPrice: 道具总金额
	 */
	public void Game_SetEconomy(string itemName,int itemAmount,float itemTotalPrice){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")){
			jc.CallStatic("setEconomy",itemName,itemAmount,itemTotalPrice);
		}
	}

	/*玩家游戏中任务开始/任务完成/任务失败接口
	 * questId:任务名称，游戏自定义
	 * questStatu:任务开始:ReYunGame.QuestStatus.reyun_start  任务完成: ReYunGame.QuestStatus.reyun_done  任务失败: ReYunGame.QuestStatus.reyun_fail
	 * questType:任务类型，游戏自定义
	 */
	public void Game_Quest(string questId,QuestStatus questStatu,string questType){
		using (AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")) {
			// The quest status goes to Java as its member name, for example "reyun_done".
			string queststr = System.Enum.GetName(typeof(QuestStatus), questStatu);
			jc.CallStatic ("setNQuest", questId, queststr, questType);
		}
	}
	
	/*自定义事件
	 * eventName:事件名称
	 * dict:事件参数，没有参数则传入null
	 */
	public void Game_SetEvent(string eventName,Dictionary<string,string> dict){
		// When there are no parameters, null is passed straight to setEvent instead of an empty
		// map.
		if (dict == null) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")){
        			jc.CallStatic("setEvent",eventName, null);
			}
		} 
		else {     
			using(AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")){
				using(AndroidJavaObject hashMap = new AndroidJavaObject("java.util.HashMap")){ 
					// The JNI method ID for HashMap.put is looked up once and reused for every
					// entry.
					IntPtr putMethod = AndroidJNIHelper.GetMethodID(hashMap.GetRawClass(), "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
					object[] args = new object[2];     
					foreach (KeyValuePair<string,string> kvp in dict) {              
						// Each key and value is wrapped as a Java String for this one put call,
						// then disposed. The two-slot args array is reused on every loop.
						using(AndroidJavaObject javaKey = new AndroidJavaObject("java.lang.String", kvp.Key))         
						using(AndroidJavaObject javaValue = new AndroidJavaObject("java.lang.String", kvp.Value)) {     
							args[0] = javaKey;     
							args[1] = javaValue;    
							AndroidJNI.CallObjectMethod(hashMap.GetRawObject(), putMethod, AndroidJNIHelper.CreateJNIArgArray(args));     
						}  
					}  
					// The filled HashMap is passed to Java while it is still alive inside its
					// using block.
					jc.CallStatic("setEvent",eventName,hashMap);
				}
			}
		}
	}
	
	/*获取deviceid*/
	public string Game_getDeviceId(){
		string deviceId = "unkonow";
		using(AndroidJavaClass jc = new AndroidJavaClass("com.reyun.sdk.ReYunGame")){
			// The string returned by Java replaces the initial placeholder.
			deviceId = jc.CallStatic<string>("getDeviceId");
			return deviceId;
		}
	}
	
	public void Game_setPrintLog(bool print){

	}
	

	/// <summary>
	/// Member names are sent to the SDK as text, so renaming a member changes the value reported.
	/// </summary>
	public enum Gender{
		reyun_m,  //男
		reyun_f,  //女
		reyun_o  //未知
	}

  /// <summary>
  /// Like Gender, these member names are sent as text by Game_Quest.
  /// </summary>
  public enum QuestStatus{
    	reyun_start,// 任务开始
    	reyun_done, // 任务完成
    	reyun_fail//任务失败
  }   	
	public struct strutDict
	{
		public String key;
		public String value;
	}
}

/*
 * Shows the payment-method choice for a pending purchase and hands off to SDK_MyPay once the
 * matching app is found on the device. Awake caches the two buttons and four labels. Start wires
 * the buttons and fills the labels from the shared Common state. Each button first scans the
 * Android package list for one package name. If it is found, the matching SDK_MyPay call runs and
 * the window closes; if not, a tip is shown and the window stays open. Server replies are not
 * handled here and all go to IncClass.getResult.
 */
using System;
using System.Diagnostics;
using LitJson;
using UnityEngine;


public class PayChooseWin : BaseUI
{
    //变量
    UIButton alipayBt;
    UIButton wechatBt;

    UILabel moneyNumLab;
    UILabel goodsNameLab;
    UILabel serverNameLab;
    UILabel playerNameLab;

    public static PayChooseWin Instance;

    /// <summary>
    /// Only caches child references and sets the static Instance, so anything using Instance or the
    /// labels must run after Awake.
    /// </summary>
    public override void Awake()
    {
        base.Awake();


        Instance = this;




        alipayBt = transform.Find("alipayBt").GetComponent<UIButton>();
        wechatBt = transform.Find("wechatBt").GetComponent<UIButton>();

        moneyNumLab = transform.Find("moneyNumLab").GetComponent<UILabel>();
        goodsNameLab = transform.Find("goodsNameLab").GetComponent<UILabel>();
        serverNameLab = transform.Find("serverNameLab").GetComponent<UILabel>();
        playerNameLab = transform.Find("playerNameLab").GetComponent<UILabel>();
    }

    /// <summary>
    /// Fills the labels here rather than in Awake, so Common must already hold the server, user and
    /// product values when the window starts.
    /// </summary>
    public override void Start()
    {
        base.Start();

        //事件
        UIEventListener.Get(alipayBt.gameObject).onClick = gotoAlipay;
        UIEventListener.Get(wechatBt.gameObject).onClick = gotoWechatPay;

        serverNameLab.text = Common.serverName;
        playerNameLab.text = Common.userVo.user_name;
        // The "f2" format gives two decimals, so a readyBuyRMB of 6 shows as "6.00".
        moneyNumLab.text = Common.readyBuyRMB.ToString("f2");
        goodsNameLab.text = Common.productName;
    }


    /// <summary>
    /// Gets the current Activity through UnityPlayer, asks its package manager for every installed
    /// package, and checks each packageName against one fixed name. These JNI calls need an Android
    /// player.
    /// </summary>
    void gotoWechatPay(GameObject go) { SoundAction.PlayUISound("buttonAll");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        //静态实例化一个Activity  
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        //获取包管理  
        AndroidJavaObject packageManager = jo.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject appInfoList = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int count = appInfoList.Call<int>("size");
        bool isInstall = false;
        // The loop does not stop at the first match, so it always walks the whole package list.
        for (int i = 0; i < count; i++)
        {
            AndroidJavaObject appinfo = appInfoList.Call<AndroidJavaObject>("get", i);
            //应用程序包名  
            String packageName = appinfo.Get<String>("packageName");
            if (packageName.CompareTo("com.tencent.mm") == 0)
            {
                isInstall = true;
            }
        }
        // The window closes only after a payment call has been made. When the app is missing, the
        // window stays open so the other method can still be chosen.
        if (isInstall)
        {
            //微信支付
            SDK_MyPay.wxPay();
            closeWin();
        }
        else 
        {
            IncClass.tipTextWin("没有安装微信");
        }
        

        
    }
    /// <summary>
    /// Follows the same package scan as gotoWechatPay, but checks a different package name and
    /// calls SDK_MyPay.alPay.
    /// </summary>
    void gotoAlipay(GameObject go) { SoundAction.PlayUISound("buttonAll");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        //静态实例化一个Activity  
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        //获取包管理  
        AndroidJavaObject packageManager = jo.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject appInfoList = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int count = appInfoList.Call<int>("size");
        bool isInstall = false;
        for (int i = 0; i < count; i++)
        {
            AndroidJavaObject appinfo = appInfoList.Call<AndroidJavaObject>("get", i);
            //应用程序包名  
            String packageName = appinfo.Get<String>("packageName");
            if (packageName.CompareTo("com.eg.android.AlipayGphone") == 0)
            {
                isInstall = true;
            }
        }
        if (isInstall)
        {
            //阿里支付
            SDK_MyPay.alPay();
            closeWin();
        }
        else 
        {
            IncClass.tipTextWin("没有安装支付宝");
        }
    }

    //接受服务端返回协议
    public void requestData(ServerData e)
    {
        ushort protocol = e.HeadData;
        object data = Net.recv(protocol, e._data);
        
        try
        {
            switch (protocol)
            {
                default:
                    IncClass.getResult(data);
                    break;
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
            
            BuglyAgent.ReportException(ex, name);
        }
    }

    /// <summary>
    /// Clears the static Instance and Common.NowWin, so later code does not reach this destroyed
    /// window through either reference.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}

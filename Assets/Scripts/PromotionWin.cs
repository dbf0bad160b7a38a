/*
 * Shows a list of timed sale gift packs from server protocol 11905. It requests the list in Start
 * and rebuilds the grid on each reply. Each reply also restarts a once-a-second countdown to the
 * server's refresh time. When the countdown reaches zero, the list is requested again, so the
 * cycle repeats while the window is open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using LitJson;
using UnityEngine;


public class PromotionWin : BaseUI
{
    //变量
    GameObject giftListBox;
    UIGrid giftList;

    public static PromotionWin Instance;

    /// <summary>
    /// Holds the seconds left until the next refresh request. It is set from each 11905 reply and
    /// counted down by timer.
    /// </summary>
    public int refreshTimeNum;


    public override void Awake()
    {
        base.Awake();


        Instance = this;

        giftListBox = transform.Find("giftListBox").gameObject;
        // The list box and clickBox stay hidden until the first 11905 reply arrives.
        giftListBox.gameObject.SetActive(false);
        transform.Find("clickBox").gameObject.SetActive(false);
        giftList = transform.Find("giftListBox/giftGridBox/giftList").GetComponent<UIGrid>();
    }

    public override void Start()
    {
        base.Start();
        Net.send(11905);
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
                case 11905:
                    getSaleList(data);
                    break;
                default:
                    IncClass.getResult(data);
                    break;
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, name);
        }
    }

    void getSaleList(object obj)
    {
        recv_get_gift_list a = (recv_get_gift_list)obj;

        giftListBox.gameObject.SetActive(true);

        transform.Find("clickBox").gameObject.SetActive(true);


        // Derives the countdown from the server values at the time of the reply. A ref_time of
        // 1000 with a system_time of 940 gives 60.
        refreshTimeNum = a.ref_time - Common.userVo.system_time;

        // Cancels any running timer before starting a new one, so repeated replies never leave two
        // countdowns running at once.
        CancelInvoke("timer");
        InvokeRepeating("timer", 0, 1);


        // Uses DestroyImmediate so childCount drops within the loop; with deferred Destroy it
        // would not.
        while (giftList.transform.childCount > 0)
            DestroyImmediate(giftList.transform.GetChild(0).gameObject);
        
        for (int i = 0; i < a.pay_list.Count; i++)
        {
            proto_pay_info vi = a.pay_list[i];

            List<proto_goods_info> itemList = vi.goods_info.goods_list;

            GameObject itemPrefab = null;
            // Picks the row prefab from the pack's goods. Any goods_sort_id of 11 selects Box3,
            // even when 7 is also present. Otherwise any 7 selects Box2, and every other pack uses
            // Box1.
            if (itemList.FindAll((n) =>
            {
                return n.goods_sort_id == 11;
            }).Count > 0)
            {
                itemPrefab = LoadRes.loadRes("ItemPromotionWinPromotionBox3");
                ItemPromotionWinPromotionBox3 m = NGUITools.AddChild(giftList.gameObject, itemPrefab).AddComponent<ItemPromotionWinPromotionBox3>();
                m.initData(vi);
            }
            else if (itemList.FindAll((n) =>
            {
                return n.goods_sort_id == 7;
            }).Count > 0)
            {
                itemPrefab = LoadRes.loadRes("ItemPromotionWinPromotionBox2");
                ItemPromotionWinPromotionBox2 m = NGUITools.AddChild(giftList.gameObject, itemPrefab).AddComponent<ItemPromotionWinPromotionBox2>();
                m.initData(vi);
            }
            else
            {
                itemPrefab = LoadRes.loadRes("ItemPromotionWinPromotionBox1");
                ItemPromotionWinPromotionBox1 m = NGUITools.AddChild(giftList.gameObject, itemPrefab).AddComponent<ItemPromotionWinPromotionBox1>();
                m.initData(vi);
            }

            
            
        }
        
        giftList.repositionNow = true;
    }

    /// <summary>
    /// Runs once a second from the first tick. With 60 seconds left, it reaches 0 after 60 calls,
    /// and the next call cancels itself and sends 11905.
    /// </summary>
    void timer()
    {
        if (refreshTimeNum > 0)
        {
            refreshTimeNum--;
            
        }
        else
        {
            
            CancelInvoke("timer");

            Net.send(11905);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}

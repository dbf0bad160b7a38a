/*
 * Drives a consumable purchase. On Start it adds a Purchaser, gives it Common.productId and starts
 * the buy. paySuccessBack parses Common.receipt and caches it in PlayerPrefs under a per-server,
 * per-user key, indexed by order id. It then sends the transaction id and payload to the server
 * with message 20025 and calls Main's pay wait. A failure is reported and shown with the order id.
 * In every case the order and receipt are cleared and the window is hidden.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class BuyRmbWin : MonoBehaviour
{
	public static BuyRmbWin Instance;
	Purchaser purchaser;
	void Awake()
	{
		Instance = this;
        purchaser = gameObject.AddComponent<Purchaser>();
	}

    void Start()
    {
        showPaying();
    }

    public void showPaying()
    {
        gameObject.SetActive(true);
        purchaser.kProductIDConsumable = Common.productId;
        purchaser.initData();
        purchaser.BuyConsumable();
    }

    public void paySuccessBack()
    {
        if (!string.IsNullOrEmpty(Common.receipt) && Common.orderId > 0)
        {
            try
            {
                JsonData obj = JsonMapper.ToObject(Common.receipt);
                string TransactionID = obj["TransactionID"].ToString();
                string Payload = obj["Payload"].ToString();

                string _tempStr = PlayerPrefs.GetString("PayReceipt_" + Common.serverId + "_" + Common.userId);
                Dictionary<string, string> tuserCache = JsonMapper.ToObject<Dictionary<string, string>>(_tempStr);
                // If the order id is already cached, the first receipt stored for it is kept.
                if (!tuserCache.ContainsKey(Common.orderId.ToString()))
                {
                    tuserCache.Add(Common.orderId.ToString(), Common.receipt);
                }
                JsonData jd = (JsonData)JsonMapper.ToJson(tuserCache);
                PlayerPrefs.SetString("PayReceipt_" + Common.serverId + "_" + Common.userId, jd.ToString());

                send_client_result data = new send_client_result();
                data.payload = Payload;
                data.transaction_id = TransactionID;
                data.user_pay_id = Common.orderId;
                Net.send((ushort)20025, data);

                Main.Instance.payTimerWait();
            }
            catch (Exception e)
            {
                BuglyAgent.ReportException("paySuccessBack", e.Message, e.StackTrace);
                IncClass.tipWin(string.Format(IncClass.Inter(1632), Common.orderId));
            }
        }

        Common.orderId = 0;
        Common.receipt = string.Empty;
        gameObject.SetActive(false);
    }
}

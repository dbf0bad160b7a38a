/*
 * Looks up the chosen product and then opens a web payment page for the method the player picks.
 * readyPay must run first: it matches Common.productId against Common.productIdList, stores the
 * name in Common.productName and opens PayChooseWin. wxPay and alPay then reuse the webView child
 * of Main and load a URL built from Common's order id, amount, product name and a comma-joined
 * attach string.
 */
using UnityEngine;
using Jing;

public class SDK_MyPay
{
    public SDK_MyPay()
    {
    }

    public static void readyPay()
    {
        IncClass.hideWaitWin();
        ProductVo _productVo = Common.productIdList.Find((ProductVo n) =>
        {
            return(( n.productId == Common.productId));
        });
        // No product in the list has the current id, so the player sees an error tip and no
        // payment window opens.
        if (_productVo == null)
        {
            IncClass.tipTextWin("ProductId error");
            return;
        }
        else
        {
            Common.productName = _productVo.productName;
            Main.Instance.OpenWindow("PayChooseWin");
        }
    }

    public static void wxPay()
    {
        GameObject tempGo = new GameObject();
        Jing.ULiteWebView.ULiteWebView webView = Main.Instance.transform.Find("webView").GetComponent<Jing.ULiteWebView.ULiteWebView>();
        webView.Close();
        webView.top = -9999;
        webView.bottom = 3000;
        webView.left = 0;
        webView.right = 0;
        webView.Show();
        string URL = "http://pay.example/sw_mg_rpg/index.php/Home/sdk/wei_xin/get_pay_order.html?out_trade_no={0}&total_fee={1}&body={2}&attach={3}";
        // Four values joined by commas; for example, server 3, order A1, user 7 and key K give
        // "3,A1,7,K".
        string attach = Common.serverId + "," + Common.orderId + "," + Common.userId + "," + Common.AppKeyId;//服务器id必须在最前面
        string thisURL = string.Format(URL, Common.orderId, Common.readyBuyRMB, Common.productName, attach);

        webView.LoadUrl(thisURL);
    }

    public static void alPay()
    {
        GameObject tempGo = new GameObject();
        Jing.ULiteWebView.ULiteWebView webView = Main.Instance.transform.Find("webView").GetComponent<Jing.ULiteWebView.ULiteWebView>();
        webView.Close();
        webView.top = -9999;
        webView.bottom = 3000;
        webView.left = 0;
        webView.right = 0;
        webView.Show();
        string URL = "http://pay.example/sw_mg_rpg/index.php/Home/sdk/alipay/get_pay_order?out_trade_no={0}&total_amount={1}&body={2}&passback_params={3}";
        // Same attach layout as wxPay, sent here as passback_params.
        string attach = Common.serverId + "," + Common.orderId + "," + Common.userId + "," + Common.AppKeyId;//服务器id必须在最前面
        string thisURL = string.Format(URL, Common.orderId, Common.readyBuyRMB, Common.productName, attach);

        webView.LoadUrl(thisURL);
    }
}

/*
 * A prompt that tells the player how much paid currency they need and offers to open the shop.
 * Awake registers the static Instance and finds the child widgets. Start wires the confirm and
 * close buttons and formats the message. Both buttons end in closeWin, which destroys the prompt
 * and clears Instance.
 */
using UnityEngine;

public class GoBuyRmbWin : MonoBehaviour {
    public static GoBuyRmbWin Instance;
    UIButton confirmBt;
    UILabel info;
    public int _needBuyMoney;

    void Awake()
    {
        Instance = this;
        confirmBt = transform.Find("confirmBt").GetComponent<UIButton>();
        info = transform.Find("info").GetComponent<UILabel>();
    }

    void Start()
    {
        UIEventListener.Get(confirmBt.gameObject).onClick = openShopWin;
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        // _needBuyMoney must be set before Start runs, because the text is formatted only once,
        // here.
        info.text = string.Format(IncClass.Inter(738), _needBuyMoney);
    }

    /// <summary>
    /// Switches an open shop to the paid-currency tab, or opens the shop on type 1 and closes all
    /// other windows.
    /// </summary>
    void openShopWin(GameObject go)
    {
        if(ShopWin.Instance)
        {
            ShopWin.Instance.changeShopList(ShopWin.Instance.buyRmbWinBt.gameObject);
        }
        else
        {
            Common.shopType = 1;
            Main.Instance.OpenWindow("ShopWin");
            IncClass.closeAllWin();
        }

        closeWin();
    }

    void clickCloseWin(GameObject go)
    {
        closeWin();
    }

    void closeWin()
    {
        Destroy(gameObject);
        Instance = null;
    }
}

/*
 * Yes/no dialog whose callbacks are static. Awake resets them, and one of three show overloads
 * then sets them along with the message and an argument passed back to them. Confirm runs the
 * confirm callback; cancel runs the cancel callback only if one was set. Both then destroy the
 * dialog. The third overload can show a toggle; if its sprite is still noTip1 at confirm, 1 is
 * stored under the given PlayerPrefs key.
 */
using UnityEngine;

public class ConfirmWin : MonoBehaviour {
    UIButton confirmBt;
    UIButton cancelBt;
    UIButton noTipBt;
    UILabel confirmInfo;
    object _objArg;
    public delegate void ConfirmClick(object obj);
    public delegate void CancelClick(object obj);
    public static ConfirmClick confirmFun;
    public static CancelClick cancelFun;
    string _tipCacheStr;

    public static ConfirmWin Instance;

    void Awake()
    {
        Instance = this;
        confirmBt = transform.Find("confirmBt").GetComponentInParent<UIButton>();
        cancelBt = transform.Find("cancelBt").GetComponentInParent<UIButton>();
        noTipBt = transform.Find("noTipBt").GetComponentInParent<UIButton>();
        confirmInfo = transform.Find("confirmInfo").GetComponentInParent<UILabel>();

        // Static callbacks outlive each dialog, so clearing them here stops a handler from an
        // earlier dialog from firing in this one.
        cancelFun = null;
        confirmFun = null;

        UIEventListener.Get(cancelBt.gameObject).onClick = cancel;
        UIEventListener.Get(confirmBt.gameObject).onClick = confirm;
        UIEventListener.Get(noTipBt.gameObject).onClick = noTip;
    }

    public void show(string __text, ConfirmClick click, object __obj)
    {
        noTipBt.gameObject.SetActive(false); //不显示
        confirmInfo.text = __text;
        confirmFun = click;
        _objArg = __obj;
    }

    public void show(string __text, ConfirmClick __confirmFun, CancelClick __cancelFun, object __obj)
    {
        noTipBt.gameObject.SetActive(false); //不显示
        confirmFun = __confirmFun;
        cancelFun = __cancelFun;
        confirmInfo.text = __text;
        _objArg = __obj;
    }

    public void show(string __text, ConfirmClick __confirmFun, object __obj, string __tipCacheStr)
    {
        noTipBt.gameObject.SetActive(!string.IsNullOrEmpty(__tipCacheStr)); //是否显示
        confirmFun = __confirmFun;
        confirmInfo.text = __text;
        _objArg = __obj;
        _tipCacheStr = __tipCacheStr;
    }

    void noTip(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (noTipBt.normalSprite == "noTip1")
        {
            noTipBt.normalSprite = "noTip2";
        }
        else
        {
            noTipBt.normalSprite = "noTip1";
        }

    }


    void confirm(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        confirmFun(_objArg);
        closeWin(go);

        // Destroy is deferred to the end of the frame, so this check can still read the button and
        // field after closeWin.
        if (_tipCacheStr != string.Empty && noTipBt.normalSprite == "noTip1")
        {
            PlayerPrefs.SetInt(_tipCacheStr, 1);
        }
    }

    void cancel(GameObject go)
    {
        if (cancelFun != null)
        {
            cancelFun(_objArg);
        }
        closeWin(go);
    }

    public void closeWin(GameObject obj)
    {
        SoundAction.PlayUISound("buttonAll");
        Destroy(Instance.gameObject);
    }


	void OnDestroy()
	{
		Instance = null;
	}
}

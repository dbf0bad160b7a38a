/*
 * Acts as one area button in the login window's area list. A click deselects the area item stored
 * in LoginWin.nowAreaItem, makes this item the chosen one with the highlighted sprite and asks
 * LoginWin for the servers of _areaId. initData resets the sprite to unselected.
 */
using UnityEngine;

public class ItemLoginWinAreaList : MonoBehaviour {
    private UILabel areaNameLab;
    private UIButton bt;

    public int _areaId;

    void Awake() {
        //获取控件
        areaNameLab = transform.Find("areaNameLab").GetComponent<UILabel>();
        bt = this.GetComponent<UIButton>();
        //添加监听
        UIEventListener.Get(gameObject).onClick = showServerList;
    }

    //初始化数据
    public void initData(string __areaName) {
        bt.normalSprite = "AreaChooseBt0";
        areaNameLab.text = __areaName;
    }

    //打开服务器列表界面
    public void showServerList(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        if (LoginWin.Instance.nowAreaItem) {
            LoginWin.Instance.nowAreaItem.choose(false);
        }
        LoginWin.Instance.nowAreaItem = this;
        choose(true);
        LoginWin.Instance.getServerList(_areaId);
    }

    public void choose(bool __isChoose) {
        bt.normalSprite = __isChoose ? "AreaChooseBt1" : "AreaChooseBt0";
    }
}

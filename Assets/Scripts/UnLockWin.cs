/*
 * Popup that shows the next feature to unlock by player level. Start fills in the level, hides the
 * panel and sends message 14200. getUnLockInfo either closes at once or shows the feature's name,
 * icon and whether the player's level already reaches it. It also copies guide step fields into
 * Common.userVo, and the close button uses them to decide whether to open the guide before
 * closing.
 */
using UnityEngine;
using System;

public class UnLockWin : MonoBehaviour
{
    private GameObject bg;
    private UILabel userLv;
    private UISprite unLockSystem;
    private UILabel unLockInfo;
    private UILabel unLockName;
    private bool isUnlock;
    public static UnLockWin Instance;

    void Awake()
    {
        Instance = this;
        bg = transform.Find("bg").gameObject;
        userLv = bg.transform.Find("userLv").GetComponent<UILabel>();
        unLockSystem = bg.transform.Find("unLockSystem").GetComponent<UISprite>();
        unLockInfo = unLockSystem.transform.Find("unLockInfo").GetComponent<UILabel>();
        unLockName = unLockSystem.transform.Find("unLockName").GetComponent<UILabel>();
    }

    void Start()
    {
        UIEventListener.Get(bg.transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        userLv.text = Common.userVo.user_lv.ToString();
        // The panel stays hidden until the 14200 reply fills it.
        bg.gameObject.SetActive(false);
        Net.send(14200);
    }

    private void hideWin()
    {
        IncClass.closeAllWin();
        if (CityWin.Instance)
        {
            CityWin.Instance.hideBuildButtonList(gameObject);
        }
    }
    //处理数据
    public void requestData(ServerData e)
    {
        var head = e.HeadData;

        object obj = Net.recv(head, e._data);
        try
        {
            switch (head)
            {
                case 14200:
                    getUnLockInfo(obj);
                    break;
                default:
                    IncClass.getResult(obj);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            BuglyAgent.ReportException(ex, name);
        }

    }

    private void getUnLockInfo(object obj)
    {
        recv_get_up_lv_info backVo = (recv_get_up_lv_info)obj;

        int __needLv = backVo.need_unLock_lv;
        // A required level of 0 or 100 closes the popup without showing it.
        if (__needLv == 0 || __needLv == 100)
        {
            closeWin();
            return;
        }
        bg.gameObject.SetActive(true);

        // Example: need 15 at level 12 gives the locked text formatted with 15; need 10 at level
        // 12 sets isUnlock.
        if (__needLv > Common.userVo.user_lv)
        {
            isUnlock = false;
            unLockInfo.text = string.Format(IncClass.Inter(632), __needLv);
        }
        else
        {
            isUnlock = true;
            unLockInfo.text = IncClass.Inter(631);
        }
        unLockName.text = backVo.name;
        string __sprteName = backVo.pic;
        // A null or empty picture name hides the icon sprite together with its labels.
        if (__sprteName == null || __sprteName == string.Empty)
        {
            unLockSystem.gameObject.SetActive(false);
        }
        else
        {
            unLockSystem.gameObject.SetActive(true);
            unLockSystem.spriteName = __sprteName;
        }

        Common.userVo.new_step = backVo.new_step;
        Common.userVo.new_step_sortid = backVo.new_step_sort_id;
        IncClass.getFunList();

    }

    private void clickCloseWin(GameObject go)
    {
        IncClass.getFunList();
        // The guide opens only when both the step and its sort id are positive.
        if (Common.userVo.new_step > 0 && Common.userVo.new_step_sortid > 0)
        {
            IncClass.openNewGuideWin();
        }
        closeWin();

    }

    public void closeWin()
    {
        SoundAction.PlayUISound("buttonAll");
        // When the feature is already unlocked, all windows are closed as well.
        if (isUnlock)
        {
            IncClass.closeAllWin();
        }
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}

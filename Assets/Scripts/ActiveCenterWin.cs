/*
 * Builds the activity-center list. Start wires the close button and sends request 20086, and
 * initData later rebuilds the grid from Common.activeList, putting started, unlocked entries
 * first. Instance and Common.NowWin are cleared when the window is destroyed.
 */
using UnityEngine;

public class ActiveCenterWin : MonoBehaviour
{
    private UIScrollView activeCenterGridBox;
    private UIGrid activeCenterList;

    public static ActiveCenterWin Instance;
    void Awake()
    {
        Instance = this;
        activeCenterGridBox = transform.Find("activeCenterListBox/activeCenterGridBox").GetComponent<UIScrollView>();
        activeCenterList = activeCenterGridBox.transform.Find("activeCenterList").GetComponent<UIGrid>();
    }
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;

        Net.send(20086);
    }

    public void initData()
    {
        // DestroyImmediate removes the child at once, so childCount falls on each pass; a deferred
        // Destroy would leave the count unchanged and the loop would never end.
        while (activeCenterList.transform.childCount > 0)
        {
            DestroyImmediate(activeCenterList.transform.GetChild(0).gameObject);
        }
        GameObject addItem = LoadRes.loadRes("ItemActiveCenterList");
        for (int i = 0; i < Common.activeList.Count; i++)
        {
            proto_active_remind_type_info __itemVo = Common.activeList[i];
            ItemActiveCenterList item = NGUITools.AddChild(activeCenterList.gameObject, addItem).AddComponent<ItemActiveCenterList>();
            item.initData(__itemVo);
        }
        // Moving child i to the front shifts the earlier children up by one but leaves later
        // indexes in place, so each child is still visited once. Promoted entries end up in
        // reverse order: with A,B,C where A and C are started and unlocked, the result is C,A,B.
        for (int i = 0; i < activeCenterList.transform.childCount; i++)
        {
            ItemActiveCenterList item = activeCenterList.transform.GetChild(i).GetComponent<ItemActiveCenterList>();
            if (item._isStart && !item._isLock)
            {
                item.transform.SetAsFirstSibling();
            }
        }
        // Asks the grid to lay out the reordered children again and scrolls the view back to its
        // start.
        activeCenterList.repositionNow = true;
        activeCenterGridBox.ResetPosition();
    }

    void clickCloseWin(GameObject go)
    { 
        SoundAction.PlayUISound("buttonAll");
        closeWin();
    }
    public void closeWin()
    {
        Destroy(this.gameObject);
    }

    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}

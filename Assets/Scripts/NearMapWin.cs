/*
 * Lists nearby map targets from Common.allMapItemVos under four filter tabs, in level or distance
 * order. Choosing a tab rebuilds the whole list. Every map item gets a row, but only rows whose
 * sort id is in the tab's set stay active. sortItem then orders the rows by _lv or _useTime and
 * pins rows with a negative id to the top. The first tab comes from Common.autoOpenNearMapWinSort,
 * which Start then resets to 1, and deleteMapItem removes a single row without a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NearMapWin : BaseUI
{
    UIScrollView nearGridBox;
    UIGrid nearList;

    UIButton nearSortBt1;
    UIButton nearSortBt2;
    UIButton nearSortBt3;
    UIButton nearSortBt4;

    GameObject listTypeBox;
    UIButton listTypeBt;
    UIButton listTypeBt1;
    UIButton listTypeBt2;

    public static NearMapWin Instance;

    /// <summary>
    /// Rows in the current sort order; loadNearItem rebuilds it, and sortItem and deleteMapItem
    /// keep it in step with the grid children.
    /// </summary>
    List<ItemNearList> _itemVos = new List<ItemNearList>();
    /// <summary>
    /// Sort ids shown by the current tab; rows with any other sort id are created but left
    /// inactive.
    /// </summary>
    List<int> _mapSortIdList = new List<int>();
    int _sortType = 2;  //1=等级 2=距离

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        nearGridBox = transform.Find("nearListBox/nearGridBox").GetComponent<UIScrollView>();
        nearList = nearGridBox.transform.Find("nearList").GetComponent<UIGrid>();
        nearSortBt1 = transform.Find("nearSortBt1").GetComponent<UIButton>();
        nearSortBt2 = transform.Find("nearSortBt2").GetComponent<UIButton>();
        nearSortBt3 = transform.Find("nearSortBt3").GetComponent<UIButton>();
        nearSortBt4 = transform.Find("nearSortBt4").GetComponent<UIButton>();

        listTypeBt = transform.Find("listTypeBt").GetComponent<UIButton>();
        listTypeBox = transform.Find("listTypeBox").gameObject;
        listTypeBt1 = listTypeBox.transform.Find("listTypeBt1").GetComponent<UIButton>();
        listTypeBt2 = listTypeBox.transform.Find("listTypeBt2").GetComponent<UIButton>();
    }
    public override void Start()
    {
        base.Start();
        UIEventListener.Get(nearSortBt1.gameObject).onClick = chooseItemSort;
        UIEventListener.Get(nearSortBt2.gameObject).onClick = chooseItemSort;
        UIEventListener.Get(nearSortBt3.gameObject).onClick = chooseItemSort;
        UIEventListener.Get(nearSortBt4.gameObject).onClick = chooseItemSort;

        UIEventListener.Get(listTypeBox.transform.Find("clickBox").gameObject).onPress = IncClass.closeMiniWin;
        UIEventListener.Get(listTypeBt.gameObject).onClick = showListTypeBox;
        UIEventListener.Get(listTypeBt1.gameObject).onClick = changeListType;
        UIEventListener.Get(listTypeBt2.gameObject).onClick = changeListType;

        listTypeBt.transform.Find("btLab").GetComponent<UILabel>().text = IncClass.Inter(1021);   // 距離

        // Opens the tab named by Common.autoOpenNearMapWinSort; a value outside 1 to 4 selects no
        // tab, so Start builds no list.
        if (Common.autoOpenNearMapWinSort == 1)
            chooseItemSort(nearSortBt1);
        else if (Common.autoOpenNearMapWinSort == 2)
            chooseItemSort(nearSortBt2);
        else if (Common.autoOpenNearMapWinSort == 3)
            chooseItemSort(nearSortBt3);
        else if (Common.autoOpenNearMapWinSort == 4)
            chooseItemSort(nearSortBt4);
        // Reset after use, so a later opening gets the first tab unless the value is set again
        // beforehand.
        Common.autoOpenNearMapWinSort = 1;
    }

    void showListTypeBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        listTypeBox.gameObject.SetActive(true);
    }

    void changeListType(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Only listTypeBt2 selects distance; any other button, which here can only be listTypeBt1,
        // selects level.
        if (go.name == listTypeBt2.name)
        {
            listTypeBt.transform.Find("btLab").GetComponent<UILabel>().text = IncClass.Inter(1021);   // 距離
            _sortType = 2;
        }
        else
        {
            listTypeBt.transform.Find("btLab").GetComponent<UILabel>().text = IncClass.Inter(1020);   // 等級
            _sortType = 1;
        }
        listTypeBox.gameObject.SetActive(false);
        sortItem();
    }

    void sortItem()
    {
        try
        {
            if (_sortType == 1)
            {
                // Ascending order: lowest level first, or for type 2 the smallest _useTime first.
                // List.Sort is not stable, so rows with equal keys may swap places.
                _itemVos.Sort((ItemNearList x, ItemNearList y) => {
                    return x._lv.CompareTo(y._lv);
                });
            }
            else
            {
                _itemVos.Sort((ItemNearList x, ItemNearList y) => {
                    return x._useTime.CompareTo(y._useTime);
                });
            }
            // UIGrid lays children out in sibling order, so the children are reordered to match
            // the sorted list.
            for (int i = 0; i < _itemVos.Count; i++)
            {
                ItemNearList item = _itemVos[i];
                item.transform.SetSiblingIndex(i);
            }
            //需要放在第一個的物件
            for (int i = 0; i < _itemVos.Count; i++)
            {
                ItemNearList item = _itemVos[i];
                // Each negative-id row is moved to the very front in turn, so several such rows
                // end up in reverse sorted order, e.g. sorted A then B gives B, A, then the rest.
                if (item._id < 0)
                {
                    item.transform.SetAsFirstSibling();
                }
            }
            // The scroll view returns to its start before the grid is laid out again.
            nearGridBox.ResetPosition();
            nearList.repositionNow = true;
        }
        catch (Exception x)
        {
            BuglyAgent.ReportException(x, name);
        }
    }

    void chooseItemSort(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Wraps the button overload with a click sound; Start calls that overload directly, so the
        // first tab opens silently.
        chooseItemSort(go.GetComponent<UIButton>());
    }

    void chooseItemSort(UIButton __bt)
    {
        nearSortBt1.normalSprite = "TypeBt1_0";
        nearSortBt2.normalSprite = "TypeBt1_0";
        nearSortBt3.normalSprite = "TypeBt1_0";
        nearSortBt4.normalSprite = "TypeBt1_0";
        // A new list replaces the old filter; a button with none of the four names leaves it
        // empty, which hides every row.
        _mapSortIdList = new List<int>();
        if (__bt.name == "nearSortBt1")
        {
            nearSortBt1.normalSprite = "TypeBt1_1";
            _mapSortIdList.Add(2);    //敵對城
        }
        else if (__bt.name == "nearSortBt2")
        {
            nearSortBt2.normalSprite = "TypeBt1_1";
            _mapSortIdList.Add(5);    //成就怪
            _mapSortIdList.Add(4);    //單挑怪
        }
        else if (__bt.name == "nearSortBt3")
        {
            nearSortBt3.normalSprite = "TypeBt1_1";
            _mapSortIdList.Add(21);    //聯盟地城
            _mapSortIdList.Add(8);    //聯盟礦山
            _mapSortIdList.Add(20);    //伺服器城市
            _mapSortIdList.Add(10);    //同盟
        }
        else if (__bt.name == "nearSortBt4")
        {
            nearSortBt4.normalSprite = "TypeBt1_1";
            _mapSortIdList.Add(1);    //名城戰
        }
        // Every tab change rebuilds all rows rather than toggling the existing ones.
        loadNearItem();
    }

    public void loadNearItem()
    {
        // Without a live Map the list is left untouched.
        if (!Map.Instance)
            return;
        _itemVos = new List<ItemNearList>();
        // DestroyImmediate is needed so childCount drops each pass; _itemVos was replaced just
        // above so it holds no destroyed rows.
        while (nearList.transform.childCount > 0)
        {
            DestroyImmediate(nearList.transform.GetChild(0).gameObject);
        }
        GameObject obj = LoadRes.loadRes("ItemNearList");

        // Pre-ordered by _useTime; sortItem then applies the chosen order.
        List<MapItem> itemList = Common.allMapItemVos.OrderBy(n => n._useTime).ToList();  //由近到遠排序
        for (int i = 0; i < itemList.Count; i++)
        {
            MapItem mVo = itemList[i];
            if (mVo == null)
                continue;
            ItemNearList item = NGUITools.AddChild(nearList.gameObject, obj).AddComponent<ItemNearList>();
            item.initData(mVo);
            _itemVos.Add(item);
            // Names follow ItemNearList<sortId>_<id>, e.g. sort id 4 and id 12 give
            // ItemNearList4_12.
            item.name = "ItemNearList" + item._sortId + "_" + item._id;
            if (_mapSortIdList.Contains(item._sortId))
                item.gameObject.SetActive(true);
            else
                item.gameObject.SetActive(false);
        }
        // childCount includes inactive rows, so the tip appears only when no map item produced a
        // row at all, not when the tab hides every row.
        transform.Find("noTargetTipsLab").gameObject.SetActive(nearList.transform.childCount == 0);
        sortItem();
    }
    public void deleteMapItem(long __id, int __sortId)
    {
        for (int i = 0; i < nearList.transform.childCount; i++)
        {
            ItemNearList item = nearList.transform.GetChild(i).GetComponent<ItemNearList>();
            // Both id and sort id must match, and only the first match is removed.
            if (item._id == __id && item._sortId == __sortId)
            {
                _itemVos.Remove(item);
                DestroyImmediate(item.gameObject);
                break;
            }
        }
        nearList.repositionNow = true;
        nearGridBox.ResetPosition();
    }

    public void requestData(ServerData e)
    {
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Instance and Common.NowWin are cleared when the window is destroyed.
        Instance = null;
        Common.NowWin = null;
    }
}

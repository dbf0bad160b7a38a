/*
 * Keeps a list of saved map positions, each keyed by map area id and x, y coordinates, and lets
 * the player rename an entry or change its icon. Awake requests the list with protocol 16500.
 * requestData sends 16500 replies to getPositionList and 16501 replies to addEditBack. Both
 * replies merge into the UIGrid by matching that key, so existing rows are updated or reused
 * instead of duplicated. The edit box is the one shared editor: showEditBox loads an item into it,
 * chooseIcon tracks the highlighted icon button, and sendEdit posts the change as protocol 16501
 * and also updates the row locally.
 */
using System;
using System.Diagnostics;
using LitJson;
using UnityEngine;


public class PositionListWin : BaseUI
{
    //变量
    GameObject editPositionBox;
    UIInput nameInput;
    UILabel positionNumLab;
    public UIGrid positionList;

    public static PositionListWin Instance;

    /// <summary>
    /// Holds the icon button that is currently highlighted. sendEdit reads its name to get the icon
    /// number.
    /// </summary>
    GameObject nowChooseIcon;
    /// <summary>
    /// Holds the row being edited. It is set only by showEditBox, and sendEdit does nothing while
    /// it is null.
    /// </summary>
    ItemPositionListWinPositionList nowChooseItem;

    public override void Awake()
    {
        base.Awake();


        Instance = this;

        positionList = transform.Find("positionBox/positionListBox/positionGridPanel/positionList").GetComponent<UIGrid>();
        editPositionBox = transform.Find("editPositionBox").gameObject;
        nameInput = editPositionBox.transform.Find("nameInput").GetComponent<UIInput>();
        positionNumLab = editPositionBox.transform.Find("positionNumLab").GetComponent<UILabel>();


        // The editor starts hidden and opens only through showEditBox.
        editPositionBox.gameObject.SetActive(false);

        UIEventListener.Get(transform.Find("positionBox/closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(editPositionBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(editPositionBox.transform.Find("confirmBt").gameObject).onClick = sendEdit;
        UIEventListener.Get(editPositionBox.transform.Find("positionIconBt1").gameObject).onClick = chooseIcon;
        UIEventListener.Get(editPositionBox.transform.Find("positionIconBt2").gameObject).onClick = chooseIcon;
        UIEventListener.Get(editPositionBox.transform.Find("positionIconBt3").gameObject).onClick = chooseIcon;
        UIEventListener.Get(editPositionBox.transform.Find("positionIconBt4").gameObject).onClick = chooseIcon;
        UIEventListener.Get(editPositionBox.transform.Find("positionIconBt5").gameObject).onClick = chooseIcon;

        //发送协议
        initData();
    }

    void initData()
    {
        Net.send(16500);
    }

    /// <summary>
    /// Has an empty body, so calling it changes nothing.
    /// </summary>
    public void refreshData()
    { 
    
    }
    
    /// <summary>
    /// Turns off the previous button's chooseImg before moving the highlight, so only one of the
    /// five icon buttons shows as chosen.
    /// </summary>
    void chooseIcon(GameObject go) { SoundAction.PlayUISound("buttonAll");
    
        if (nowChooseIcon)
            nowChooseIcon.transform.Find("chooseImg").gameObject.SetActive(false);
        nowChooseIcon = go;
        nowChooseIcon.transform.Find("chooseImg").gameObject.SetActive(true);
    }

    void sendEdit(GameObject go) { SoundAction.PlayUISound("buttonAll");

        if (nowChooseItem == null)
            return;
        
        send_edit_record_posi a = new send_edit_record_posi();

        a.is_del = false;
        
        a.record_posi_info = new proto_record_posi_info();
        a.record_posi_info.info = nameInput.value;
        // Gets the icon from the button name by stripping its prefix, so "positionIconBt3" gives
        // 3. This works only with the positionIconBt1 to positionIconBt5 naming.
        a.record_posi_info.icon = sbyte.Parse(nowChooseIcon.name.Replace("positionIconBt",string.Empty));
        a.record_posi_info.x = nowChooseItem.dataVo.x;
        a.record_posi_info.y = nowChooseItem.dataVo.y;
        a.record_posi_info.map_area_id = nowChooseItem.dataVo.map_area_id;

        // Marks the request as an edit, not a delete. addEditBack skips the search-and-open step
        // for replies that carry is_edit.
        a.is_edit = true;

        Net.send(16501,a);


        // Updates the row from the sent data right away instead of waiting for the server reply.
        nowChooseItem.dataVo = a.record_posi_info;
        nowChooseItem.initData(nowChooseItem.dataVo);
        
        editPositionBox.gameObject.SetActive(false);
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
                case 16500:
                    getPositionList(data);
                    break;
                case 16501:
                    addEditBack(data);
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

    /// <summary>
    /// Handles a 16501 reply that is not an edit. If a row already matches the map area and
    /// coordinates, the editor opens on that row; otherwise a new row is made from the reply and
    /// opened. Edit replies only trigger a re-layout.
    /// </summary>
    void addEditBack(object obj)
    { 
    
        recv_edit_record_posi a = (recv_edit_record_posi)obj;

        if (!a.is_edit)
        {
            bool hasPosi = false;
            for (int i = 0; i < positionList.transform.childCount; i++)
            {
                ItemPositionListWinPositionList m = positionList.transform.GetChild(i).GetComponent<ItemPositionListWinPositionList>();
                if (m.dataVo.map_area_id == a.record_posi_info.map_area_id
                    && m.dataVo.x == a.record_posi_info.x 
                    && m.dataVo.y == a.record_posi_info.y
                    )
                {
                    hasPosi = true;

                    showEditBox(m);
                    
                    break ;
                }

            }
            if (!hasPosi)
            {
                GameObject itemPrefab = LoadRes.loadRes("ItemPositionListWinPositionList");
                ItemPositionListWinPositionList m = NGUITools.AddChild(positionList.gameObject,itemPrefab).AddComponent<ItemPositionListWinPositionList>();
                m.initData(a.record_posi_info);

                showEditBox(m);
            }
        }

        // Setting repositionNow makes the UIGrid lay out its children again, so added rows take
        // their places in the list.
        positionList.repositionNow = true;


    }

    


    /// <summary>
    /// Merges rather than rebuilds. Each received entry updates the row with the same map_area_id,
    /// x and y, or adds a new row. Rows the server no longer lists are not removed here.
    /// </summary>
    void getPositionList(object obj)
    {
        recv_get_record_posi_list a = (recv_get_record_posi_list)obj;

        // The "no positions" tip is shown only when the server returns an empty list.
        transform.Find("positionBox/noPositionTipsLab").gameObject.SetActive(a.posi_list.Count == 0);

        GameObject itemPrefab = LoadRes.loadRes("ItemPositionListWinPositionList");

        for (int i = 0; i < a.posi_list.Count; i++)
        {
            proto_record_posi_info vi = a.posi_list[i];

            bool hasPosi = false;
            for (int j = 0; j < positionList.transform.childCount; j++)
            {
                ItemPositionListWinPositionList m = positionList.transform.GetChild(j).GetComponent<ItemPositionListWinPositionList>();
                if (m.dataVo.map_area_id == vi.map_area_id && m.dataVo.x == vi.x && m.dataVo.y == vi.y)
                {
                    hasPosi = true;

                    m.initData(vi);
                    break;
                }
            }
            if (!hasPosi)
            {
                ItemPositionListWinPositionList m = NGUITools.AddChild(positionList.gameObject, itemPrefab).AddComponent<ItemPositionListWinPositionList>();
                m.initData(vi);
            }
        }

        

        positionList.repositionNow = true;
    }

    /// <summary>
    /// Opens the editor on a row. The row's dataVo.icon must be 1 to 5 so that Find hits an icon
    /// button. All five highlights are cleared before the chosen one is turned on.
    /// </summary>
    public void showEditBox(ItemPositionListWinPositionList __item)
    {
        editPositionBox.gameObject.SetActive(true);

        nowChooseItem = __item;

        nowChooseIcon = editPositionBox.transform.Find("positionIconBt" + nowChooseItem.dataVo.icon).gameObject;

        for (int i = 0; i < 5; i++)
            editPositionBox.transform.Find("positionIconBt" + (i + 1) + "/chooseImg").gameObject.SetActive(false);
        
        nowChooseIcon.transform.Find("chooseImg").gameObject.SetActive(true);

        nameInput.value = __item.dataVo.info;

        // Shows the coordinates as "x,y", so x 12 and y 40 display as "12,40".
        positionNumLab.text = __item.dataVo.x + "," + __item.dataVo.y; 
        
    }



    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}

/*
 * Runs the formation window. Awake caches the five list entries, the five position layouts and the
 * info-panel widgets. Start wires the upgrade button and asks the server for the formation list,
 * and requestData routes the reply into getFormationList. That handler fills each list entry by
 * its formation_id and selects the first one, and showFormationInfo then redraws the shared info
 * panel for the entry held in nowFormationItem. The upgrade click reads that entry, so a selection
 * must exist before sendLvUp runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FormationWin : BaseUI
{
    /// <summary>
    /// These components are added at runtime in Awake. getFormationList finds them again by
    /// building the name "itemFormationList" + formation_id, so each child's numeric suffix must
    /// equal a server formation id.
    /// </summary>
    ItemFormationList itemFormationList1;
    ItemFormationList itemFormationList2;
    ItemFormationList itemFormationList3;
    ItemFormationList itemFormationList4;
    ItemFormationList itemFormationList5;


    GameObject formationPositionBox;//布阵box

    /// <summary>
    /// Only one layout is visible at a time: hideAllFormationPosition turns all five off, and
    /// showFormationInfo re-enables the one named after the chosen formation id.
    /// </summary>
    GameObject formation1;//布阵方案1
    GameObject formation2;//布阵方案2
    GameObject formation3;//布阵方案3
    GameObject formation4;//布阵方案4
    GameObject formation5;//布阵方案5

    UILabel costParticle;//研发费用
    ItemGoods costGoods;//研发材料

    UILabel unlockTip;//研发说明

    UIButton lvUpBt;
    GameObject lvUpLabel;
    GameObject unlockLabel;

    UILabel formationName;//阵法名字
    UILabel formationInfo;//阵法说明
    UILabel formationLv;//阵法lv

    public static FormationWin Instance;


    /// <summary>
    /// Awake runs before Start, so every reference cached here is ready before the list request
    /// goes out. ItemFormationList and ItemGoods are attached by AddComponent here.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        // Static handle to the open window; OnDestroy clears it.
        Instance = this;

        itemFormationList1 = transform.Find("itemFormationList1").gameObject.AddComponent<ItemFormationList>();
        itemFormationList2 = transform.Find("itemFormationList2").gameObject.AddComponent<ItemFormationList>();
        itemFormationList3 = transform.Find("itemFormationList3").gameObject.AddComponent<ItemFormationList>();
        itemFormationList4 = transform.Find("itemFormationList4").gameObject.AddComponent<ItemFormationList>();
        itemFormationList5 = transform.Find("itemFormationList5").gameObject.AddComponent<ItemFormationList>();

        formationPositionBox = transform.Find("formationInfoBox/formationPositionBox").gameObject;

        costParticle = transform.Find("formationInfoBox/costParticle").GetComponent<UILabel>();
        costGoods = transform.Find("formationInfoBox/costGoods").gameObject.AddComponent<ItemGoods>();
        lvUpBt = transform.Find("formationInfoBox/lvUpBt").GetComponent<UIButton>();
        lvUpLabel = lvUpBt.transform.Find("lvUpLabel").gameObject;
        unlockLabel = lvUpBt.transform.Find("unlockLabel").gameObject;

        unlockTip = transform.Find("formationInfoBox/unlockTip").GetComponent<UILabel>();

        formationName = transform.Find("formationInfoBox/formationName").GetComponent<UILabel>();
        formationInfo = transform.Find("formationInfoBox/formationInfo").GetComponent<UILabel>();
        formationLv = transform.Find("formationInfoBox/formationLv").GetComponent<UILabel>();

        formation1 = formationPositionBox.transform.Find("formation1").gameObject;
        formation2 = formationPositionBox.transform.Find("formation2").gameObject;
        formation3 = formationPositionBox.transform.Find("formation3").gameObject;
        formation4 = formationPositionBox.transform.Find("formation4").gameObject;
        formation5 = formationPositionBox.transform.Find("formation5").gameObject;
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();

        UIEventListener.Get(lvUpBt.gameObject).onClick = sendLvUp;

        // With no current building there is nothing to show, so the window closes before any
        // request is sent.
        if (Common.nowBuild == null)
        {
            closeWin();
            return;
        }

        // Default button state until a formation is selected: the upgrade label is shown, and the
        // unlock label and tip are hidden.
        unlockLabel.gameObject.SetActive(false);
        lvUpLabel.gameObject.SetActive(true);
        unlockTip.gameObject.SetActive(false);

        // All position layouts start hidden; showFormationInfo reveals one once the list reply
        // arrives.
        hideAllFormationPosition();

        //发送请求阵法列表
        Net.send(15500);

    }

    /// <summary>
    /// Compares the player's particle balance with the current formation's cost. If the balance is
    /// short, it opens a confirm dialog that can lead to the purchase window, with argument 9, and
    /// sends nothing. Otherwise it sends the upgrade request carrying the formation id. It depends
    /// on nowFormationItem having been set by showFormationInfo.
    /// </summary>
    void sendLvUp(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

        if (Common.userVo.particle < nowFormationItem._costParticle)
        {
            IncClass.confirmWin(IncClass.Inter(944), IncClass.openBuyResWin, (sbyte)9);
            return;
        }
        send_up_formation __send = new send_up_formation();
        __send.formation_id = nowFormationItem._formationId;
        Net.send(15501, __send);
    }

    /// <summary>
    /// Handles server replies for this window. The payload is decoded by command number before the
    /// try block and then dispatched. Exceptions thrown while handling it are logged and reported
    /// through BuglyAgent instead of propagating.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort CMD = e.HeadData;
        object __obj = Net.recv(CMD, e._data);

        try
        {
            switch (CMD)
            {
                case 15500:
                    getFormationList(__obj);
                    break;

                default:
                    IncClass.getResult(__obj);
                    break;
            }

        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            BuglyAgent.ReportException(ex, this.name);
        }
    }

    /// <summary>
    /// Each received entry is matched to its list item by name and initialised. The entry at index
    /// 0 also becomes the selected formation, so an empty list leaves the info panel as it was.
    /// </summary>
    void getFormationList(object obj)
    {
        recv_get_formation_list __obj = (recv_get_formation_list)obj;

        for (int i = 0; i < __obj.formation_list.Count; i++)
        {
            proto_formation_info __formationInfo = __obj.formation_list[i];
            ItemFormationList __itemFormationList = transform.Find("itemFormationList" + __formationInfo.formation_id).GetComponent<ItemFormationList>();
            if (__itemFormationList)
            {
                __itemFormationList.initData(__formationInfo);
            }

            if (i == 0)
            {
                showFormationInfo(__itemFormationList);
            }
        }
    }

    /// <summary>
    /// Holds the selected entry. sendLvUp reads it, and every showFormationInfo call replaces it.
    /// </summary>
    ItemFormationList nowFormationItem;//现在的阵法

    /// <summary>
    /// Switches the selection and redraws the shared info panel from the entry's fields. The
    /// previous entry is deselected first, so only one item shows as chosen.
    /// </summary>
    public void showFormationInfo(ItemFormationList __item)
    {
        if (nowFormationItem)
            nowFormationItem.cancelChoose();

        nowFormationItem = __item;
        __item.choose();
        // When the required building level exceeds the current building's level, the upgrade
        // button hides and the tip shows the required level. For example, a limit of 5 with the
        // building at level 3 shows the tip.
        if (nowFormationItem._limitLv > Common.nowBuild._lv)
        {
            unlockTip.gameObject.SetActive(true);
            unlockTip.text = string.Format(IncClass.Inter(814), nowFormationItem._limitLv);
            lvUpBt.gameObject.SetActive(false);
        }
        else
        {
            unlockTip.gameObject.SetActive(false);
            lvUpBt.gameObject.SetActive(true);
        }

        // Level 0 switches the button text to the unlock label; any higher level shows the upgrade
        // label.
        if (nowFormationItem._lv == 0)
        {
            unlockLabel.gameObject.SetActive(true);
            lvUpLabel.gameObject.SetActive(false);
        }
        else
        {
            unlockLabel.gameObject.SetActive(false);
            lvUpLabel.gameObject.SetActive(true);
        }

        // Every layout is hidden before this formation's layout is shown; otherwise the previous
        // selection's layout would stay visible.
        hideAllFormationPosition();

        GameObject __formationGo = formationPositionBox.transform.Find("formation" + __item._formationId).gameObject;
        __formationGo.gameObject.SetActive(true);


        formationName.text = __item._name;
        formationInfo.text = __item._info;
        formationLv.text = "Lv." + __item._lv;

        // A null goods list hides both cost widgets. Otherwise, an entry with sort id 9 sets the
        // particle label, wrapped in an NGUI colour tag when the player holds less. Any other
        // entry is loaded into the single costGoods slot, so with several such entries the last
        // one wins.
        if (__item._goodsList != null)
        {
            costGoods.gameObject.SetActive(true);
            costParticle.gameObject.SetActive(true);
            for (int i = 0; i < __item._goodsList.Count; i++)
            {
                proto_goods_info __gInfo = __item._goodsList[i];

                if (__gInfo.goods_sort_id == 9)
                {
                    int needParticle = __gInfo.num;
                    if (Common.userVo.particle < needParticle)
                    {
                        costParticle.text = "[FF2525]" + needParticle + "[-]";
                    }
                    else
                    {
                        costParticle.text = needParticle.ToString();
                    }
                }
                else
                {
                    costGoods.initData(__gInfo);
                    // The required amount is stored on the goods data before the parameterless
                    // initData call.
                    costGoods.goodsVo._needNum = __gInfo.num;

                    costGoods.initData();
                }
            }
        }
        else {
            costGoods.gameObject.SetActive(false);
            costParticle.gameObject.SetActive(false);
        }

        // Labels each position of the shown layout. Position is zero-based, so Position 0 maps to
        // child position1. Only the first effect from IncClass.getFormationInfo is shown, rounded
        // to no decimals; for example, 12.6 becomes " +13%". A position with no effects keeps its
        // previous text.
        for (int i = 0; i < __item._posList.Count; i++)
        {
            formation_position_config __posVo = __item._posList[i];
            int __posIndex = (__posVo.Position + 1);
            UILabel __formationPosEffect = __formationGo.transform.Find("position" + __posIndex + "/formationEffect").GetComponent<UILabel>();

            List<EquipEff> __infoList = IncClass.getFormationInfo(__posVo);
            if (__infoList != null && __infoList.Count > 0)
            {
                string __effName = __infoList[0].eff_name;
                float __effNum = __infoList[0].eff_num;
                __formationPosEffect.text = __effName + " +" + __effNum.ToString("f0") + "%";
            }
        }
    }

    void hideAllFormationPosition()
    {
        formation1.gameObject.SetActive(false);
        formation2.gameObject.SetActive(false);
        formation3.gameObject.SetActive(false);
        formation4.gameObject.SetActive(false);
        formation5.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the static instance and the global current-window reference, so neither points at a
    /// destroyed window.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}

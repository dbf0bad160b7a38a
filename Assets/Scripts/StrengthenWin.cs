/*
 * Lists the player's ships, filtered by type tab, and runs equipment strengthening, rank-up,
 * attribute washing and scrapping for the selected ship through numbered server messages. Start
 * requests the ship list, getRigList builds one grid item per ship through addRigCache, and
 * sortRigList filters the grid, recounts the tabs and runs any pending guide step. Clicking a ship
 * calls doShowInfo, which fills the detail panel and rebuilds the equipment grid; showEquipInfo
 * then draws one item and sets the material flag that sendUpEquip checks. Button handlers send
 * requests with Net.send, and requestData dispatches each reply by the same id to the matching
 * handler. The wash handlers share _washType and _washVo, so getWashInfo must store wash data
 * before washBack or lockBack can use it, and the guide hands a wanted equipment type through
 * _tipRigItemId and _tipEquipPosition to highlight a tab, then a ship, then a slot, then the
 * strengthen button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Ship upgrade window. It lists ships by type, shows stats, and handles equipment strengthening,
/// rank-up, attribute washing with locks, and scrapping, all through server messages.
/// </summary>
public class StrengthenWin : BaseUI
{
    /// <summary>
    /// Type tab currently applied to the grid, 1 to 5 from the sort buttons. It starts at 1, so
    /// only type 1 ships are visible until another tab is pressed.
    /// </summary>
    private int _rigSort=1;
    private UIPanel rigListPanel;
    private UIPanel strengthenBox;
    private UIScrollView rigGridBox;
    private UIGrid rigFactoryList;
    public UIButton rigSortBt1;
    public UIButton rigSortBt2;
    public UIButton rigSortBt3;
    public UIButton rigSortBt4;
    public UIButton rigSortBt5;
    private UITexture rigBigImg;
    private UILabel costGameMoney;
    private UIScrollView equipGridBox;
    private UIGrid equipList;
    private UILabel rigMaxNum;
    private UIPanel rigInfoBox;
    private UIPanel equipInfoBox;
    private UIButton strengthenBt;
    private UIButton unLockBt;

    private UIButton openStrengthenBt;
    private UIButton rigInfoBt;
    private UIPanel rigLvUpBox;
    private UIButton rigLvUpBt;
    private UIButton openRigLvUpBt;
    private GameObject equipWashBox;
    private UIButton openWashBt;
    private GameObject washBox1;
    private GameObject washBox2;
    private GameObject washBox3;
    private UIButton washBt1;
    private UIButton washBt2;
    private UIButton washBt3;
    private GameObject readyWashBox;
    private UIButton saveWashBt;
    private UIPanel destroyBox;
    /// <summary>
    /// Every ship item created by getRigList, in firepower order as received. addRigCache finds
    /// existing items here by _id, refreshData and refreshAllRigNum read their flags and types, the
    /// guide searches it in this order, and destroyRig removes an entry together with its
    /// GameObject.
    /// </summary>
    private List<ItemRigStrengthenList> rigItemVos = new List<ItemRigStrengthenList>();
    private float _leftX;
    private float _rightX;
    private float _leftMoveX;
    private float _rightMoveX;
    /// <summary>
    /// Index of nowRigItem in rigItemVos, set by showRigInfo from a match on _id; FindIndex gives
    /// -1 when no entry matches.
    /// </summary>
    private int nowIndex;
    /// <summary>
    /// Set by showEquipInfo from the shown item's held and needed material counts. sendUpEquip
    /// refuses to send while it is false, so it always describes the item drawn last, not the one
    /// that was pressed.
    /// </summary>
    private bool _isMaterialEnough;
    /// <summary>
    /// Wash type 1 to 3, parsed from a washBoxN name by sendWash or sendLockWash. sendWashAgain,
    /// buyItemAndUse, washBack and lockBack all read it, so it must be set before the preview panel
    /// is used.
    /// </summary>
    private sbyte _washType;
    /// <summary>
    /// Last wash info received by getWashInfo. washBack draws the old column from it and lockBack
    /// writes lock changes into it, so it is the local copy kept between requests; it is null until
    /// the wash tab has been opened once.
    /// </summary>
    private recv_get_baptize_info _washVo;
    /// <summary>
    /// Ship cap from the list reply, shown as the denominator of the owned/max label.
    /// </summary>
    public int maxRigNum;
    public int maxStrengthenLv;
    /// <summary>
    /// Ship shown in the detail panel, set by showRigInfo from a list click. The request senders
    /// read its _id, and it stays null until a ship is clicked.
    /// </summary>
    public ItemRigStrengthenList nowRigItem;
    /// <summary>
    /// Equipment item drawn last by showEquipInfo. Its choose flag is cleared when another item is
    /// drawn, and doShowInfo can point it at a freshly rebuilt item that sits at nowPosition.
    /// </summary>
    private ItemEquipStrengthenList nowEquipItem;
    /// <summary>
    /// Slot position of the chosen equipment. It survives list rebuilds, which destroy the old
    /// items, so doShowInfo can reselect the item at the same slot.
    /// </summary>
    private int nowPosition;
    public List<Goods> goodsVos = new List<Goods>();
    /// <summary>
    /// Set in Awake and cleared in OnDestroy so other code can reach the open window without a
    /// scene search.
    /// </summary>
    public static StrengthenWin Instance;
    /// <summary>
    /// Equipment type the guide is looking for, copied from Common.autoOpenEquipTypeId in
    /// sortRigList and matched against equip_type_id by the autoTip methods. hideStrengthenBox
    /// resets it to 0.
    /// </summary>
    private int _tipEquipTypeId;
    /// <summary>
    /// Id of the ship the guide will highlight. autoTipClickTypeBt sets it and autoTipClickRigItem
    /// resets it to 0 after the highlight, so a value above 0 means sortRigList still has a guide
    /// step to run.
    /// </summary>
    private long _tipRigItemId;
    /// <summary>
    /// Slot position the guide will highlight in the equipment grid, 0 for none. doShowInfo
    /// highlights the strengthen tab while it is set, and showEquipInfoBox consumes it.
    /// </summary>
    private long _tipEquipPosition;
    /// <summary>
    /// Set once the guide slot has been highlighted. The next showEquipInfo call clears it and
    /// highlights whichever of the strengthen or unlock button is visible.
    /// </summary>
    private bool _tipClickStrengthenBt;


    /// <summary>
    /// Caches panels and buttons by hierarchy path. If a node is renamed or moved in the prefab,
    /// Find returns null and the following GetComponent call throws a NullReferenceException, so
    /// these paths must match the prefab exactly.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        // Registered first, so the static reference is set even if a later lookup fails.
        StrengthenWin.Instance = this;
        rigListPanel = transform.Find("rigListPanel").GetComponent<UIPanel>();
        strengthenBox = transform.Find("strengthenBox").GetComponent<UIPanel>();
        rigInfoBt = strengthenBox.transform.Find("rigInfoBt").GetComponent<UIButton>();
        openRigLvUpBt = strengthenBox.transform.Find("openLvUpBt").GetComponent<UIButton>();
        openStrengthenBt = strengthenBox.transform.Find("openStrengthenBt").GetComponent<UIButton>();
        openWashBt = strengthenBox.transform.Find("openWashBt").GetComponent<UIButton>();
        rigMaxNum = rigListPanel.transform.Find("rigMaxNum").GetComponent<UILabel>();
        rigGridBox = rigListPanel.transform.Find("rigListBox/rigGridBox").GetComponent<UIScrollView>();
        rigFactoryList = rigGridBox.transform.Find("rigFactoryList").GetComponent<UIGrid>();
        rigSortBt1 = rigListPanel.transform.Find("rigSortBt1").GetComponent<UIButton>();
        rigSortBt2 = rigListPanel.transform.Find("rigSortBt2").GetComponent<UIButton>();
        rigSortBt3 = rigListPanel.transform.Find("rigSortBt3").GetComponent<UIButton>();
        rigSortBt4 = rigListPanel.transform.Find("rigSortBt4").GetComponent<UIButton>();
        rigSortBt5 = rigListPanel.transform.Find("rigSortBt5").GetComponent<UIButton>();
        rigInfoBox = strengthenBox.transform.Find("rigInfoBox").GetComponent<UIPanel>();
        equipInfoBox = strengthenBox.transform.Find("equipInfoBox").GetComponent<UIPanel>();
        strengthenBt = equipInfoBox.transform.Find("strengthenBt").gameObject.GetComponent<UIButton>();
        unLockBt = equipInfoBox.transform.Find("unLockBt").gameObject.GetComponent<UIButton>();
        equipGridBox = equipInfoBox.transform.Find("equipBox/equipGridBox").GetComponent<UIScrollView>();
        equipList = equipGridBox.transform.Find("equipList").GetComponent<UIGrid>();
        rigLvUpBox = strengthenBox.transform.Find("rigLvUpBox").GetComponent<UIPanel>();
        rigBigImg = rigLvUpBox.transform.Find("rigBigImg").GetComponent<UITexture>();
        rigLvUpBt = rigLvUpBox.transform.Find("rigLvUpBt").GetComponent<UIButton>();
        costGameMoney = rigLvUpBt.transform.Find("costGameMoney").GetComponent<UILabel>();
        // The rank-up material slot gets its ItemGoods here; doShowInfo fills it and
        // showRigLvUpBox highlights it, both reading it back with GetComponent.
        rigLvUpBox.transform.Find("rigLvUpBt/itemGoods").gameObject.AddComponent<ItemGoods>();
        equipWashBox = strengthenBox.transform.Find("equipWashBox").gameObject;
        readyWashBox = equipWashBox.transform.Find("readyWashBox").gameObject;
        readyWashBox.transform.Find("oldWashBox/costGoods").gameObject.AddComponent<ItemGoods>();
        saveWashBt = readyWashBox.transform.Find("saveWashBt").GetComponent<UIButton>();
        washBox1 = equipWashBox.transform.Find("washBox1").gameObject;
        washBox2 = equipWashBox.transform.Find("washBox2").gameObject;
        washBox3 = equipWashBox.transform.Find("washBox3").gameObject;
        washBt1 = washBox1.transform.Find("washBt").GetComponent<UIButton>();
        washBt2 = washBox2.transform.Find("washBt").GetComponent<UIButton>();
        washBt3 = washBox3.transform.Find("washBt").GetComponent<UIButton>();
        // Each wash box's cost slot needs an ItemGoods because sendWash and sendWashAgain read its
        // goodsVo to compare the needed and held counts.
        washBox1.transform.Find("costGoods").gameObject.AddComponent<ItemGoods>();
        washBox2.transform.Find("costGoods").gameObject.AddComponent<ItemGoods>();
        washBox3.transform.Find("costGoods").gameObject.AddComponent<ItemGoods>();
        destroyBox = transform.Find("destroyBox").GetComponent<UIPanel>();
        // The skill box sits outside the equipment grid and is never destroyed; doShowInfo writes
        // skill equipment into this component, and showEquipInfoBox falls back to it.
        strengthenBox.transform.Find("equipInfoBox/equipBox/skillBox").gameObject.AddComponent<ItemEquipStrengthenList>();
    }

    public override void Start()
    {
        base.Start();
        // Stores the resting x of the detail and list panels and two positions 1334 units to the
        // left of them.
        _rightX = strengthenBox.transform.localPosition.x;
        _leftX = rigListPanel.transform.localPosition.x;
        _rightMoveX = strengthenBox.transform.localPosition.x - 1334;
        _leftMoveX = rigListPanel.transform.localPosition.x - 1334;
        // Only the ship list is visible at first; the detail panel and its tabs appear once a ship
        // is clicked.
        rigListPanel.gameObject.SetActive(true);
        strengthenBox.gameObject.SetActive(false);
        rigLvUpBox.gameObject.SetActive(false);
        equipWashBox.gameObject.SetActive(false);
        equipInfoBox.gameObject.SetActive(false);
        destroyBox.gameObject.SetActive(false);
        readyWashBox.gameObject.SetActive(false);
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = this.clickCloseWin;
        // onPress handlers get true on press and false on release. The handlers return on false,
        // so they act once per press.
        UIEventListener.Get(strengthenBt.gameObject).onPress = this.sendUpEquip;
        UIEventListener.Get(unLockBt.gameObject).onPress = this.sendUpEquip;
        // Scrapping takes two clicks: the info tab's destroy button opens destroyBox with the
        // reward preview, and destroyBox's own button calls sendDestroyRig.
        UIEventListener.Get(rigInfoBox.transform.Find("destroyBt").gameObject).onClick = this.showDestroyBox;
        UIEventListener.Get(destroyBox.transform.Find("destroyBt").gameObject).onClick = this.sendDestroyRig;
        // Cancel, close and the backdrop all use the shared mini-window closer instead of a
        // handler of this class.
        UIEventListener.Get(destroyBox.transform.Find("cancelBt").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(destroyBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(destroyBox.transform.Find("clickBox").gameObject).onClick = IncClass.closeMiniWin;
        UIEventListener.Get(rigLvUpBt.gameObject).onPress = this.sendUpRig;
        // The build-up button asks for confirmation first; openBuildLvBox then opens the build
        // window and closes this one.
        UIEventListener.Get(rigListPanel.transform.Find("buildUpBt").gameObject).onClick = readyOpenBuildLvBox;
        UIEventListener.Get(strengthenBox.transform.Find("closeBt").gameObject).onClick = this.hideStrengthenBox;
        UIEventListener.Get(rigInfoBt.gameObject).onClick = this.showRigInfo;
        UIEventListener.Get(openStrengthenBt.gameObject).onClick = showEquipInfoBox;
        UIEventListener.Get(openRigLvUpBt.gameObject).onClick = showRigLvUpBox;
        UIEventListener.Get(openWashBt.gameObject).onClick = showWashBox;
        UIEventListener.Get(readyWashBox.transform.Find("closeBt").gameObject).onClick = IncClass.closeMiniWin;
        // In the preview panel, wash-again repeats the stored type and the save button keeps the
        // new roll.
        UIEventListener.Get(readyWashBox.transform.Find("doWashBt").gameObject).onClick = sendWashAgain;
        UIEventListener.Get(saveWashBt.gameObject).onClick = sendSaveWash;
        // All three wash buttons share one handler; sendWash tells them apart by the name of the
        // button's parent box.
        UIEventListener.Get(washBt1.gameObject).onClick = sendWash;
        UIEventListener.Get(washBt2.gameObject).onClick = sendWash;
        UIEventListener.Get(washBt3.gameObject).onClick = sendWash;
        // Sort buttons use onPress too; the tab is chosen from the pressed object's name.
        UIEventListener.Get(rigSortBt1.gameObject).onPress = doGetRigList;
        UIEventListener.Get(rigSortBt2.gameObject).onPress = doGetRigList;
        UIEventListener.Get(rigSortBt3.gameObject).onPress = doGetRigList;
        UIEventListener.Get(rigSortBt4.gameObject).onPress = doGetRigList;
        UIEventListener.Get(rigSortBt5.gameObject).onPress = doGetRigList;
        // Binds the lock buttons of wash boxes 1 to 3, slots 1 to 4. sendLockWash reads the type
        // and slot from the parent names, so the nodes must keep the washBoxN and washNumBgN
        // pattern.
        for (int i = 1; i < 4; i++)
        {
            GameObject washBox = equipWashBox.transform.Find("washBox" + i).gameObject;
            for (int j = 1; j < 5; j++)
            {
                GameObject washNumBg = washBox.transform.Find("washNumBg" + j).gameObject;
                UIButton lockBt = washNumBg.transform.Find("lockBt").GetComponent<UIButton>();
                UIEventListener.Get(lockBt.gameObject).onClick = sendLockWash;
            }
        }

        // The preview panel's four old-column lock buttons share the handler; their grandparent is
        // oldWashBox, so sendLockWash takes the type from _washType for them.
        for (int i = 1; i < 5; i++)
        {
            UIButton lockBt = readyWashBox.transform.Find("oldWashBox/washNumBg" + i + "/lockBt").GetComponent<UIButton>();
            UIEventListener.Get(lockBt.gameObject).onClick = sendLockWash;
        }

      
        // Requests the ship list. The reply arrives through requestData and builds the grid.
        Net.send(11500);
        // The unlock button starts hidden; showEquipInfo shows it only for skill equipment at
        // level 0.
        unLockBt.gameObject.SetActive(false);
    }

    /// <summary>
    /// Calls initData on every ship item, then reads each item's _isAllowStrengthen and _isAllowUp
    /// flags to switch the red point of each of the five type tabs.
    /// </summary>
    private void refreshData()
    {
        for (int i = 0; i < rigItemVos.Count; i++)
        {
            rigItemVos[i].initData();
        }

        // A tab shows a red point when any ship of that type can be strengthened or ranked up.
        rigSortBt1.transform.Find("redPoint").gameObject.SetActive(
            rigItemVos.Find(
                delegate(ItemRigStrengthenList n)
                {
                    // Find returns the first match or null, and the result goes straight into
                    // SetActive through Unity's object-to-bool conversion, so any match turns the
                    // point on. Comparing _isAllowUp with t is the same as testing it directly.
                    bool t = true;
                    return n._rigTypeId == 1 && (n._isAllowStrengthen || (n._isAllowUp==t));
                }));//等级或材料判断
        // The same test for types 2 to 5; each tab looks only at ships whose _rigTypeId equals its
        // number.
        rigSortBt2.transform.Find("redPoint").gameObject.SetActive(
            rigItemVos.Find(
                delegate(ItemRigStrengthenList n)
                {
                    bool t = true;
                    return n._rigTypeId == 2 && (n._isAllowStrengthen || (n._isAllowUp == t)); 
                }));//等级或材料判断
        rigSortBt3.transform.Find("redPoint").gameObject.SetActive(
            rigItemVos.Find(
                delegate(ItemRigStrengthenList n)
                {
                    bool t = true;
                    return n._rigTypeId == 3 && (n._isAllowStrengthen || (n._isAllowUp == t));
                }));//等级或材料判断
        rigSortBt4.transform.Find("redPoint").gameObject.SetActive(
            rigItemVos.Find(
                delegate(ItemRigStrengthenList n)
                {
                    bool t = true;
                    return n._rigTypeId == 4 && (n._isAllowStrengthen || (n._isAllowUp == t));
                }));//等级或材料判断
        rigSortBt5.transform.Find("redPoint").gameObject.SetActive(
            rigItemVos.Find(
                delegate(ItemRigStrengthenList n)
                {
                    bool t = true;
                    return n._rigTypeId == 5 && (n._isAllowStrengthen || (n._isAllowUp == t));
                }));//等级或材料判断
    }

    /// <summary>
    /// Handles one of the three wash buttons: it remembers the type, checks the cost item in that
    /// box, and either offers to buy the shortfall or sends wash request 11551 with the type and
    /// ship id. washBack handles the reply.
    /// </summary>
    private void sendWash(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The wash type is taken from the parent's name, e.g. "washBox2" gives 2. Renaming the
        // boxes breaks this parse.
        _washType = SByte.Parse(go.transform.parent.name.Replace("washBox", string.Empty));
        // This cost item was filled by getWashInfo or washBack; only its _needNum and _nowNum
        // decide which branch runs.
        ItemGoods itemGoods = go.transform.parent.transform.Find("costGoods").GetComponent<ItemGoods>();
        // With fewer held than needed, a confirm box offers the purchase and passes this goods
        // record to buyItemAndUse when accepted.
        if (itemGoods.goodsVo._needNum > itemGoods.goodsVo._nowNum)
        {
            // The cost shown for the shortfall is unit price times the missing count, e.g. price
            // 10, need 5 and have 2 gives 30.
            IncClass.confirmWin(string.Format(IncClass.Inter(1584), itemGoods.goodsVo._name, itemGoods.goodsVo._buyPrice * (itemGoods.goodsVo._needNum - itemGoods.goodsVo._nowNum)), buyItemAndUse, itemGoods.goodsVo);
        }
        else
        {
            // Enough items: request a wash of this type for the shown ship.
            send_baptize_rig data = new send_baptize_rig();
            data.type = _washType;
            data.user_rig_id = nowRigItem._id;
            Net.send(11551, data);
        }
    }
    /// <summary>
    /// Wash again from the preview panel. It reads the cost slot of washBox_washType, so it depends
    /// on that box having been filled, and then follows the same branches as sendWash.
    /// </summary>
    private void sendWashAgain(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Repeats the last wash using the type remembered from the first wash or lock click.
        ItemGoods itemGoods = equipWashBox.transform.Find("washBox" + _washType + "/costGoods").GetComponent<ItemGoods>();
        if (itemGoods.goodsVo._needNum > itemGoods.goodsVo._nowNum)
        {
            IncClass.confirmWin(string.Format(IncClass.Inter(1584), itemGoods.goodsVo._name, itemGoods.goodsVo._buyPrice * (itemGoods.goodsVo._needNum - itemGoods.goodsVo._nowNum)), buyItemAndUse, itemGoods.goodsVo);
        }
        else
        {
            send_baptize_rig data = new send_baptize_rig();
            data.type = _washType;
            data.user_rig_id = nowRigItem._id;
            Net.send(11551, data);
        }
    }
    /// <summary>
    /// Buys the missing quantity from the shop entry that matches the goods, then sends the wash.
    /// The wash is sent even when no shop entry matches. Only a lack of currency stops both.
    /// </summary>
    private void buyItemAndUse(object obj)
    {
        Goods goodsVo = (Goods)obj;
        // Looks for a shop entry selling exactly this goods sort and id for price sort 6; the
        // first match is used and a missing entry skips the purchase.
        shop_config shopVo = shop_config.GetList(false).Find(delegate(shop_config n)
        {
            return n.GoodsSortId == goodsVo._goodsSortId && n.GoodsId == goodsVo._goodsId && n.PriceGoodsSortId==6;//元宝
        });
        if (shopVo != null)
        {
            // The balance is compared with _buyPrice; when it is lower, the buy tip opens with
            // that price and the method returns before either request goes out.
            if (Common.userVo.money < goodsVo._buyPrice)
            {
                //没有元宝就买不起
                IncClass.tipBuyRmbWin(goodsVo._buyPrice);
                return;
            }
            send_buy_shop data = new send_buy_shop();
            data.id = shopVo.Id;
            // The count is the shortfall, e.g. need 5 and have 2 gives 3. It is cast to short for
            // the message.
            data.num = (short)(goodsVo._needNum - goodsVo._nowNum);
            // The purchase 11901 and the wash 11551 go out back to back, without waiting for the
            // purchase reply.
            Net.send(11901, data);
        }
        send_baptize_rig data2 = new send_baptize_rig();
        data2.type = _washType;
        data2.user_rig_id = nowRigItem._id;
        Net.send(11551, data2);
    }
    /// <summary>
    /// Sends 11553 to keep the new roll. requestData has no case for 11553, so its reply goes to
    /// the shared result handler.
    /// </summary>
    private void sendSaveWash(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Hidden at once so the same roll cannot be saved twice. It reappears only after the next
        // successful wash.
        saveWashBt.gameObject.SetActive(false);
        Net.send(11553);
    }

    /// <summary>
    /// Toggles the lock on one wash slot, flips its sprite at once and sends 11552 with the new
    /// state, slot, wash type and ship id; lockBack applies the server's answer.
    /// </summary>
    private void sendLockWash(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        UIButton lockBt = go.GetComponent<UIButton>();
        // Starts from the remembered type, which is kept when the click comes from the preview
        // panel.
        sbyte type  = _washType;
        // While the preview panel is open, the current wash type is kept. Otherwise it is read
        // from the grandparent name, "washBoxN". Either way it becomes the remembered type.
        if (!readyWashBox.activeInHierarchy)
        {
            type = SByte.Parse(go.transform.parent.parent.name.Replace("washBox",string.Empty));
        }
        _washType = type;
        // The slot position comes from the parent name, e.g. "washNumBg3" gives 3.
        Int16 pso = SByte.Parse(go.transform.parent.name.Replace("washNumBg",string.Empty));
        int num = 0;
        for(int i=0; i<4; i++)
        {
            GameObject washNumBg = go.transform.parent.parent.transform.Find("washNumBg"+(i+1)).gameObject;
            UIButton bt = washNumBg.transform.Find("lockBt").GetComponent<UIButton>();
            if (bt.isActiveAndEnabled && bt.normalSprite == "LockImg0")
            {
                num+=1;
            }
        }

        // The sprite flips immediately. lockBack later sets it again from the server's answer for
        // both the wash box and the preview panel.
        bool lockType = false;
        // LockImg1 is the locked look, as lockBack sets it for is_lock true. Clicking a slot
        // showing LockImg0 therefore sends is_lock true, and clicking LockImg1 sends false.
        if (lockBt.normalSprite == "LockImg1")
        {
            lockType = false;
            lockBt.normalSprite = "LockImg0";
        }
        else
        {
            lockType = true;
            lockBt.normalSprite = "LockImg1";
        }
        
        send_lock_baptize data = new send_lock_baptize();
        data.is_lock = lockType;
        data.position = pso;
        data.type = type;
        data.user_rig_id = nowRigItem._id;
        
        Net.send(11552, data);
    }


    /// <summary>
    /// Asks for confirmation before leaving; openBuildLvBox runs only if the player accepts.
    /// </summary>
    private void readyOpenBuildLvBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        IncClass.confirmWin(IncClass.Inter(666), openBuildLvBox, null);
    }

    /// <summary>
    /// Opens the build level window with argument 6, then closes this window.
    /// </summary>
    private void openBuildLvBox(object obj)
    {
        IncClass.openBuildLvBox(6);
        closeWin();
    }

    /// <summary>
    /// Opens the scrap preview for the current ship after two checks: feature 32 must be unlocked
    /// and the badge holder's state must be 0. It then lists the goods the ship gives back.
    /// </summary>
    private void showDestroyBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (!IncClass.tipUnlockFun(32))
        {
            return;
        }
        // A ship whose badge holder has a non-zero state cannot be scrapped; a tip is shown
        // instead.
        if (nowRigItem.dataVo.hero_info!=null && nowRigItem.dataVo.hero_info.state!=0)
        {
            IncClass.tipTextWin(1562);
            return;
        }
        destroyBox.gameObject.SetActive(true);
        UILabel destroyInfo = destroyBox.transform.Find("destroyInfo").GetComponent<UILabel>();
        destroyInfo.text = string.Format(IncClass.Inter(786), nowRigItem._rigName);
        UIScrollView destroyGridBox = destroyBox.transform.Find("destroyGridBox").GetComponent<UIScrollView>();
        UIGrid destroyList = destroyGridBox.transform.Find("destroyList").GetComponent<UIGrid>();
        // DestroyImmediate is needed because Destroy is deferred to the end of the frame. Without
        // it childCount would never drop and this loop would not end.
        while (destroyList.transform.childCount > 0)
        {
            DestroyImmediate(destroyList.transform.GetChild(0).gameObject);
        }
        if (nowRigItem._getGoodsList != null)
        {
            for (int i = 0; i < nowRigItem._getGoodsList.Count; i++)
            {
                proto_goods_info itemVo = nowRigItem._getGoodsList[i];
                int indexID = itemVo.goods_sort_id;
                // Each reward is a new ItemGoods from the shared prefab. The count label is set
                // after initData so it shows the server's num, and UIDragScrollView lets dragging
                // the icons scroll the list.
                ItemGoods itemGoods = NGUITools.AddChild(destroyList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
                itemGoods.initData(itemVo);
                itemGoods.goodsNum.text = itemVo.num.ToString();
                itemGoods.gameObject.AddComponent<UIDragScrollView>();
            }
            // The scroll resets and the grid repositions on its next update, which lays out the
            // new children; an empty reward list skips this block.
            destroyGridBox.ResetPosition();
            destroyList.repositionNow = true;
        }

    }


    /// <summary>
    /// Switches to the equipment tab, auto-selects an item and continues the guide. A null go skips
    /// the sound and keeps the scroll position.
    /// </summary>
    private void showEquipInfoBox(GameObject go)
    {
        // Tab sprites: suffix _1 marks the active tab and _0 the others, and every tab switch sets
        // all four.
        openRigLvUpBt.normalSprite = "TypeBt1_0";
        openStrengthenBt.normalSprite = "TypeBt1_1";
        openWashBt.normalSprite = "TypeBt1_0";
        rigInfoBt.normalSprite = "TypeBt1_0";
        equipInfoBox.gameObject.SetActive(true);
        rigLvUpBox.gameObject.SetActive(false);
        equipWashBox.gameObject.SetActive(false);
        rigInfoBox.gameObject.SetActive(false);
        if (go != null )
        {
            SoundAction.PlayUISound("buttonAll");
            equipGridBox.ResetPosition();
        }
        // Fallback target if no grid item qualifies. The later test uses Unity's bool conversion,
        // so a missing component skips the fallback; with no grid children at all the selection
        // stays as it was.
        ItemEquipStrengthenList skillBox = equipInfoBox.transform.Find("equipBox/skillBox").GetComponent<ItemEquipStrengthenList>();
        // Walks the grid in sibling order, which doShowInfo arranged by type with locked items
        // last, so the first qualifying item is the earliest in that layout.
        for (int i = 0; i < equipList.transform.childCount; i++)
        {
            ItemEquipStrengthenList item = equipList.transform.GetChild(i).GetComponent<ItemEquipStrengthenList>();
            // Picks the first item that can still be strengthened: below 10 within its rank, under
            // the server cap, and not locked. The cumulative level is (rank - 1) * 10 + lv, e.g.
            // rank 2 level 5 is 15. If none qualifies, the skill box is shown once the last child
            // is reached.
            if (item._lv < 10 && ((item._rank - 1) * 10 + item._lv) < maxStrengthenLv&&!item._isLock)
            {
                showEquipInfo(item);
                break;
            }
            else if(i==equipList.transform.childCount-1 && skillBox)
            {
                showEquipInfo(skillBox);
            }
        }

        for (int i = 0; i < equipList.transform.childCount; i++)
        {
            ItemEquipStrengthenList item = equipList.transform.GetChild(i).GetComponent<ItemEquipStrengthenList>();
            // Continues the equipment guide: it highlights the remembered slot once, then flags
            // the strengthen button to be highlighted by showEquipInfo.
            if (_tipEquipPosition>0 && item._position == _tipEquipPosition)
            {
                //自动提示强化新手引导
                IncClass.buttonTip(item.GetComponent<BoxCollider>());
                _tipEquipPosition = 0;
                _tipClickStrengthenBt = true;
                break;
            }
        }
    }
    private void showRigLvUpBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Rank 5 is the top rank, and every equipment item must be fully upgraded before a
        // rank-up.
        if ( nowRigItem._rank==5)
        {
            IncClass.tipTextWin(674);
            return;
        }
        if (!nowRigItem._isAllEquipUp)
        {
            IncClass.tipTextWin(722);
            return;
        }

       // Missing materials do not block opening the panel; the material slot is highlighted
       // instead.
       if (!nowRigItem._isUpMatAllow)
        {
            ItemGoods itemGoods = rigLvUpBox.transform.Find("rigLvUpBt/itemGoods").GetComponent<ItemGoods>();
            IncClass.buttonTip(itemGoods.GetComponent<UISprite>());
        }
        openRigLvUpBt.normalSprite = "TypeBt1_1";
        openStrengthenBt.normalSprite = "TypeBt1_0";
        openWashBt.normalSprite = "TypeBt1_0";
        rigInfoBt.normalSprite = "TypeBt1_0";
        rigLvUpBox.gameObject.SetActive(true);
        equipInfoBox.gameObject.SetActive(false);
        equipWashBox.gameObject.SetActive(false);
        rigInfoBox.gameObject.SetActive(false);
    }
    /// <summary>
    /// Opens the wash tab for the current ship and asks the server for its wash data.
    /// </summary>
    private void showWashBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Washing is available from rank 2. Opening the tab requests the current wash info.
        if (nowRigItem._rank < 2)
        {
            IncClass.tipTextWin(string.Format(IncClass.Inter(996), 2));
            return;
        }
        openRigLvUpBt.normalSprite = "TypeBt1_0";
        openStrengthenBt.normalSprite = "TypeBt1_0";
        openWashBt.normalSprite = "TypeBt1_1";
        rigInfoBt.normalSprite = "TypeBt1_0";
        rigLvUpBox.gameObject.SetActive(false);
        equipInfoBox.gameObject.SetActive(false);
        equipWashBox.gameObject.SetActive(true);
        rigInfoBox.gameObject.SetActive(false);
        // Reply 11550 goes to getWashInfo, which fills all three wash boxes and stores the data in
        // _washVo.
        send_get_baptize_info data = new send_get_baptize_info();
        data.user_rig_id = nowRigItem._id;
        Net.send(11550, data);
    }
    /// <summary>
    /// Handles a press of the rank-up button; the request is sent only when gold covers
    /// _upGameMoney.
    /// </summary>
    private void sendUpRig(GameObject go,bool s)
    {
        if (!s)
        {
            return;
        }
        SoundAction.PlayUISound("shipStrengthen");
        // If gold is short, a buy prompt opens instead of sending the request.
        if (nowRigItem && nowRigItem._upGameMoney>Common.userVo.game_money)
        {
            // The buy prompt hands resource type 4 to openBuyResWin and no request is sent.
            IncClass.confirmWin(IncClass.Inter(785), IncClass.openBuyResWin, (sbyte)4);
            return;
        }
        // The rank-up panel hides before the request goes out.
        rigLvUpBox.gameObject.SetActive(false);
        send_up_rig_rank data = new send_up_rig_rank();
        data.user_rig_id = nowRigItem._id;
        // In requestData, 11503 only plays a sound through rigLvUp; redrawn ship data comes from
        // refreshRigInfo when 11504 arrives.
        Net.send(11503,data);
        // After a rank-up request the view switches to the equipment tab straight away, without
        // waiting for the reply.
        showEquipInfoBox(openStrengthenBt.gameObject);
    }
    /// <summary>
    /// Confirms and sends a scrap of the current ship.
    /// </summary>
    private void sendDestroyRig(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The preview box closes first, so any extra confirmation appears on its own.
        destroyBox.gameObject.SetActive(false);
        // Ships above rank 1 need an extra confirmation before scrapping; rank 1 goes straight to
        // the request.
        if(nowRigItem._rank > 1)
        {
            IncClass.confirmWin(string.Format(IncClass.Inter(786),nowRigItem._rigName), doDestroyRig, null);
        }
        else
        {
            doDestroyRig(null);
        }
    }
    /// <summary>
    /// Sends 11507 with the ship id; destroyRig handles the reply and removes the item from the
    /// grid.
    /// </summary>
    private void doDestroyRig(object obj)
    {
        send_rig_cabin_ui_out data = new send_rig_cabin_ui_out();
        data.user_rig_id = nowRigItem._id;
        Net.send(11507, data);
    }

    /// <summary>
    /// Handles a press of the strengthen or unlock button; both share this handler and send the
    /// same request.
    /// </summary>
    private void sendUpEquip(GameObject go,bool s)
    {
        if (!s)
        {
            return;
        }
        SoundAction.PlayUISound("shipStrengthen");
        // Checks metal first, then the material flag set by showEquipInfo. The request goes out
        // only if both pass.
        if (nowEquipItem && nowEquipItem._upMetal>Common.userVo.metal)
        {
            // The buy prompt hands resource type 8 to openBuyResWin and no request is sent.
            IncClass.confirmWin(IncClass.Inter(784), IncClass.openBuyResWin, (sbyte)8);
            return;
        }
        if (!_isMaterialEnough)
        {
            IncClass.tipTextWin(497);
            return;
        }

        // The slot position and ship id identify the equipment. Reply 11501 only plays a sound
        // through equipLvUp.
        send_up_user_rig_equip data = new send_up_user_rig_equip();
        data.posi = nowEquipItem._position;
        data.user_rig_id = nowRigItem._id;
        Net.send(11501, data);
    }

    /// <summary>
    /// Handles a press on a sort tab: it resets all five sprites, marks the pressed one, stores its
    /// number in _rigSort and re-filters the grid. A name outside rigSortBt1 to rigSortBt5 leaves
    /// _rigSort unchanged and no tab marked.
    /// </summary>
    private void doGetRigList(GameObject go, bool s)
    {
        if (!s)
        {
            return;
        }
        SoundAction.PlayUISound("buttonAll");
        UIButton bt = go.GetComponentInParent<UIButton>();
        rigSortBt1.normalSprite = "ChooseListBt0";
        rigSortBt2.normalSprite = "ChooseListBt0";
        rigSortBt3.normalSprite = "ChooseListBt0";
        rigSortBt4.normalSprite = "ChooseListBt0";
        rigSortBt5.normalSprite = "ChooseListBt0";
        switch (go.name)
        {
            case"rigSortBt1":
                _rigSort = 1;
                rigSortBt1.normalSprite = "ChooseListBt1";
                break;
            case"rigSortBt2":
                _rigSort = 2;
                rigSortBt2.normalSprite = "ChooseListBt1";
                break;
            case"rigSortBt3":
                _rigSort = 3;
                rigSortBt3.normalSprite = "ChooseListBt1";
                break;
            case"rigSortBt4":
                _rigSort = 4;
                rigSortBt4.normalSprite = "ChooseListBt1";
                break;
            case"rigSortBt5":
                _rigSort = 5;
                rigSortBt5.normalSprite = "ChooseListBt1";
                break;
        }
        sortRigList();

    }

    /// <summary>
    /// Routes server replies by message id; unknown ids fall through to the shared result handler.
    /// Exceptions are logged and reported to Bugly rather than thrown.
    /// </summary>
    public void requestData(ServerData e)
    {
        ushort HeadData = e.HeadData;
        object obj1 = Net.recv(HeadData, e._data);
        try
        {
            // Each case matches a request sent by this class: 11500 list, 11501 equipment, 11503
            // rank, 11507 scrap, 11550 to 11552 wash. No method here sends 11504, which carries
            // refreshed ship records.
            switch (HeadData)
            {
                case 11500:
                    getRigList(obj1);
                    break;
                case 11501:
                    equipLvUp();
                    break;
                case 11503:
                    rigLvUp();
                    break;
                case 11504:
                    refreshRigInfo(obj1);
                    break;
                case 11507:
                    destroyRig(obj1);
                    break;
                case 11550:
                    getWashInfo(obj1);
                    break;
                case 11551:
                    washBack(obj1);
                    break;
                case 11552:
                    lockBack(obj1);
                    break;
                default:
                    IncClass.getResult(obj1);
                    break;
            }

        }
        catch (Exception ex)
        {
            // The stack trace is logged and the exception goes to the crash reporter with this
            // object's name, so one failing reply does not stop the window.
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, this.name);
        }
    }

    /// <summary>
    /// Applies the server's answer to a lock toggle: it updates the cost and lock sprite in
    /// washBox_type and in the preview panel, then writes the lock into _washVo so the next
    /// washBack draws the same state.
    /// </summary>
    private void lockBack(object obj)
    {
        recv_lock_baptize rVo = (recv_lock_baptize)obj;
        int type = rVo.type;

        //重置金钱
        GameObject go= equipWashBox.transform.Find("washBox"+type).gameObject;
        UILabel costMoney = go.transform.Find("costMoney/goodsNum").GetComponent<UILabel>();
        costMoney.text = rVo.need_item_num.ToString();
        // The cost label is reset from the reply's need_item_num and turns red when money is below
        // it, e.g. need 50 with 40 money shows red.
        costMoney.color = rVo.need_item_num > Common.userVo.money?ColorType.RedColor:ColorType.NoColor;
        //修改锁按钮状态
        GameObject washNumGo= go.transform.Find("washNumBg" + rVo.position).gameObject;
        UIButton lockBt = washNumGo.transform.Find("lockBt").GetComponent<UIButton>();
        lockBt.normalSprite = rVo.is_lock?"LockImg1":"LockImg0";

        // The preview panel mirrors the same cost and lock whether or not it is open, so it is
        // current when it is opened later.
        UILabel costMoney2 = readyWashBox.transform.Find("oldWashBox/costMoney/goodsNum").GetComponent<UILabel>();
        costMoney2.text = rVo.need_item_num.ToString();
        costMoney2.color = rVo.need_item_num > Common.userVo.money ? ColorType.RedColor : ColorType.NoColor;
        //修改锁按钮状态
        GameObject washNumGo2 = readyWashBox.transform.Find("oldWashBox/washNumBg" + rVo.position).gameObject;
        UIButton lockBt2 = washNumGo2.transform.Find("lockBt").GetComponent<UIButton>();
        lockBt2.normalSprite = rVo.is_lock ? "LockImg1" : "LockImg0";

        //重置该条数据
        _washVo.type_list.Find(
        delegate(proto_type_baptize_info n)
        {
            // The stored entry is found first by _washType, then by the reply's slot position, and
            // its islock is overwritten.
            return n.type == _washType;
        }).baptize_list.Find(
        delegate(proto_baptize_info n)
        {
            return n.posi == rVo.position;
        }).islock = rVo.is_lock;


    }

    private void washBack(object obj)
    {
        // washBack needs the stored info from getWashInfo, so a result that arrives before it is
        // ignored.
        if(_washVo == null)
        {
            return;
        }
        recv_baptize_rig rVo = (recv_baptize_rig)obj;
        // The preview panel opens before the result is checked, so it is shown even when the
        // server reports failure. The save button only appears on success.
        readyWashBox.gameObject.SetActive(true);
        if(!IncClass.getBackResult(rVo.result))
        {
            return;
        }
        saveWashBt.gameObject.SetActive(true);
        //洗练老数反显
        proto_type_baptize_info washVo2 = _washVo.type_list.Find(delegate(proto_type_baptize_info n) 
        {
            return n.type == _washType;
        });
        // Type, cost and branch_num come from the stored entry, not from the reply; branch_num is
        // compared with each slot index below to decide which slots count as open.
        int type = washVo2.type;
        int needMoney = washVo2.need_item_num;
        int active = washVo2.branch_num;
        //刷新老数据
        GameObject readyWashGo = readyWashBox.transform.Find("oldWashBox").gameObject;
        UILabel costMoneyLabel = readyWashGo.transform.Find("costMoney/goodsNum").GetComponent<UILabel>();
        costMoneyLabel.text = needMoney.ToString();
        costMoneyLabel.color = ColorType.NoColor;
        List<proto_goods_info> washItem = washVo2.need_goods_list;
        for (int j = 0; j < washItem.Count; j++)
        {
            proto_goods_info goodsInfo = washItem[j];
            int itemVoId = goodsInfo.goods_sort_id;
            // Goods sort 9 is written to costParticle, red when the player's particle stock is
            // lower; sort 3 fills the costGoods item, and any other sort is ignored.
            if (itemVoId == 9)
            {
                UILabel costParticle = readyWashGo.transform.Find("costParticle").GetComponent<UILabel>();
                int needItemNum = goodsInfo.num;
                if (needItemNum>Common.userVo.particle)
                {
                    costParticle.text = "[FF2525]"+needItemNum+"[-]";
                }
                else
                {
                    costParticle.text = needItemNum.ToString();
                }
                
            }
            else
            {
                if (itemVoId == 3)
                {
                    ItemGoods costGoods = readyWashGo.transform.Find("costGoods").GetComponent<ItemGoods>();
                    Goods goodsVo = IncClass.getGoodsVo(goodsInfo);
                    goodsVo._needNum = goodsInfo.num;
                    costGoods.initData(goodsVo);
                }

            }
        }

        
        //刷新洗练框数据

        GameObject washGo = equipWashBox.transform.Find("washBox" + type).gameObject;
        // The same cost data goes into the wash box of this type, so a later sendWashAgain
        // compares against the current need.
        UILabel costMoneyLabel2 = washGo.transform.Find("costMoney/goodsNum").GetComponent<UILabel>();
        costMoneyLabel2.text = needMoney.ToString();
        costMoneyLabel.color = ColorType.NoColor;
        for (int j = 0; j < washItem.Count; j++)
        {
            proto_goods_info goodsInfo = washItem[j];
            int itemVoId = goodsInfo.goods_sort_id;
            if (itemVoId == 9)
            {
                UILabel costParticle = washGo.transform.Find("costParticle").GetComponent<UILabel>();
                int needItemNum = goodsInfo.num;
                if (needItemNum > Common.userVo.particle)
                {
                    costParticle.text = "[FF2525]" + needItemNum + "[-]";
                }
                else
                {
                    costParticle.text = needItemNum.ToString();
                }
            }
            else
            {
                if (itemVoId == 3)
                {
                    ItemGoods costGoods = washGo.transform.Find("costGoods").GetComponent<ItemGoods>();
                    Goods goodsVo = IncClass.getGoodsVo(goodsInfo);
                    goodsVo._needNum = goodsInfo.num;
                    costGoods.initData(goodsVo);
                }

            }
        }

        for (int i = 1; i < 5; i++)
        {
            GameObject washNumGo = readyWashGo.transform.Find("washNumBg" + i).gameObject;
            UISprite washPro = washNumGo.transform.Find("washPro").GetComponent<UISprite>();

            UILabel washName = washNumGo.transform.Find("washName").GetComponent<UILabel>();
            UILabel washOpenTip = washNumGo.transform.Find("washOpenTip").GetComponent<UILabel>();
            UILabel washCloseTip = washNumGo.transform.Find("washCloseTip").GetComponent<UILabel>();
            UIButton lock1Bt = washNumGo.transform.Find("lockBt").GetComponent<UIButton>();
            washPro.gameObject.SetActive(false);
            washName.gameObject.SetActive(false);
            lock1Bt.gameObject.SetActive(false);
            // Positions up to branch_num are open and the rest show a tip with the next index. The
            // loop after this then fills in the positions that have data.
            washOpenTip.gameObject.SetActive((active >= i));
            washCloseTip.gameObject.SetActive((active < i));
            // The closed-slot text formats Inter(996) with i + 1, e.g. slot 3 shows 4.
            washCloseTip.text = string.Format(IncClass.Inter(996),(i + 1));
        }

        // Slots not listed in baptize_list keep the open or closed tip set above.
        foreach (proto_baptize_info itemVo in washVo2.baptize_list)
        {
            float hasNum = itemVo.num;
            float allNum = itemVo.max_num;
            bool isLock = itemVo.islock;
            int pos = itemVo.posi;
            GameObject washNumGo = readyWashGo.transform.Find("washNumBg" + pos).gameObject;
            UISprite washPro = washNumGo.transform.Find("washPro").GetComponent<UISprite>();

            UILabel washName = washNumGo.transform.Find("washName").GetComponent<UILabel>();
            UILabel washOpenTip = washNumGo.transform.Find("washOpenTip").GetComponent<UILabel>();
            UILabel washCloseTip = washNumGo.transform.Find("washCloseTip").GetComponent<UILabel>();
            UIButton lockBt = washNumGo.transform.Find("lockBt").GetComponent<UIButton>();
            washOpenTip.gameObject.SetActive(false);
            washCloseTip.gameObject.SetActive(false);

            washPro.gameObject.SetActive(true);
            washName.gameObject.SetActive(true);

            //修改进度
            float proCen = hasNum/allNum;
            // The bar is num / max_num, e.g. 30 of 120 fills 0.25. Both are floats, so a max of 0
            // gives infinity or NaN rather than an exception.
            washPro.fillAmount = proCen;
            //修改文字描述
            skill_config skillVo = skill_config.GetObj(itemVo.skill_id);
            string washNumValue = string.Empty;
            if (skillVo.IsPercent)
            {
                // Percentage attributes show one decimal, e.g. 0.125 shows "12.5". Others are
                // truncated to whole numbers.
                washNumValue = (hasNum*100).ToString("f1");
            }
            else
            {
                washNumValue = ((int)hasNum).ToString();
            }
            // Info is used as a format string with the formatted value as its only argument.
            washName.text = string.Format(skillVo.Info,washNumValue);
            lockBt.gameObject.SetActive(true);
            lockBt.normalSprite = isLock?"LockImg1":"LockImg0";
        }

        // The new-roll column is redrawn only when the server returned rolled attributes;
        // otherwise the previous content stays.
        if (rVo.baptize_list.Count > 0)
        {
            // The new column is reset slot by slot like the old one, then filled from the reply's
            // rolled values.
            GameObject readyWashGo3 = readyWashBox.transform.Find("newWashBox").gameObject;
            for (int i = 1; i < 5; i++)
            {
                GameObject washNumGo = readyWashGo3.transform.Find("washNumBg" + i).gameObject;
                UISprite washPro = washNumGo.transform.Find("washPro").GetComponent<UISprite>();

                UILabel washName = washNumGo.transform.Find("washName").GetComponent<UILabel>();
                UILabel washOpenTip = washNumGo.transform.Find("washOpenTip").GetComponent<UILabel>();
                UILabel washCloseTip = washNumGo.transform.Find("washCloseTip").GetComponent<UILabel>();
                UIButton lock1Bt = washNumGo.transform.Find("lockBt").GetComponent<UIButton>();
                washPro.gameObject.SetActive(false);
                washName.gameObject.SetActive(false);
                lock1Bt.gameObject.SetActive(false);
                washOpenTip.gameObject.SetActive((active >= i));
                washCloseTip.gameObject.SetActive((active < i));
                washCloseTip.text = string.Format(IncClass.Inter(996),(i + 1));
            }

            // Rolled values use the same bar and text rules as the old column.
            foreach (proto_baptize_info itemVo in rVo.baptize_list)
            {
                float hasNum = itemVo.num;
                float allNum = itemVo.max_num;
                bool isLock = itemVo.islock;
                int pos = itemVo.posi;
                GameObject washNumGo = readyWashGo3.transform.Find("washNumBg" + pos).gameObject;
                UISprite washPro = washNumGo.transform.Find("washPro").GetComponent<UISprite>();

                UILabel washName = washNumGo.transform.Find("washName").GetComponent<UILabel>();
                UILabel washOpenTip = washNumGo.transform.Find("washOpenTip").GetComponent<UILabel>();
                UILabel washCloseTip = washNumGo.transform.Find("washCloseTip").GetComponent<UILabel>();
                UIButton lockBt = washNumGo.transform.Find("lockBt").GetComponent<UIButton>();
                washOpenTip.gameObject.SetActive(false);
                washCloseTip.gameObject.SetActive(false);

                washPro.gameObject.SetActive(true);
                washName.gameObject.SetActive(true);

                //修改进度
                float proCen = hasNum / allNum;
                washPro.fillAmount = proCen;
                //修改文字描述
                skill_config skillVo = skill_config.GetObj(itemVo.skill_id);
                string washNumValue = string.Empty;
                if (skillVo.IsPercent)
                {
                    washNumValue = (hasNum*100).ToString("f1");
                }
                else
                {
                    washNumValue = ((int)hasNum).ToString();
                }
                washName.text = string.Format(skillVo.Info,washNumValue);
                // In the new-roll column the lock icon is shown only for locked positions. In the
                // old column it is always shown so it can be toggled.
                lockBt.gameObject.SetActive(isLock);
                lockBt.normalSprite = isLock?"LockImg1":"LockImg0";
            }
        }

    }
    /// <summary>
    /// Stores the wash info and redraws every wash box from it: for each type entry it writes the
    /// cost and item needs, resets four slots to open or closed, and fills each slot that has a
    /// rolled attribute with bar, text and lock.
    /// </summary>
    private void getWashInfo(object obj)
    {
        recv_get_baptize_info rVo = (recv_get_baptize_info)obj;
        _washVo = rVo;
        // If the preview panel is open, it is redrawn from the fresh data by replaying washBack
        // with an empty result list. The save button is then hidden, because there is no new roll
        // to save.
        if (readyWashBox.activeInHierarchy)
        {
            recv_baptize_rig eeVo = new recv_baptize_rig();
            eeVo.baptize_list = new List<proto_baptize_info>();
            eeVo.result = 0;
            eeVo.type = _washType;
            washBack(eeVo);
            saveWashBt.gameObject.SetActive(false);
        }
        // Each entry's type selects washBoxN, so the server's types must be 1 to 3 to match the
        // three boxes in the hierarchy.
        for (int i=0; i<rVo.type_list.Count; i++)
        {
            proto_type_baptize_info eVo = rVo.type_list[i];
            int type = eVo.type;
            int needMoney = eVo.need_item_num;
            int active = eVo.branch_num;
            GameObject go = equipWashBox.transform.Find("washBox" + type).gameObject;
            UILabel costMoney = go.transform.Find("costMoney/goodsNum").GetComponent<UILabel>();
            costMoney.text = needMoney.ToString();
            costMoney.color = ColorType.NoColor;
            List<proto_goods_info> needItem = eVo.need_goods_list;
            
            // As in washBack, only goods sorts 9 and 3 are shown.
            for (int j = 0; j < needItem.Count; j++)
            {
                proto_goods_info goodsInfo = needItem[j];
                int itemVoId = goodsInfo.goods_sort_id;
                if (itemVoId == 9)
                {
                    UILabel costParticle = go.transform.Find("costParticle").GetComponent<UILabel>();
                    int needItemNum = goodsInfo.num;
                    if (needItemNum > Common.userVo.particle)
                    {
                        costParticle.text = "[FF2525]" + needItemNum + "[-]";
                    }
                    else
                    {
                        costParticle.text = needItemNum.ToString();
                    }
                }
                else
                {
                    if (itemVoId == 3)
                    {
                        ItemGoods costGoods = go.transform.Find("costGoods").GetComponent<ItemGoods>();
                        Goods goodsVo = IncClass.getGoodsVo(goodsInfo);
                        goodsVo._needNum = goodsInfo.num;
                        costGoods.initData(goodsVo);
                    }

                }
            }

            for (int j=1; j<5; j++)
            {
                GameObject washNumGo = go.transform.Find("washNumBg" + j).gameObject;
                UISprite washPro = washNumGo.transform.Find("washPro").GetComponent<UISprite>();
                UILabel washName = washNumGo.transform.Find("washName").GetComponent<UILabel>();
                UILabel washOpenTip = washNumGo.transform.Find("washOpenTip").GetComponent<UILabel>();
                UILabel washCloseTip = washNumGo.transform.Find("washCloseTip").GetComponent<UILabel>();
                UIButton lockBt = washNumGo.transform.Find("lockBt").GetComponent<UIButton>();
                    washPro.gameObject.SetActive(false);
                    washName.gameObject.SetActive(false);
                    lockBt.gameObject.SetActive(false);

                washOpenTip.gameObject.SetActive((active>=j));
                washCloseTip.gameObject.SetActive((active < j));
                washCloseTip.text = string.Format(IncClass.Inter(996),(j + 1));
            }
            List<proto_baptize_info> baptize = eVo.baptize_list;
            // Lock buttons show only on slots that have data; the reset above hides them on empty
            // slots.
            foreach(proto_baptize_info itemVo in baptize)
            {
                float hasNum = itemVo.num;
                float allNum = itemVo.max_num;
                bool isLock = itemVo.islock;
                int pos = itemVo.posi;
                GameObject washNumGo = go.transform.Find("washNumBg"+pos).gameObject;
                UISprite washPro = washNumGo.transform.Find("washPro").GetComponent<UISprite>();
                
                UILabel washName = washNumGo.transform.Find("washName").GetComponent<UILabel>();
                UILabel washOpenTip = washNumGo.transform.Find("washOpenTip").GetComponent<UILabel>();
                UILabel washCloseTip = washNumGo.transform.Find("washCloseTip").GetComponent<UILabel>();
                UIButton lockBt = washNumGo.transform.Find("lockBt").GetComponent<UIButton>();
                washOpenTip.gameObject.SetActive(false);
                washCloseTip.gameObject.SetActive(false);

                washPro.gameObject.SetActive(true);
                washName.gameObject.SetActive(true);
                //修改进度
                float proCen = hasNum / allNum;
                washPro.fillAmount = proCen;
                //修改文字描述
                skill_config skillVo = skill_config.GetObj(itemVo.skill_id);
                string washNumValue = string.Empty;
                if (skillVo.IsPercent)
                {
                    washNumValue = (hasNum * 100).ToString("f1");
                }
                else
                {
                    washNumValue = ((int)hasNum).ToString();
                }
                washName.text = string.Format(skillVo.Info, washNumValue);

                lockBt.gameObject.SetActive(true);
                lockBt.normalSprite = isLock ? "LockImg1" : "LockImg0";

            }
        }
    }

    /// <summary>
    /// Reply to 11501. The cached ship data is changed only by refreshRigInfo.
    /// </summary>
    private void equipLvUp()
    {
        SoundAction.PlayUISound("rigLvUpSound");
    }

    private void rigLvUp()
    {
        SoundAction.PlayUISound("rigLvUpSound");
    }

    /// <summary>
    /// Reply to a scrap request: on success it removes the grid item with the returned ship id and
    /// closes the detail panel; a failed result changes nothing.
    /// </summary>
    private void destroyRig(object obj)
    {
        recv_rig_cabin_ui_out rVo = (recv_rig_cabin_ui_out)obj;
        if (IncClass.getBackResult(rVo.result))
        {
            // Searches the grid children rather than rigItemVos; a child without the component
            // fails the Unity null check and is skipped.
            for(int i=0; i<rigFactoryList.transform.childCount; i++)
            {
                ItemRigStrengthenList item = rigFactoryList.transform.GetChild(i).GetComponent<ItemRigStrengthenList>();
                if (item && item._id == rVo.user_rig_id)
                {
                    // Removed from both the list and the hierarchy, so the counts that read either
                    // one stay correct.
                    rigItemVos.Remove(item);
                    DestroyImmediate(item.gameObject);
                    break;
                }
            }
            // The grid closes the gap on its next update.
            rigFactoryList.repositionNow = true;
            // The detail panel is closed, which also refreshes tab counts and clears guide state.
            hideStrengthenBox(null);
        }
    }

    /// <summary>
    /// Updates the cached ships from a refresh message, re-initialises all items, then redraws the
    /// open ship and equipment and the tab red points.
    /// </summary>
    private void refreshRigInfo(object obj)
    {
        recv_ref_rig_info rVo =(recv_ref_rig_info)obj;
        List<proto_rig_info> rigList = rVo.rig_list;
        // With no prefab, addRigCache updates the existing item with the same id, so every ship in
        // this message must already be in rigItemVos.
        for (int i=0; i<rigList.Count; i++)
        {
            //刷新所有信息
            addRigCache(rigList[i]);
        }

            // Every item is re-initialised, including ships not named in this message.
            for (int i = 0; i < rigItemVos.Count;i++ )
            {
               rigItemVos[i].initData();
            
            }


            // Auto-choose is off here, so doShowInfo reselects and redraws the equipment at
            // nowPosition after rebuilding the grid.
            if (nowRigItem) {
                doShowInfo(nowRigItem,false);
            }


            // Redraws the chosen equipment, which doShowInfo may have just pointed at a rebuilt
            // item.
            if (nowEquipItem)
            {
                showEquipInfo(nowEquipItem);
            }

            refreshData();

    }

    /// <summary>
    /// Copies one server ship record into a list item: stats, next-rank stats, up to three special
    /// values, badge, materials, equipment and scrap rewards. Special entries beyond the third are
    /// ignored.
    /// </summary>
    private ItemRigStrengthenList addRigCache(proto_rig_info __rVo,GameObject __prefab=null)
    {
        long nowId = __rVo.user_rig_id;
        int rank = __rVo.rig_rank;
        int lv = __rVo.rig_lv;
        int type = __rVo.rig_type_id;
        int upGameMoney = __rVo.up_game_money;
        // Name, picture and description come from goods sort 11 looked up by the ship's rig_id.
        Goods rigVo = IncClass.getGoodsVo(11, __rVo.rig_id);
        string rigName = rigVo._name;
        string pic = rigVo._bigPic;
        string rigInfo = rigVo._info;
        // These rewards become _getGoodsList, which showDestroyBox lists in the scrap preview.
        List<proto_goods_info> destroyItems = __rVo.dec_goods_list;
        //战舰的特有技能信息
        List<proto_rig_special_info> nowSpecList = __rVo.special_list;
        string nowSpecName1 = string.Empty;
        float nowSpecNum1 = 0;
        float nextSpecNum1 = 0;
        string nowSpecName2 = string.Empty;
        float nowSpecNum2 = 0;
        float nextSpecNum2 = 0;
        string nowSpecName3 = string.Empty;
        float nowSpecNum3 = 0;
        float nextSpecNum3 = 0;

        for (int i = 0; i < nowSpecList.Count; i++)
        {
            proto_rig_special_info specVo = nowSpecList[i];
            if (i == 0)
            {
                nowSpecName1 = specVo.special_name;
                nowSpecNum1 = specVo.special_num;
                nextSpecNum1 = specVo.special_num_next;
            }
            else if (i == 1)
            {
                nowSpecName2 = specVo.special_name;
                nowSpecNum2 = specVo.special_num;
                nextSpecNum2 = specVo.special_num_next;
            }
            else if (i == 2)
            {
                nowSpecName3 = specVo.special_name;
                nowSpecNum3 = specVo.special_num;
                nextSpecNum3 = specVo.special_num_next;
            }

        }
        // Each stat is kept with its next-rank value so doShowInfo can list only the stats a
        // rank-up raises.
        int nowAtk = __rVo.fire;
        int nextAtk = __rVo.fire_next;
        // Speed is shown doubled. A server speed of 3 displays as 6, and the bar uses 6 / 10.
        float nowSpeed = __rVo.speed*2;//战场移速翻倍
        float nextSpeed = __rVo.speed_next*2;
        int nowRange = __rVo.range;
        int nextRange = __rVo.range_next;
        float nowDodgeRate = __rVo.dodge;
        float nextDodgeRate = __rVo.dodge_next;
        float nowHitRate = __rVo.hit;
        float nextHitRate = __rVo.hit_next;
        int nowArmyNum = __rVo.army_num;
        int nextArmyNum = __rVo.army_num_next;
        float artNum = __rVo.army_atk;
        int artHp = __rVo.army_hp;
        int nowHp = __rVo.max_hp;
        int nextHp = __rVo.max_hp_next;
        int nowCurrentHp = __rVo.now_hp;
        int nowArmyMaxHp = __rVo.max_army_hp;
        string badgeName = string.Empty;
        int badgeQuality = 0;
        // Without hero_info the badge stays empty and 0, which hides the badge in doShowInfo and
        // keeps the ship out of the badged group in getRigList.
        proto_hero_info heroInfo = __rVo.hero_info;
        if (heroInfo != null)
        {
            badgeName = heroInfo.hero_pic;
            badgeQuality = heroInfo.hero_rank;
            string heroName = heroInfo.hero_name;
            int lv1 = heroInfo.hero_lv;
        }
        
        // mat_list feeds the rank-up material slot and equip_list the equipment grid, both drawn
        // in doShowInfo.
        List<proto_drop_goods_info> upGoods = __rVo.mat_list;
        List<proto_goods_info> equips = __rVo.equip_list;

        ItemRigStrengthenList ir;
        // With no prefab, this updates the already created item with the same id; otherwise it
        // creates a new child under the ship grid.
        if(__prefab == null)
        {
            // Find yields null when no item has this id, so a call without a prefab must name a
            // ship already in the list.
            ir = rigItemVos.Find(
                delegate(ItemRigStrengthenList n)
                {
                    return n._id == nowId;
                });
        }
        else
        {
            ir = NGUITools.AddChild(rigFactoryList.gameObject, __prefab).AddComponent<ItemRigStrengthenList>();
        }
        // Every field below is written for both a new and an updated item, so an update leaves no
        // value from the old record.
        ir._id = nowId;
        ir._rigInfo = rigInfo;
        ir._heroPic = badgeName;
        ir._heroRank = badgeQuality;
        ir._rank = rank;
        ir._rigLv = lv;
        ir._atk = nowAtk;
        ir._atkNext = nextAtk;
        ir._armyNum = nowArmyNum;
        ir._armyNumNext = nextArmyNum;
        ir._armyHp = artHp;
        ir._armyAtk = artNum;
        ir._upGameMoney = upGameMoney;
        ir._nowHp = nowCurrentHp;
        ir._maxHp = nowHp;
        ir._maxHpNext = nextHp;
        ir._maxArmyHp = nowArmyMaxHp;
        ir._rigBigPic = pic;
        ir._specialName1 = nowSpecName1;
        ir._specialNum1 = nowSpecNum1;
        ir._specialNumNext1 = nextSpecNum1;
        ir._specialName2 = nowSpecName2;
        ir._specialNum2 = nowSpecNum2;
        ir._specialNumNext2 = nextSpecNum2;
        ir._specialName3 = nowSpecName3;
        ir._specialNum3 = nowSpecNum3;
        ir._specialNumNext3 = nextSpecNum3;
        ir._rigName = rigName;
        ir._rigTypeId = type;
        ir._speed = nowSpeed;
        ir._speedNext = nextSpeed;
        ir._hit = nowHitRate;
        ir._hitNext = nextHitRate;
        ir._dodge = nowDodgeRate;
        ir._dodgeNext = nextDodgeRate;
        ir._range = nowRange;
        ir._rangeNext = nextRange;
        ir._matList = upGoods;
        ir._equipList = equips;
        ir._getGoodsList = destroyItems;
        // New items are initialised later through sortRigList → refreshAllRigNum → refreshData.
        // Only existing items are re-initialised here.
        if (__prefab == null)
        {
            ir.initData();
        }
        // dataVo keeps the whole record for fields not copied, such as hero_info, power, passive
        // skills and equip_list, which doShowInfo, showDestroyBox and the guide read.
        ir.dataVo = __rVo;
        return ir;
    }

    /// <summary>
    /// Reply to the list request: stores the caps, creates one item per ship in firepower order,
    /// moves badged ships to the top and applies the current tab.
    /// </summary>
    private void getRigList(object obj)
    {
        recv_get_user_rig_list rVo = (recv_get_user_rig_list)obj;
        // The server cap on cumulative equipment level, used by the auto-pick and the max-level
        // tip.
        maxStrengthenLv = rVo.max_equip_lv;
        maxRigNum = rVo.max_rig_num;
        // The list item prefab is loaded once and reused for every ship.
        GameObject prefab = LoadRes.loadRes("ItemRigStrengthenList");
        
        List<proto_rig_info> rigList = rVo.rig_list;
        // Shows owned/max, e.g. "12/40". Later it is recalculated from the grid's child count.
        rigMaxNum.text = rigList.Count + "/" + maxRigNum;
        //根据威力从大到小排序
        rigList = (from n in rigList orderby n.fire descending select n).ToList(); 
        for (int i = 0; i < rigList.Count; i++)
        {
            proto_rig_info __rVo = rigList[i];
            ItemRigStrengthenList ir = addRigCache(__rVo, prefab);
            // Names follow firepower order, 1 for the strongest, and are set before badged ships
            // are moved.
            ir.gameObject.name = "ItemRigStrengthenList"+(i+1);
            // A click on a ship item opens the detail panel through showRigInfo, which finds the
            // ship from the clicked object.
            UIEventListener.Get(ir.gameObject).onClick = showRigInfo;
            // Ships with a badge are moved to the top. Each move puts the newest above the earlier
            // ones, so among badged ships the order from firepower is reversed.
            if (ir._heroPic != string.Empty)
            {
                ir.transform.SetAsFirstSibling();
            }
            // The list keeps firepower order; only the grid order changes through
            // SetAsFirstSibling.
            rigItemVos.Add(ir);
        }
	
        // sortRigList then applies the tab filter, counts, red points and any pending guide step.
        sortRigList();
    }



    /// <summary>
    /// Opens the info tab of the detail panel. It is bound both to the info tab button and to every
    /// ship item, and go's name tells the two apart.
    /// </summary>
    private void showRigInfo(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        rigInfoBt.normalSprite = "TypeBt1_1";
        openWashBt.normalSprite = "TypeBt1_0";
        openStrengthenBt.normalSprite = "TypeBt1_0";
        openRigLvUpBt.normalSprite = "TypeBt1_0";
        equipInfoBox.gameObject.SetActive(false);
        rigLvUpBox.gameObject.SetActive(false);
        equipWashBox.gameObject.SetActive(false);
        rigInfoBox.gameObject.SetActive(true);
        // The info tab keeps the current ship; a click on a list item selects that item's ship.
        if (go.name == rigInfoBt.name)
        {
        }
        else
        {
            // GetComponentInParent still finds the ship item when a child of it was clicked.
            ItemRigStrengthenList cs = go.GetComponentInParent<ItemRigStrengthenList>();
            nowRigItem = cs;
        }
        
        // With no ship selected, only the tab switch happens.
        if (nowRigItem == null)
        {
            return;
        }
        nowIndex= rigItemVos.FindIndex(
            delegate(ItemRigStrengthenList n)
            {
                return n._id == nowRigItem._id;
            });
        strengthenBox.gameObject.SetActive(true);
        equipGridBox.ResetPosition();
        // Auto-choose is on, so doShowInfo rebuilds the equipment grid without redrawing the
        // equipment panel; showEquipInfoBox picks an item when that tab opens.
        doShowInfo(nowRigItem,true);
    }

    /// <summary>
    /// Draws everything for one ship: red points, stats, special skills, badge, rank-up preview,
    /// and the rebuilt equipment list. Errors are reported instead of being thrown.
    /// </summary>
    private void doShowInfo(ItemRigStrengthenList __item,bool __isAutoChooseItem)
    {
       try
        {
            strengthenBox.gameObject.SetActive(true);
            UISprite openLvUpRedpoint = openRigLvUpBt.transform.Find("redPoint").GetComponent<UISprite>();
            UISprite openStrengthenRedpoint = openStrengthenBt.transform.Find("redPoint").GetComponent<UISprite>();
            openLvUpRedpoint.gameObject.SetActive(false);
            openStrengthenRedpoint.gameObject.SetActive(false);

            // The strengthen red point and button are only switched on here, while the rank-up
            // button is switched both ways by _isAllowUp.
            if (__item._isAllowStrengthen)
            {
                openStrengthenRedpoint.gameObject.SetActive(true);
                strengthenBt.isEnabled = true;
                //強化
            }
            if (__item._isAllowUp)
            {
                openLvUpRedpoint.gameObject.SetActive(true);
                //升級
                    rigLvUpBt.isEnabled = true;
            }
            else
            {
                rigLvUpBt.isEnabled = false;
            }

            // The rank-up tab is disabled at the top rank.
            openRigLvUpBt.isEnabled = __item._rank < 5;
            // The big picture is loaded from Resources by path and cast to Texture2D; the rank-up
            // and info panels both use it.
            Texture2D rigTexture = (Texture2D)Resources.Load(__item._rigBigPic);
            rigBigImg.mainTexture = rigTexture;
            // Both skill slots are hidden first, so a ship with one passive skill shows only slot
            // 1.
            rigInfoBox.transform.Find("specialSkillList/specialSkill1").gameObject.SetActive(false);
            rigInfoBox.transform.Find("specialSkillList/specialSkill2").gameObject.SetActive(false);
            
                // The first passive skill goes to slot 1 and all later ones overwrite slot 2.
                for (int i = 0; i < __item.dataVo.passive_skill_list.Count; i++)
                {
                    UIButton m = null;
                    if (i == 0)
                    {
                        m = rigInfoBox.transform.Find("specialSkillList/specialSkill1").GetComponent<UIButton>();
                    }
                    else 
                    {
                         m = rigInfoBox.transform.Find("specialSkillList/specialSkill2").GetComponent<UIButton>();
                    }
                    m.gameObject.SetActive(true);
                    m.normalSprite = "skill_" + __item.dataVo.passive_skill_list[i].skill_id;
                    // ItemData is added on first use and reused; the click handler gets the
                    // button's object, which carries the skill record in ItemData.
                    if (m.GetComponent<ItemData>() == null)
                    {
                        m.gameObject.AddComponent<ItemData>();
                    }
                    m.GetComponent<ItemData>().specialSkillVo = __item.dataVo.passive_skill_list[i];
                    UIEventListener.Get(m.gameObject).onClick = IncClass.showSpecialSkillWin;
                }
            
            UITexture passiveSkillImg = rigInfoBox.transform.Find("rigBigImg").GetComponent<UITexture>();
            UILabel rigName = rigInfoBox.transform.Find("rigInfoCutBox/rigName").GetComponent<UILabel>();
            UILabel rigInfoLab = rigInfoBox.transform.Find("rigInfoCutBox/rigInfoLab").GetComponent<UILabel>();
            
            
            UISprite badge = rigInfoBox.transform.Find("heroImg").GetComponent<UISprite>();
            UISprite badgeBg = badge.transform.Find("heroBg").GetComponent<UISprite>();
            UISprite mpMaxValue = rigInfoBox.transform.Find("star").GetComponent<UISprite>();
            UILabel battleNum = rigInfoBox.transform.Find("battlePoint").GetComponent<UILabel>();
            
            //战舰信息
            passiveSkillImg.mainTexture = rigTexture;
            // Name and description come from nowRigItem while the rest comes from __item; both
            // callers pass nowRigItem, so they match.
            rigName.text = nowRigItem._rigName;
            rigInfoLab.text = nowRigItem._rigInfo;
            //徽章信息
            if (__item._heroPic == string.Empty)
            {
                badge.gameObject.SetActive(false);
            }
            else
            {
                badge.gameObject.SetActive(true);
                badge.spriteName = __item._heroPic;
                // The badge background is HeroBg plus the hero rank, e.g. rank 3 uses HeroBg3.
                badgeBg.spriteName = "HeroBg" + __item._heroRank;
                
            }
            battleNum.text = __item.dataVo.power.ToString();
            
            //战舰星级
            mpMaxValue.fillAmount = __item._rank / 5f;
            // The rank-up gold cost turns red when game_money is below it; sendUpRig makes the
            // same comparison before sending.
            if(__item._upGameMoney > Common.userVo.game_money)
            {
                costGameMoney.text = "[FF2525]" + __item._upGameMoney.ToString() + "[-]";
            }
            else
            {
                costGameMoney.text = __item._upGameMoney.ToString();
            }
            // The info scroll view is reset before its labels are filled.
            UIScrollView _newRigGrid = rigInfoBox.transform.Find("rigInfoCutBox").GetComponent<UIScrollView>();
            _newRigGrid.ResetPosition();
            GameObject _nowRigGrid = _newRigGrid.transform.Find("rigInfoBox").gameObject;
            UILabel atkNum = _nowRigGrid.transform.Find("atkNum").GetComponent<UILabel>();
            UISprite atkPro = _nowRigGrid.transform.Find("atkPro").GetComponent<UISprite>();
            UILabel hpNum = _nowRigGrid.transform.Find("hpNum").GetComponent<UILabel>();
            UISprite hpPro = _nowRigGrid.transform.Find("hpPro").GetComponent<UISprite>();
            UILabel speedNum = _nowRigGrid.transform.Find("speedNum").GetComponent<UILabel>();
            UISprite speedPro = _nowRigGrid.transform.Find("speedPro").GetComponent<UISprite>();
            UILabel hitRateNum = _nowRigGrid.transform.Find("hitRateNum").GetComponent<UILabel>();
            UISprite hitRatePro = _nowRigGrid.transform.Find("hitRatePro").GetComponent<UISprite>();
            UILabel rangeNum = _nowRigGrid.transform.Find("rangeNum").GetComponent<UILabel>();
            UISprite rangePro = _nowRigGrid.transform.Find("rangePro").GetComponent<UISprite>();
            UILabel dodgeNum = _nowRigGrid.transform.Find("dodgeNum").GetComponent<UILabel>();
            UISprite dodgePro = _nowRigGrid.transform.Find("dodgePro").GetComponent<UISprite>();
            UILabel specialName1 = _nowRigGrid.transform.Find("specialName1").GetComponent<UILabel>();
            UILabel specialNum1 = _nowRigGrid.transform.Find("specialNum1").GetComponent<UILabel>();
            UILabel specialName2 = _nowRigGrid.transform.Find("specialName2").GetComponent<UILabel>();
            UILabel specialNum2 = _nowRigGrid.transform.Find("specialNum2").GetComponent<UILabel>();
            UILabel specialName3 = _nowRigGrid.transform.Find("specialName3").GetComponent<UILabel>();
            UILabel specialNum3 = _nowRigGrid.transform.Find("specialNum3").GetComponent<UILabel>();
            UILabel fighterNum = _nowRigGrid.transform.Find("fighterNum").GetComponent<UILabel>();
            UILabel fighterAtkNum = _nowRigGrid.transform.Find("fighterAtkNum").GetComponent<UILabel>();
            UILabel fighterHpNum = _nowRigGrid.transform.Find("fighterHpNum").GetComponent<UILabel>();
			atkNum.text = __item._atk + "/s";
            // Bars are scaled against fixed maxima: attack 1000, HP 20000, speed 10, range 1500,
            // hit 2.5, dodge 2. For example, attack 500 fills half the bar. Values above the
            // maximum are simply passed to fillAmount.
            atkPro.fillAmount = __item._atk /1000f;
            hpNum.text = __item._maxHp.ToString();
            hpPro.fillAmount = __item._maxHp/20000f;
            // Speed text is truncated to a whole number, e.g. 6.8 shows 6.
            speedNum.text = ((int)__item._speed).ToString();
            speedPro.fillAmount = __item._speed/10f;
            rangeNum.text = __item._range.ToString();
            rangePro.fillAmount = __item._range/1500f;
            // A hit value above 2.5 shows a text instead of a number. Otherwise it is a whole
            // percent, e.g. 0.85 shows "85".
            hitRateNum.text = __item._hit>2.5f ? IncClass.Inter(1589) : (__item._hit*100).ToString("f0");
            hitRatePro.fillAmount = __item._hit/2.5f;
            // Dodge always shows a whole percent, e.g. 0.3 shows 30, and its bar is full at 2.
            dodgeNum.text =  (__item._dodge*100).ToString("f0");
            dodgePro.fillAmount = __item._dodge /2;
            
            specialName1.text = __item._specialName1;
            // Special values are fractions shown as percent, e.g. 0.25 shows +25%. Slot 1 is
            // always shown, while slots 2 and 3 appear only above 0.
            specialNum1.text = "+"+__item._specialNum1*100+"%";
            if (__item._specialNum2 > 0)
            {
                specialName2.gameObject.SetActive(true);
                specialNum2.gameObject.SetActive(true);
               specialName2.text = __item._specialName2;
               specialNum2.text = "+" + __item._specialNum2 * 100 + "%";
            }
            else
            {
               specialName2.gameObject.SetActive(false);
               specialNum2.gameObject.SetActive(false);
            }
            if (__item._specialNum3 > 0)
            {
                specialName3.gameObject.SetActive(true);
                specialNum3.gameObject.SetActive(true);
                specialName3.text = __item._specialName3;
                specialNum3.text = "+" + __item._specialNum3 * 100 + "%";
            }
            else
            {
                specialName3.gameObject.SetActive(false);
                specialNum3.gameObject.SetActive(false);
            }
			fighterNum.text = __item._armyNum.ToString();
            // Fighter attack shows two decimals, e.g. 1.5 shows 1.50/s.
            fighterAtkNum.text = __item._armyAtk.ToString("f2")+"/s";
			fighterHpNum.text = __item._armyHp.ToString();
            //解析升阶材料item
            ItemGoods _costMaterial= rigLvUpBox.transform.Find("rigLvUpBt/itemGoods").GetComponent<ItemGoods>();
            // All material entries write into the same single slot, so the last entry in the list
            // is the one displayed.
            for (int i = 0; i < __item._matList.Count; ++i)
            {
                proto_drop_goods_info itemMat = __item._matList[i];
                // The goods id is cast to Int16 and back to int, so ids must fit in a short to be
                // kept as they are.
                Goods goodsVo = IncClass.getGoodsVo((sbyte)itemMat.goods_sort_id, (int)(Int16)itemMat.goods_id);
                goodsVo._needNum = itemMat.num;
                _costMaterial.initData(goodsVo);
            }
            UISprite _starNow = rigLvUpBox.transform.Find("starNow").GetComponent<UISprite>();
            // Current stars as a fraction of 5, e.g. rank 3 fills 0.6.
            _starNow.fillAmount = __item._rank / 5f;
            UISprite _starNext = rigLvUpBox.transform.Find("starNext").GetComponent<UISprite>();
            // Preview of the star bar one rank higher. At rank 5 this would exceed 1, but the
            // rank-up tab is disabled there.
            _starNext.fillAmount = (__item._rank + 1) / 5f;

            // Row prefab for the stat comparison, loaded from Resources on each redraw.
            GameObject rigQualityPrefab =  (GameObject)Resources.Load("ItemRigQualityList");
            UIScrollView rigQualityGridBox = rigLvUpBox.transform.Find("rigQualityBox/rigQualityGridBox").GetComponent<UIScrollView>();
            UIGrid rigQualityList = rigQualityGridBox.transform.Find("rigQualityList").GetComponent<UIGrid>();
            // Old rows are removed at once so only the new rows are children when the grid
            // repositions.
            while (rigQualityList.transform.childCount > 0)
            {
                GameObject item = rigQualityList.transform.GetChild(0).gameObject;
                DestroyImmediate(item);
            }
            for (int i = 1; i < 11; i++)
            {
                string typeStr = string.Empty;
                string nowNumStr = string.Empty;
                string nextNumStr = string.Empty;
                // One row per stat (three specials, fighter count, attack, HP, hit, dodge, range,
                // speed). A row is added only when the next-rank value is higher.
                switch (i)
                {
                    case 1:
                        // Special rows show whole percents, e.g. 0.25 rising to 0.5 shows 25% and
                        // 50%.
                        if (__item._specialNumNext1 > __item._specialNum1)
                        {
                            typeStr = "[FB60DD]" + __item._specialName1 + "[-]";
                            nowNumStr = (int)(__item._specialNum1*100) +"%";
                            nextNumStr = (int)(__item._specialNumNext1*100) + "%";
                        }
                       break;
                        case 2:
                        if (__item._specialNumNext2 > __item._specialNum2)
                        {
                            typeStr = "[FB60DD]" + __item._specialName2 + "[-]";
                            nowNumStr = (int)(__item._specialNum2 * 100) + "%";
                            nextNumStr = (int)(__item._specialNumNext2 * 100) + "%";
                        }
                        break;
                    case 3:
                        if (__item._specialNumNext3 > __item._specialNum3)
                        {
                            typeStr = "[FB60DD]" + __item._specialName3 + "[-]";
                            nowNumStr = (int)(__item._specialNum3 * 100) + "%";
                            nextNumStr = (int)(__item._specialNumNext3 * 100) + "%";
                        }
                        break;
                    case 4:
                        if (__item._armyNumNext > __item._armyNum)
                        {
                            typeStr = "[FB60DD]" + IncClass.Inter(721) + "[-]";
                            nowNumStr = __item._armyNum.ToString();
                            nextNumStr = __item._armyNumNext.ToString();
                        }
                        break;
                    case 5:
                        if (__item._atkNext > __item._atk)
                        {
                            typeStr = "[FF2525]" + IncClass.Inter(349) + "[-]";
                            nowNumStr = __item._atk + "/s";
                            nextNumStr = __item._atkNext + "/s";
                        }
                        break;
                    case 6:
                        if (__item._maxHpNext > __item._maxHp)
                        {
                            typeStr = "[FFD33C]" + IncClass.Inter(493) + "[-]";
                            nowNumStr = __item._maxHp.ToString();
                            nextNumStr = __item._maxHpNext.ToString();
                        }
                        break;
                    case 7:
                        if (__item._hitNext > __item._hit)
                        {
                            typeStr = "[5FC3F8]" + IncClass.Inter(492) + "[-]";
                            // Hit and dodge rows show one decimal, e.g. 0.85 shows 85.0.
                            nowNumStr = (__item._hit*100).ToString("f1");
                            nextNumStr = (__item._hitNext*100).ToString("f1");
                        }
                        break;
                    case 8:
                        if (__item._dodgeNext > __item._dodge)
                        {
                            typeStr = "[5FC3F8]" + IncClass.Inter(491) +"[-]";
                            nowNumStr = (__item._dodge * 100).ToString("f1");
                            nextNumStr = (__item._dodgeNext * 100).ToString("f1");
                        }
                        break;
                    case 9:
                        if (__item._rangeNext > __item._range)
                        {
                            typeStr = "[5FC3F8]" + IncClass.Inter(351) + "[-]";
                            nowNumStr = __item._range.ToString();
                            nextNumStr = __item._rangeNext.ToString();
                        }
                        break;
                    case 10:
                        if (__item._speedNext > __item._speed)
                        {
                            typeStr = "[5FC3F8]" + IncClass.Inter(720) + "[-]";
                            nowNumStr = __item._speed.ToString("f0");
                            nextNumStr = __item._speedNext.ToString("f0");
                        }
                        break;
                }
                // A stat that does not grow leaves typeStr empty and adds no row, so a ship with
                // no gains gets an empty list.
                if (typeStr != string.Empty)
                {
                    GameObject rigQuality = NGUITools.AddChild(rigQualityList.gameObject, rigQualityPrefab);
                    UILabel rigQualityName = rigQuality.transform.Find("qualityName").GetComponent<UILabel>();
                    UILabel rigQualityBefore = rigQuality.transform.Find("qualityNumBefore").GetComponent<UILabel>();
                    UILabel rigQualityAfter = rigQuality.transform.Find("qualityNumAfter").GetComponent<UILabel>();
                    rigQualityName.text = typeStr;
                    rigQualityBefore.text = nowNumStr;
                    rigQualityAfter.text = nextNumStr;
                }
            }
            rigQualityList.repositionNow = true;
            rigQualityGridBox.ResetPosition();
            // Rebuilds the equipment list from scratch each time. The skill box is a fixed child
            // elsewhere and is reused, not recreated.
            while (equipList.transform.childCount>0)
            {
                GameObject skillBoxGo1 = equipList.transform.GetChild(0).gameObject;
                DestroyImmediate(skillBoxGo1);
            }
            List<ItemEquipStrengthenList> itemEquipVos = new List<ItemEquipStrengthenList>();
            ItemEquipStrengthenList _skillBox = null;
            // The next-rank list is rebuilt on every draw, so it holds only this call's equipment.
            __item._equipListNext=new List<proto_goods_info>();
            GameObject equipStrengthenGameObject = LoadRes.loadRes("ItemEquipStrengthenList");
            for (int i = 0; i < __item._equipList.Count; i++)
            {
                proto_goods_info __eVo = __item._equipList[i];
               
                // Name, description and icon come from the goods table; the remaining values come
                // from the server record.
                Goods equipVo = IncClass.getGoodsVo(__eVo.goods_sort_id,(int)__eVo.goods_id);
                int skillLevel = __eVo.skill_id;
               
                string nowEquipName = equipVo._name;
                string equipInfo = equipVo._info;
                string equipIcon = equipVo._icon;
                short equipPosition = __eVo.position;
                int need_game_money = __eVo.up_game_money;
                int lv = __eVo.lv;
                string equipTypeName = equipVo._equipTypeName;
                int nowEquipType = __eVo.equip_type_id;
                int goodsId = __eVo.goods_id;
                int goodsSortId = __eVo.goods_sort_id;
                int rank = __eVo.rank;
                int rigRank = __eVo.rig_rank;

                // For ordinary equipment the server level is cumulative across ranks. Subtracting
                // (rank - 1) * 10 gives the level within the current rank, e.g. rank 3 and server
                // level 24 give 4. Skill equipment keeps the raw level.
                if (skillLevel == 0)
                {
                    lv-=(rank - 1) * 10;
                }
               // Equipment whose required rank is exactly the next ship rank is listed as unlocked
               // by the rank-up. Only the first two are drawn below.
               if (nowRigItem._rank + 1 == rigRank)
               {
                    //战舰能提升的武器信息list
                   __item._equipListNext.Add(__eVo);
               }
                
                int equipMatNeedNum = 0;//升级武器需要材料数目
                int equipMatNowNum = 0;
                int equipMaterialId = 0;//升级武器需要材料ID
                // Without up_mat_info, the need, id and count stay 0, which showEquipInfo treats
                // as no material needed and hides the slot.
                proto_up_mat_info __mVo = __eVo.up_mat_info;
                if (__mVo != null)
                {
                    equipMatNeedNum = __mVo.need_num;
                    equipMaterialId = __mVo.goods_id;
                    // The held count is read from goods sort 3 with the material id.
                    Goods vo = IncClass.getGoodsVo(3, equipMaterialId);
                    equipMatNowNum = vo._nowNum;
                }
                ItemEquipStrengthenList ei;
                // Skill equipment (skill_id above 0) is written into the fixed skill box; every
                // other entry gets a new grid child and joins itemEquipVos for sorting.
                if (skillLevel > 0)
                {
                    ei = equipInfoBox.transform.Find("equipBox/skillBox").GetComponent<ItemEquipStrengthenList>();
                }
                else
                {
                    ei = NGUITools.AddChild(equipList.gameObject, equipStrengthenGameObject).AddComponent<ItemEquipStrengthenList>();
                    ei.gameObject.name = "ItemEquipStrengthenList"+(i+1);
                    ei.initEquip();
                    itemEquipVos.Add(ei);
                }
                ei._goodsId = goodsId;
                ei._goodsSortId = goodsSortId;
                ei._equipInfo = equipInfo;
                ei._rank = rank;
                ei._equipName = nowEquipName;
                ei._equipPic = equipIcon;
                ei._position = equipPosition;
                ei._lv = lv;
                ei._equipTypeId = nowEquipType;
                ei._equipSortName = equipTypeName;
                ei._needRigRank = rigRank;
                ei._skillId= skillLevel;
                // Locked while the required ship rank is above the current one. Locked items are
                // sorted to the end and show the required-rank tip.
                ei._isLock= (ei._needRigRank > nowRigItem._rank);
                ei._upMetal = need_game_money;
                ei._matGoodsId = equipMaterialId;
                ei._matNowNum = equipMatNowNum;
                ei._matNeedNum = equipMatNeedNum;

                //显示战舰强化后属性提升
                equip_config nowEquipConfigVo = equip_config.GetList(false).Find(
                    delegate(equip_config n)
                    {
                        // The current config is matched by goods id; the next one is the entry
                        // with the same parent and level plus one.
                        return n.Id == __eVo.goods_id;
                    });

                equip_config nextEquipConfigVo = equip_config.GetList(false).Find(
                    delegate(equip_config n)
                    {
                        return n.ParentEquipId == nowEquipConfigVo.ParentEquipId && n.Lv == nowEquipConfigVo.Lv+1;
                    });
                ei._nowEffVos = IncClass.getEquipInfo(nowEquipConfigVo);
                if(nextEquipConfigVo != null)
                {
                    // A preview is only offered within the same equipment rank, or for skill
                    // equipment. Across a rank boundary the current effects are repeated, so no
                    // change rows are shown.
                    if(nextEquipConfigVo.Rank==nowEquipConfigVo.Rank || skillLevel>0)
                    {
                        ei._nextEffVos = IncClass.getEquipInfo(nextEquipConfigVo);
                    }
                    else
                    {
                        ei._nextEffVos = ei._nowEffVos;
                    }
                    
                }
                else
                {
                    // With no next config, the current effects are reused, so showEquipInfo shows
                    // no change rows.
                    ei._nextEffVos = ei._nowEffVos;
                }
                

              
                // Reselects the item at the previously chosen slot after a rebuild. When
                // auto-choose is on, the info panel is not redrawn here; showEquipInfoBox makes
                // the choice instead.
                if (goodsId > 0 && nowPosition == equipPosition)
                {
                    nowEquipItem = ei;
                    if (!__isAutoChooseItem)
                    {
                        showEquipInfo(nowEquipItem);
                    }
                }
                // Skill equipment uses the skill picture and initSkill instead of initEquip.
                if (ei._skillId>0)
                {
                    ei._equipPic = equipVo._skillPic;
                    ei.initSkill();
                    _skillBox = ei;
                }
            }
            // Unlocked items are grouped by type in the order 1, 4, 2, 3. These counts give where
            // each group starts, so type 4 starts at type1Num and type 2 at type1Num + type2Num.
            int type1Num = itemEquipVos.FindAll(
                delegate(ItemEquipStrengthenList n) {
                    return n._equipTypeId == 1 && !n._isLock;
                }).Count;
            int type2Num = itemEquipVos.FindAll(
                delegate(ItemEquipStrengthenList n)
                {
                    return n._equipTypeId == 4 && !n._isLock;
                }).Count;
            int type3Num = itemEquipVos.FindAll(
                delegate(ItemEquipStrengthenList n)
                {
                    return n._equipTypeId == 2 && !n._isLock;
                }).Count;
            // Each item moves to its group's start index in turn, so a later item of a type lands
            // in front of the earlier ones, while a locked item's index depends only on its
            // required rank.
            for (int i = 0; i < itemEquipVos.Count; i++)
            {
                ItemEquipStrengthenList e = itemEquipVos[i];
                if (e._isLock)
                {
                    // A locked item's slot counts back from the end by how far its required rank
                    // is below 5. For example, with 8 items and a required rank of 3, the index is
                    // 8 - (5 - 3) - 1 = 5. Items that need a higher rank end up nearer the end.
                    int lastIndex =  itemEquipVos.Count - (5 - e._needRigRank) - 1;
                    e.transform.SetSiblingIndex(lastIndex);
                }
                else if (e._equipTypeId == 1)
                {
                    e.transform.SetAsFirstSibling();
                }
                else if (e._equipTypeId == 4)
                {
                    // Type 4 items go right after the type 1 block, e.g. with 3 unlocked type 1
                    // items they move to index 3.
                    e.transform.SetSiblingIndex(0 + type1Num);
                }
                else if (e._equipTypeId == 2)
                {
                    e.transform.SetSiblingIndex(type1Num + type2Num);
                }
                else if (e._equipTypeId == 3)
                {
                    // Type 3 starts after types 1, 4 and 2, e.g. 3 + 2 + 1 gives index 6.
                    e.transform.SetSiblingIndex(type1Num + type2Num + type3Num);
                }
            }
            // The grid lays itself out in the new sibling order on its next update.
            equipList.repositionNow = true;
            //解析小战舰升阶后可以解锁的武器item
            GameObject _equipAdd = rigLvUpBox.transform.Find("equipAdd").gameObject;
            // Both unlock preview slots are hidden first; the loop below shows one slot per
            // next-rank equipment.
            for (int i = 0; i < 2; i++)
            {
                UISprite _icon = _equipAdd.transform.Find("equipIcon" + (i + 1)).GetComponent<UISprite>();
                UISprite _typeImg = _equipAdd.transform.Find("equipTypeImg" + (i + 1)).GetComponent<UISprite>();
                UILabel _name = _equipAdd.transform.Find("equipName" + (i + 1)).GetComponent<UILabel>();
                UISprite _bg = _equipAdd.transform.Find("equipBg" + (i + 1)).GetComponent<UISprite>();
                UILabel _showTypeLabel = _equipAdd.transform.Find("equipTypeName" + (i + 1)).GetComponent<UILabel>();
                _icon.gameObject.SetActive(false);
                _typeImg.gameObject.SetActive(false);
                _bg.gameObject.SetActive(false);
                _name.gameObject.SetActive(false);
                _showTypeLabel.gameObject.SetActive(false);
            }    
            // A null or empty next-rank list leaves both slots hidden.
            if (__item._equipListNext != null && __item._equipListNext.Count > 0)
            {
                for (int i = 0; i < __item._equipListNext.Count; i++)
                {
                    // Only two slots exist for equipment unlocked by a rank-up; extra entries are
                    // logged and skipped.
                    if (i == 2)
                    {
                        Debug.Log("战舰升星解锁武器超出两个");
                        break;
                    }
                    proto_goods_info _nextEquipVo = __item._equipListNext[i];
                    equip_config nextEquipConfigVo = equip_config.GetList(false).Find(
                    delegate(equip_config n)
                    {
                        return n.Id == _nextEquipVo.goods_id;
                    });
                    // Equipment without a config entry leaves its slot hidden.
                    if(nextEquipConfigVo != null)
                    {
                        // Icon and name are fetched by the config id, and the background uses the
                        // server rank, e.g. rank 2 gives EquipRank2.
                        Goods nextEquipGood = IncClass.getGoodsVo(_nextEquipVo.goods_sort_id, nextEquipConfigVo.Id);
                        UISprite _icon = _equipAdd.transform.Find("equipIcon" + (i + 1)).GetComponent<UISprite>();
                        UISprite _typeImg = _equipAdd.transform.Find("equipTypeImg" + (i + 1)).GetComponent<UISprite>();
                        UILabel _name = _equipAdd.transform.Find("equipName" + (i + 1)).GetComponent<UILabel>();
                        UISprite _bg = _equipAdd.transform.Find("equipBg" + (i + 1)).GetComponent<UISprite>();
                        UILabel _showTypeLabel = _equipAdd.transform.Find("equipTypeName" + (i + 1)).GetComponent<UILabel>();
                        _icon.gameObject.SetActive(true);
                        _typeImg.gameObject.SetActive(true);
                        _bg.gameObject.SetActive(true);
                        _name.gameObject.SetActive(true);
                        _showTypeLabel.gameObject.SetActive(true);
                        _icon.spriteName = nextEquipGood._icon;
                        _bg.spriteName = "EquipRank" + _nextEquipVo.rank;
                        _typeImg.spriteName = "equipTypeImg" + _nextEquipVo.equip_type_id;
                        _name.text = nextEquipGood._name;
                        _showTypeLabel.text = nextEquipGood._equipTypeName;
                    }
                }
            }
            

            // While a guide slot is pending, the strengthen tab is highlighted so the player opens
            // it.
            if (_tipEquipPosition > 0)
            {
                IncClass.buttonTip(openStrengthenBt);
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e.StackTrace);
            BuglyAgent.ReportException(e, this.name);
        }
    }

    /// <summary>
    /// Closes the detail panel and ends any guide in progress by clearing all four guide fields;
    /// refreshAllRigNum updates the tab counts and red points first.
    /// </summary>
    private void hideStrengthenBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        strengthenBox.gameObject.SetActive(false);
        refreshAllRigNum();
        _tipClickStrengthenBt = false;
        _tipEquipPosition = 0;
        _tipEquipTypeId = 0;
        _tipRigItemId = 0;

    }

    /// <summary>
    /// Shows one equipment item: cost, material, level bar, effect changes, and which of
    /// strengthen, unlock or tip is visible. It also sets the material flag used by sendUpEquip.
    /// </summary>
    public void showEquipInfo(ItemEquipStrengthenList __item)
    {
        // The previous item is deselected first, so only one item shows as chosen.
        if (null != nowEquipItem)
        {
            nowEquipItem.choose(false);
        }
        nowEquipItem = __item;
        // The stored position lets doShowInfo reselect this slot after the grid is rebuilt.
        nowPosition = __item._position;
        nowEquipItem.choose(true);
        UILabel equipSortName = equipInfoBox.transform.Find("equipSort").GetComponent<UILabel>();
        equipSortName.text = __item._equipSortName;
        UISprite equipSortImg = equipSortName.transform.Find("equipSortImg").GetComponent<UISprite>();
        equipSortImg.spriteName = "equipTypeImg" + __item._equipTypeId;
        UILabel equipInfo = equipInfoBox.transform.Find("equipInfo").GetComponent<UILabel>();
        equipInfo.text = __item._equipInfo;
        //强化费用,材料消耗区域
        GameObject useBox = equipInfoBox.transform.Find("strengthenCostBox").gameObject;
        //花费金钱
        UILabel needCash = strengthenBt.transform.Find("costMetal").GetComponent<UILabel>();
        // Metal cost turns red when the player's metal is lower; sendUpEquip makes the same
        // comparison before sending.
        if (__item._upMetal > Common.userVo.metal)
        {
            needCash.text = "[FF2525]" + __item._upMetal + "[-]";
        }
        else
        {
            needCash.text = __item._upMetal.ToString();
        }
        //材料图标
        ItemGoods iga = useBox.transform.Find("materialBox").GetComponent<ItemGoods>();
        // The material slot gets its ItemGoods on first use.
        if (iga == null)
        {
             iga = useBox.transform.Find("materialBox").gameObject.AddComponent<ItemGoods>();
             iga.goodsVo = new Goods();
        }
        // The slot is refilled from goods sort 3 with the item's material id and need. For
        // example, need 5 and held 3 set _isMaterialEnough to false.
        iga.goodsVo = IncClass.getGoodsVo((sbyte)3,__item._matGoodsId);
        iga.goodsVo._needNum = __item._matNeedNum;
        iga.initData();
        
        if (iga.goodsVo._nowNum < iga.goodsVo._needNum)
        {
            _isMaterialEnough = false;
            // For skill equipment still below twice the ship's rank, a shortage highlights the
            // material.
            if(nowEquipItem._skillId > 0 && nowRigItem._rank * 2 > nowEquipItem._lv)
            {
                IncClass.buttonTip(iga.GetComponent<UISprite>());
            }
        }
        else
        {
            _isMaterialEnough = true;
        }
        // A need of 0 hides the material slot entirely.
        if(iga.goodsVo._needNum == 0)
        {
            iga.gameObject.SetActive(false);
        }
        else
        {
            iga.gameObject.SetActive(true);
        }
        
        UISprite _nowLv = equipInfoBox.transform.Find("strengthenLvUpImg").GetComponent<UISprite>();
        // The level bar is out of 10 within a rank, e.g. level 4 fills 0.4.
        _nowLv.fillAmount = __item._lv / 10f;
        UISprite equipIcon = equipInfoBox.transform.Find("equipIcon").GetComponent<UISprite>();
        equipIcon.spriteName = __item._equipPic;
        UISprite equipBg = equipIcon.transform.Find("equipBg").GetComponent<UISprite>();
        // The background sprite joins goodsBg_, the sort and the rank, e.g. sort 5 and rank 2 give
        // goodsBg_5_2.
        equipBg.spriteName = "goodsBg_"+__item._goodsSortId+"_" + __item._rank;
        UILabel nowEquipName = equipInfoBox.transform.Find("equipName").GetComponent<UILabel>();
        nowEquipName.text = __item._equipName;
        if (__item._skillId > 0)
        {
            equipBg.gameObject.SetActive(false);
            // Skill equipment at level 0 shows the unlock button instead of strengthen. Both
            // buttons send the same request.
            if(__item._lv == 0)
            {
                strengthenBt.gameObject.SetActive(false);
                unLockBt.gameObject.SetActive(true);
            }
            else
            {
                unLockBt.gameObject.SetActive(false);
            }

        }
        else
        {
            equipBg.gameObject.SetActive(true);
            unLockBt.gameObject.SetActive(false);
        }
        // All three effect rows are hidden; each reappears below only when its effect changes.
        for (int i=0; i<3; i++)
        {
            UILabel equipQuality = equipInfoBox.transform.Find("equipQuality" + (i + 1)).GetComponent<UILabel>();
            UILabel qualityNumNow = equipQuality.transform.Find("qualityNumNow").GetComponent<UILabel>();
            UILabel qualityNumNext = equipQuality.transform.Find("qualityNumNext").GetComponent<UILabel>();
            equipQuality.gameObject.SetActive(false);
        }

        // j counts the rows shown (at most 3), while indexID walks every effect. Effects whose
        // value would not change are skipped. The next list is read at the same index, so both
        // lists must be the same length and in the same order.
        for (int j = 0,indexID=0; indexID < __item._nowEffVos.Count && j<3; indexID++)
        {
            EquipEff nowVo = __item._nowEffVos[indexID];
            EquipEff nextVo = __item._nextEffVos[indexID];
            if (nowVo.eff_num == nextVo.eff_num)
            {
            }
            else
            {
                j+=1;
                UILabel equipQuality = equipInfoBox.transform.Find("equipQuality" + j).GetComponent<UILabel>();
                equipQuality.gameObject.SetActive(true);
                equipQuality.text = nowVo.eff_name;
                UILabel qualityNumNow = equipQuality.transform.Find("qualityNumNow").GetComponent<UILabel>();
                qualityNumNow.text = nowVo.eff_str;
                UILabel qualityNumNext = equipQuality.transform.Find("qualityNumNext").GetComponent<UILabel>();
                // The "next" value appears only when it is an increase and the current value is
                // positive.
                qualityNumNext.gameObject.SetActive((nowVo.eff_num < nextVo.eff_num && nowVo.eff_num>0));
                qualityNumNext.text = nextVo.eff_str;
            }
        }
        UILabel equipTip = equipInfoBox.transform.Find("equipTip").GetComponent<UILabel>();
        equipTip.gameObject.SetActive(false);
        // Collects the cases in which a tip replaces the cost area and button; the block after the
        // tip chain applies the result once.
        bool tipAndHide = false;
        // No metal and no material required means the item is at its limit, so the cost area and
        // button are hidden.
        if (__item._upMetal == 0 && iga.goodsVo._needNum==0)
        {
            tipAndHide = true;
            equipTip.text = IncClass.Inter(494);
            useBox.gameObject.SetActive(false);
            strengthenBt.gameObject.SetActive(false);
        }
        else
        {
            useBox.gameObject.SetActive(true);
            // The strengthen button is never shown while the unlock button is active.
            if (!unLockBt.isActiveAndEnabled)
            {
                strengthenBt.gameObject.SetActive(true);
            }
            
        }
        // Tip priority: locked first, then nothing to pay, then the level cap.
        if (__item._isLock)
        {
            tipAndHide = true;
            equipTip.text =string.Format(IncClass.Inter(479),__item._needRigRank);
        }
        else if (__item._upMetal == 0 && iga.goodsVo._needNum == 0)
        {
            tipAndHide = true;
            equipTip.text = IncClass.Inter(481);
        }
        else if (__item._skillId == 0 && ((__item._rank - 1) * 10 + __item._lv) >= maxStrengthenLv)
        {
            // Ordinary equipment at or above the cumulative cap shows the cap tip, e.g. rank 3
            // level 10 gives 30, which meets a cap of 30.
            tipAndHide = true;
            equipTip.text = IncClass.Inter(543);
        }

        // The tip and the cost area are never shown together; without a tip, the strengthen button
        // returns unless the unlock button is showing.
        if (tipAndHide)
        {
            equipTip.gameObject.SetActive(true);
            useBox.gameObject.SetActive(false);
            strengthenBt.gameObject.SetActive(false);
        }
        else
        {
            equipTip.gameObject.SetActive(false);
            useBox.gameObject.SetActive(true);
            if(!unLockBt.isActiveAndEnabled)
            {
                strengthenBt.gameObject.SetActive(true);
            }
        }

        

        // The guide flag is cleared before use, so the highlight happens only once. Only whichever
        // of the strengthen or unlock button is visible is highlighted.
        if (_tipClickStrengthenBt)
        {
            _tipClickStrengthenBt = false;
            //自动提示强化新手引导
            if (strengthenBt.isActiveAndEnabled)
            {
                IncClass.buttonTip(strengthenBt);
            }
            if (unLockBt.isActiveAndEnabled)
            {
                IncClass.buttonTip(unLockBt);
            }
        }

    }

    /// <summary>
    /// Applies the tab filter to the ship grid, lays it out again, runs at most one pending guide
    /// step, then refreshes the counts and red points.
    /// </summary>
    private void sortRigList()
    {
        for (int i = 0; i < rigItemVos.Count; i++)
        {
            ItemRigStrengthenList item = rigItemVos[i];
            // Deactivating and reactivating makes Unity run the item's OnDisable/OnEnable again,
            // so visible items refresh their display. The tab filters by ship type; 0 would show
            // all.
            if (_rigSort == 0 || item._rigTypeId == _rigSort)
            {
                item.gameObject.SetActive(false);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }

        }
        rigFactoryList.repositionNow = true; 
        rigGridBox.ResetPosition();

        // A pending request from elsewhere to open a given equipment type is consumed once here
        // and cleared, so it does not fire again on the next sort.
        if (Common.autoOpenEquipTypeId > 0)
        {
            _tipEquipTypeId = Common.autoOpenEquipTypeId;
            Common.autoOpenEquipTypeId = 0;
            // autoTipClickTypeBt chooses the ship and either highlights its tab or goes straight
            // to highlighting the ship.
            autoTipClickTypeBt();
        }
        else if (_tipRigItemId>0)
        {
            // Continues a guide whose ship tab was highlighted earlier; it runs on the next sort,
            // such as after a tab press.
            autoTipClickRigItem();
        }

        refreshAllRigNum();
    }

    /// <summary>
    /// Recounts ships per type for the tab labels. The off/on toggles make the labels refresh their
    /// display before the new text is set.
    /// </summary>
    private void refreshAllRigNum()
    {
        // Counts include every cached ship, whether the current tab shows it or not.
        int rig1Num = rigItemVos.FindAll(
                delegate(ItemRigStrengthenList n) {
                    return n._rigTypeId == 1;
                }).Count;
        int rig2Num = rigItemVos.FindAll(
                delegate(ItemRigStrengthenList n) {
                    return n._rigTypeId == 2;
                }).Count;
        int rig3Num = rigItemVos.FindAll(
                delegate(ItemRigStrengthenList n) {
                    return n._rigTypeId == 3;
                }).Count;
        int rig4Num = rigItemVos.FindAll(
                delegate(ItemRigStrengthenList n) {
                    return n._rigTypeId == 4;
                }).Count;
        int rig5Num = rigItemVos.FindAll(
                delegate(ItemRigStrengthenList n)
                {
                    return n._rigTypeId == 5;
                }).Count;


        UILabel typeNum1 = rigSortBt1.transform.Find("rigNum").GetComponent<UILabel>();
        UILabel typeNum2 = rigSortBt2.transform.Find("rigNum").GetComponent<UILabel>();
        UILabel typeNum3 = rigSortBt3.transform.Find("rigNum").GetComponent<UILabel>();
        UILabel typeNum4 = rigSortBt4.transform.Find("rigNum").GetComponent<UILabel>();
        UILabel typeNum5 = rigSortBt5.transform.Find("rigNum").GetComponent<UILabel>();
        GameObject textName1 = rigSortBt1.transform.Find("title").gameObject;
        GameObject textName2 = rigSortBt2.transform.Find("title").gameObject;
        GameObject textName3 = rigSortBt3.transform.Find("title").gameObject;
        GameObject textName4 = rigSortBt4.transform.Find("title").gameObject;
        GameObject textName5 = rigSortBt5.transform.Find("title").gameObject;

        textName1.gameObject.SetActive(false);
        textName2.gameObject.SetActive(false);
        textName3.gameObject.SetActive(false);
        textName4.gameObject.SetActive(false);
		textName5.gameObject.SetActive(false);

        textName1.gameObject.SetActive(true);
        textName2.gameObject.SetActive(true);
        textName3.gameObject.SetActive(true);
        textName4.gameObject.SetActive(true);
        textName5.gameObject.SetActive(true);

		typeNum1.gameObject.SetActive(false);
        typeNum2.gameObject.SetActive(false);
        typeNum3.gameObject.SetActive(false);
        typeNum4.gameObject.SetActive(false);
		typeNum5.gameObject.SetActive(false);

        typeNum1.gameObject.SetActive(true);
        typeNum2.gameObject.SetActive(true);
        typeNum3.gameObject.SetActive(true);
        typeNum4.gameObject.SetActive(true);
        typeNum5.gameObject.SetActive(true);
		
        rigMaxNum.gameObject.SetActive(false);
        rigMaxNum.gameObject.SetActive(true);
        
        
        typeNum1.text = "" + rig1Num;
        typeNum2.text = "" + rig2Num;
        typeNum3.text = "" + rig3Num;
        typeNum4.text = "" + rig4Num;
        typeNum5.text = "" + rig5Num;
        // Counts the grid's children, so scrapped ships must be removed from the hierarchy, not
        // just hidden.
        rigMaxNum.text = ""+rigFactoryList.transform.childCount+"/"+maxRigNum;
        // refreshData runs last, so the red points use freshly re-initialised items.
        refreshData();
    }
    
    /// <summary>
    /// Finds the first ship in rigItemVos, in firepower order, that has matching unlocked equipment
    /// below its level ceiling, and starts the guide for it; with no such ship, tip 1567 is shown
    /// instead.
    /// </summary>
    private void autoTipClickTypeBt()
    {
        ItemRigStrengthenList autoTipClickItem = rigItemVos.Find(
            delegate(ItemRigStrengthenList n)
            {
                // equip_list is read from the stored server record, so the guide sees the levels
                // from the last list or refresh message.
                return n.dataVo.equip_list.Find(delegate(proto_goods_info m) {
                    // A ship qualifies if it has unlocked equipment of the wanted type below the
                    // level ceiling rank * 10, e.g. below 30 at rank 3.
                    return m.rig_rank <= n._rank && m.equip_type_id == _tipEquipTypeId && m.lv < ((n._rank * 10));
                }) != null;
            });
        if (autoTipClickItem != null)
        {
            // The ship id is stored even when only the tab is highlighted, so sortRigList can
            // finish the guide later.
            _tipRigItemId = autoTipClickItem._id;
            // Tab 1 is already selected on open, so a type-1 ship can be highlighted directly.
            // Other types first get their tab highlighted, and the highlight continues after the
            // next sort.
            if(autoTipClickItem._rigTypeId != 1)
            {
                IncClass.buttonTip(rigListPanel.transform.Find("rigSortBt" + autoTipClickItem._rigTypeId).GetComponent<UIButton>());
            }
            else
            {
                autoTipClickRigItem();
            }
          
        }
        else
        {
            IncClass.tipTextWin(1567);
            
        }
        
    }

    /// <summary>
    /// Highlights the target ship and remembers which equipment slot to highlight once its panel
    /// opens. The ship id is cleared so the step runs once.
    /// </summary>
    private void autoTipClickRigItem()
    { 
        // Uses the same match as autoTipClickTypeBt to pick the first suitable equipment; its
        // position becomes _tipEquipPosition, which doShowInfo and showEquipInfoBox act on.
        ItemRigStrengthenList rigItem = rigItemVos.Find(
            delegate(ItemRigStrengthenList n)
            {
                return n._id == _tipRigItemId;
            });
        if (rigItem != null)
        {
            IncClass.buttonTip(rigItem.GetComponent<BoxCollider>());
            _tipRigItemId = 0 ;
            proto_goods_info equipInfo = rigItem.dataVo.equip_list.Find(delegate(proto_goods_info m) {
                    return m.rig_rank <= rigItem._rank && m.equip_type_id == _tipEquipTypeId && m.lv < ((rigItem._rank * 10));
                });
            // A ship with no match leaves _tipEquipPosition as it was.
            if (equipInfo!=null)
            {
                _tipEquipPosition = equipInfo.position;
            }
        }

    }

    /// <summary>
    /// Highlights every equipment grid item whose position equals _tipEquipPosition; unlike
    /// showEquipInfoBox, it leaves the position set.
    /// </summary>
    private void autoTipClickEquipItem()
    {
        for (int i=0; i<equipList.transform.childCount; i++)
        {
            ItemEquipStrengthenList item = equipList.transform.GetChild(i).GetComponent<ItemEquipStrengthenList>();
            if (item._position == _tipEquipPosition)
            {
                IncClass.buttonTip(item.GetComponent<BoxCollider>());
            }
        }
    }

    /// <summary>
    /// Public so other code can redraw the chosen equipment panel, including its cost colours; it
    /// does nothing until an item has been chosen.
    /// </summary>
    public void refreshEquipInfo()
    {
        if (nowEquipItem)
        {
            showEquipInfo(nowEquipItem);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Clears the static instance so no caller reaches a destroyed window.
        Instance = null;
        // The shared current-window reference is cleared as well.
        Common.NowWin = null;
    }
}

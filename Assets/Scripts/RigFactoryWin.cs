/*
 * Runs a two-panel window for building rigs: a list of buildable rigs filtered by type, and a
 * detail panel that slides in beside it. Start wires the button handlers and sends request 10700.
 * Replies arrive through requestData, which sends 10700 to getRigList (one list item per rig,
 * ordered by build_lv) and 10701 to refreshRigInfo after a build. The items in rigItemVos are
 * shared by every path: type filtering toggles their visibility, detail views rebuild them from
 * their stored packet, and _rigNumList drives the per-type count labels. sendMakeRig checks the
 * rig cap, game money, metal and materials before sending 10701 with the current rig's id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class RigFactoryWin : BaseUI {
    private UIPanel rigFactoryPanel; //建造炮台的面板
    private UIPanel rigInfoPanel; //炮台信息的面板
    public UIButton rigSortBt1;//第一类型炮台 点击按钮
    public UIButton rigSortBt2;//第二类型炮台 点击按钮
    public UIButton rigSortBt3;//第三类型炮台 点击按钮
    public UIButton rigSortBt4;//第四类型炮台 点击按钮
    public UIButton rigSortBt5;//第五类型炮台 点击按钮
    private UIGrid rigFactoryList; //建造炮台的列表
    private UIScrollView rigFactoryGridBox; //建造炮台的列表
    private UIButton backBt; //炮台详情的返回按钮
    private UILabel rigMaxNum; //炮台数量
    private UIButton preRigBt; //改变炮台按钮
    private UIButton nextRigBt; //改变炮台按钮
    private UITexture rigBigImg; //炮台大图
    private UILabel rigName; //炮台名字
    private UILabel costGameMoney; //制造游戏币
    private UILabel costMetal; //制造金属
    private UIButton rigInfoBt; //查看炮台信息按钮
    private UIButton equipInfoBt; //查看装备信息按钮
    private GameObject equipBox; //装备列表面板
    private GameObject rigInfoBox; //信息面板
    private UIScrollView rigInfoCutBox; //信息面板属性裁切容器
    private UIScrollView equipGridBox; //装备列表的列表 列表裁切容器
    private UIGrid equipList; //装备列表
    private UIButton makeRigBt;//制造按钮
    private UIPanel equipInfoBox; //装备信息面板

    /// <summary>
    /// Position in rigItemVos of the rig shown in the detail panel. showRigInfo sets it, and
    /// changeRigInfo steps it with wrap-around.
    /// </summary>
    private int nowIndex; //当前序列

    /// <summary>
    /// Type id from 1 to 5 of the selected filter button. A value of 0 would show every rig, but
    /// doGetRigList only assigns 1 to 5.
    /// </summary>
    private int _rigSort;//排序
    /// <summary>
    /// The item last displayed by doShowInfo. sendMakeRig reads its costs, materials and rig id, so
    /// a detail view must have been opened before the make button is pressed.
    /// </summary>
    private ItemRigFactoryList nowRigItem; //当前的炮台
    /// <summary>
    /// Captured in Start from the big image's starting local Y.
    /// </summary>
    private float _rigBigImgY; //炮台大图的初始Y位置

    /// <summary>
    /// One entry per rig in the 10700 reply, in build_lv order. nowIndex stepping therefore walks
    /// the rigs in that order.
    /// </summary>
    private List<ItemRigFactoryList> rigItemVos = new List<ItemRigFactoryList>(); //所有炮台

    public List<Goods> goodsVos = new List<Goods>(); //炮台需要的原料

    /// <summary>
    /// The shown X values are the panels' starting local X. The hidden X values are the same
    /// positions moved 1126 units left, so both panels slide together by that amount.
    /// </summary>
    private float _leftX; //左面板显示的X坐标
    private float _rightX; //右面板显示的X坐标
    private float _leftMoveX; //左面板隐藏的X坐标
    private float _rightMoveX; //右面板隐藏的X坐标

    /// <summary>
    /// Indexed directly by rig type id, so type ids must stay within 0 to 5. Slots 1 to 5 hold the
    /// counts shown on the five type buttons.
    /// </summary>
    private int[] _rigNumList = new int[6]; //当前炮台的数量
    /// <summary>
    /// Makes refreshAllRigNum sum the counts from the list only on its first call. After that,
    /// counts change only through the increment in refreshRigInfo.
    /// </summary>
    private bool _isFrist = true;
    private int _nowRigNum;//当前炮台总数
    private int _maxRigNum;//炮台上限
    /// <summary>
    /// Static handle to the open window, set in Awake and cleared in OnDestroy. Outside code should
    /// test it for null before use.
    /// </summary>
    public static RigFactoryWin Instance;
    /// <summary>
    /// Set from user_hero_id in the build reply.
    /// </summary>
    public long heroId;
    /// <summary>
    /// Resolves every child by hierarchy path, overwriting the public rigSortBt fields. If a path
    /// is missing from the prefab, Find returns null and the chained GetComponent throws
    /// NullReferenceException.
    /// </summary>
    public override void Awake() {
        base.Awake();
        Instance = this;
        rigFactoryPanel = transform.Find("maskPanel/rigFactoryPanel").GetComponent<UIPanel>(); //炮台制造面板
        rigInfoPanel = transform.Find("maskPanel/rigInfoPanel").GetComponent<UIPanel>(); //炮台信息面板
        rigFactoryGridBox = rigFactoryPanel.transform.Find("rigFactoryListBox/rigFactoryGridBox").GetComponent<UIScrollView>();
        rigFactoryList = rigFactoryGridBox.transform.Find("rigFactoryList").GetComponent<UIGrid>();
        rigMaxNum = transform.Find("rigMaxNum").GetComponent<UILabel>(); //炮台数量
        rigSortBt1 = transform.Find("rigSortBt1").GetComponent<UIButton>(); //第一炮台排序按钮
        rigSortBt2 = transform.Find("rigSortBt2").GetComponent<UIButton>(); //第二炮台排序按钮
        rigSortBt3 = transform.Find("rigSortBt3").GetComponent<UIButton>(); //第三炮台排序按钮
        rigSortBt4 = transform.Find("rigSortBt4").GetComponent<UIButton>(); //第四炮台排序按钮
        rigSortBt5 = transform.Find("rigSortBt5").GetComponent<UIButton>(); //第五炮台排序按钮

        backBt = rigInfoPanel.transform.Find("backBt").GetComponent<UIButton>(); //炮台详情的返回按钮
        preRigBt = rigInfoPanel.transform.Find("makeRigBox/preRigBt").GetComponent<UIButton>(); //炮台详情的上一个炮台详情按钮
        nextRigBt = rigInfoPanel.transform.Find("makeRigBox/nextRigBt").GetComponent<UIButton>(); //炮台详情的下一个炮台详情按钮
        rigName = rigInfoPanel.transform.Find("makeRigBox/rigName").GetComponent<UILabel>(); //炮台名字
        rigBigImg = rigInfoPanel.transform.Find("makeRigBox/rigBigImg").GetComponent<UITexture>(); //炮台大图
        costGameMoney = rigInfoPanel.transform.Find("makeRigBox/costGameMoney").GetComponent<UILabel>(); //制造游戏币
        costMetal = rigInfoPanel.transform.Find("makeRigBox/costMetal").GetComponent<UILabel>(); //制造金属
        rigInfoBt = rigInfoPanel.transform.Find("rigInfoBox/rigInfoBt").GetComponent<UIButton>(); //查看炮台信息
        equipInfoBt = rigInfoPanel.transform.Find("rigInfoBox/equipInfoBt").GetComponent<UIButton>(); //查看装备信息

        equipBox = rigInfoPanel.transform.Find("rigInfoBox/equipBox").gameObject; //装备列表
        rigInfoBox = rigInfoPanel.transform.Find("rigInfoBox/rigInfoBox").gameObject; //炮台信息
        rigInfoCutBox = rigInfoPanel.transform.Find("rigInfoBox/rigInfoBox/rigInfoCutBox").GetComponent<UIScrollView>(); //信息面板属性裁切容器
        equipGridBox = rigInfoPanel.transform.Find("rigInfoBox/equipBox/equipGridBox").GetComponent<UIScrollView>(); //装备列表的列表 列表裁切容器
        equipList = equipGridBox.transform.Find("equipList").GetComponent<UIGrid>(); //装备列表

        equipInfoBox = rigInfoPanel.transform.Find("rigInfoBox/equipInfoBox").GetComponent<UIPanel>(); //装备信息面板
        makeRigBt = rigInfoPanel.transform.Find("makeRigBox/makeRigBt").GetComponent<UIButton>(); //制造按钮
    }

    /// <summary>
    /// Runs after Awake, so every reference resolved there is available here.
    /// </summary>
    public override void Start() {
        base.Start();
        _rigBigImgY = rigBigImg.transform.localPosition.y;

        _rightX = rigInfoPanel.transform.localPosition.x;
        _leftX = rigFactoryPanel.transform.localPosition.x;

        // Example: a panel starting at local X 0 is hidden at -1126. showRigInfo tweens to these
        // values and backRigList tweens back to the shown ones.
        _rightMoveX = rigInfoPanel.transform.localPosition.x - 1126;
        _leftMoveX = rigFactoryPanel.transform.localPosition.x - 1126;

        // Pressing the popup's clickBox hides the equipment info popup again.
        UIEventListener.Get(equipInfoBox.transform.Find("clickBox").gameObject).onPress = hideEquipInfoBox;
        // The build-up button asks for confirmation first; only the confirm action opens the
        // building-level box.
        UIEventListener.Get(transform.Find("buildUpBt").gameObject).onClick = readyOpenBuildLvBox;

        equipBox.gameObject.SetActive(false);
        equipInfoBox.gameObject.SetActive(false);

        // All five type buttons share one handler, which tells them apart by button name.
        UIEventListener.Get(rigSortBt1.gameObject).onClick = doGetRigList; //第一炮台排序按钮
        UIEventListener.Get(rigSortBt2.gameObject).onClick = doGetRigList; //第二炮台排序按钮
        UIEventListener.Get(rigSortBt3.gameObject).onClick = doGetRigList; //第三炮台排序按钮
        UIEventListener.Get(rigSortBt4.gameObject).onClick = doGetRigList; //第四炮台排序按钮
        UIEventListener.Get(rigSortBt5.gameObject).onClick = doGetRigList; //第五炮台排序按钮

        UIEventListener.Get(backBt.gameObject).onClick = backRigList; //炮台详情的返回按钮
        // Previous and next share changeRigInfo, which checks go.name to decide the direction.
        UIEventListener.Get(preRigBt.gameObject).onClick = changeRigInfo; //炮台详情的上一个炮台详情按钮
        UIEventListener.Get(nextRigBt.gameObject).onClick = changeRigInfo; //炮台详情的下一个炮台详情按钮
        UIEventListener.Get(rigInfoBt.gameObject).onClick = showInfoBox; //查看炮台信息
        UIEventListener.Get(equipInfoBt.gameObject).onClick = showInfoBox; //查看装备信息

        // Bound to onPress, so the handler fires on both press and release; sendMakeRig acts only
        // on the press.
        UIEventListener.Get(makeRigBt.gameObject).onPress = sendMakeRig; //制造按钮
        // Requests the build list. The reply is handled later in requestData under code 10700.
        Net.send((ushort)10700);

        // Fills Common.nowBuild from the city window's shipBox when it is unset and a CityWin
        // instance exists.
        if (Common.nowBuild == null) {
            if (CityWin.Instance) {
                Common.nowBuild = CityWin.Instance.shipBox.GetComponent<Build>();
            }
        }
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    private void refreshData() {
        // A type button's red point is on when any item of that type has _isAllowMake set. Find
        // returns the item or null, and Unity's implicit bool conversion turns null into false.
        rigSortBt1.transform.Find("redPoint").gameObject.SetActive(rigItemVos.Find(delegate (ItemRigFactoryList n) { bool b = true; return n._rigTypeId == 1 && n._isAllowMake == b; }));
        rigSortBt2.transform.Find("redPoint").gameObject.SetActive(rigItemVos.Find(delegate (ItemRigFactoryList n) { bool b = true; return n._rigTypeId == 2 && n._isAllowMake == b; }));
        rigSortBt3.transform.Find("redPoint").gameObject.SetActive(rigItemVos.Find(delegate (ItemRigFactoryList n) { bool b = true; return n._rigTypeId == 3 && n._isAllowMake == b; }));
        rigSortBt4.transform.Find("redPoint").gameObject.SetActive(rigItemVos.Find(delegate (ItemRigFactoryList n) { bool b = true; return n._rigTypeId == 4 && n._isAllowMake == b; }));
        rigSortBt5.transform.Find("redPoint").gameObject.SetActive(rigItemVos.Find(delegate (ItemRigFactoryList n) { bool b = true; return n._rigTypeId == 5 && n._isAllowMake == b; }));
    }

    //点击最大信息按钮
    private void showRigInfoMax(GameObject go, bool s) {
        if(!s) {
            return;
        }
        SoundAction.PlayUISound("buttonAll");
        if (nowRigItem != null) {
            doShowInfo(nowRigItem);
        }
    }

    private void hideEquipInfoBox(GameObject go, bool s) {
        if (!s) {
            return;
        }
        equipInfoBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// Checks run in order: rig cap, game money, metal, then each material. The first failure shows
    /// a prompt and returns. Example: with _nowRigNum 10 and _maxRigNum 10, text 666 appears with
    /// an option to open the building-level box.
    /// </summary>
    private void sendMakeRig(GameObject go, bool s) {
        if(!s) {
            return;
        }
        SoundAction.PlayUISound("buttonAll");
          if (_nowRigNum >= _maxRigNum ) {
             IncClass.confirmWin(IncClass.Inter(666), openBuildLvBox, null);
              return;
          }
        // The shortfall prompt offers openBuyResWin with resource code 4 for game money; the metal
        // check below passes 8.
        if (Common.userVo.game_money < nowRigItem._makeGameMoney) {
            IncClass.confirmWin(IncClass.Inter(785), IncClass.openBuyResWin, (sbyte)4);
            return;
        }
        if (Common.userVo.metal < nowRigItem._makeMetal) {
            IncClass.confirmWin(IncClass.Inter(784), IncClass.openBuyResWin, (sbyte)8);
            return;
        }
        // Each material is looked up as goods of sort 3 by goods_id, and its _nowNum is compared
        // with the required drop.num. One shortfall stops the build with tip 497.
        if (nowRigItem._matList != null) {
            for (int i = 0; i < nowRigItem._matList.Count; i++) {
                proto_drop_goods_info drop = nowRigItem._matList[i];
                int needNum = drop.num;
                Goods goodsVo = IncClass.getGoodsVo((sbyte)3, (short)drop.goods_id);

                //材料不够则弹出提示
                if (goodsVo._nowNum < needNum) {
                  
                    IncClass.tipTextWin(497);
                    return;


                }
            }
        }
        //开始制造
        send_make_rig send = new send_make_rig();
        // Only the rig id is sent. Costs are not deducted here, and the reply arrives through
        // requestData under 10701.
        send.rig_id = nowRigItem._rigId;
        Net.send((ushort)10701, send);
    }
    /// <summary>
    /// Click handler for the build-up button; it shows the same confirmation that sendMakeRig uses
    /// when the cap is reached.
    /// </summary>
    private void readyOpenBuildLvBox(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        IncClass.confirmWin(IncClass.Inter(666), openBuildLvBox, null);
    }
    /// <summary>
    /// Confirm callback: opens building-level box 6, then closes this window, which also clears
    /// Common.autoOpenRigId.
    /// </summary>
    private void openBuildLvBox(object obj) {
        IncClass.openBuildLvBox(6);
        closeWin();
    }
    /// <summary>
    /// Decodes the packet by its header code and dispatches it. Net.recv runs outside the try, but
    /// exceptions thrown by the handlers are logged and reported to Bugly under this object's name
    /// instead of propagating.
    /// </summary>
    public void requestData(ServerData e) {
        ushort index = e.HeadData;
        object packet = Net.recv(index, e._data);
        try{

            switch (index) {
                //收到炮台列表
                case 10700: {
                        getRigList(packet);
                        break;
                    }
                //制造炮台
                case 10701: {
                        refreshRigInfo(packet);
                        break;
                    }

                default: {
                        // Any other code is passed to IncClass.getResult to show the server's
                        // result message.
                        IncClass.getResult(packet);    //返回错误信息
                        break;
                    }
            }
        }catch(Exception ex){

            Debug.Log(ex.Message);
            BuglyAgent.ReportException(ex, name);

        }
    }

    /// <summary>
    /// 制造炮台成功
    /// </summary>
    /// <param name="obj"></param>
    private void refreshRigInfo(object obj) {
        recv_make_rig recv = (recv_make_rig)obj;
        int _rigId = recv.rig_id; //炮台的Id
        int haveNum = recv.have_num; //数量
        this.heroId = recv.user_hero_id;
        this._nowRigNum = recv.now_rig_num;//当前炮台数量

        SoundAction.PlayUISound("makeShip");

        //刷新列表
        ItemRigFactoryList rigItem = rigItemVos.Find(delegate (ItemRigFactoryList n) { return n._rigId == _rigId; });
        rigItem._nowNum = haveNum;
        // The counter is raised by one rather than recounted. For example, type 2 goes from 3 to
        // 4, and the label shows it at the next refreshAllRigNum call from showInfo.
        this._rigNumList[rigItem._rigTypeId]++;
        // Reference comparison, true only when the built rig is the one on display.
        if (nowRigItem == rigItem) {
            doShowInfo(rigItem);
            // doShowInfo rebuilds the item through initRigInfo, which resets _nowNum from the
            // stored list packet. The reply's count is therefore written back afterwards.
            nowRigItem._nowNum = haveNum;
        }

        //弹出提示
        IncClass.showNewItemWin(rigItem._rigName, rigItem._rigBigPic, rigItem._rigLv);


        // Only the red points are refreshed here; the count labels wait for showInfo.
        refreshData();

    }

    /// <summary>
    /// 初始化炮台信息
    /// </summary>
    /// <param name="__brVo">炮台信息</param>
    /// <param name="__prefab">炮台预设</param>
    /// <returns></returns>
    private ItemRigFactoryList initRigInfo(proto_make_rig_info __brVo, GameObject __prefab) {
        proto_rig_info vo = __brVo.min_rig; //炮台信息
        int _rigId = vo.rig_id; //炮台Id
        int _rigLv = vo.rig_lv; //炮台等级
        int __rigSortId = vo.rig_sort_id; //炮台排序Id
        int _haveNum = vo.have_num; //已有数量
        int _buildLv = vo.build_lv; //建筑等级
        int _rigType = vo.rig_type_id; //炮台类型

        int _makeGameMoney = vo.make_game_money; //制作游戏币
        int _makeMetal = vo.make_metal; //制作金属
        int _makeParticle = vo.make_particle; //制作粒子


        Goods rivInfo = IncClass.getGoodsVo(11, _rigId);
        string _rigName = rivInfo._name; //炮台名字
        string _rigBigPic = rivInfo._bigPic; //炮台大图
        string _rigInfo = rivInfo._info; //炮台简介

        List<proto_rig_special_info> special_list = vo.special_list;
        string _specialName1 = string.Empty; //技能名字
        float _specialNum1 = 0; //技能数值
        float _specialNumNext1 = 0; //技能数值
        string _specialName2 = string.Empty; //技能名字
        float _specialNum2 = 0; //技能数值
        float _specialNumNext2 = 0; //技能数值
        string _specialName3 = string.Empty; //技能名字
        float _specialNum3 = 0; //技能数值
        float _specialNumNext3 = 0; //技能数值
        // Only the first three specials are stored, in slots 1 to 3; any more are ignored.
        // Unfilled slots keep an empty name and 0, and doShowInfo hides slots 2 and 3 on a value
        // of 0.
        for (int j = 0; j < special_list.Count; j++) {
            proto_rig_special_info sVo = special_list[j];
            if (j == 0) {
                _specialName1 = sVo.special_name; //技能名字
                // Rounds to two decimals by formatting and parsing back, e.g. 0.1234 becomes
                // "0.12" and then 0.12.
                _specialNum1 = Convert.ToSingle(sVo.special_num.ToString("f2")); //技能数值
                _specialNumNext1 = Convert.ToSingle(sVo.special_num_next.ToString("f2")); //技能数值
            }
            else if (j == 1) {
                _specialName2 = sVo.special_name; //技能名字
                _specialNum2 = Convert.ToSingle(sVo.special_num.ToString("f2")); //技能数值
                _specialNumNext2 = Convert.ToSingle(sVo.special_num_next.ToString("f2")); //技能数值
            }
            else if (j == 2) {
                _specialName3 = sVo.special_name; //技能名字
                _specialNum3 = Convert.ToSingle(sVo.special_num.ToString("f2")); //技能数值
                _specialNumNext3 = Convert.ToSingle(sVo.special_num_next.ToString("f2")); //技能数值
            }
        }

        int _atk = vo.fire; //炮弹数
        // Doubled for display and cast to int, so any fraction is dropped (2.6 becomes 5.2, then
        // 5). doShowInfo doubles the max value the same way.
        int _speed = (int)(vo.speed * 2); //速度
        int _range = vo.range; //射程
        float _dodge = vo.dodge; //闪躲
        float _hit = (float)vo.hit; //命中
        int _armyNum = vo.army_num; //机体数量
        int _armyAtk = vo.army_atk; //机体攻击
        int _armyHp = vo.army_hp; //机体防御
        int _maxHp = vo.max_hp; //生命
        List<proto_drop_goods_info> _matList = vo.mat_list; //制造需要的材料
        List<proto_goods_info> _equipList = vo.equip_list; //装备列表

        ItemRigFactoryList __item;
        if (__prefab != null) {
            // NGUITools.AddChild instantiates the prefab under the grid, and the item component is
            // attached to the new instance.
            __item = NGUITools.AddChild(rigFactoryList.gameObject, __prefab).AddComponent<ItemRigFactoryList>();
        }
        else {
            __item = rigItemVos.Find(delegate (ItemRigFactoryList n) { return n._rigSortId == __rigSortId; });
        }
        __item._brVo = __brVo;
        __item._rigSortId = __rigSortId;
        __item._rigId = _rigId; //炮台Id
        __item._rigLv = _rigLv; //炮台等级
        __item._nowNum = _haveNum; //现有数量
        __item._rigInfo = _rigInfo; //炮台简介
        __item._buildLv = _buildLv; //建筑等级
        __item._atk = _atk; //炮弹数
        __item._armyNum = _armyNum; //机体数量
        __item._armyHp = _armyHp; //机体防御
        __item._armyAtk = _armyAtk; //机体攻击
        __item._makeGameMoney = _makeGameMoney; //制作游戏币
        __item._makeMetal = _makeMetal; //制作金属
        __item._makeParticle = _makeParticle; //制作粒子
        __item._maxHp = _maxHp; //生命
        __item._rigBigPic = _rigBigPic; //炮台大图
        __item._specialName1 = _specialName1; //技能名字
        __item._specialNum1 = _specialNum1; //技能数值
        __item._specialNumNext1 = _specialNumNext1; //技能数值
        __item._specialName2 = _specialName2; //技能名字
        __item._specialNum2 = _specialNum2; //技能数值
        __item._specialNumNext2 = _specialNumNext2; //技能数值
        __item._specialName3 = _specialName3; //技能名字
        __item._specialNum3 = _specialNum3; //技能数值
        __item._specialNumNext3 = _specialNumNext3; //技能数值
        __item._rigName = _rigName; //炮台名字
        __item._rigTypeId = _rigType; //炮台类型
        __item._speed = _speed; //速度
        __item._hit = _hit; //命中
        __item._dodge = _dodge; //闪躲
        __item._range = _range; //射程
        __item._matList = _matList; //制造需要的材料
        __item._equipList = _equipList; // 装备列表
        // dataVo keeps the raw min_rig packet, which doShowInfo reads for passive skills. initData
        // runs last, after every field has been assigned.
        __item.dataVo = vo;
        __item.initData();
        return __item;
    }
    /// <summary>
    /// 收到获得制造列表数据
    /// </summary>
    private void getRigList(object obj) {
        recv_get_make_list recvList = (recv_get_make_list)obj;
        _nowRigNum = recvList.now_rig_num;
        _maxRigNum = recvList.max_rig_num;

        rigMaxNum.text = _nowRigNum + "/" + _maxRigNum;
        // Ascending by min_rig.build_lv. OrderBy is stable, so rigs with equal levels keep the
        // server's order.
        List<proto_make_rig_info> recvLists = (recvList.rig_list).OrderBy(n => n.min_rig.build_lv).ToList();
        GameObject prefab = LoadRes.loadRes("ItemRigFactoryList");
        for (int i = 0; i < recvLists.Count; i++) {
            proto_make_rig_info rigInfo = recvLists[i];
            ItemRigFactoryList __item = initRigInfo(rigInfo, prefab);
            // Objects are named by their sorted position, starting at 1.
            __item.gameObject.name = "ItemRigFactoryList" + (i + 1);
            UIEventListener.Get(__item.gameObject).onClick = showRigInfo;
            rigItemVos.Add(__item);
        }

        //自动开启界面
        if (Common.autoOpenRigId > 0) {
            ItemRigFactoryList hasRigVo = rigItemVos.Find(delegate (ItemRigFactoryList n) { return n._rigId == Common.autoOpenRigId; });
            if (hasRigVo && Common.autoOpenRigId > 1) {
                UIButton rigSortBt = transform.Find("rigSortBt" + hasRigVo._rigTypeId).GetComponent<UIButton>();
                IncClass.buttonTip(rigSortBt);
            }
        }
        // Selects type 1. This also calls backRigList(null), which returns the panels to their
        // shown positions and schedules showInfo one second later.
        doGetRigList(rigSortBt1);


        // The first call sums the counts per type; later calls only redraw the labels.
        refreshAllRigNum();
        // Lets the grid lay out the new children and returns the scroll view to its start.
        rigFactoryList.repositionNow = true;
        rigFactoryGridBox.ResetPosition();
    }
    /// <summary>
    /// Switches between the info tab and the equipment tab by comparing the clicked object's name
    /// with each tab button's name.
    /// </summary>
    private void showInfoBox(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        if (go.name == rigInfoBt.name) {
            rigInfoBt.normalSprite = "Choose1";
            equipInfoBt.normalSprite = "Choose0";
            rigInfoBox.gameObject.SetActive(true);
            equipBox.gameObject.SetActive(false);
        }
        else if (go.name == equipInfoBt.name) {
            rigInfoBt.normalSprite = "Choose0";
            equipInfoBt.normalSprite = "Choose1";
            rigInfoBox.gameObject.SetActive(false);
            equipBox.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Listener overload: finds the UIButton on the clicked object or a parent, then applies the
    /// filter.
    /// </summary>
    private void doGetRigList(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        UIButton __bt = go.GetComponentInParent<UIButton>();  //获得Go在哪个父对象身上
        doGetRigList(__bt);
    }
    //排序方法
    private void doGetRigList(UIButton __bt) {
        rigSortBt1.normalSprite = "TypeBt1_0";
        rigSortBt2.normalSprite = "TypeBt1_0";
        rigSortBt3.normalSprite = "TypeBt1_0";
        rigSortBt4.normalSprite = "TypeBt1_0";
        rigSortBt5.normalSprite = "TypeBt1_0";
        switch (__bt.name) {
            case "rigSortBt1": {
                    _rigSort = 1;
                    rigSortBt1.normalSprite = "TypeBt1_1";
                    break;
                }
            case "rigSortBt2": {
                    _rigSort = 2;
                    rigSortBt2.normalSprite = "TypeBt1_1";
                    break;
                }
            case "rigSortBt3": {
                    _rigSort = 3;
                    rigSortBt3.normalSprite = "TypeBt1_1";
                    break;
                }
            case "rigSortBt4": {
                    _rigSort = 4;
                    rigSortBt4.normalSprite = "TypeBt1_1";
                    break;
                }
            case "rigSortBt5": {
                    _rigSort = 5;
                    rigSortBt5.normalSprite = "TypeBt1_1";
                    break;
                }
        }

        // Items of other types are deactivated, so the grid repositions around only the visible
        // ones.
        for (int i = 0; i < rigItemVos.Count; i++) {
            ItemRigFactoryList rigItem = rigItemVos[i];
            if (_rigSort == 0 || rigItem._rigTypeId == _rigSort) {
                rigItem.gameObject.SetActive(true);
            }
            else {
                rigItem.gameObject.SetActive(false);
            }
        }


        rigFactoryList.repositionNow = true;
        rigFactoryGridBox.ResetPosition();
        // Passing null returns the panels to the list view without playing the click sound.
        backRigList(null);
    }
    /// <summary>
    /// 刷新全部炮台数量
    /// </summary>
    private void refreshAllRigNum() {
        if (_isFrist) {
            _isFrist = false;
            int _rigNum1 = rigItemVos.FindAll(delegate (ItemRigFactoryList n) { return n._rigTypeId == 1; }).Sum(m => m._nowNum); //第一类型炮台数量
            int _rigNum2 = rigItemVos.FindAll(delegate (ItemRigFactoryList n) { return n._rigTypeId == 2; }).Sum(m => m._nowNum); //第二类型炮台数量
            int _rigNum3 = rigItemVos.FindAll(delegate (ItemRigFactoryList n) { return n._rigTypeId == 3; }).Sum(m => m._nowNum); //第三类型炮台数量
            int _rigNum4 = rigItemVos.FindAll(delegate (ItemRigFactoryList n) { return n._rigTypeId == 4; }).Sum(m => m._nowNum); //第四类型炮台数量
            int _rigNum5 = rigItemVos.FindAll(delegate (ItemRigFactoryList n) { return n._rigTypeId == 5; }).Sum(m => m._nowNum); //第五类型炮台数量

            _rigNumList[1] = _rigNum1;
            _rigNumList[2] = _rigNum2;
            _rigNumList[3] = _rigNum3;
            _rigNumList[4] = _rigNum4;
            _rigNumList[5] = _rigNum5;

        }

        UILabel rigNum1 = rigSortBt1.transform.Find("rigNum").GetComponent<UILabel>();
        UILabel rigNum2 = rigSortBt2.transform.Find("rigNum").GetComponent<UILabel>();
        UILabel rigNum3 = rigSortBt3.transform.Find("rigNum").GetComponent<UILabel>();
        UILabel rigNum4 = rigSortBt4.transform.Find("rigNum").GetComponent<UILabel>();
        UILabel rigNum5 = rigSortBt5.transform.Find("rigNum").GetComponent<UILabel>();
        rigNum1.text = this._rigNumList[1].ToString();
        rigNum2.text = this._rigNumList[2].ToString();
        rigNum3.text = this._rigNumList[3].ToString();
        rigNum4.text = this._rigNumList[4].ToString();
        rigNum5.text = this._rigNumList[5].ToString();
        refreshData();
    }
    //获得炮台详情并显示
    private void showRigInfo(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        ItemRigFactoryList __item = go.GetComponentInParent<ItemRigFactoryList>();
        // Matches by rig id and takes the first match, the same position that changeRigInfo steps
        // from.
        nowIndex = rigItemVos.FindIndex(delegate (ItemRigFactoryList n) { return n._rigId == __item._rigId; });
        iTween.MoveTo(rigFactoryPanel.gameObject, iTween.Hash("x", _leftMoveX, "time", 0.8f, "isLocal", true));
        iTween.MoveTo(rigInfoPanel.gameObject, iTween.Hash("x", _rightMoveX, "time", 0.8f, "isLocal", true));

        rigInfoPanel.alpha = 0;
        TweenAlpha.Begin(rigInfoPanel.gameObject, 0.5f, 1, 0);
        doShowInfo(__item);
    }

    //获得炮台详情并显示
    private void doShowInfo(ItemRigFactoryList __item) {
        try {

            // With a null prefab, initRigInfo returns the existing list item with the same sort
            // id, so nowRigItem points into rigItemVos.
            __item = initRigInfo(__item._brVo, null);
            nowRigItem = __item;

            UISprite rigLv = rigInfoPanel.transform.Find("makeRigBox/rigLv").GetComponent<UISprite>();
            // The level sprite name is "rigLv" followed by the level number.
            rigLv.spriteName = "rigLv" + nowRigItem._rigLv;

            UISprite lockBg = rigInfoPanel.transform.Find("makeRigBox/lockBg").GetComponent<UISprite>();
            UILabel lockTip = lockBg.transform.Find("lockTip").GetComponent<UILabel>();

            // When the item reports it is locked, the make button is disabled and text 442 is
            // shown with the required building level.
            if (nowRigItem._isLock) {
                lockBg.gameObject.SetActive(true);
                makeRigBt.isEnabled = false;
                lockTip.text = string.Format(IncClass.Inter(442), __item._buildLv);
            }
            else {
                lockBg.gameObject.SetActive(false);
                makeRigBt.isEnabled = true;
            }
            Texture2D goodsImg = (Texture2D)Resources.Load(__item._rigBigPic);
            rigBigImg.mainTexture = goodsImg;
            rigName.text = __item._rigName;

            // A cost above the player's balance is wrapped in NGUI colour markup so it shows red;
            // [-] ends the colour.
            if (__item._makeGameMoney > Common.userVo.game_money) {
                costGameMoney.text = "[FF2525]" + __item._makeGameMoney + "[-]";
            }
            else {
                costGameMoney.text = __item._makeGameMoney + "";
            }
            if (__item._makeMetal > Common.userVo.metal) {
                costMetal.text = "[FF2525]" + __item._makeMetal + "[-]";
            }
            else {
                costMetal.text = __item._makeMetal + "";
            }

            rigInfoCutBox.ResetPosition();

            UILabel rigInfo = rigInfoBox.transform.Find("rigInfo").GetComponent<UILabel>(); //炮台简介
            UILabel atkNum = rigInfoCutBox.transform.Find("atkNum").GetComponent<UILabel>(); //攻击力
            UILabel maxAtkNum = rigInfoCutBox.transform.Find("maxAtkNum").GetComponent<UILabel>(); //最大攻击力
            UISprite atkPro = rigInfoCutBox.transform.Find("atkPro").GetComponent<UISprite>(); //攻击力进度
            UILabel hpNum = rigInfoCutBox.transform.Find("hpNum").GetComponent<UILabel>(); //生命
            UILabel maxHpNum = rigInfoCutBox.transform.Find("maxHpNum").GetComponent<UILabel>(); //最大生命
            UISprite hpPro = rigInfoCutBox.transform.Find("hpPro").GetComponent<UISprite>(); //生命进度
            UILabel speedNum = rigInfoCutBox.transform.Find("speedNum").GetComponent<UILabel>(); //速度
            UILabel maxSpeedNum = rigInfoCutBox.transform.Find("maxSpeedNum").GetComponent<UILabel>(); //最大速度
            UISprite speedPro = rigInfoCutBox.transform.Find("speedPro").GetComponent<UISprite>(); //速度进度
            UILabel hitRateNum = rigInfoCutBox.transform.Find("hitRateNum").GetComponent<UILabel>(); //命中
            UILabel maxHitRateNum = rigInfoCutBox.transform.Find("maxHitRateNum").GetComponent<UILabel>(); //最大命中
            UISprite hitRatePro = rigInfoCutBox.transform.Find("hitRatePro").GetComponent<UISprite>(); //命中进度
            UILabel rangeNum = rigInfoCutBox.transform.Find("rangeNum").GetComponent<UILabel>(); //射程
            UILabel maxRangeNum = rigInfoCutBox.transform.Find("maxRangeNum").GetComponent<UILabel>(); //最大射程
            UISprite rangePro = rigInfoCutBox.transform.Find("rangePro").GetComponent<UISprite>(); //射程进度
            UILabel dodgeNum = rigInfoCutBox.transform.Find("dodgeNum").GetComponent<UILabel>(); //闪躲
            UILabel maxDodgeNum = rigInfoCutBox.transform.Find("maxDodgeNum").GetComponent<UILabel>(); //最大闪躲
            UISprite dodgePro = rigInfoCutBox.transform.Find("dodgePro").GetComponent<UISprite>(); //闪躲进度

            UILabel specialName1 = rigInfoCutBox.transform.Find("specialName1").GetComponent<UILabel>(); //技能名字
            UILabel specialNum1 = rigInfoCutBox.transform.Find("specialNum1").GetComponent<UILabel>(); //技能数值
            UILabel specialName2 = rigInfoCutBox.transform.Find("specialName2").GetComponent<UILabel>(); //技能名字
            UILabel specialNum2 = rigInfoCutBox.transform.Find("specialNum2").GetComponent<UILabel>(); //技能数值
            UILabel specialName3 = rigInfoCutBox.transform.Find("specialName3").GetComponent<UILabel>(); //技能名字
            UILabel specialNum3 = rigInfoCutBox.transform.Find("specialNum3").GetComponent<UILabel>(); //技能数值


            UILabel fighterNum = rigInfoCutBox.transform.Find("fighterNum").GetComponent<UILabel>(); //机体数量
            UILabel fighterAtkNum = rigInfoCutBox.transform.Find("fighterAtkNum").GetComponent<UILabel>(); //机体攻击
            UILabel fighterHpNum = rigInfoCutBox.transform.Find("fighterHpNum").GetComponent<UILabel>(); //机体血量

            rigInfo.text = __item._rigInfo;
            atkNum.text = __item._atk + "/s";
            maxAtkNum.text = __item._brVo.max_rig.fire + "/s";
            // Each bar is filled against a fixed scale: fire/1000, hp/20000, speed/10, range/1500,
            // hit/2.5, dodge/2. Example: 5000 hp fills 0.25 of its bar.
            atkPro.fillAmount = __item._atk / 1000f;

            hpNum.text = __item._maxHp + "";
            maxHpNum.text = __item._brVo.max_rig.max_hp.ToString();
            hpPro.fillAmount = __item._maxHp / 20000f;

            speedNum.text = __item._speed + "";
            maxSpeedNum.text = (__item._brVo.max_rig.speed * 2) + "";
            speedPro.fillAmount = __item._speed / 10f;

            rangeNum.text = __item._range + "";
            maxRangeNum.text = __item._brVo.max_rig.range + "";
            rangePro.fillAmount = __item._range / 1500f;

            // A hit value above 2.5 shows text 1589 instead of a percentage; otherwise 0.85 shows
            // as "85".
            hitRateNum.text = __item._hit > 2.5f ? IncClass.Inter(1589) : (__item._hit * 100).ToString("f0");
            maxHitRateNum.text = __item._brVo.max_rig.hit > 2.5f ? IncClass.Inter(1589) : (__item._brVo.max_rig.hit * 100).ToString("f0");
            hitRatePro.fillAmount = __item._hit / 2.5f;

            dodgePro.fillAmount = __item._dodge / 2;
            dodgeNum.text = (__item._dodge * 100).ToString("f0");
            maxDodgeNum.text = (__item._brVo.max_rig.dodge * 100).ToString("f0");

            specialName1.text = __item._specialName1;
            // Shown as a percentage, e.g. 0.15 becomes "+15%". Slot 1 is always shown, while slots
            // 2 and 3 appear only when their value is above 0.
            specialNum1.text = "+" + __item._specialNum1 * 100 + "%";
            if (__item._specialNum2 > 0) {
                specialName2.gameObject.SetActive(true);
                specialNum2.gameObject.SetActive(true);
                specialName2.text = __item._specialName2;
                specialNum2.text = "+" + __item._specialNum2 * 100 + "%";
            }
            else {
                specialName2.gameObject.SetActive(false);
                specialNum2.gameObject.SetActive(false);
            }

            if (__item._specialNum3 > 0) {
                specialName3.gameObject.SetActive(true);
                specialNum3.gameObject.SetActive(true);
                specialName3.text = __item._specialName3;
                specialNum3.text = "+" + __item._specialNum3 * 100 + "%";
            }
            else {
                specialName3.gameObject.SetActive(false);
                specialNum3.gameObject.SetActive(false);
            }

            fighterNum.text = __item._armyNum + "";
            fighterAtkNum.text = __item._armyAtk.ToString("f0") + "/s";
            fighterHpNum.text = __item._armyHp + "";


            // Adds an ItemGoods component if the material box lacks one. Every material gets its
            // _needNum set, but only the first is drawn in the box.
            ItemGoods materialBox = rigInfoPanel.transform.Find("makeRigBox/materialBox").GetComponent<ItemGoods>(); //制造的材料

            if (materialBox == null) {
                materialBox = rigInfoPanel.transform.Find("makeRigBox/materialBox").gameObject.AddComponent<ItemGoods>();
            }
            // A null _matList throws here and is caught by the handler below.
            for (int j = 0; j < __item._matList.Count; j++) {
                proto_drop_goods_info drop = __item._matList[j];
                Goods goodsVo = IncClass.getGoodsVo((sbyte)drop.goods_sort_id, (short)drop.goods_id);
                goodsVo._needNum = drop.num;
                if (j == 0) {
                    materialBox.initData(goodsVo);
                }
            }

            //初始化技能列表
            rigInfoPanel.transform.Find("makeRigBox/specialSkillList/specialSkill1").gameObject.SetActive(false);
            rigInfoPanel.transform.Find("makeRigBox/specialSkillList/specialSkill2").gameObject.SetActive(false);
    
            for (int j = 0; j < __item.dataVo.passive_skill_list.Count; j++) {
                UIButton specialBt = null;
                if (j == 0) {
                    specialBt = rigInfoPanel.transform.Find("makeRigBox/specialSkillList/specialSkill1").GetComponent<UIButton>(); //技能按钮
                }
                else {
                    specialBt = rigInfoPanel.transform.Find("makeRigBox/specialSkillList/specialSkill2").GetComponent<UIButton>(); //技能按钮
                }
                specialBt.gameObject.SetActive(true);
                specialBt.normalSprite = "skill_" + __item.dataVo.passive_skill_list[j].skill_id;
                if (specialBt.GetComponent<ItemData>() == null) {
                    specialBt.gameObject.AddComponent<ItemData>();
                }
                specialBt.GetComponent<ItemData>().specialSkillVo = __item.dataVo.passive_skill_list[j];
                UIEventListener.Get(specialBt.gameObject).onClick = IncClass.showSpecialSkillWin;  //技能信息
            }
            //初始化装备列表
            bool active = equipBox.activeInHierarchy;
            equipBox.gameObject.SetActive(true);
            // DestroyImmediate removes each child at once, so childCount falls on every pass.
            // Deferred Destroy would leave the count unchanged and the loop would never end.
            while (equipList.transform.childCount > 0) {
                GameObject go = equipList.transform.GetChild(0).gameObject;
                DestroyImmediate(go);
            }
            GameObject prefab = LoadRes.loadRes("ItemRigEquipList");
            for (int j = 0; j < __item._equipList.Count; j++) {
                proto_goods_info equip = __item._equipList[j];
                Goods goodsVo = IncClass.getGoodsVo(equip.goods_sort_id, (int)equip.goods_id);
                ItemRigEquipList rigEquipItem = null;
                // Equipment with a skill goes into the single fixed skillBox, reusing its
                // component. Other equipment gets a new row in the grid.
                if (goodsVo._skillId > 0) {
                    GameObject skillBox = rigInfoPanel.transform.Find("rigInfoBox/equipBox/skillBox").gameObject;
                    rigEquipItem = skillBox.GetComponent<ItemRigEquipList>();
                    if (rigEquipItem == null) {
                        rigEquipItem = skillBox.AddComponent<ItemRigEquipList>();
                    }
                }
                else {
                    rigEquipItem = NGUITools.AddChild(equipList.gameObject, prefab).AddComponent<ItemRigEquipList>();
                    rigEquipItem.gameObject.name = "ItemRigEquipList" + (j + 1);
                }
                if (goodsVo._skillId > 0) {
                    rigEquipItem.initSkill(goodsVo);
                }
                else {
                    rigEquipItem.initData(goodsVo);
                }
            }

            // Reapplies the current type filter to the list items.
            for (int i = 0; i < rigItemVos.Count; i++) {
                ItemRigFactoryList rigItem = rigItemVos[i];
                if (_rigSort == 0 || rigItem._rigTypeId == _rigSort) {
                    rigItem.gameObject.SetActive(true);
                }
                else {
                    rigItem.gameObject.SetActive(false);
                }
            }

            equipList.repositionNow = true;
            equipGridBox.ResetPosition();
            equipBox.gameObject.SetActive(active);

        }
        catch (Exception ex) {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, "RigFactoryWin - doShowInfo");
        }
    }
    //返回炮台列表
    private void backRigList(GameObject go) {
        if (go != null) {
            SoundAction.PlayUISound("buttonAll");
        }
        iTween.MoveTo(rigFactoryPanel.gameObject, iTween.Hash("x", _leftX, "time", 1f, "isLocal", true));
        iTween.MoveTo(rigInfoPanel.gameObject, iTween.Hash("x", _rightX, "time", 1f, "isLocal", true));
        // Invoked by method name after the same 1 s as the tween, so renaming showInfo breaks this
        // call without a compile error.
        Invoke("showInfo", 1f);
    }

    //显示
    private void showInfo() {
        rigMaxNum.text = _nowRigNum + "/" + _maxRigNum;
        if (nowRigItem) {
            nowRigItem.initData();
        }
        refreshAllRigNum();
    }

    //改变炮台的详情
    private void changeRigInfo(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        if (go.name == "preRigBt") {
            nowIndex--;
            if (nowIndex < 0) {
                nowIndex = rigItemVos.Count - 1;
            }
        }
        else {
            nowIndex++;
            if (nowIndex > rigItemVos.Count - 1) {
                nowIndex = 0;
            }
        }
        doShowInfo(rigItemVos[nowIndex]);
    }
    /// <summary>
    /// Shows the equipment popup, offset from the clicked row's world position by amounts scaled by
    /// Common.mapSize, and fills it from the row's goods data.
    /// </summary>
    public void showEquipInfo(ItemRigEquipList __item) {
        equipInfoBox.gameObject.SetActive(true);
        equipInfoBox.transform.position = __item.transform.position + new Vector3(0.83f * Common.mapSize, -0.039f * Common.mapSize);
        UILabel equipInfo = equipInfoBox.transform.Find("equipInfo").GetComponent<UILabel>(); //装备介绍
        UILabel equipNameLab = equipInfoBox.transform.Find("equipNameLab").GetComponent<UILabel>(); //装备名称
        UISprite equipImg = equipInfoBox.transform.Find("equipImg").GetComponent<UISprite>(); //装备图片
        UISprite equipBg = equipInfoBox.transform.Find("equipBg").GetComponent<UISprite>(); //装备背景

        UISprite equipTypeImg = equipInfoBox.transform.Find("equipTypeImg").GetComponent<UISprite>(); //装备类型图片
        UILabel equipType = equipTypeImg.transform.Find("equipType").GetComponent<UILabel>(); //装备类型

        equipInfo.text = __item.goodsVo._info;
        equipNameLab.text = __item.goodsVo._name;
        equipBg.spriteName = "EquipRank" + __item.goodsVo._rank;
        equipImg.spriteName = __item.equipImg.spriteName;
        equipType.text = __item.goodsVo._equipTypeName;
        equipTypeImg.spriteName = "equipTypeImg" + __item.goodsVo._equipTypeId;
        equipType.text = __item.goodsVo._equipTypeName;
    }


    /// <summary>
    /// 刷新炮台信息
    /// </summary>
    public void refreshRigInfo() {
        if (nowRigItem) {
            doShowInfo(nowRigItem);
        }
    }

    /// <summary>
    /// Clears the auto-open rig id so the next opening of this window does not highlight a type
    /// button again.
    /// </summary>
    public override void closeWin() {
        base.closeWin();
        Common.autoOpenRigId = 0;
    }
    /// <summary>
    /// Drops the static handle and Common.NowWin so nothing keeps a reference to the destroyed
    /// window.
    /// </summary>
    public override void OnDestroy() {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}

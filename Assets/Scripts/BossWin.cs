/*
 * A popup for challenging the boss on the map item in Common.nowMapItem. Start closes the window
 * when no map item is set; otherwise it sends request 12802 with the map's id and sort id. The
 * reply arrives through requestData and is handled by getUserInfo, which fills in the boss picture
 * and name, the first enemy's heroes and the reward goods, and either shows the fight button or
 * starts a one-second countdown in timer. openWarWin stores the battle parameters in Common and
 * opens WarWin.
 */
using System;
using UnityEngine;
/// <summary>
/// 挑战BOSS弹出窗口
/// </summary>
public class BossWin : BaseUI
{
    /// <summary>
    /// Assigned in Awake and set back to null in OnDestroy.
    /// </summary>
    public static BossWin Instance;                                            //Instance（实例） 
    private UILabel refreshTime;                                            //刷新时间
    private UILabel bossName;                                                //bossName名字
    private UISprite bossImg;                                                //bossImg图片
    private UIGrid bossEnemyList;                                            //bossEnemyList列表
    private UIGrid goodsList;                                                //goodsList列表
    private GameObject openTimeImg;                                            //时间图片
    private UIButton warBt;                                                    //warBt按钮
    /// <summary>
    /// Seconds left before a fight is allowed, taken from the server's last_time and lowered by one
    /// on each timer tick.
    /// </summary>
    private int _readyTime;                                                    //时间

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        // Children are found by exact name. If a child is missing, Find returns null and the
        // GetComponent call throws.
        refreshTime = transform.Find("refreshTime").GetComponent<UILabel>();
        bossName = transform.Find("bossName").GetComponent<UILabel>();
        bossImg = transform.Find("bossImg").GetComponent<UISprite>();
        openTimeImg = transform.Find("openTimeImg").gameObject;
        bossEnemyList = transform.Find("bossEnemyList").GetComponent<UIGrid>();
        goodsList = transform.Find("goodsList").GetComponent<UIGrid>();
        warBt = transform.Find("warBt").GetComponent<UIButton>();
    }

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(warBt.gameObject).onClick = openWarWin;
       
        if (Common.nowMapItem == null) 
        {
            // 没有找到关卡信息，关闭窗口
            closeWin();
        } 
        else
        {
            // Stays hidden until the reply reports that a wait remains.
            openTimeImg.gameObject.SetActive(false);
            var vo=new send_map_ui_probe_map_info();
            vo.id=Common.nowMapItem.dataVo.id;
            vo.map_sort_id=Common.nowMapItem.dataVo.sort_id;
            Net.send(12802,vo);
        }
    }

    /// <summary>
    /// 打开挑战窗口
    /// </summary>
    private void openWarWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Checks the map item's own _lastTime, not the local _readyTime countdown, so the click is
        // ignored while that field is positive.
        if (Common.nowMapItem._lastTime > 0) return;
        Common.battleMapSortId = Common.nowMapItem._sortId;
        Common.battleMapId = Common.nowMapItem._id;
        Common.battleType = (byte)1; // battleType=1: 挑战BOSS
        Common.battleAreaId = Common.mapAreaId;
        
        // WarWin is opened before this window closes itself.
        Main.Instance.OpenWindow("WarWin");
        closeWin();
    }

    public void requestData(ServerData e)
    {
        ushort CmdId = e.HeadData;
        // Decoding happens before the try, so a decode failure is not caught by the handler below.
        object vo = Net.recv(CmdId, e._data);

        try
        {
            switch (CmdId)
            {
                case 12802:
                    getUserInfo(vo);
                    break;
                default:
                    // Any other command id goes to IncClass.getResult.
                    IncClass.getResult(vo);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
            // Handler errors are logged and reported with this window's name rather than rethrown.
            BuglyAgent.ReportException(ex, name); //bugly
        } 
    }

    /// <summary>
    /// 获取显示数据
    /// </summary>
    private void getUserInfo(object obj)
    {

        var vo = (recv_map_ui_probe_map_info)obj;
        bossImg.spriteName = vo.npc_pic;
        bossName.text = vo.npc_name;
        _readyTime = vo.last_time;

        // With last_time 30, the button is hidden and the label and image are shown. With 0 or
        // less, only the button is shown.
        warBt.gameObject.SetActive(_readyTime <= 0);
        refreshTime.gameObject.SetActive(_readyTime > 0);
        openTimeImg.gameObject.SetActive(_readyTime > 0);
        if (_readyTime > 0) 
        {
            // Cancelling first keeps a repeated reply from starting a second timer, which would
            // make the count drop twice per second.
            CancelInvoke("timer");
            InvokeRepeating("timer", 0, 1f);
        }

        // DestroyImmediate is needed because Destroy is deferred to the end of the frame, so
        // childCount would never drop and this loop would not end.
        while (bossEnemyList.transform.childCount > 0)
            DestroyImmediate(bossEnemyList.transform.GetChild(0).gameObject);

        var enemyList = vo.user_list;

        // Only the first entry of user_list is shown, and at most 10 of its heroes.
        if (enemyList.Count > 0) 
        {
            for (int i = 0; i < enemyList[0].hero_list.Count && i < 10; i++) 
            {
                var hero = enemyList[0].hero_list[i];
                var vos = NGUITools.AddChild(bossEnemyList.gameObject, Data.rigHeroPerfab).AddComponent<ItemRigHero>();
                vos.initData(hero);
                vos.deleteAllState();
                vos.setNoHp();
                vos.transform.localScale = new Vector3(0.5f, 0.5f);
            }
        }
        // Asks the grid to lay out the new children on its next update.
        bossEnemyList.repositionNow = true;

        while (goodsList.transform.childCount > 0)
            DestroyImmediate(goodsList.transform.GetChild(0).gameObject);
        if(vo.goods_list!=null){
            // At most 6 reward goods are shown.
            for (int i = 0; i < vo.goods_list.Count && i < 6; i++) 
            {
                var goodsItem = NGUITools.AddChild(goodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
                goodsItem.initData(vo.goods_list[i]);
                goodsItem.hideNum();
                goodsItem.transform.localScale = new Vector3(0.8f, 0.8f);
            }
        }

        goodsList.repositionNow = true;
    }

    private void timer() 
    {
        if (_readyTime > 0)
        {
            refreshTime.gameObject.SetActive(true);
            warBt.gameObject.SetActive(false);
            // The value is decremented before it is formatted, so a wait of 30 first shows 29. The
            // tick after 0 is shown hides the label, shows the button and stops the timer.
            refreshTime.text = IncClass.secondToTime(_readyTime -= 1);
        }
        else
        {
            refreshTime.gameObject.SetActive(false);
            warBt.gameObject.SetActive(true);
            CancelInvoke("timer");
        }
    }

   

    public override void OnDestroy()
   {
       base.OnDestroy();
       Instance = null;
        // Also clears Common.NowWin.
        Common.NowWin = null;
   }
}

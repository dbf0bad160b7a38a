/*
 * Shows a newly gained hero's name, portrait and rank background. The data comes from either
 * initData overload, one taking a server hero record and one taking a goods item. Awake caches the
 * widgets and sets the static Instance; OnDestroy clears it together with Common.NowWin.
 */
using System;
using UnityEngine;

public class NewHeroWin : BaseUI
{
    //英雄名字
    private UILabel heroName;
    //英雄图片
    private UISprite headImg;
    //英雄图片背景
    private UISprite headBg;

    public static NewHeroWin Instance;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        heroName = transform.Find("heroName").GetComponent<UILabel>();
        headImg = transform.Find("headImg").GetComponent<UISprite>();
        headBg = headImg.transform.Find("headBg").GetComponent<UISprite>();
    }

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(transform.Find("clickBox").gameObject).onClick = clickCloseWin;
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="__dataVo">数据</param>
    public void initData(proto_hero_info __dataVo)
    {
        heroName.text = __dataVo.hero_name;
        headImg.spriteName = __dataVo.hero_pic;
        // The background sprite name is "HeroBg" plus the rank, so rank 3 uses "HeroBg3".
        headBg.spriteName = "HeroBg" + __dataVo.hero_rank;
    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="__goodsVo">数据</param>
    public void initData(Goods __goodsVo) {
        // Fills the same three widgets from an item's name, icon and rank.
        heroName.text = __goodsVo._name;
        headImg.spriteName = __goodsVo._icon;
        headBg.spriteName = "HeroBg" + __goodsVo._rank;
    }

    /// <summary>
    /// Every command's decoded result goes to IncClass.getResult. Exceptions are logged by message
    /// and reported through BuglyAgent.
    /// </summary>
    public void requestData(ServerData e)
    {
        UInt16 cmd = e.HeadData;
        object getData = Net.recv(cmd, e._data);

        try
        {
            switch (cmd)
            {
                default:
                    IncClass.getResult(getData);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            BuglyAgent.ReportException(ex, name);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}

/*
 * Shows one planet row in the trading window. initData takes a server planet record and looks up
 * its config and area. It sets isCale when the player's particle and game money cover both costs,
 * and that flag, together with the area match, controls the buttons and tip; any cost the player
 * cannot pay is coloured red. The planet texture comes from Cache.mapTextureList or is loaded
 * asynchronously and then cached. One button sends a cargo trade request; the other fills the
 * Common battle fields and opens WarWin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemTradingWinPlanetList : MonoBehaviour
{
    /// <summary>
    /// 星球图
    /// </summary>
    private UITexture planetImg;

    /// <summary>
    /// 交易价格
    /// </summary>
    private UILabel tradingPrice;

    /// <summary>
    /// 交易时间
    /// </summary>
    private UILabel tradingTime;

    /// <summary>
    /// 星球名称
    /// </summary>
    private UILabel planetNameLab;

    /// <summary>
    /// 所属区域名称
    /// </summary>
    private UILabel areaNameLab;

    /// <summary>
    /// 所需消耗量
    /// </summary>
    private UILabel moveNeedNumLab;

    /// <summary>
    /// 税率
    /// </summary>
    private UILabel taxRate;

    /// <summary>
    /// 7w不足无法前往提示
    /// </summary>
    private UILabel tipsLab;

    /// <summary>
    /// 兑换按钮
    /// </summary>
    private UIButton goTradingBt;
    /// <summary>
    /// Shown only when IncClass.tipUnlockFun(30) is true and isCale holds; a click goes to
    /// battleTrading.
    /// </summary>
    private UIButton battleRigBt;

    /// <summary>
    /// 数据VO
    /// </summary>
    private proto_planet_info dataVo;
    /// <summary>
    /// The config row for dataVo.id. Both click handlers read it, so neither works before initData.
    /// </summary>
    private planet_config planetConfigVo;

    /// <summary>
    /// 所属区
    /// </summary>
    public sbyte _areaId;

    /// <summary>
    /// 名称
    /// </summary>
    public string _name;

    /// <summary>
    /// 星图
    /// </summary>
    public string _pic;

    /// <summary>
    /// 售价
    /// </summary>
    public int _gameMoney;



    void Awake ()
    {
        planetImg = transform.Find("planetImg").GetComponent<UITexture>();
        planetNameLab = transform.Find("planetNameLab").GetComponent<UILabel>();        
        areaNameLab = transform.Find("areaNameLab").GetComponent<UILabel>();
        tradingTime = transform.Find("tradingTime").GetComponent<UILabel>();
        goTradingBt = transform.Find("goTradingBt").GetComponent<UIButton>();
        battleRigBt = transform.Find("battleRigBt").GetComponent<UIButton>();
        tradingPrice = transform.Find("tradingPrice").GetComponent<UILabel>();
        moveNeedNumLab = transform.Find("moveNeedNumLab").GetComponent<UILabel>();
        taxRate = transform.Find("taxRate").GetComponent<UILabel>();
        tipsLab = transform.Find("tipsLab").GetComponent<UILabel>();

        UIEventListener.Get(goTradingBt.gameObject).onClick = goTrading;
        UIEventListener.Get(battleRigBt.gameObject).onClick = battleTrading;
    }

    public void initData(proto_planet_info __dataVo)
    {
        dataVo = __dataVo;

        // Both needs must be within the player's amounts. Example: need_par 50 with particle 40
        // makes it false even if the money is enough.
        bool isCale = dataVo.need_par <= Common.userVo.particle && dataVo.need_game_money <= Common.userVo.game_money;

        planetConfigVo = planet_config.GetObj(dataVo.id);

        map_area_config mapAreaConfig = map_area_config.GetObj(planetConfigVo.Map_Area_Id);

        _pic = planetConfigVo.Pic;
        _areaId = planetConfigVo.Map_Area_Id;
        // The label is shown only for a positive time the player can afford, but its text is set
        // either way.
        tradingTime.gameObject.SetActive(dataVo.time > 0 && isCale);
        tradingTime.text = IncClass.secondToTime(dataVo.time);
        // Shows the public _gameMoney as it stands; initData does not assign it, and clearData
        // sets it to 0.
        tradingPrice.text = _gameMoney.ToString();
        moveNeedNumLab.text = dataVo.need_par.ToString();
        moveNeedNumLab.color = dataVo.need_par > Common.userVo.particle ? ColorType.RedColor : ColorType.NoColor;
        taxRate.text = dataVo.need_game_money.ToString();
        taxRate.color = dataVo.need_game_money > Common.userVo.game_money ? ColorType.RedColor : ColorType.NoColor;

        planetNameLab.text = planetConfigVo.Name;

        // A planet in the player's own area shows localized text 1587; any other shows the area's
        // name.
        if (Common.userVo.my_area_id == planetConfigVo.Map_Area_Id)
        {
            areaNameLab.text = "[46C714]" + IncClass.Inter(1587) + "[-]";
        }
        else
        {
            areaNameLab.text = "[FFFF00]" + mapAreaConfig.Name + "[-]";
        }

        goTradingBt.gameObject.SetActive(Common.userVo.my_area_id == planetConfigVo.Map_Area_Id && isCale);    //当前区域可进入
        battleRigBt.gameObject.SetActive(IncClass.tipUnlockFun(30) && isCale);
        tipsLab.gameObject.SetActive(isCale == false);
        tipsLab.text = IncClass.Inter(1598);  //不满足开通条件

        //是否有缓存
        if (Cache.mapTextureList.ContainsKey(_pic))
        {
            planetImg.mainTexture = Cache.mapTextureList[_pic];
        }
        else
        {
            StartCoroutine(loadTexture());
        }
    }

    /// <summary>
    /// 清空当前数据
    /// </summary>
    public void clearData()
    {
        gameObject.SetActive(false);
        tradingPrice.gameObject.SetActive(false);
        planetNameLab.gameObject.SetActive(false);
        _gameMoney = 0;
    }

    /// <summary>
    /// 加载贴图
    /// </summary>
    /// <returns></returns>
    IEnumerator loadTexture()
    {
        // _pic is used as the Resources path. The "as" cast gives null if the asset is missing or
        // is not a Texture2D, and that null is what gets cached and assigned.
        ResourceRequest request = Resources.LoadAsync(_pic);
        yield return request;

        Texture2D __texuture = request.asset as Texture2D;
        Cache.addMapTexture(_pic, __texuture);
        planetImg.mainTexture = __texuture;
    }

    /// <summary>
    /// 进行贸易
    /// </summary>
    void goTrading(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        
		send_team_atk_cargo vo = new send_team_atk_cargo();
		vo.atk_info = new proto_team_atk();
		vo.atk_info.map_area_id = Common.userVo.my_area_id;
		// The request is built from the cargo currently selected in TradingWin and this row's
		// planet id, with an empty area list.
		vo.atk_info.one3 = TradingWin.Instance.nowCargo._goodsId;
		vo.atk_info.one2 = (long)planetConfigVo.Id;
		vo.atk_info.to_map_area_id_list = new List<sbyte> ();

		Net.send((ushort)10615, vo);
    }

    void battleTrading(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

        // Every Common field is set before OpenWindow is called.
        Common.battleTradingGoodsId = TradingWin.Instance.nowCargo._goodsId;
        Common.battleType = 9;
        Common.battleMapId = planetConfigVo.Id;
        Common.battleMapSortId = 8;
        // Planet coordinates are divided by 200; for example, MapX 1000 gives 5.
        Common.battleMapX = planetConfigVo.MapX / 200;
        Common.battleMapY = planetConfigVo.MapY / 200;
        Common.battleTUserName = planetConfigVo.Name;
        Common.battleAreaId = planetConfigVo.Map_Area_Id;
        Main.Instance.OpenWindow("WarWin");
    }
}

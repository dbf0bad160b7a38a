/*
 * One row of the repair window for a damaged warship, showing its picture, hit points, stars, hero
 * and metal cost, with buttons to start a repair or finish it at once. The caller fills the public
 * fields such as _nowHp, _maxHp, _rigNeedTime, _rigTime, _needMetal and _isRepair before initData,
 * and initData uses them rather than dataVo for the figures. While a repair runs, hpTimer raises
 * the hit points each second; when the time reaches zero the row hides itself and RepairWin
 * recounts and repositions its grid.
 */
using UnityEngine;

public class ItemRepairList : MonoBehaviour
{
  public long _id;
  public float _nowHp;
  public int _maxHp;
  public int _rigRank;
  public int _heroRank;
  public string _heroName;
  public string _heroPic;
  public int _heroLv;
  public int _rigNeedTime;
  public int _rigTime;
  public int _needRepairItemNum;
  public int _needMetal;
	private UITexture rigBigImg;
  private UILabel rigName;
  private UISprite rigHpPro;
  private UIButton repairBt;
  private UIButton finishBt;
  private UISprite freeTip;
  private UILabel costItemNum;
  private UILabel costMetal;
  private UISprite star;
  private UISprite heroBg;
  private UISprite heroImg;
  private UILabel rigTime;
  private GameObject repairEffect;
  private UILabel repairWaitTip;
  private float _repairSpeed;
  
  /// <summary>
  /// 修理中 
  /// </summary>
  private GameObject repairingTip;

	/// <summary>
	/// 战舰数据
	/// </summary>
	public proto_rig_info dataVo;

  public Goods rigGoodsVo;
  public bool _isRepair;
  public bool _isKill;

	void Awake()
	{
    rigBigImg = transform.Find("rigBigImg").GetComponent<UITexture>() ;
    rigName = transform.Find("rigName").GetComponent<UILabel>();
    rigHpPro = transform.Find("rigHpPro").GetComponent<UISprite>();
    costMetal = transform.Find("costMetal").GetComponent<UILabel>();
    repairBt = transform.Find("repairBt").GetComponent<UIButton>();
    repairWaitTip = transform.Find("repairWaitTip").GetComponent<UILabel>();
    
    repairingTip = transform.Find("repairingTip").gameObject;
    finishBt = repairingTip.transform.Find("finishBt").GetComponent<UIButton>();
    costItemNum = repairingTip.transform.Find("costItemNum").GetComponent<UILabel>();
    freeTip = finishBt.transform.transform.Find("freeTip").GetComponent<UISprite>();
    
    star = transform.Find("star").GetComponent<UISprite>();
    heroBg = transform.Find("heroBg").GetComponent<UISprite>();
    heroImg = transform.Find("heroImg").GetComponent<UISprite>();
    rigTime = transform.Find("rigTime").GetComponent<UILabel>();
    repairEffect = transform.Find("repairEffect").gameObject;
    // All action widgets start hidden, and showBt decides which of them to show.
    repairBt.gameObject.SetActive(false);
    repairingTip.gameObject.SetActive(false);
    repairWaitTip.gameObject.SetActive(false);
    
	}
  
  private void Start()
  {
    UIEventListener.Get(repairBt.gameObject).onClick = starRepair;
    UIEventListener.Get(finishBt.gameObject).onClick = finishRepair;
  }
  
	/// <summary>
	/// 舰队属性(我的舰队)
	/// </summary>
	/// <param name="__dataVo"></param>
	public void initData(proto_rig_info __dataVo)
  {
    dataVo = __dataVo;
    rigGoodsVo = IncClass.getGoodsVo(11, dataVo.rig_id );
    if(Common.userVo.metal < _needMetal)
    {
      // NGUI color markup paints the cost red when the player holds less metal than needed.
      costMetal.text = "[FF2525]" +  _needMetal.ToString() + "[-]";
    }
    else
    {
      costMetal.text = _needMetal.ToString();
    }
    // Speed is the hit points per second over the whole repair, and the time already spent is then
    // added back. For example, max 1000, now 400, 600 s needed and 300 s left give speed 1, now
    // 700 and a fill of 0.7.
    _repairSpeed = (float)(_maxHp - _nowHp) / _rigNeedTime;
    _nowHp = _nowHp + (_rigNeedTime - _rigTime) * _repairSpeed;
    rigBigImg.mainTexture = (Texture2D)Resources.Load(rigGoodsVo._bigPic);
		rigName.text = rigGoodsVo._name;
    rigHpPro.fillAmount = _nowHp / (float)_maxHp;
    star.fillAmount = _rigRank / 5f;
    heroBg.spriteName = "HeroBg" + _heroRank;
    heroImg.spriteName = _heroPic;
    if(_isRepair)
    {
      //修理中
      rigTime.gameObject.SetActive(true);
      repairEffect.gameObject.SetActive(true);
      costItemNum.text = _needRepairItemNum.ToString();
      costItemNum.gameObject.SetActive(_needRepairItemNum > 0);
      // The repair item count is compared with the owned amount of goods sort 2 id 13, and a
      // shortfall shows the count in red; a zero cost shows the free tip instead.
      if(_needRepairItemNum > IncClass.getGoodsVo(2, 13)._nowNum)
      {
        costItemNum.color = ColorType.RedColor;
      }
      else
      {
        costItemNum.color = ColorType.NoColor;
      }
      freeTip.gameObject.SetActive(_needRepairItemNum == 0);
      // Cancelling first stops a repeated initData call from adding a second timer.
      CancelInvoke("hpTimer");
      InvokeRepeating("hpTimer", 0.0f, 1.0f);
    }
    else
    {
      //没有修理中
      rigTime.gameObject.SetActive(false);
      repairEffect.gameObject.SetActive(false);
    }
  }
  
  //计算舰船血量，修理状态倒计时
  private void hpTimer()
  {
    // Each tick adds one second of repair and shows the remaining time before decrementing it.
    if(_rigTime > 0)
    {
      _nowHp = _nowHp + _repairSpeed;
      rigHpPro.fillAmount = _nowHp / _maxHp;
      rigTime.text = IncClass.secondToTime(_rigTime);
      _rigTime--;
      // Once the time left drops below the player's free_repair_time, finishing costs no items.
      if(_rigTime < Common.userVo.free_repair_time)
      {
        _needRepairItemNum = 0;
        costItemNum.text = "0";
        freeTip.gameObject.SetActive(true);
      }
      if(_rigTime < 0)
      {
        _rigTime = 0;
      }
      costItemNum.gameObject.SetActive(_needRepairItemNum > 0);
    }
    else
    {
      // When the repair is done, the row is hidden rather than destroyed, and RepairWin recounts
      // the repairs and lays out the grid again.
      CancelInvoke("hpTimer");
      _isRepair = false;
      gameObject.SetActive(false);
      RepairWin.Instance.showRepairNum();
      RepairWin.Instance.repairList.repositionNow = true;
      RepairWin.Instance.repairGridBox.Scroll(0.001f);
    }
  }
  
  /// <summary>
  /// 开始修理
  /// </summary>
  /// <param name="go"></param>
  public void starRepair(GameObject go)
  {
    // starRepair is public, so this check also rejects calls made while the button is hidden or
    // disabled.
    if(repairBt.isActiveAndEnabled == false)
    {
      return;
    }
    SoundAction.PlayUISound("repairShip");
    // The checks run in order, the repair slot limit first and then metal; a metal shortfall opens
    // a confirm box that can call IncClass.openBuyResWin.
    if(RepairWin.Instance._nowRepairNum >= RepairWin.Instance._maxRepairNum)
    {
      IncClass.tipTextWin(539);
      return;
    }
    if(Common.userVo.metal < _needMetal)
    {
      IncClass.confirmWin(IncClass.Inter(784),
          IncClass.openBuyResWin,(sbyte)8);
      return;
    }
    //开始修理
    Common.userVo.metal = Common.userVo.metal - _needMetal;
    repairBt.gameObject.SetActive(false);
    send_repair_rig  cVo = new send_repair_rig ();
    cVo.user_rig_id = _id;
    Net.send(11602, cVo);
  }
  
  /// <summary>
  /// 立即修理
  /// </summary>
  /// <param name="go"></param>
  private void finishRepair(GameObject go)
  {
    SoundAction.PlayUISound("buttonAll");
    // The confirm dialog receives the item cost and, on confirmation, calls sendFinishRepair,
    // which sends the request with is_money false.
    IncClass.showFinishRepair(_needRepairItemNum,sendFinishRepair);
  }
  private void sendFinishRepair(object obj)
  {
    send_over_repair_rig  cVo = new send_over_repair_rig ();
    cVo.is_money = false;
    cVo.user_rig_id = _id;
    Net.send(11603 , cVo);
  }
  /// <summary>
  /// 根据自动恢复功能，
  /// 来开启不同按钮
  /// </summary>
  /// <param name="__isAuto"></param>
  public void showBt(bool __isAuto)
  {
    // A repairing row shows only the repairing panel. Otherwise the metal cost is shown, together
    // with the wait tip under auto recovery or the repair button without it.
    if(_isRepair)
    {
      //修理中
      repairWaitTip.gameObject.SetActive(false);
      repairBt.gameObject.SetActive(false);
      costMetal.gameObject.SetActive(false);
      repairingTip.gameObject.SetActive(true);
    }
    else
    {
      costMetal.gameObject.SetActive(true);
      repairingTip.gameObject.SetActive(false);
      if(__isAuto)
      {
        repairWaitTip.gameObject.SetActive(true);
        repairBt.gameObject.SetActive(false);
      }
      else
      {
        repairWaitTip.gameObject.SetActive(false);
        repairBt.gameObject.SetActive(true);
      }
    }
  }
}

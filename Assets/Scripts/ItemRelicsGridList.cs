/*
 * A clickable relics map cell that stores the data of one mystery position and runs a per-second
 * cooldown. initData copies the proto_mystery_info into public fields, picks the button sprite and
 * starts or stops the timer. A click hands the matching cell under RelicsWin's positionBox to
 * showEventInfo, and when the cooldown ends the cell asks RelicsWin to refresh which positions are
 * enabled.
 */
using UnityEngine;

using System.Collections.Generic;

public class ItemRelicsGridList : UIButton
{

  public int _position;
  public List<proto_goods_info> _goodsList;
  public string _info;
  public string _tinyInfo;
  public string _ruleName;
  public string _bgPic;
  public int _ruleId;
  public bool _isBattle;
  public List<int> _needIdArr;
  public int _enterTime;

  private UIButton __bt;
  private UILabel coldTime;

  private void Awake()
  {
    
    __bt = GetComponent<UIButton>();
    Transform ctTra = transform.Find("coldTime");
    // The coldTime child is optional, so every later use checks it.
    if(ctTra)
    {
      coldTime = ctTra.GetComponent<UILabel>();
    }

  }
  private void Start()
  {
    UIEventListener.Get(__bt.gameObject).onClick = showGridInfo;
  }

  public void initData(proto_mystery_info __gVo)
  {
    _ruleId = __gVo.rule_id;
    _ruleName = __gVo.rule_name;
    _bgPic = __gVo.rule_bg_pic;
    _position = __gVo.position;
    _needIdArr = __gVo.list_front_id;
    _goodsList = __gVo.goods_list;
    _info = __gVo.info;
    _tinyInfo = __gVo.info1;
    _enterTime = __gVo.last_enter_time;
    _isBattle = __gVo.is_battle;
    // Rule id 0 uses a fixed sprite instead of the rule's own picture.
    if(_ruleId == 0)
    {
      __bt.normalSprite = "relicsImg10";
    }
    else
    {
      __bt.normalSprite = __gVo.rule_pic;
    }
    if(_enterTime > 0)
    {
      if(coldTime)
      {
        coldTime.gameObject.SetActive(true);
      }
      CancelInvoke("timer");
      InvokeRepeating("timer", 0.0f, 1.0f);
    }
    else
    {
      if(coldTime)
      {
        coldTime.gameObject.SetActive(false);
      }
      CancelInvoke("timer");
    }
  }

  private void showGridInfo(GameObject go)
  {
    SoundAction.PlayUISound("buttonAll");
    // Finds the cell named after this position, e.g. _position 3 finds "position3".
    ItemRelicsGridList itemGrid = RelicsWin.Instance.positionBox.transform.Find("position"+_position).GetComponent<ItemRelicsGridList>();
    RelicsWin.Instance.showEventInfo(itemGrid);
  }

  private void timer()
  {
    if(_enterTime > 0)
    {
      // With _enterTime 2, the ticks show 1 and then 0, and the third tick takes the else branch.
      --_enterTime;
      if(coldTime)
      {
        coldTime.text = IncClass.secondToTime2(_enterTime);
      }
    }
    else
    {
      CancelInvoke("timer");
      if(coldTime)
      {
        coldTime.gameObject.SetActive(false);
      }
      RelicsWin.Instance.setPositionIsEnable();
    }
  }
}

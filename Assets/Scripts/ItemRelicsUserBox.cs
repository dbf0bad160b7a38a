/*
 * Shows one participant in a relics area and offers two actions. Tapping the head requests that
 * player's details by user id. The repair button is active only on the local player's own box and
 * sends a repair request. The caller sets _index before initData, which fills the labels and picks
 * the box style by comparing the user id with Common.userId.
 */
using UnityEngine;


public class ItemRelicsUserBox : MonoBehaviour
{
  public int _index;
  public int _position;
  public int _nowX;
  public long _userId;
  public int _serverId;
  public string _userName;
  
  private UILabel userName;
  private UILabel userLv;
  private UISprite userHead;
  private UILabel userNum;
  private UISprite userNumBg;
  private UIButton repairBt;
  
  
  void Awake()
  {
    userName = transform.Find("userName").GetComponent<UILabel>();
    userLv = transform.Find("userLv").GetComponent<UILabel>();
    userNum = transform.Find("userNum").GetComponent<UILabel>();
    // The background sprite sits on this object itself, not on a child.
    userNumBg = GetComponent<UISprite>();
    userHead = transform.Find("userHead").GetComponent<UISprite>();
    repairBt = transform.Find("repairBt").GetComponent<UIButton>();
  }
  private void Start()
  {
    UIEventListener.Get(userHead.gameObject).onClick = showUserInfo;
    UIEventListener.Get(repairBt.gameObject).onClick = sendRepair;
  }

  public void initData(proto_mystery_user_info __uVo)
  {
    _userId = __uVo.user_id;
    _userName = __uVo.name;
    _serverId = __uVo.server_id;
    userName.text = _userName;
    userNum.text = _index.ToString();
    userHead.spriteName = __uVo.head_pic;
    userLv.text = "Lv." + __uVo.lv;
    if(_userId == Common.userId)
    {
      userNumBg.spriteName = "myBoxBg";
      repairBt.gameObject.SetActive(true);
    }
    else
    {
      userNumBg.spriteName = "userBoxBg";
      repairBt.gameObject.SetActive(false);
    }
  }

  private void showUserInfo(GameObject go)
  {
    SoundAction.PlayUISound("buttonAll");
    send_mystery_lib_get_user_info sVo = new send_mystery_lib_get_user_info();
    sVo.user_id = _userId;
    Net.send(15809, sVo);
  }
  
  private void sendRepair(GameObject go)
  {
    SoundAction.PlayUISound("buttonAll");
    // Repair is refused with a tip while RelicsWin's own box still has time left in _lastTime.
    if(RelicsWin.Instance.myItemBox._lastTime > 0)
    {
      IncClass.tipTextWin(836);
      return;
    }
    Net.send(15806);
  }
}

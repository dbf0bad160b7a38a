/*
 * Marks one user's position on the relics battle map. initData copies the user record into public
 * fields, fills the linked userItem, which must already be assigned, and picks an own or enemy
 * sprite by comparing the user id with Common.userId. A positive last_time shows a state label
 * with a once-per-second countdown. battleAction stores the battle in Common's globals and opens
 * the Battle scene, and setGrid moves the marker under another grid cell.
 */
using UnityEngine;

public class ItemUserRelicsPosition : MonoBehaviour
{
    public int _index;
    public int _position;
    public long _userId;
    public int _repairState;
    public int _serverId;
    public string _userName;
    public long _battleId;
    private int _toPosition;
    public int _lastTime;

    private UILabel userNum;
    private UISprite pic;
    private UILabel actionTime;
    private UILabel userState;
    public ItemRelicsUserBox userItem;
    void Awake()
    {
        this.pic = this.GetComponent<UISprite>();
        this.userNum = this.transform.Find("userNum").GetComponent<UILabel>();
        this.actionTime = this.transform.Find("actionTime").GetComponent<UILabel>();
        // userState is a child of actionTime, so hiding actionTime also hides the state text.
        this.userState = this.actionTime.transform.Find("userState").GetComponent<UILabel>();
    }
    public void initData(proto_mystery_user_info __uVo)
    {
        // The index is passed on before userItem.initData runs.
        userItem._index = _index;
        userItem.initData(__uVo);
        _battleId = __uVo.battle_id;
        _userId = __uVo.user_id;
        _repairState = __uVo.repair_state;
        _userName = __uVo.name;
        _serverId = __uVo.server_id;
        _lastTime = __uVo.last_time;
        if (_lastTime > 0)
        {
            actionTime.gameObject.SetActive(true);
            // Repair state 0 shows one of two texts depending on whether a battle id is set;
            // states 1 and 2 have their own texts, and any other value leaves the label unchanged.
            if(_repairState == 0)
            {
                if(_battleId > 0)
                {
                    userState.text = IncClass.Inter(835);
                }else{
                    userState.text = IncClass.Inter(831);
                }
            }
            else if(_repairState == 1)
            {
                userState.text = IncClass.Inter(832);
            }
            else if(_repairState == 2)
            {
                userState.text = IncClass.Inter(833);
            }
            // The running timer is cancelled first so that repeated initData calls do not start a
            // second countdown.
            CancelInvoke("timer");
            InvokeRepeating("timer", 0f, 1f);
        }
        else
        {
            actionTime.gameObject.SetActive(false);
        }
        userNum.text = _index.ToString();
        if(_userId == Common.userId)
        {
            pic.spriteName = "myPositionImg";
        }else{
            pic.spriteName = "enemPositionImg";
        }
    }
    public void battleAction()
    {
        Common.battleId = _battleId;
        Common.battleType = 23;
        Common.isIndex = true;
        Common.openBattleType = 1;
        Main.Instance.openScene("Battle");
    }
    public void setGrid(int __toPosition)
    {
        _toPosition = __toPosition;
        // The pre-increment advances _position and looks up the new cell, so _position 2 becomes 3
        // and finds "position3"; each call moves one cell further.
        ItemRelicsGridList itemGrid = RelicsWin.Instance.relicsBattleWin.transform.Find("positionCutBox/positionBox/position" + ++_position).GetComponent<ItemRelicsGridList>();
        transform.SetParent(itemGrid.transform);
        // Resetting the local position centers the marker inside its new parent cell.
        transform.localPosition = new Vector3(0, 0, 0);
    }
    void timer()
    {
        if (_lastTime > 0)
        {
            // The value is decremented before it is shown, so _lastTime 1 displays 0 on its tick
            // and the next tick hides the label.
            actionTime.text = IncClass.secondToTime2(--_lastTime);
        }
        else
        {
            actionTime.gameObject.SetActive(false);
            CancelInvoke("timer");
        }
    }
}

/*
 * Shows a small action box over the selected position in AcrossWin, with a look button and a move
 * button whose label depends on the position's state. The box marks an own-league position as a
 * move target, a position with time left or a battle as one to join, and any other position as one
 * to attack. show stores the position and picks the label. sendAction rechecks the same conditions
 * in the same order, so the click matches the label, then sends message 15912 or 15911, opens a
 * window or scene, and hides the box. Before each reveal, recoverScale sets both buttons to alpha
 * 0 and scale 0, and doShowButton then tweens them in one after another.
 */
#region

using System.Collections;
using UnityEngine;

#endregion

public class AcrossActBox : MonoBehaviour
{
    /// <summary>
    /// Looked up by child name in Awake, so Awake must run before show or any click handler.
    /// </summary>
    private UIButton lookArmyBt;
    private UIButton moveBt;
    public UILabel costNum;
    public int moveX;
    public int moveY;
    /// <summary>
    /// Set only by show and read by sendAction, so the move button cannot act until show has run.
    /// </summary>
    private ItemAcrossPosition _positionItem;
    public int _moveCityNeedParticle = 0;


    private void Awake()
    {
        lookArmyBt = transform.Find("lookArmyBt").GetComponent<UIButton>();
        moveBt = transform.Find("moveBt").GetComponent<UIButton>();
        costNum = moveBt.transform.Find("costNum").GetComponent<UILabel>();
    }

    private void Start()
    {
        UIEventListener.Get(lookArmyBt.gameObject).onClick = showInfo;
        UIEventListener.Get(moveBt.gameObject).onClick = sendAction;
    }

    /// <summary>
    /// Branch order matches show: own league moves the fort; otherwise time left opens the member
    /// box, then a battle id enters the battle, else an attack is sent.
    /// </summary>
    private void sendAction(GameObject go)
    {
        SoundAction.PlayUISound(SoundName.AllButton);
        //判断是否为己方联盟
        if (_positionItem._leagueId == Common.userVo.league_id)
        {
            send_index_fort_lib_move_fort _sendData = new send_index_fort_lib_move_fort();//15912
            _sendData.index_fort_id = (int)_positionItem._id;
            Net.send(15912, _sendData);
        }
        else
        {
            if (_positionItem._lastTime > 0)
            {
                IncClass.showMemberBoxWin(_positionItem._guildList);
            }
            else if (_positionItem._battleId > 0)
            {
                // If the user is not in the battle list nothing is sent or opened, but the box
                // still hides below.
                if (_positionItem._battleUserIdList.Contains(Common.userId))//进入战场
                {
                    Common.openBattleType = 1;
                    Common.isIndex = true;
                    Common.battleId = _positionItem._battleId;
                    Main.Instance.openScene("Battle");
                }
            }
            else                                       //攻入
            {
                send_index_fort_lib_atk_battle_fort _sendData = new send_index_fort_lib_atk_battle_fort();//15911
                _sendData.index_fort_id = (int)_positionItem._id;
                Net.send(15911, _sendData);
            }
        }
        gameObject.SetActive(false);
    }

    private void openMapTipWin(GameObject go)
    {
      SoundAction.PlayUISound(SoundName.AllButton);
        Main.Instance.OpenWindow("MapTipWin");
    }

    /// <summary>
    /// Every label and the move button are switched off first, so at most one label is visible
    /// afterwards. An own-league position equal to AcrossWin's nowFortId leaves the move button
    /// hidden and only the look button shown.
    /// </summary>
    public void show(ItemAcrossPosition __positionItem)
    {
        gameObject.SetActive(false);
        _positionItem = __positionItem;
        var atkLabel = moveBt.transform.Find("atkLabel").GetComponent<UILabel>();
        var moveLabel = moveBt.transform.Find("moveLabel").GetComponent<UILabel>();
        var joinLabel = moveBt.transform.Find("joinLabel").GetComponent<UILabel>();

        joinLabel.gameObject.SetActive(false);
        atkLabel.gameObject.SetActive(false);
        moveLabel.gameObject.SetActive(false);
        moveBt.gameObject.SetActive(false);

        // The position comes from AcrossWin's nowPositionItem, not from the argument.
        transform.localPosition = AcrossWin.Instance.nowPositionItem.transform.localPosition;


        if (__positionItem._leagueId == Common.userVo.league_id)
        {
            if (__positionItem._id != AcrossWin.Instance.nowFortId)
            {
                moveBt.gameObject.SetActive(true);
                moveLabel.gameObject.SetActive(true);
            }
        }
        else
        {
            moveBt.gameObject.SetActive(true);
            if (__positionItem._lastTime > 0)
            {
                joinLabel.gameObject.SetActive(true);
            }
            else if (__positionItem._battleId > 0)
            {
                joinLabel.gameObject.SetActive(true);
            }
            else
            {
                atkLabel.gameObject.SetActive(true);
            }
        }
        // The object was deactivated at the start of show, so this check passes on every call and
        // the reveal replays each time.
        if (!isActiveAndEnabled)
        {
            // The object is activated first because StartCoroutine needs an active GameObject.
            gameObject.SetActive(true);
            recoverScale();
            // Stops any earlier reveal so it cannot keep tweening buttons for a previous position.
            StopAllCoroutines();
            StartCoroutine(doShowButton());
        }
    }

    /// <summary>
    /// Timeline with 0.08 s waits and 0.25 s tweens: lookArmyBt starts at 0.08 s, moveBt at 0.16 s
    /// and lookArmyBt again at 0.24 s; a hidden button is skipped along with its wait.
    /// </summary>
    private IEnumerator doShowButton()
    {
        float _waitTime = 0.08f;
        var _movieTime = 0.25f;
        var _scale = new Vector3(1f, 1f, 1f);
        yield return new WaitForSeconds(_waitTime);
        if (lookArmyBt.isActiveAndEnabled)
        {
            TweenAlpha.Begin(lookArmyBt.gameObject, _movieTime, 1f, 0f);
            iTween.ScaleTo(lookArmyBt.gameObject, iTween.Hash("scale", _scale, "easyType", iTween.EaseType.easeInBack, "time", _movieTime));
            yield return new WaitForSeconds(_waitTime);
        }

        if (moveBt.isActiveAndEnabled)
        {
            TweenAlpha.Begin(moveBt.gameObject, _movieTime, 1f, 0f);
            iTween.ScaleTo(moveBt.gameObject, iTween.Hash("scale", _scale, "easyType", iTween.EaseType.easeInBack, "time", _movieTime));
            yield return new WaitForSeconds(_waitTime);
        }

        if (lookArmyBt.isActiveAndEnabled)
        {
            TweenAlpha.Begin(lookArmyBt.gameObject, _movieTime, 1f, 0f);
            iTween.ScaleTo(lookArmyBt.gameObject, iTween.Hash("scale", _scale, "easyType", iTween.EaseType.easeInBack, "time", _movieTime));
        }
    }

    /// <summary>
    /// Removing the TweenAlpha components stops fades that are still running before the box is
    /// hidden.
    /// </summary>
    public void hideActBox()
    {
        TweenAlpha _hideTweenAlpha = null;
        _hideTweenAlpha = lookArmyBt.GetComponent<TweenAlpha>();
        if (_hideTweenAlpha)
        {
            Destroy(_hideTweenAlpha);
        }

        _hideTweenAlpha = moveBt.GetComponent<TweenAlpha>();
        if (_hideTweenAlpha)
        {
            Destroy(_hideTweenAlpha);
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Zero alpha and zero scale, applied instantly, give doShowButton a start state to animate
    /// from.
    /// </summary>
    private void recoverScale()
    {
        TweenAlpha.Begin(lookArmyBt.gameObject, 0f, 0f, 0f);
        TweenAlpha.Begin(moveBt.gameObject, 0f, 0f, 0f);
        iTween.Stop(gameObject, true);
        var _scale = new Vector3(0, 0, 0);
        iTween.ScaleTo(lookArmyBt.gameObject, _scale, 0f);
        iTween.ScaleTo(moveBt.gameObject, _scale, 0f);
    }

    private void showInfo(GameObject go)
    {
        SoundAction.PlayUISound(SoundName.AllButton);
        hideActBox();
        Main.Instance.OpenWindow("AcrossPositionWin");
    }
}

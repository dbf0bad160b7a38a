/*
 * Renders one support question row from raw JSON and flags whether anyone other than the current
 * player has answered it. initData copies id, title, message, time and answer list into public
 * fields, which SocialWin.showQuestionInfoBox can read after a click. choose swaps the background
 * sprite to mark selection.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using System.Linq;

public class ItemSocialWinQuestionList : MonoBehaviour
{
    public long _id;
    public string _title;
    public string _message;
    public long _time;
    public List<JsonData> _answerList;
    public bool _isReply;

    public JsonData dataVo;

    private UILabel titleLab;
    private UILabel timeLab;
    private UISprite bg;
    private GameObject replyImg;

    void Awake()
    {
        titleLab = transform.Find("titleLab").GetComponent<UILabel>();
        timeLab = transform.Find("timeLab").GetComponent<UILabel>();
        bg = GetComponent<UISprite>();
        replyImg = transform.Find("replyImg").gameObject;

        // The listener sits on the root sprite, so a click anywhere on the row opens the detail
        // box.
        UIEventListener.Get(bg.gameObject).onClick = showMessageBox;
    }

    public void initData(JsonData __dataVo)
    {
        dataVo = __dataVo;
        replyImg.gameObject.SetActive(false);
        // Numeric fields are parsed from their JSON text. A missing key or non-numeric value
        // throws here, before the labels are set.
        _id = long.Parse(dataVo["id"].ToString());
        _title = dataVo["title"].ToString();
        _message = dataVo["message"].ToString();
        _time = long.Parse(dataVo["time"].ToString());

        titleLab.text = _title;
        timeLab.text = IncClass.convertLongToDateTimeStr(_time);

        //确定是否已回复
        _answerList = dataVo["answer_list"].Cast<JsonData>().ToList();
        // An answer counts as a reply only when its player_id differs from Common.userId. The
        // player's own follow-ups do not show the reply image.
        for (int i = 0; i < _answerList.Count; i++)
        {
            long playerId = long.Parse(_answerList[i]["player_id"].ToString());
            if (playerId != Common.userId)
            {
                replyImg.gameObject.SetActive(true);
                break;
            }
        }
        // The same scan repeats to set _isReply, so the flag and the reply image agree.
        _isReply = false;
        _answerList = dataVo["answer_list"].Cast<JsonData>().ToList();
        for (int i = 0; i < _answerList.Count; i++)
        {
            long playerId = long.Parse(_answerList[i]["player_id"].ToString());
            if (playerId != Common.userId)
            {
                _isReply = true;
                break;
            }
        }
    }

    void showMessageBox(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        SocialWin.Instance.showQuestionInfoBox(this);
    }

    public void choose(bool __isChoose)
    {
        bg.spriteName = __isChoose ? "ChooseList3_1" : "ChooseList3_0";
    }
}

/*
 * Renders one mail entry, builds its body text from a config template when the mail has a config
 * id, and sends claim or delete requests for it. Awake binds a click on the whole row that
 * forwards to SocialWin.chooseMail. That window then uses choose to toggle the highlight, and
 * receiveMail or deleteMail to act on the mail. Both actions remove the row immediately and nudge
 * the parent grid and scroll view so the list closes the gap.
 */
using System;
using LitJson;
using UnityEngine;
using System.Linq;

public class ItemSocialWinMailList : MonoBehaviour
{
    private UILabel mailTitle;
    private UILabel mailTime;
    private GameObject mailImg;
    private UISprite thisBg;

    public proto_mail_info dataVo;
    public string _info;

    void Awake()
    {
        thisBg = GetComponent<UISprite>();
        mailTitle = transform.Find("mailTitle").GetComponent<UILabel>();
        mailTime = transform.Find("mailTime").GetComponent<UILabel>();
        mailImg = transform.Find("mailImg").gameObject;

        UIEventListener.Get(this.gameObject).onClick = clickChoose;
    }

    public void initData(proto_mail_info __dataVo)
    {
        dataVo = __dataVo;
        // The attachment icon appears only when goods_list has at least one entry.
        if (dataVo.goods_list.Count > 0)
        {
            mailImg.gameObject.SetActive(true);
        }
        else
        {
            mailImg.gameObject.SetActive(false);
        }
        
        // The raw info text is the fallback body. It stays in place if mail_id is not positive, no
        // config matches, or formatting fails.
        _info = dataVo.info;
        if (dataVo.mail_id > 0)
        {
            mail_config mailConfig = mail_config.GetList(false).Find(n => n.Id == dataVo.mail_id);
            if (mailConfig != null)
            {
                int id = dataVo.mail_id;
                string infoString = mailConfig.Info;
                try
                {
                    // Config Info is a composite format string filled from parameter_list; e.g.
                    // "{0} won {1}" with ["A","3"] gives "A won 3". Fewer parameters than
                    // placeholders throws FormatException, which is caught below and reported with
                    // the mail id and template.
                    _info = string.Format(infoString, dataVo.parameter_list.ToArray());
                }
                catch (Exception e)
                {
                    Debug.Log(e.StackTrace);
                    BuglyAgent.ReportException("邮件内容与参数不匹配", "MailId:" + id, "MailInfo:" + infoString);
                }
            }
        }

        // Elapsed seconds since the mail's time, measured against the server time held in userVo
        // rather than the local clock.
        string lastTime = IncClass.secondToTimeInof(Common.userVo.system_time - dataVo.time);

        mailTime.text = lastTime;
        mailTitle.text = dataVo.title;
    }

    void clickChoose(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        clickChoose();
    }

    public void clickChoose()
    {
        SocialWin.Instance.chooseMail(this);
    }

    public void choose(bool __isChoose)
    {
        thisBg.spriteName = __isChoose ? "ChooseList1_1" : "ChooseList1_0";
    }

    /// <summary>
    /// 领取邮件奖励
    /// </summary>
    public void receiveMail()
    {
        SoundAction.PlayUISound("buttonAll");
        send_receive_mail_goods send = new send_receive_mail_goods();
        send.user_mail_id = dataVo.id;
        Net.send(12502, send);

        // DestroyImmediate removes the row now, so the grid reposition flagged next no longer
        // counts it. The tiny Scroll call then nudges the scroll view after the row is gone.
        DestroyImmediate(this.gameObject);
        SocialWin.Instance.mailList.repositionNow = true;
        SocialWin.Instance.mailGridBox.Scroll(0.001f);

    }

    /// <summary>
    /// 删除邮件
    /// </summary>
    public void deleteMail()
    {
        SoundAction.PlayUISound("buttonAll");
        send_mail_ui_delete send = new send_mail_ui_delete();
        send.user_mail_id = dataVo.id;
        Net.send(12503, send);

        DestroyImmediate(this.gameObject);
        SocialWin.Instance.mailList.repositionNow = true;
        SocialWin.Instance.mailGridBox.Scroll(0.001f);
    }
}

/*
 * Shows the player's daily VIP experience gain. Some other code supplies the server reply through
 * initData, which fills the texts and both progress bars. requestData handles only generic
 * results.
 */
using System;
using UnityEngine;

public class VipExpWin : BaseUI
{
    UILabel nameLab, todayVipExp, tomorrowVipExp, loginNumLab, vipExpNumLab;
    UISprite nextVipExpBar, nowVipExpBar;
	recv_get_day_vip dataVo;
	public static VipExpWin Instance;

	public override void Awake()
    {
        base.Awake();
		Instance = this;
		nameLab = transform.Find("nameLab").GetComponent<UILabel>();
        todayVipExp = transform.Find("todayVipExp").GetComponent<UILabel>();
        tomorrowVipExp = transform.Find("tomorrowVipExp").GetComponent<UILabel>();
        loginNumLab = transform.Find("loginNumLab").GetComponent<UILabel>();
        vipExpNumLab = transform.Find("vipExpNumLab").GetComponent<UILabel>();
        nowVipExpBar = transform.Find("nowVipExpBar").GetComponent<UISprite>();
        nextVipExpBar = transform.Find("nextVipExpBar").GetComponent<UISprite>();
    }

    public void initData(recv_get_day_vip __dataVo)
    {
        dataVo = __dataVo;
        // Text 1603 holds the VIP level names separated by '|', and the player's vip_lv is the
        // index.
        nameLab.text = IncClass.Inter(1603).Split('|')[(int)Common.userVo.vip_lv];
        todayVipExp.text = string.Format(IncClass.Inter(1600),("+" + dataVo.day_vip_exp));
        tomorrowVipExp.text = string.Format(IncClass.Inter(1601),("+" + dataVo.next_day_vip_exp));
        loginNumLab.text = string.Format(IncClass.Inter(1602),dataVo.login_day);
		// The bars and the experience numbers are set only when a config row exists for
		// new_vip_lv.
		vip_function_config vipfdb = vip_function_config.GetList(false).Find(n => n.VipLv == dataVo.new_vip_lv);
        if (vipfdb != null)
        {
            vipExpNumLab.text = Common.userVo.now_vip_exp + "/" + Common.userVo.next_vip_exp;
            // Both bars use next_vip_exp as the whole. For example, with now 300, next 1000 and
            // next day 100, the current bar fills 0.3 and the next-day bar 0.4.
            nowVipExpBar.fillAmount = Common.userVo.now_vip_exp / (float)Common.userVo.next_vip_exp;
            nextVipExpBar.fillAmount = (Common.userVo.now_vip_exp + dataVo.next_day_vip_exp) / (float)Common.userVo.next_vip_exp;
        }
    }

    public void requestData(ServerData e)
    {
        ushort h = e.HeadData;
        object _obj = Net.recv(h, e._data);
        try
        {
            switch (h)
            {
                default:
                    IncClass.getResult(_obj);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex, name);
        }
    }

	/// <summary>
	/// Clears the static Instance and Common.NowWin when the window is destroyed.
	/// </summary>
	public override void OnDestroy()
	{
		Instance = null;
		Common.NowWin = null;
	}
}

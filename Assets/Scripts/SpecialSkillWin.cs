/*
 * Shows the name and description of one skill taken from a baptize entry, with a click area wired
 * to close the window; server replies go straight to the shared result handler.
 */
using System;
using UnityEngine;

public class SpecialSkillWin : BaseUI
{
	private UILabel skillNameLab;
	private UILabel skillInfoLab;

	public static SpecialSkillWin Instance;

	public override void Awake()
	{
		base.Awake();
		SpecialSkillWin.Instance = this;
		this.skillNameLab = base.transform.Find("skillNameLab").GetComponent<UILabel>();
		this.skillInfoLab = base.transform.Find("skillInfoLab").GetComponent<UILabel>();
		UIEventListener.Get(base.transform.Find("clickBox").gameObject).onClick = new UIEventListener.VoidDelegate(this.clickCloseWin);
	}

	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// The value is truncated to an integer unless the config marks it as a percentage, in which
	/// case it is scaled by 100 and shown with one decimal: num 0.125 gives "12.5". That text then
	/// fills the config's Info template.
	/// </summary>
	public void initData(proto_baptize_info __skillVo)
	{
		skill_config @obj = skill_config.GetObj(__skillVo.skill_id);
		this.skillNameLab.text = @obj.Name;
		string text = ((int)__skillVo.num).ToString();
		if (@obj.IsPercent)
		{
			text = (__skillVo.num * 100f).ToString("f1");
		}
		this.skillInfoLab.text = string.Format(@obj.Info, text);
	}

	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object result = Net.recv(headData, e._data);
		try
		{
			IncClass.getResult(result);
		}
		catch (Exception ex)
		{
			Debug.Log(ex.Message);
			BuglyAgent.ReportException(ex, base.name);
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		SpecialSkillWin.Instance = null;
		Common.NowWin = null;
	}
}

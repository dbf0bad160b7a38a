/*
 * Alliance gift window with no protocol cases of its own: every server reply goes to the shared
 * result handler, and closing the window claims task 4000.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 联盟礼包界面
/// </summary>
public class LeagueGiftWin : BaseUI
{
    public static LeagueGiftWin Instance = null;


    public override void Awake ()
    {
        base.Awake ();
        Instance = this;
    }

    public override void Start ()
    {
        base.Start ();
    }

    public void requestData (ServerData e)
    {
        ushort protocol = e.HeadData;
        object result = Net.recv (protocol, e._data);

        try {
            switch (protocol) {
            
            default:
                IncClass.getResult (result);
                break;
            }
        } catch (System.Exception ex) {
            Debug.Log (ex.Message);
            BuglyAgent.ReportException (ex, name);
        }
    }

    public override void closeWin ()
    {
        base.closeWin ();
        // Closing sends the claim for task 4000 and then drops that same task id from the local
        // special task list.
        send_task_receive vo = new send_task_receive ();
        vo.task_id = 4000;  //臨時聯盟禮包任務
        Net.send (ProtoIndexes.TASK_RECEIVE, vo);
        Common.userVo.special_task_list.Remove (Common.userVo.special_task_list.Find (n => n.task_id == 4000));
    }

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}

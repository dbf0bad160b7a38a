/*
 * Resource tip window that works the same way as the escape tip: a static Instance set on Awake, a
 * confirm button bound to clickCloseWin, and cleanup of Instance and Common.NowWin on destroy.
 */
using UnityEngine;
using System;

public class ActiveResTipWin : BaseUI
{ 
    public static ActiveResTipWin Instance;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
        UIEventListener.Get(transform.Find("areaTipBox/confirmBt").gameObject).onClick = clickCloseWin; 
    }

    /// <summary>
    /// Server replies are decoded with Net.recv and handed to IncClass.getResult. Failures are
    /// logged and sent to Bugly instead of being rethrown.
    /// </summary>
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
            Exception exception = ex;
            Debug.Log(exception.Message);
            BuglyAgent.ReportException(exception, base.name);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}

/*
 * Keeps a static Instance while the window is alive and passes every decoded server message to
 * IncClass.getResult, logging and reporting any exception there instead of letting it escape.
 */
using UnityEngine;
using System.Security.Cryptography;

/// <summary>
/// ATEMP 对象
/// </summary>
public class ATEMP: BaseUI {
	public static ATEMP Instance;
	
	public override void Awake ()
	{
		base.Awake ();
		Instance = this; 
	}

	public override void Start ()
	{
		base.Start ();
	}

	public void requestData(ServerData e)
	{
		ushort hd = e.HeadData;
		object vo =Net.recv (hd, e._data);
		try {
			IncClass.getResult(vo);
		} catch (System.Exception ex) {
			Debug.Log(ex.Message);
			BuglyAgent.ReportException(ex,this.name);
		}
	}

	/*************销毁相关***************/
	public override void OnDestroy ()
	{
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}

/*
 * A BaseUI window that registers itself in Instance, wires its confirm button to clickCloseWin,
 * and passes every server reply to IncClass.getResult. On destroy it clears Instance and
 * Common.NowWin after the base cleanup.
 */
using UnityEngine;

public class ActiveBossTipWin : BaseUI {

	public static ActiveBossTipWin Instance;

	public override void Awake ()
	{
		base.Awake ();
		Instance = this;
	}

	public override void Start ()
	{
		base.Start ();
		UIEventListener.Get (transform.Find ("areaTipBox/confirmBt").gameObject).onClick = clickCloseWin;

	}
	
	public void requestData (ServerData e) {
		ushort head = e.HeadData;
		object obj = Net.recv (head, e._data);
		try {
			switch (head) {
				default:
				IncClass.getResult (obj);
				break;
			}
		} catch (System.Exception ex) {
			Debug.Log (ex.Message);
			BuglyAgent.ReportException (ex, name);
		}
	}

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}

}

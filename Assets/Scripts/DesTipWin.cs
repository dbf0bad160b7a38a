/*
 * Shows a tip box with a name and a description. initData fills the two labels, and Start places
 * the box at local offset (20, -50). closeWin destroys the whole object, and OnDestroy then clears
 * Instance and Common.NowWin. Every server reply goes to the shared result handler.
 */
using UnityEngine;

/** 描述面板 */
public class DesTipWin:BaseUI{
	
	
	public static DesTipWin Instance;
	private GameObject box;
	private UILabel nameLab;
	private UILabel desLab;
	
	public override void Awake() {
		base.Awake ();
		Instance = this;

		box 		= transform.Find("box").gameObject;
		nameLab		= box.transform.Find("nameLab").GetComponent<UILabel>();
		desLab		= box.transform.Find("desLab").GetComponent<UILabel>();

	}
	public override void Start() {
		base.Start ();
		box.transform.localPosition = new Vector3 (20,-50);
	}

	/// <summary>
	/// This can be called before Start, since the labels are bound in Awake.
	/// </summary>
	public void initData(string __name,string __info){ 
		nameLab.text = __name;
		desLab.text  = __info;
	}
	
	// 处理后端数据
	public void requestData(ServerData e) {

		ushort keyCode = e.HeadData;
		object backData = Net.recv(keyCode, e._data );

		try {
			switch(keyCode) {
			default:
				IncClass.getResult(backData);//统一处理异常
				break;
			}
			
		}catch (System.Exception msg){
			Debug.Log(msg.Message);
			BuglyAgent.ReportException(msg,this.name);
		}
	
	}
	
	public override void closeWin(){
		// The GameObject is destroyed directly rather than through the base class.
		Destroy(this.gameObject);
	}
	
	public override void OnDestroy() {
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
	
}

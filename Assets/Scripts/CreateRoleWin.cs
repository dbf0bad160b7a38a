/*
 * Drives the role-creation window. Awake finds the two head sprites, the name input and the
 * buttons by child path. Start wires their clicks, selects the first head, and fills the name from
 * the social account or asks the server for a random one. Choosing a head sets _sex and headPicId:
 * _sex feeds the random-name request, and headPicId picks the head-picture update sent with the
 * name. Server replies come through requestData. A successful create-user reply opens the City
 * scene, stores the name in Common and closes the window.
 */
using UnityEngine;

public class CreateRoleWin : BaseUI {

	public UISprite userHead1;

	public UISprite userHead2;

	private UISprite chooseBg;

	private int headPicId = 1;

	public UIInput inputName;

	public UIButton randomName;

	public UIButton startGame;

	public static CreateRoleWin Instance;

	private sbyte _sex = 1;

	public override void Awake(){
		base.Awake ();
		Instance = this;
		userHead1 = transform.Find ("userHeadBox/userHead1").GetComponent<UISprite> ();
		userHead2 = transform.Find ("userHeadBox/userHead2").GetComponent<UISprite> ();

		inputName = transform.Find("inputName").GetComponent<UIInput>();
		randomName = transform.Find("randomName").GetComponent<UIButton>();
		startGame = transform.Find("startGame").GetComponent<UIButton>();
		chooseBg = transform.Find("userHeadBox/chooseBg").GetComponent<UISprite>();
	}

	public override void Start(){
		base.Start ();
		
		// Both heads share one handler, which tells them apart by GameObject name.
		UIEventListener.Get (userHead1.gameObject).onClick = onChooseRace;
		UIEventListener.Get (userHead2.gameObject).onClick = onChooseRace;
		UIEventListener.Get(randomName.gameObject).onClick = sendRandomName;
		UIEventListener.Get(startGame.gameObject).onClick = sendCreateRole;
		EventDelegate.Add(inputName.onChange,onInputChange);

		//默认选第一个
		onChooseRace (userHead1.gameObject);
		
		if (Common.isUseSocialAccount) {
			inputName.defaultText = Common.socialUserName;
			inputName.value       = Common.socialUserName;
		} else {
			sendRandomName(this.gameObject);
		}
	}
	
	private void onInputChange(){
		// Every edit goes through ReplaceKey.doReplace, so the field always holds the filtered
		// text.
		inputName.value = ReplaceKey.doReplace (inputName.value);
	}

	private void onChooseRace(GameObject go){
		SoundAction.PlayUISound("buttonAll");

		// The object's name minus "userHead" gives the index: "userHead2" yields 2. A name that
		// leaves anything non-numeric would make int.Parse throw.
		int index = int.Parse(go.name.Replace("userHead",string.Empty));

		if(index == 1){
			_sex = 1;
		}else{
			_sex = 0;
		}

		//拼接配置ID = "1" + 选中的头像（01或者02）
		headPicId = 10000 + index;

		chooseBg.gameObject.SetActive (true);
		// The highlight is moved onto the clicked head in world space.
		chooseBg.transform.position = go.transform.position;
	}

	private void sendRandomName(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		
		send_get_rand_name send = new send_get_rand_name ();
		send.sex = _sex;
		Net.send(10198,send);
	}

	private void sendCreateRole(GameObject go){ 
		SoundAction.PlayUISound("buttonAll");
		
		// An empty name only shows a tip and sends nothing.
		if(inputName.value == string.Empty){
			//未填名字
			IncClass.tipTextWin(480);
		}else{
			send_update_user_name send = new send_update_user_name();
			send.user_name = inputName.value;
			Net.send(20024,send);

			// The name update goes out first. The picture update follows only if some config entry
			// has a matching HeadPic; otherwise only the name is sent.
			user_head_pic_config head = user_head_pic_config.GetList(false).Find(
				delegate(user_head_pic_config n) {
					return n.HeadPic == headPicId;
			});

			if (head != null) {
				send_update_user_pic send2 = new send_update_user_pic ();
				send2.head_pic_id = head.Id;
				Net.send (16601, send2);
			}
		}
	}
	
	// 处理后端数据
	public void requestData(ServerData e) {
		
		ushort keyCode = e.HeadData;
		object backData = Net.recv(keyCode, e._data );
		
		try {
			switch(keyCode) {
			case 10100:
				createRole(backData);//请求注册返回
				break;
			case 10198:
				getRandomName(backData);
				break;
			default:
				IncClass.getResult(backData);//统一处理异常
				break;
			}
		}catch (System.Exception msg){
			// Any exception in a handler, such as a failed cast of backData, is logged and
			// reported here instead of reaching the caller.
			Debug.Log(msg.StackTrace);
			BuglyAgent.ReportException(msg,this.name);
		}
	}
	
	private void getRandomName(object obj){
		recv_get_rand_name recv = (recv_get_rand_name)obj;
		
		inputName.value = recv.name;
	}
	
	/**注册返回*/
	private void createRole(object obj){
		
		recv_create_user recv = (recv_create_user)obj;

		if(IncClass.getBackResult(recv.result)){
			//请求城主府
			Main.Instance.openScene ("City");
			// The name is copied from the input field, not from the server reply.
			Common.userName = this.inputName.value;
			closeWin();
		}
	}
	
	public override void OnDestroy(){
		base.OnDestroy ();
		Instance = null;
	}



}

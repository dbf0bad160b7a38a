/*
 * Lets the player enter a new name and shows the goods from IncClass.getGoodsVo(2,91) with a
 * needed count of 1. It sends message 20024 with the name after ReplaceKey.doReplace has processed
 * it, and every reply goes to IncClass.getResult.
 */
using UnityEngine;

public class ChangeUserNameWin : BaseUI
{
	public static ChangeUserNameWin Instance;

	private UIInput inputName;

	private UIButton changeNameBt;

	private ItemGoods needItemGoods;

	public override void Awake ()
	{
		base.Awake ();

		Instance = this;

		inputName = transform.Find ("inputName").GetComponent<UIInput> ();
		changeNameBt = transform.Find ("changeNameBt").GetComponent<UIButton> ();

		needItemGoods = transform.Find ("needItemGoods").gameObject.AddComponent<ItemGoods> ();
	}

	public override void Start ()
	{
		base.Start ();

		UIEventListener.Get (changeNameBt.gameObject).onClick = sendChangeName;

		Goods _goods = IncClass.getGoodsVo(2,91);
		_goods._needNum = 1;
		needItemGoods.initData (_goods);
	}

	private void sendChangeName(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		// An empty input shows tip 480 and sends nothing.
		if (inputName.value == string.Empty) 
		{
			IncClass.tipTextWin(480);
		} 
		else
		{
			// The server receives the replaced text, not the raw input.
			string changedStr = ReplaceKey.doReplace (inputName.value);
			
			send_update_user_name vo = new send_update_user_name();
			
			vo.user_name = changedStr;
			
			Net.send((ushort)20024,vo);
		}
	}

	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object obj = Net.recv (headData, e._data);
		try
		{
			switch ( headData )
			{
			// Every reply, including the answer to 20024, is handed to IncClass.getResult.
			default:
				IncClass.getResult(obj);
				break;
			}
		}
		catch (System.Exception _e)
		{
			Debug.Log(_e.Message);
			BuglyAgent.ReportException(_e, this.name);
		}
	}

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}

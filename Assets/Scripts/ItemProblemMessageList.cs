/*
 * Shows one message in a support conversation. Start reads player_id, message and time from the
 * JSON in _dataVo, which must be set before Start runs. It colours the text by whether the current
 * user wrote it, shows how long ago it was sent and stores the row height for layout.
 */
using UnityEngine;
using System;
using LitJson;

public class ItemProblemMessageList : MonoBehaviour
{
	public long _userId;

	public int _height;
	private UILabel chatTime;
	private UILabel chatTxt;
	private BoxCollider boxCollider;
	public JsonData _dataVo;
	
	
	void Awake ()
	{
		chatTime = transform.Find ("chatTime").GetComponent<UILabel> ();
		chatTxt = transform.Find ("chatTxt").GetComponent<UILabel> ();
		boxCollider = chatTxt.GetComponent<BoxCollider> ();
	}

	void Start ()
	{
		_userId = long.Parse (_dataVo ["player_id"].ToString ());
		// Only replies not written by the current user get a click handler for opening links.
		if (_userId == Common.userId) {//玩家
			chatTxt.text = IncClass.Inter (848) + "[8ACFFF]" + _dataVo ["message"] + "[-]";
		} else {//gm回复
			UIEventListener.Get (chatTxt.gameObject).onClick = gotoUrl;
			chatTxt.text = IncClass.Inter (849) + "[FFFF00]" + _dataVo ["message"] + "[-]";	
		}


		long time = long.Parse (_dataVo ["time"].ToString ());
		DateTime lDisExpTime = Convert.ToDateTime (IncClass.convertLongToDateTimeStr (time));
		TimeSpan t = Common.systemTime - lDisExpTime;
		chatTime.text = IncClass.secondToTimeInof (t);
		
		// The height is the label height plus 60. It is set only in Start, so any read before then
		// sees 0.
		_height = chatTxt.height + 60;
	}

	void gotoUrl (GameObject go)
	{
		// The link is taken from the label at the last UI raycast hit; null or empty results are
		// ignored.
		string s = chatTxt.GetUrlAtPosition (UICamera.lastHit.point);
		if (s != null && s != string.Empty) {
			Application.OpenURL (s);
		}
	}
}

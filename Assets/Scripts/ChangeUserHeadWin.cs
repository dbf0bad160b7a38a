/*
 * Lets the player pick a profile picture. Start requests 16600, and getHeadList builds one item
 * per configured head, ordered by Sort, marking an item unlocked when either id list in the reply
 * contains it. Items call chooseHead to preview a head, and chooseHead keeps one item selected and
 * shows the confirm button only when the choice is allowed. sendChangeHead then sends 16601 with
 * the chosen id and closes the window.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ChangeUserHeadWin : BaseUI
{
	public static ChangeUserHeadWin Instance;

	/// <summary>
	/// The currently selected item. It stays null until chooseHead runs, and while it is null
	/// sendChangeHead returns without sending.
	/// </summary>
	private ItemChangeUserHeadWinHeadList nowHeadItem;

	private UIGrid headList;

	private UISprite showHeadImg;

	private UIButton confirmBt;

	private UILabel infoLab;

	public override void Awake ()
	{
		base.Awake ();
		
		Instance = this;
		
		headList = transform.Find ("headListBox/headListGridBox/headList").GetComponent<UIGrid> ();
		showHeadImg = transform.Find ("showHeadImg").GetComponent<UISprite> ();
		confirmBt = transform.Find ("confirmBt").GetComponent<UIButton> ();
		infoLab = transform.Find ("infoLab").GetComponent<UILabel> ();
	}
	
	public override void Start ()
	{
		base.Start ();

		UIEventListener.Get (confirmBt.gameObject).onClick = sendChangeHead;

		infoLab.gameObject.SetActive (false);
		showHeadImg.gameObject.SetActive (false);

		Net.send ((ushort)16600);
	}

	private void sendChangeHead(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		if (nowHeadItem == null) {
			return;
		}

		send_update_user_pic vo = new send_update_user_pic ();

		vo.head_pic_id = nowHeadItem.dataVo.Id;

		Net.send ((ushort)16601, vo);

		closeWin ();
	}

	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object obj = Net.recv (headData, e._data);
		
		try
		{
			switch ( headData )
			{
				case 16600:
					getHeadList(obj);
					break;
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

	private void getHeadList(object obj)
	{
		recv_get_user_pic vo = (recv_get_user_pic)obj;

		GameObject headListPrefab = LoadRes.loadRes ("ItemChangeUserHeadWinHeadList");

		List<user_head_pic_config> list = user_head_pic_config.GetList(false).OrderBy(n=>n.Sort).ToList();

		for (int i = 0; i < list.Count; i++) 
		{
			user_head_pic_config _headVo = list[i];

			// is_new is read only from hero_pic_list, so entries in base_pic_list count as
			// unlocked but never as new.
			proto_user_hero_pic _proHead = vo.hero_pic_list.Find(n=>n.user_hero_pic_id == _headVo.Id);

			bool isNew = _proHead != null && _proHead.is_new;

			ItemChangeUserHeadWinHeadList item = NGUITools.AddChild (headList.gameObject, headListPrefab).AddComponent<ItemChangeUserHeadWinHeadList> ();

			// An item is unlocked when its id appears in base_pic_list or hero_pic_list.
			item.initData (_headVo, vo.base_pic_list.Find(n=>n.user_hero_pic_id == _headVo.Id) != null || _proHead != null, isNew);

		}

		headList.repositionNow = true;
	}

	public void chooseHead(ItemChangeUserHeadWinHeadList __item)
	{
		showHeadImg.gameObject.SetActive (true);

		// Deselects the previous item before replacing it, so only one item shows as chosen.
		if (nowHeadItem) 
		{
			nowHeadItem.choose (false);
		}
		
		nowHeadItem = __item;

		// Heads tied to a hero use that hero's configured sprite; all others use HeadPic as the
		// sprite name.
		if (nowHeadItem.dataVo.HeroId > 0) 
		{
			showHeadImg.spriteName = hero_config.GetObj(nowHeadItem.dataVo.HeroId).Pic;
		}
		else
		{
			showHeadImg.spriteName = nowHeadItem.dataVo.HeadPic.ToString();
		}

		confirmBt.gameObject.SetActive (nowHeadItem.isAllow);

		// The info label shows when the head is not allowed or needs a higher user level. Its text
		// prefers UserLv over HeroLv, and if both are 0 it keeps its previous text.
		infoLab.gameObject.SetActive (!nowHeadItem.isAllow || nowHeadItem.dataVo.UserLv > Common.userVo.user_lv);

		if (nowHeadItem.dataVo.UserLv > 0) 
		{
			infoLab.text = string.Format(IncClass.Inter(10012),nowHeadItem.dataVo.UserLv);
		}
		else if(nowHeadItem.dataVo.HeroLv > 0)
		{
			infoLab.text = string.Format(IncClass.Inter(10013),nowHeadItem.dataVo.HeroLv);
		}

		nowHeadItem.choose (true);
	}

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}

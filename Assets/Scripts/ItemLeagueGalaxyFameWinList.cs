/*
 * Shows one map area's prestige row: area picture and name, the guild holding it, the prestige
 * level with a progress bar, up to three reward icons and a claim button. The claim button and the
 * received marker appear only when the holding guild is the player's league, and the button is
 * disabled once the window's pick count reaches its maximum. Clicking claim sends the area id and
 * switches the row to its received state at once, without waiting for a reply.
 */
using UnityEngine;

public class ItemLeagueGalaxyFameWinList : MonoBehaviour
{
	UISprite areaImg;
	UILabel leagueNameLab;
	UISprite leagueIconImg;
	UILabel areaNameLab;
	UILabel fameNumLab;
	UISprite fameProImg;
	UILabel fameLvLab;
	UIButton pickBt;
	GameObject recivedTip;
	UIGrid goodsList;
	public proto_map_area_prestige_info dataVo;
	public map_area_config mapAreaConfigVo;

	void Awake ()
	{
		areaImg = transform.Find ("areaImg").GetComponent <UISprite> ();
		leagueNameLab = transform.Find ("leagueNameLab").GetComponent <UILabel> ();
		leagueIconImg = leagueNameLab.transform.Find ("leagueIconImg").GetComponent<UISprite> ();
		areaNameLab = transform.Find ("areaNameLab").GetComponent<UILabel> ();
		fameNumLab = transform.Find ("fameNumLab").GetComponent<UILabel> ();
		fameProImg = fameNumLab.transform.Find ("fameProImg").GetComponent<UISprite> ();
		fameLvLab = transform.Find ("fameLvLab").GetComponent<UILabel> ();
		pickBt = transform.Find ("pickBt").GetComponent<UIButton> ();
		recivedTip = transform.Find ("recivedTip").gameObject;
		goodsList = transform.Find ("goodsList").GetComponent<UIGrid> ();
		UIEventListener.Get (pickBt.gameObject).onClick = reward;
	}

	public void initData (proto_map_area_prestige_info __dataVo, bool __isRecived)
	{
		dataVo = __dataVo;
		mapAreaConfigVo = map_area_config.GetObj (dataVo.map_area_id);
		// For the player's own league exactly one of marker and button shows, chosen by
		// __isRecived; rows held by other guilds show neither.
		recivedTip.gameObject.SetActive (__isRecived && dataVo.user_guild_id == Common.userVo.league_id);
		pickBt.gameObject.SetActive (!__isRecived && dataVo.user_guild_id == Common.userVo.league_id);
		// Reads the counters from LeagueGalaxyFameWin, so that window must exist before rows are
		// filled; the enabled state is only recomputed when initData runs again.
		pickBt.isEnabled = LeagueGalaxyFameWin.Instance.pickNum < LeagueGalaxyFameWin.Instance.pickMaxNum;
		areaImg.spriteName = mapAreaConfigVo.Pic;
		areaNameLab.text = mapAreaConfigVo.Name;
		// An empty or null guild name falls back to text 506.
		leagueNameLab.text = string.IsNullOrEmpty (dataVo.user_guild_name) ? IncClass.Inter (506) : dataVo.user_guild_name;
		leagueIconImg.spriteName = "league" + dataVo.user_guild_icon_id;
		// Picks the first prestige level whose inclusive MinPrestige to MaxPrestige range holds
		// the value; with no match both level labels are hidden.
		map_area_prestige_config prestigeConfigVo = map_area_prestige_config.GetList ().Find (n => dataVo.prestige_num >= n.MinPrestige && dataVo.prestige_num <= n.MaxPrestige);
		fameNumLab.gameObject.SetActive (prestigeConfigVo != null);
		fameLvLab.gameObject.SetActive (prestigeConfigVo != null);
		if (prestigeConfigVo != null) {
			fameLvLab.text = "Lv." + prestigeConfigVo.Lv;
			fameNumLab.text = dataVo.prestige_num + "/" + (prestigeConfigVo.MaxPrestige + 1);
			// For 250 prestige in a level whose MaxPrestige is 299 the label reads "250/300" and
			// the bar fills 250/300, about 0.83; the float cast keeps the integer division from
			// giving 0.
			fameProImg.fillAmount = (float)dataVo.prestige_num / (prestigeConfigVo.MaxPrestige + 1);
		}
		while (goodsList.transform.childCount > 0) {
			DestroyImmediate (goodsList.transform.GetChild (0).gameObject);
		}
		// At most three rewards are shown; further entries are ignored.
		for (int i = 0; i < dataVo.goods_list.Count && i < 3; i++) {
			GameObject goods = NGUITools.AddChild (goodsList.gameObject, Data.itemGoodsPrefab);
			ItemGoods itemGoods = goods.AddComponent<ItemGoods> ();
			itemGoods.initData (dataVo.goods_list [i]);
			itemGoods.transform.localScale = new Vector3 (0.65f, 0.65f);
		}
		goodsList.repositionNow = true;
	}

	void reward (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// The limit is checked again at click time, since the button state was set earlier.
		if (LeagueGalaxyFameWin.Instance.pickNum < LeagueGalaxyFameWin.Instance.pickMaxNum) {
			send_receive_prestige sendData = new send_receive_prestige ();
			sendData.map_area_id = dataVo.map_area_id;
			Net.send (16701, sendData);
			// The row flips to received straight after sending, independent of any server reply.
			pickBt.gameObject.SetActive (false);
			recivedTip.gameObject.SetActive (true);
		}
	}
}

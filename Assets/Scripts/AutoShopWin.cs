/*
 * Runs a twelve-slot prize wheel. Awake attaches ItemGoods to each slot, and Start wires the
 * buttons, fills the cost and counter from Common.userVo and requests the prize list. requestData
 * routes replies: the list fills the slots and unlocks the buttons, and a draw result finds the
 * winning slot and starts movieTimer, which moves a highlight round the ring, slows down and stops
 * on the prize. _isMovieing works as a lock that makes both draw buttons ignore taps while the
 * list is pending or an animation runs.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class AutoShopWin : MonoBehaviour {
	private UIButton gotoBt;
	private UIButton freeGotoBt;
	
	private UILabel costGameMoney;
	private UILabel nowNum;
	private UILabel comeTime;

	private GameObject autoGoodsBox;

	public static AutoShopWin Instance;

	/// <summary>
	/// Starts true, so taps are ignored until getItemGoodsList clears it. Each draw sets it again,
	/// and it is cleared when the animation ends, when no slot matches the prize or when the server
	/// refuses the draw.
	/// </summary>
	private bool _isMovieing=true;
	/// <summary>
	/// Slot whose id matches the drawn prize; reset to null before each request.
	/// </summary>
	private ItemGoods rewardItem;
	private GameObject nowItem;
	/// <summary>
	/// Running step counter; the remainder mod 12, plus 1, picks the slot to highlight.
	/// </summary>
	private int _movieNum;
	
	void Awake()
	{
		Instance = this;
		autoGoodsBox = transform.Find("autoGoodsBox").gameObject;
		gotoBt = transform.Find("gotoBt").GetComponent<UIButton>();
		freeGotoBt = transform.Find("freeGotoBt").GetComponent<UIButton>();

		costGameMoney = gotoBt.transform.Find("costGameMoney").GetComponent<UILabel>();
		nowNum = transform.Find("nowNum").GetComponent<UILabel>();
		comeTime = transform.Find("comeTime").GetComponent<UILabel>();

		for(int i=0;i<12;i++){
			autoGoodsBox.transform.Find("autoGoods"+(i+1)+"/itemGoods").gameObject.AddComponent<ItemGoods>();
		}
	}
	
	
	void Start()
	{
		UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(freeGotoBt.gameObject).onClick = openFree;
		UIEventListener.Get(gotoBt.gameObject).onClick = openBuy;

		refreshData();
		//请求数据
		Net.send(NetConfig.AUTO_SHOP_LIST);
	}

	private void openFree(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		if(_isMovieing){
			return;
		}
		_isMovieing = true;
		rewardItem = null;
		send_lottery_prize_game_money vo = new send_lottery_prize_game_money();
		vo.is_free = true;
		Net.send (NetConfig.AUTO_SHOP,vo);
	}
	
	private void openBuy(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		if(_isMovieing){
			return;
		}
		// If the draw costs more than the player has, a confirm box offers the resource shop and
		// no request is sent.
		if (Common.userVo.card_game_money > Common.userVo.game_money) {
			IncClass.confirmWin(IncClass.Inter(785),IncClass.openBuyResWin,GoodsSort.GameMoney);
			return;
		}
		_isMovieing = true;
		rewardItem = null;

		send_lottery_prize_game_money vo = new send_lottery_prize_game_money();
		vo.is_free = false;
		Net.send (NetConfig.AUTO_SHOP,vo);
	}
	
	
	public void requestData(ServerData e)
	{
		ushort hd = e.HeadData;
		object vo =Net.recv (hd, e._data);
		try {
			switch(hd)
			{
			case NetConfig.AUTO_SHOP:
				getItemBack(vo);
				break;
			case NetConfig.AUTO_SHOP_LIST:
				getItemGoodsList(vo);
				break;
			default:
				IncClass.getResult(vo);
				break;
			}
		} catch (System.Exception ex) {
			Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex,this.name);
		}
	}
	
	
	/// <summary>
	/// Only goods_list[0] is used. If a slot holds that id, the wheel animates to it; otherwise the
	/// lock is released at once and the goods are queued on Main.Instance.getGoodsMovieList.
	/// </summary>
	private void getItemBack(object obj){
		recv_lottery_prize_game_money vo = (recv_lottery_prize_game_money)obj;
		if (IncClass.getBackResult (vo.result)) {
			for(int i=0;i<12;i++){
				ItemGoods itemA = autoGoodsBox.transform.Find("autoGoods"+(i+1)+"/itemGoods").GetComponent<ItemGoods>();
				if(itemA._id == vo.goods_list[0].id){
					rewardItem = itemA;
					break;
				}
			}
			if(rewardItem!=null){
				startMovie();
			}else{
				_isMovieing = false;
				Goods iVo = IncClass.getGoodsVo(vo.goods_list[0]);
				iVo._num = vo.goods_list[0].num;
				Main.Instance.getGoodsMovieList.Add(iVo);
			}
		}else{
			_isMovieing = false;
		}
	}
	
	
	private void getItemGoodsList(object obj){
		_isMovieing = false;
		recv_lottery_get_prize_list vo = (recv_lottery_get_prize_list)obj;
		// All twelve slots are hidden first, so slots without an entry stay hidden; more than
		// twelve entries would find no slot and throw.
		for (int i = 0; i < 12; i++) {
			ItemGoods itemA = autoGoodsBox.transform.Find("autoGoods"+(i+1)+"/itemGoods").GetComponent<ItemGoods>();
			itemA.gameObject.SetActive(false);
		}
		for (int i=0;i<vo.goods_list.Count;i++) {
			proto_goods_info a = vo.goods_list[i];
			ItemGoods itemA = autoGoodsBox.transform.Find("autoGoods"+(i+1)+"/itemGoods").GetComponent<ItemGoods>();
			itemA.gameObject.SetActive(true);
			itemA.initData(a);
			itemA.hideNum();
			itemA._id = a.id;
			autoGoodsBox.transform.Find("autoGoods"+(i+1)+"/chooseImg").gameObject.SetActive(false);
		}
	}

	//开始表演
	private void startMovie(){
		// Stopping by name before restarting ensures only one highlight animation runs at a time.
		_movieNum = 0;
		StopCoroutine ("movieTimer");
		StartCoroutine ("movieTimer");
	}
	IEnumerator movieTimer(){
		// Fast phase: 36 steps at 0.05 s, which is three full laps of twelve slots.
		for (int i = 0; i < 36; i++) {
			if(nowItem){
				nowItem.gameObject.SetActive(false);
			}
			nowItem = autoGoodsBox.transform.Find("autoGoods"+(_movieNum++%12+1)+"/chooseImg").gameObject;
			nowItem.gameObject.SetActive(true);
			SoundAction.PlayUISound("autoShopGoods");
			yield return new WaitForSeconds(0.05f);
		}
		float _sec = 0.05f;
		// Slow phase: the delay grows from 0.06 s to 0.24 s, and it may stop on the prize only
		// from i = 5 on. After the fast phase _movieNum is 36, so i = 0 lights slot 1 and i = 11
		// lights slot 12. A prize in slots 1 to 5 is passed over on that lap and caught at i = 12
		// to 16, so every slot is reached within the 19 steps.
		for (int i = 0; i < 19; i++) {
			_sec +=0.01f;
			if(nowItem){
				nowItem.gameObject.SetActive(false);
			}
			int _goodsIndex = _movieNum++%12+1;
			nowItem = autoGoodsBox.transform.Find("autoGoods"+_goodsIndex+"/chooseImg").gameObject;
			nowItem.gameObject.SetActive(true);
			SoundAction.PlayUISound("autoShopGoods");
			ItemGoods itemA = autoGoodsBox.transform.Find("autoGoods"+_goodsIndex+"/itemGoods").GetComponent<ItemGoods>();
			if(rewardItem._id == itemA._id && i >= 5){
				//领取道具
				List<ItemGoods> tempList = new List<ItemGoods>();
				tempList.Add(rewardItem);
				IncClass.Instance.playGetItemMovieList(tempList);
				break;
			}
			yield return new WaitForSeconds(_sec);
		}
		// Reached after either the break or the last step, so the lock is always released.
		_isMovieing = false;
	}

	
	public void refreshData(){
		costGameMoney.text = Common.userVo.card_game_money.ToString ();
		// The cost turns red when it exceeds the balance; when it is 0, the label is hidden and
		// the tips node is shown.
		costGameMoney.color =  Common.userVo.card_game_money>Common.userVo.game_money? ColorType.RedColor:ColorType.NoColor;
		costGameMoney.gameObject.SetActive(Common.userVo.card_game_money>0);
		gotoBt.transform.Find("tips").gameObject.SetActive (Common.userVo.card_game_money == 0);
		
		// Remaining draws: max minus used, for example 10 and 3 give 7/10.
		nowNum.text = (Common.userVo.card_game_max_num-Common.userVo.card_game_now_num)+"/"+Common.userVo.card_game_max_num;
		// While the refresh time is still ahead of system_time, the paid button is shown and a
		// 1-second countdown runs; otherwise the free button is shown.
		if (Common.userVo.card_game_ref_time - Common.userVo.system_time > 0) {
			CancelInvoke("cardTimer");
			InvokeRepeating ("cardTimer", 0, 1);
			freeGotoBt.gameObject.SetActive(false);
			gotoBt.gameObject.SetActive(true);
			
		} else {
			//免费刷新
			freeGotoBt.gameObject.SetActive(true);
			gotoBt.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Neither time value is changed here, so the text only moves when Common.userVo is updated
	/// elsewhere; the free button comes back once the gap reaches zero.
	/// </summary>
	private void cardTimer(){
		if (Common.userVo.card_game_ref_time - Common.userVo.system_time > 0) {
			comeTime.text = IncClass.secondToTime(Common.userVo.card_game_ref_time - Common.userVo.system_time);
		} else {
			//免费刷新
			CancelInvoke("cardTimer");
			freeGotoBt.gameObject.SetActive(true);
			gotoBt.gameObject.SetActive(false);
		}
	}
	
	private void clickCloseWin(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		closeWin();
	}
	public void closeWin(){
		// Closing during a draw whose prize is known still plays the item animation before the
		// window is destroyed.
		if(_isMovieing && rewardItem!=null){
			List<ItemGoods> tempList = new List<ItemGoods>();
			tempList.Add(rewardItem);
			IncClass.Instance.playGetItemMovieList(tempList);
		}
		Destroy(gameObject);
	}
	void OnDestroy(){
		Instance = null;
		Common.NowWin = null;
	}
}

/*
 * Shows the action menu for a selected world-map object or empty tile, and turns each button press
 * into a window, a scene change or a network request. show stores the selection in
 * Common.nowMapItem, picks which buttons and attack-button captions are visible, and on first
 * opening starts doShowButton to lay the buttons out in an arc and fade them in. The click
 * handlers read Common.nowMapItem, moveX and moveY, fill Common battle fields that later windows
 * read, and usually close the menu through hideActBox. recoverScale zeroes every button's alpha
 * and scale so the entry animation starts from nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapItemActBox : MonoBehaviour { 

	/// <summary>
	/// The buttons are child objects found by name in Awake; they get their FunctionButton
	/// component at runtime rather than from the prefab.
	/// </summary>
	private FunctionButton positionBt;//保存位置
	private FunctionButton lookArmyBt;//查看资料
	private FunctionButton attackArmyBt;//查看攻打
	/// <summary>
	/// Shown only for sort ids 12, 13 and 14, unless the object is in a battle.
	/// </summary>
	private FunctionButton eventBt;
	private FunctionButton moveBt;//迁城
    private FunctionButton flyBt;//飞行
	
	/// <summary>
	/// Puts the selected location into the chat input and opens the chat window.
	/// </summary>
	private FunctionButton locationBt;
    
    /// <summary>
    /// The order here sets the left-to-right layout in doShowButton and the order of the fade-in.
    /// </summary>
    private List<FunctionButton> buildButtonVos = new List<FunctionButton>();

    
    /// <summary>
    /// Public, but Awake overwrites it with the label under moveBt's moveLabel.
    /// </summary>
    public UILabel costNum;
    

	
	/// <summary>
	/// Shown only while a map object is selected; hidden for an empty tile.
	/// </summary>
	private UISprite actBoxCirle;

	/// <summary>
	/// Target tile coordinates in map units; divided by 200 they give the battle map coordinates
	/// (1050 gives 5). If either is below 1, show disables the move and fly buttons.
	/// </summary>
	public int moveX;
	public int moveY;

	/// <summary>
	/// Move cost checked against Common.userVo.particle; the move handler sets it back to 0 after
	/// each move request it sends.
	/// </summary>
	public int _moveCityNeedParticle;

	/// <summary>
	/// Each Transform.Find must match a child name, or the chained call throws
	/// NullReferenceException.
	/// </summary>
	void Awake()
	{
        positionBt = transform.Find("positionBt").gameObject.AddComponent<FunctionButton>();
        lookArmyBt = transform.Find("lookArmyBt").gameObject.AddComponent<FunctionButton>();
        attackArmyBt = transform.Find("attackArmyBt").gameObject.AddComponent<FunctionButton>();
        eventBt = transform.Find("eventBt").gameObject.AddComponent<FunctionButton>();
        moveBt = transform.Find("moveBt").gameObject.AddComponent<FunctionButton>();
        flyBt = transform.Find("flyBt").gameObject.AddComponent<FunctionButton>();

        locationBt = transform.Find("locationBt").gameObject.AddComponent<FunctionButton>();
     
        
        // The cost label sits inside the move button's own caption, so it is hidden whenever
        // moveLabel is hidden.
        costNum = moveBt.transform.Find("moveLabel/costNum").GetComponent<UILabel>();

        actBoxCirle = transform.Find("actBoxCirle").GetComponent<UISprite>();
        
        // positionBt and locationBt are added before the other buttons, although they are created
        // last in Awake.
        buildButtonVos.Add (this.positionBt);
        buildButtonVos.Add(this.locationBt);
        buildButtonVos.Add (this.lookArmyBt);
        buildButtonVos.Add (this.flyBt);
		buildButtonVos.Add (this.moveBt);
		buildButtonVos.Add (this.eventBt);
		buildButtonVos.Add (this.attackArmyBt);
	}
	
	
		
	
	/// <summary>
	/// UIEventListener.Get returns the listener on each button; assigning onClick with '=' replaces
	/// any earlier handler.
	/// </summary>
	void Start()
	{
        UIEventListener.Get(this.positionBt.gameObject).onClick = sendSavePosition;
        UIEventListener.Get(this.lookArmyBt.gameObject).onClick = sendGetMapItemInfo;
        UIEventListener.Get(this.attackArmyBt.gameObject).onClick = sendCheckAttack;
        UIEventListener.Get(this.eventBt.gameObject).onClick = sendGetEventTask;
        UIEventListener.Get(this.moveBt.gameObject).onClick = sendMoveCity;
        UIEventListener.Get(this.flyBt.gameObject).onClick = sendFlyCity;
        UIEventListener.Get(this.locationBt.gameObject).onClick = sendLocationToChat;
	}
	
	/// <summary>
	/// Pass null for an empty tile. moveX and moveY must be set before this call, because they
	/// decide whether move and fly are enabled.
	/// </summary>
	public void show(MapItem __mapItem)
	{
		// Shared with every click handler, which read the selection from here rather than from a
		// parameter.
		Common.nowMapItem = __mapItem;

        


		// With moveX 0 or moveY 0 both move and fly become disabled, whatever else is shown.
		bool __moveDis = moveX < 1 || moveY < 1;
        
		moveBt.isEnabled = !__moveDis;
        flyBt.isEnabled = !__moveDis;

		// The attack button has seven caption labels. All are hidden first, and the branches below
		// turn exactly one back on, except the sort id 8/10 branch, which chooses between
		// standTeam and atkCity.
		UILabel __atkCity = attackArmyBt.transform.Find("atkCity").GetComponent<UILabel>();
		UILabel __atkTeam = attackArmyBt.transform.Find("atkTeam").GetComponent<UILabel>();
		UILabel __pickMine = attackArmyBt.transform.Find("pickMine").GetComponent<UILabel>();
		UILabel __standTeam = attackArmyBt.transform.Find("standTeam").GetComponent<UILabel>();
		UILabel __callBack = attackArmyBt.transform.Find("callBack").GetComponent<UILabel>();
		UILabel __joinBattle = attackArmyBt.transform.Find("joinBattle").GetComponent<UILabel>();
		UILabel __discover = attackArmyBt.transform.Find("discover").GetComponent<UILabel>();
        __pickMine.gameObject.SetActive(false);
        __atkCity.gameObject.SetActive(false);
		__atkTeam.gameObject.SetActive(false);
		__standTeam.gameObject.SetActive(false);
		__callBack.gameObject.SetActive(false);
		__joinBattle.gameObject.SetActive(false);
        __discover.gameObject.SetActive(false);

		// The move button switches between a move caption and a stop caption; stop is used when
		// the city already has a mission.
		UILabel __moveLabel = moveBt.transform.Find("moveLabel").GetComponent<UILabel>();
		UILabel __stopLabel = moveBt.transform.Find("stopLabel").GetComponent<UILabel>();
		__stopLabel.gameObject.SetActive(false);

		actBoxCirle.gameObject.SetActive(Common.nowMapItem != null);
		
		if (Common.nowMapItem != null)
		{
            // For a selected object, move, fly and event start hidden and attack and info start
            // visible; later rules change this.
            moveBt.gameObject.SetActive(false);
            flyBt.gameObject.SetActive(false);
			eventBt.gameObject.SetActive(false);
			attackArmyBt.gameObject.SetActive(true);
			lookArmyBt.gameObject.SetActive(true);

			// Places the menu over the selected object's world position.
			this.transform.position = Common.nowMapItem.transform.position;

			
			if ((Common.nowMapItem._sortId == 7 || Common.nowMapItem._sortId == 9) && Common.nowMapItem._userId != Common.userId)		//可驻扎的城或者倒戈的城
			{
				// Sort 7 or 9 owned by someone else: team caption with the 1_2 sprite.
				__atkTeam.gameObject.SetActive(true);
                attackArmyBt.normalSprite = "BuildBt1_2";
			}
            else if ((Common.nowMapItem._sortId == 4 || Common.nowMapItem._sortId == 5) && Common.nowMapItem._state == 6)		//可采集的内城外城
            {
                // Sort 4 or 5 in state 6: pickMine caption.
                __pickMine.gameObject.SetActive(true);
                attackArmyBt.normalSprite = "BuildBt1_3";
            }
            else if ((Common.nowMapItem._state == 4 || Common.nowMapItem._state == 7 || Common.nowMapItem._state == 8) && Common.nowMapItem._userId == Common.userId) //自己行军
			{
				// One of the player's own objects in state 4, 7 or 8: callBack caption. The
				// matching click sends a recall request.
				__callBack.gameObject.SetActive(true);
                attackArmyBt.normalSprite = "BuildBt1_3";
			}
            else if (Common.nowMapItem._sortId == 8 || Common.nowMapItem._sortId == 10)
            {
                // Sort 8 or 10: a player in a league (league_id > 0) sees standTeam when the
                // object belongs to that league and atkCity otherwise; a player with no league
                // always sees atkCity.
                attackArmyBt.normalSprite = "BuildBt1_3";
                __standTeam.gameObject.SetActive(Common.nowMapItem._leagendId == Common.userVo.league_id && Common.userVo.league_id > 0);
				__atkCity.gameObject.SetActive(Common.nowMapItem._leagendId != Common.userVo.league_id || Common.userVo.league_id == 0);
            }
			else if (Common.nowMapItem._sortId == 20)
			{
				// Sort 20 uses its own caption and the 1_1 sprite.
				__discover.gameObject.SetActive(true);
				attackArmyBt.normalSprite = "BuildBt1_1";
			}
            else
            {
                // Every other case shows atkCity.
                __atkCity.gameObject.SetActive(true);

                attackArmyBt.normalSprite = "BuildBt1_2";
                // A sort 1 object inside a safe area gets the 1_4 sprite. The attack click then
                // shows a tip for sort 1 in a safe area.
                if (Common.nowMapItem._sortId == 1 && Common.isSafeArea)
                {
                    attackArmyBt.normalSprite = "BuildBt1_4";
                }
            }

			// Ownership is checked after the caption is chosen, so a caption can be set on a
			// button that is then hidden.
			if (Common.nowMapItem._userId == Common.userId)
            {
				attackArmyBt.gameObject.SetActive(false);
                // The player's own sort 1 object with a mission in state 0 shows the move button
                // with the stop caption.
                if (Common.nowMapItem._sortId == 1)
                {
                    if (Common.nowMapItem._missionId > 0 && Common.nowMapItem._state == 0)
                    {
                        moveBt.gameObject.SetActive(true);
                        __stopLabel.gameObject.SetActive(true);
                        __moveLabel.gameObject.SetActive(false);
                    }
                }
                else if (Common.nowMapItem._sortId == 4 || Common.nowMapItem._sortId == 5 || Common.nowMapItem._state == 4 || Common.nowMapItem._state == 7 || Common.nowMapItem._state == 8)
                {
                    // Own objects of sort 4 or 5, or in state 4, 7 or 8, keep the attack button so
                    // the caption chosen above (pickMine or callBack) can be used.
                    attackArmyBt.gameObject.SetActive(true);
                }
            }
            else if (Common.nowMapItem._sortId == 1)
            {
                // Another player's sort 1 object that has a mission in state 0 cannot be attacked
                // from here.
                if (Common.nowMapItem._missionId > 0 && Common.nowMapItem._state == 0)
                {
                    attackArmyBt.gameObject.SetActive(false);
                }
            }
            
            // Sort 12, 13 and 14 show only the event button, plus any button kept visible earlier
            // in this method.
            if (Common.nowMapItem._sortId == 14 || Common.nowMapItem._sortId == 12 || Common.nowMapItem._sortId == 13)
            {
                eventBt.gameObject.SetActive(true);
                attackArmyBt.gameObject.SetActive(false);
                lookArmyBt.gameObject.SetActive(false);
            }
			else if(Common.nowMapItem._sortId == 18)
			{
				// Sort 18 has no info button; the attack click opens BossWin for it.
				lookArmyBt.gameObject.SetActive(false);
			}

            // An active battle takes priority over all rules above: only joinBattle shows on the
            // attack button, and event and info are hidden.
            if (Common.nowMapItem._battleId > 0)
            {
                __joinBattle.gameObject.SetActive(true);
				__atkCity.gameObject.SetActive(false);
                attackArmyBt.gameObject.SetActive(true);
                eventBt.gameObject.SetActive(false);
                lookArmyBt.gameObject.SetActive(false);
            }
        }
		else
		{
			// Empty tile: standTeam caption, with move shown only when the viewed area is next to
			// the player's area.
			__standTeam.gameObject.SetActive(true);
			attackArmyBt.gameObject.SetActive(true);
			moveBt.gameObject.SetActive(IncClass.checkIsNearArea(Common.userVo.my_area_id, Common.mapAreaId));
			// Map.Instance.myCity is tested with Unity's object truth check before its mission id
			// is read.
			if (Map.Instance.myCity && Map.Instance.myCity._missionId > 0)
			{
				__stopLabel.gameObject.SetActive(true);
				__moveLabel.gameObject.SetActive(false);
			}
			else
			{
				__stopLabel.gameObject.SetActive(false);
				__moveLabel.gameObject.SetActive(true);
			}
            // Fly has no area check here; its handler checks area sorts instead.
            flyBt.gameObject.SetActive(true);
			lookArmyBt.gameObject.SetActive(false);
			eventBt.gameObject.SetActive(false);
		}

		// Layout and animation run only when the menu is being opened. Calling show while it is
		// already visible changes which buttons are visible but keeps the old positions.
		if ( !this.isActiveAndEnabled)
		{
			this.gameObject.SetActive(true);
			//隐藏所有按钮
			recoverScale();
			// Stops an entry animation that is still running, so two layout passes never mix.
			this.StopAllCoroutines();
			// The code before the first yield runs at once, so button positions are set inside
			// this call.
			StartCoroutine(doShowButton());
		}
	}

	/// <summary>
	/// Spaces the visible buttons 85 units apart, centred on the menu, and lifts them by 0.35 times
	/// their horizontal distance so they form a V that opens upward. It then fades and scales them
	/// in one after another, 0.08 s apart.
	/// </summary>
	private IEnumerator doShowButton()
	{
        //计算自己的位置
        int __num = this.buildButtonVos.FindAll(delegate(FunctionButton n) {
            return n.isActiveAndEnabled == true;
        }).Count;

        // _position holds each visible button's rank among visible buttons; hidden buttons get -1
        // and are skipped.
        int __index = 0;
        for (int i = 0; i < this.buildButtonVos.Count; i++)
        {
            FunctionButton __actBuild = this.buildButtonVos[i];
            
            __actBuild._position = -1;
            if (__actBuild.isActiveAndEnabled)
            {
                __actBuild._position = __index++;
            }
        }
        
        try
        {
            // d / 2 is integer division, so the offset is 42, not 42.5.
            int d = 85;
            // Three visible buttons: -1.5 * 85 + 42 = -85.5, giving x = -85.5, -0.5 and 84.5.
            float __startX = (__num / 2.0f) * (-d) + d / 2;

            for (int i = 0; i < this.buildButtonVos.Count; i++)
            {
                FunctionButton __actBuild = this.buildButtonVos[i];
                if (__actBuild.isActiveAndEnabled)
                {
                    float __posX = __startX + __actBuild._position * d;
                    // Continuing the example: x 84.5 gives y 84.5 * 0.35 - 55 ≈ -25.4, and the
                    // middle button sits lower at ≈ -54.8.
                    float __posY = Mathf.Abs(__posX) * 0.35f - 55;  
                    // A value that is NaN or infinite leaves that button where it was.
                    if (!float.IsNaN(__posX) && !float.IsNaN(__posY) && !float.IsInfinity(__posX) && !float.IsInfinity(__posY))
                    {
						__actBuild.transform.localPosition = new Vector3(__posX, __posY);
                    }
                }
            }
        }
        catch
        {
        }

		// Each button fades and scales to full size over 0.25 s; the next one starts 0.08 s later.
		float __waitTime = 0.08f;
        float __movieTime = 0.25f;
        Vector3 __scale = new Vector3(1.0f, 1.0f, 1.0f);
        yield return new WaitForSeconds(__waitTime);
		// Buttons are tested again after the wait, so a button hidden in the meantime is skipped.
		if (positionBt.isActiveAndEnabled)
		{
			// Fades the button's alpha to 1 over __movieTime; recoverScale set it to 0 beforehand.
			TweenAlpha.Begin(positionBt.gameObject, __movieTime, 1, 0);
			iTween.ScaleTo(positionBt.gameObject, iTween.Hash("scale", __scale, "easyType", iTween.EaseType.easeInBack, "time", __movieTime));
			yield return new WaitForSeconds(__waitTime);
		}

        if (locationBt.isActiveAndEnabled)
        {
            TweenAlpha.Begin(locationBt.gameObject, __movieTime, 1, 0);
            iTween.ScaleTo(locationBt.gameObject, iTween.Hash("scale", __scale, "easyType", iTween.EaseType.easeInBack, "time", __movieTime));
            yield return new WaitForSeconds(__waitTime);
        }
		if (lookArmyBt.isActiveAndEnabled)
		{
            TweenAlpha.Begin(lookArmyBt.gameObject, __movieTime, 1, 0);
            iTween.ScaleTo(lookArmyBt.gameObject, iTween.Hash("scale", __scale, "easyType", iTween.EaseType.easeInBack, "time", __movieTime));
			yield return new WaitForSeconds(__waitTime);
		}
        if (flyBt.isActiveAndEnabled)
        {
            TweenAlpha.Begin(flyBt.gameObject, __movieTime, 1, 0);
            iTween.ScaleTo(flyBt.gameObject, iTween.Hash("scale", __scale, "easyType", iTween.EaseType.easeInBack, "time", __movieTime));
            yield return new WaitForSeconds(__waitTime);
        }
        if (moveBt.isActiveAndEnabled)
        {
            TweenAlpha.Begin(moveBt.gameObject, __movieTime, 1, 0);
            iTween.ScaleTo(moveBt.gameObject, iTween.Hash("scale", __scale, "easyType", iTween.EaseType.easeInBack, "time", __movieTime));
            yield return new WaitForSeconds(__waitTime);
        }
        if (eventBt.isActiveAndEnabled)
        {
            TweenAlpha.Begin(eventBt.gameObject, __movieTime, 1, 0);
            iTween.ScaleTo(eventBt.gameObject, iTween.Hash("scale", __scale, "easyType", iTween.EaseType.easeInBack, "time", __movieTime));
            yield return new WaitForSeconds(__waitTime);
        }
		if (attackArmyBt.isActiveAndEnabled)
		{
            TweenAlpha.Begin(attackArmyBt.gameObject, __movieTime, 1, 0);
            iTween.ScaleTo(attackArmyBt.gameObject, iTween.Hash("scale", __scale, "easyType", iTween.EaseType.easeInBack, "time", __movieTime));
			yield return new WaitForSeconds(__waitTime);
		}
	}

	/// <summary>
	/// Removes the running TweenAlpha from every button so no fade keeps going on a hidden menu. It
	/// then hides the menu and clears the map's current selection.
	/// </summary>
	public void hideActBox()
	{
		TweenAlpha ta = null;
		ta = lookArmyBt.GetComponent<TweenAlpha>();
		if (ta)
			UnityEngine.Object.Destroy(ta);
		ta = attackArmyBt.GetComponent<TweenAlpha>();
		if (ta)
			UnityEngine.Object.Destroy(ta);
		ta = eventBt.GetComponent<TweenAlpha>();
		if (ta)
			UnityEngine.Object.Destroy(ta);
		ta = moveBt.GetComponent<TweenAlpha>();
        if (ta)
            UnityEngine.Object.Destroy(ta);
        ta = flyBt.GetComponent<TweenAlpha>();
        if (ta)
            UnityEngine.Object.Destroy(ta);
        ta = locationBt.GetComponent<TweenAlpha>();
        if (ta)
            UnityEngine.Object.Destroy(ta);
        ta = positionBt.GetComponent<TweenAlpha>();
        if (ta)
            UnityEngine.Object.Destroy(ta);

		base.gameObject.SetActive(false);

		// Cancels the selection held by Map.Instance.nowMapItem, which is separate from
		// Common.nowMapItem; the latter is left as it is.
		if (Map.Instance.nowMapItem != null)
		{
			Map.Instance.nowMapItem.cancelChoose();
		}
		
	}

	/// <summary>
	/// Sets every button to zero alpha and zero scale at once, so doShowButton animates them up
	/// from nothing.
	/// </summary>
	private void recoverScale()
	{
		TweenAlpha.Begin(lookArmyBt.gameObject, 0f, 0, 0);
		TweenAlpha.Begin(attackArmyBt.gameObject, 0f, 0, 0);
		TweenAlpha.Begin(eventBt.gameObject, 0f, 0, 0);
		TweenAlpha.Begin(moveBt.gameObject, 0f, 0, 0);
        TweenAlpha.Begin(flyBt.gameObject, 0f, 0, 0);
        TweenAlpha.Begin(locationBt.gameObject, 0f, 0, 0);
        TweenAlpha.Begin(positionBt.gameObject, 0f, 0, 0);

		// Stops iTween animations on the menu and, with true, on its children, so an unfinished
		// ScaleTo cannot fight the zero-scale set below.
		iTween.Stop(base.gameObject, true);
		Vector3 __scale = new Vector3(0.0f, 0.0f, 0.0f);
		iTween.ScaleTo(lookArmyBt.gameObject, __scale, 0f);
		iTween.ScaleTo(attackArmyBt.gameObject, __scale, 0f);
		iTween.ScaleTo(eventBt.gameObject, __scale, 0f);
		iTween.ScaleTo(moveBt.gameObject, __scale, 0f);
        iTween.ScaleTo(flyBt.gameObject, __scale, 0f);
        iTween.ScaleTo(locationBt.gameObject, __scale, 0f);
        iTween.ScaleTo(positionBt.gameObject, __scale, 0f);
		
	}

	/// <summary>
	/// Opens the info window; for an object in state 6 this is MineWin instead of UserInfoWin.
	/// Expects a selected object, which show guarantees by showing this button only then.
	/// </summary>
	private void sendGetMapItemInfo(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		hideActBox();

        // Common.nowMapItem is read after hideActBox, which clears only the map's own selection.
        if (Common.nowMapItem._state == 6)
        {
            Main.Instance.OpenWindow("MineWin");
        }
        else
        {
            Main.Instance.OpenWindow("UserInfoWin");
        }
        
		
	}
	
	/// <summary>
	/// Resets battleType to 0 before opening the event window.
	/// </summary>
	private void sendGetEventTask(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		hideActBox();
		
        Common.battleType = 0;
		Main.Instance.OpenWindow("EventWin");
	}
	
	/// <summary>
	/// The attack button's meaning depends on the selection. The checks below run in order, and the
	/// first one that matches decides what happens and returns.
	/// </summary>
	private void sendCheckAttack(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// The menu closes first, so every exit below, including the silent returns, leaves it
		// hidden.
		hideActBox();

        Common.battleType = 0;
        
        // When war is not allowed between the player's area and the viewed area, nothing happens,
        // except for sort 20 objects, which pass through.
        if (!IncClass.checkIsAllowWar(Common.userVo.my_area_id, Common.mapAreaId))
        {
            if (Common.nowMapItem == null || Common.nowMapItem._sortId != 20)
                return;
        }
        

        // Empty tile: battle type 6 aimed at the tile, with no target user and sort id 0.
        if (Common.nowMapItem == null)
        {
            Common.battleType = 6;
            Common.battleMoveX = moveX;
            Common.battleMoveY = moveY;
            // Integer division: moveX 1050 gives map x 5.
            Common.battleMapX = moveX / 200;
            Common.battleMapY = moveY / 200;
            Common.battleTUserName = IncClass.Inter(498);
            Common.battleMapSortId = 0;
            Common.battleTUserId = 0;
            Common.battleAreaId = Common.mapAreaId;
            Main.Instance.OpenWindow("WarWin");
            return;
        }


        // An object with shield time left cannot be attacked; a tip is shown instead.
        if (Common.nowMapItem && Common.nowMapItem.dataVo.shield_time > 0)
        {
            IncClass.tipTextWin(535);
            return;
        }


		// The player's own object in state 4, 7 or 8: sends a recall for the mission id held in
		// _id instead of attacking.
		if (Common.nowMapItem._state == 4 || Common.nowMapItem._state == 7 || Common.nowMapItem._state == 8)
		{
			if (Common.nowMapItem._userId == Common.userId)
			{
				send_re_call __send_re_call = new send_re_call();
				__send_re_call.mission_id = Common.nowMapItem._id;
				Net.send(NetConstKey.SEND_20019, __send_re_call);
                   
				return;
			}
		}

        // When Common.isGateIsNoPass is set, anything except a sort 10 object asks for
        // confirmation; on confirm, changeWarToGate aims the attack at the area's sort 10 object.
        if (Common.isGateIsNoPass && Common.nowMapItem.dataVo.sort_id != 10)
        {
            IncClass.confirmWin(IncClass.Inter(1572), changeWarToGate, null);
            return;
        }
        
	

		// Sort 20 uses battle type 12 and the object's own area id.
		if (Common.nowMapItem._sortId == 20)
		{
			Common.battleMapSortId = 20;
			Common.battleMapId = Common.nowMapItem._id;
			Common.battleType = 12;

            Common.battleAreaId = Common.nowMapItem.dataVo.map_area_id;
            // The float division truncates toward zero: _mapX 1050 gives 5.25, then 5.
            Common.battleMapX = (int)(Common.nowMapItem._mapX / 200.0f);
            Common.battleMapY = (int)(Common.nowMapItem._mapY / 200.0f);
			
			Common.battleTUserName = Common.nowMapItem._name;
			
			Main.Instance.OpenWindow("WarWin");
			return;
		}

		if (Common.nowMapItem._sortId == 18)
		{
			Main.Instance.OpenWindow("BossWin");
			return;
		}

		// State 6 objects open MineWin.
		if (Common.nowMapItem._state == 6)	//矿
		{

            Main.Instance.OpenWindow("MineWin");
			return;
		}

        // Sort 7 and 9 fill the battle target first. Sort 9 opens WarWin directly; sort 7 sends
        // request 10802 with the object id, and the server's reply decides what follows.
        if (Common.nowMapItem._sortId == 7 || Common.nowMapItem._sortId == 9)
        {
            Common.battleMapId = Common.nowMapItem._id;
            Common.battleMapSortId = Common.nowMapItem._sortId;
			Common.battleMapX = (int)(Common.nowMapItem._mapX / 200.0f);
            Common.battleMapY = (int)(Common.nowMapItem._mapY / 200.0f);
            Common.battleTUserName = Common.nowMapItem._name;
            Common.battleAreaId = Common.nowMapItem.dataVo.map_area_id;
         
            if (Common.nowMapItem._sortId == 9)
            {
                Main.Instance.OpenWindow("WarWin");
            }
            else
            {
                send_map_ui_is_head_off __send_map_ui_is_head_off = new send_map_ui_is_head_off();
                __send_map_ui_is_head_off.id = Common.nowMapItem._id;
                Net.send(NetConstKey.SEND_10802, __send_map_ui_is_head_off);
            }

			return;
        }



		// An object in a battle: a user in the battle's user list enters the battle scene at once;
		// anyone else must first get a side.
		if (Common.nowMapItem._battleId > 0)
		{
            if (Common.nowMapItem._battleUserIdList.Contains(Common.userId))
            {
                Common.battleId = Common.nowMapItem._battleId;
                Main.Instance.openScene("Battle");
            }
            else
            {
                // Sort 8 and 10 battles cannot be joined from outside; only a tip is shown.
                if ((Common.nowMapItem._sortId == 8 || Common.nowMapItem._sortId == 10) )
                {
                    IncClass.tipTalkWin(2637);
                    return;
                }

                // Side: 1 if the player's league attacks, 0 if it defends, -1 if the player has no
                // league or the league is on neither side.
                int __camps = -1;

                if (Common.userVo.league_id > 0)
                {
                    if (Common.nowMapItem.dataVo.atk_guild_id == Common.userVo.league_id)
                    {
                        __camps = 1;
                    }
                    else if (Common.nowMapItem.dataVo.def_guild_id == Common.userVo.league_id)
                    {
                        __camps = 0;
                    }
                }

                if (__camps == -1)
                {
                    // Without a side, the side chooser opens unless it is already open.
                    if (ChooseBattleWin.Instance == null)
                    {
                        IncClass.showChooseBattleWin();
                    }
                    return;
                }

                Common.battleCamps = __camps;
                
                Common.battleId = Common.nowMapItem._battleId;

                Common.battleMapId = Common.nowMapItem._id;
                Common.battleMapSortId = Common.nowMapItem._sortId;
				Common.battleMapX = (int)(Common.nowMapItem._mapX / 200.0f);
				Common.battleMapY = (int)(Common.nowMapItem._mapY / 200.0f);
                Common.battleTUserName = Common.nowMapItem._name;
                Common.battleTUserId = Common.nowMapItem._userId;
                Common.battleAreaId = Common.mapAreaId;

                Main.Instance.OpenWindow("WarWin");
            }
			
			return;
		}

        // No battle from here on. A player in a league cannot attack a same-league object, except
        // sort 8 or 10.
        if (Common.nowMapItem != null)
        {
            if (Common.nowMapItem._leagendId == Common.userVo.league_id && Common.userVo.league_id > 0 && Common.nowMapItem._sortId != 8 && Common.nowMapItem._sortId != 10)
            {
                IncClass.tipTalkWin(801);
                return;
            }

            // Safe areas block attacks on sort 8, 10 and 1.
            if (Common.isSafeArea)
            {
                if (Common.nowMapItem._sortId == 8 || Common.nowMapItem._sortId == 10 || Common.nowMapItem._sortId == 1)
                {
                    IncClass.tipTalkWin(1574);
                    return;
                }
            }

            if (Common.nowMapItem._sortId == 8 || Common.nowMapItem._sortId == 10)
            {
                // Sort 8/10 in state 16: only the attacking or defending league may continue, as
                // battle type 3 with that object's mission.
                if (Common.nowMapItem.dataVo.state == 16)
                {
                    if (Common.nowMapItem.dataVo.atk_guild_id == Common.userVo.league_id || Common.nowMapItem.dataVo.def_guild_id == Common.userVo.league_id)
                    {
                        Common.battleTUserName = Common.nowMapItem._name;
                        Common.missionId = Common.nowMapItem.dataVo.mission_id;
                        Common.battleType = 3;
                        // Side 0 if the object belongs to the player's league, else 1.
                        Common.battleCamps = ((Common.nowMapItem._leagendId == Common.userVo.league_id) ? 0 : 1);
                        Common.battleAreaId = Common.nowMapItem.dataVo.map_area_id;
                        Main.Instance.OpenWindow("WarWin");
                    }
                    else
                    {
                        IncClass.tipTextWin(1633);
                    }
                    

                    return;
                }
            }
        }
	

        // Default case: a plain attack, battle type 1, aimed at the object with its owner, league
        // and area.
        if (Common.nowMapItem != null)
        {
            Common.battleType = 1;
            Common.battleId = Common.nowMapItem._battleId;
			Common.battleMapId = Common.nowMapItem._id;
			Common.battleMapSortId = Common.nowMapItem._sortId;
			Common.battleMapX = (int)(Common.nowMapItem._mapX / 200.0f);
			Common.battleMapY = (int)(Common.nowMapItem._mapY / 200.0f);
			Common.battleTUserName = Common.nowMapItem._name;
			Common.battleTUserId = Common.nowMapItem._userId;
			Common.battleTLeagueId = Common.nowMapItem._leagendId;
            Common.battleAreaId = Common.nowMapItem.dataVo.map_area_id;
			Main.Instance.OpenWindow("WarWin");
        }
		
		
	}

	/// <summary>
	/// Moves the player's city to moveX/moveY, or sends request 10810 without a body when the city
	/// already has a mission. Moves into another area are allowed only into a neighbouring area and
	/// go through area-sort checks.
	/// </summary>
	private void sendMoveCity(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");

        if (Common.isGateIsNoPass)
        {
            IncClass.confirmWin(IncClass.Inter(1572), changeWarToGate, Common.mapAreaId);
            return;
        }

		// With no cost set and no mission, the click does nothing and the menu stays open.
		// Map.Instance.myCity is read without a null check.
		if (this._moveCityNeedParticle == 0 && Map.Instance.myCity._missionId == 0)
			return;

        // The other-area branch does not compare the particle cost with the player's particles.
        if (Common.userVo.my_area_id != Common.mapAreaId)
        {
            bool __isNear = IncClass.checkIsNearArea(Common.userVo.my_area_id, Common.mapAreaId);

            if (__isNear)        //临近区
            {
                map_area_config __fromMapArea = map_area_config.GetObj(Common.userVo.my_area_id);
                map_area_config __toMapArea = map_area_config.GetObj(Common.mapAreaId);

                // Moving between areas of different sorts where one side is sort 1: a destination
                // of another sort opens AreaTipWin in mode 1 with the target; a sort 1 destination
                // only shows tip 1605.
                if (__fromMapArea.Area_Sort != __toMapArea.Area_Sort)
                {
                    if (__fromMapArea.Area_Sort == 1 || __toMapArea.Area_Sort == 1)
                    {
                        if (__toMapArea.Area_Sort != 1)
                        {
                            Main.Instance.OpenWindow("AreaTipWin");
                            AreaTipWin.Instance.initData(1, __fromMapArea, __toMapArea, this.moveX, this.moveY);
                        }
                        else
                        {
                            IncClass.tipTalkWin(1605);
                        }
                        
                        hideActBox();
                        return;
                    }
                }


                // The move request goes out only when some loaded map item has sort id 10;
                // otherwise the menu just closes.
                MapItem __city = Common.allMapItemVos.Find(delegate(MapItem n) {
                    return n._sortId == 10;
                });

                if (__city != null)
                {
                    send_map_ui_move_user_city __send_map_ui_move_user_city = new send_map_ui_move_user_city();
                    __send_map_ui_move_user_city.x = moveX;
                    __send_map_ui_move_user_city.y = moveY;
                    __send_map_ui_move_user_city.map_area_id = Common.mapAreaId;
                    Net.send(NetConstKey.SEND_10807, __send_map_ui_move_user_city);
                    // Passing null to moveToCity follows the request without waiting for a reply.
                    Map.Instance.moveToCity(null);
                    // Resetting the cost to 0 makes later clicks stop at the early return unless a
                    // cost is set again or the city has a mission.
                    this._moveCityNeedParticle = 0;
                }
            }
            else
            {
                IncClass.tipTalkWin(IncClass.Inter(1531));
            }

            hideActBox();
        }
        else
        {
            // Same area with a mission already running: sends 10810 instead of a move.
            if (Map.Instance.myCity && Map.Instance.myCity._missionId > 0)
            {
                Net.send(NetConstKey.SEND_10810);
                hideActBox();
                return;
            }
            

            // Too few particles shows tip 450 and keeps the menu open, because hideActBox comes
            // after this check.
            if (Common.userVo.particle < this._moveCityNeedParticle)
            {
                IncClass.tipTextWin(450);
                return;
            }

			hideActBox();

            send_map_ui_move_user_city __send_map_ui_move_user_city1 = new send_map_ui_move_user_city();
            __send_map_ui_move_user_city1.x = moveX;
            __send_map_ui_move_user_city1.y = moveY;
            __send_map_ui_move_user_city1.map_area_id = Common.mapAreaId;
            Net.send(NetConstKey.SEND_10807, __send_map_ui_move_user_city1);
            this._moveCityNeedParticle = 0;
        }
	}

    /// <summary>
    /// Flies the city to moveX/moveY with request 10808 and is_money false. Unlike the move
    /// handler, it has no neighbour check and no particle check; only the gate rule and the
    /// area-sort rule apply.
    /// </summary>
    private void sendFlyCity(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");

		// The menu closes before any check, so every path ends with it hidden.
		hideActBox();

        if (Common.isGateIsNoPass)
        {
            IncClass.confirmWin(IncClass.Inter(1572), changeWarToGate, Common.mapAreaId);
            return;
        }

        // GetObj is used without a null check; both area ids must have config entries.
        map_area_config __fromMapArea = map_area_config.GetObj(Common.userVo.my_area_id);
        map_area_config __toMapArea = map_area_config.GetObj(Common.mapAreaId);


        if (__fromMapArea.Area_Sort != __toMapArea.Area_Sort)
        {
            if (__fromMapArea.Area_Sort == 1 || __toMapArea.Area_Sort == 1)
            {
                // Same area-sort rule as the move handler, with AreaTipWin in mode 2.
                if (__toMapArea.Area_Sort != 1)
                {
                    Main.Instance.OpenWindow("AreaTipWin");
                    AreaTipWin.Instance.initData(2, __fromMapArea, __toMapArea, this.moveX, this.moveY);
                }
                else
                {
                    IncClass.tipTalkWin(1605);
                }

                return;
            }
        }

        send_move_user_city_paymoney __send_move_user_city_paymoney = new send_move_user_city_paymoney();
        __send_move_user_city_paymoney.is_money = false;
        __send_move_user_city_paymoney.map_area_id = Common.mapAreaId;
        __send_move_user_city_paymoney.x = moveX;
        __send_move_user_city_paymoney.y = moveY;
        Net.send(NetConstKey.SEND_10808, __send_move_user_city_paymoney);
        
    }

    /// <summary>
    /// Builds a location string for the chat window and opens it without closing this menu.
    /// </summary>
    private void sendLocationToChat(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        
		int __x = 0;
		int __y = 0;
		// A selected sort 7 object takes its coordinates from Map.Instance.nowMapX/Y, and stays at
		// 0,0 if Map.Instance is missing. Other objects use their own map position, and an empty
		// tile uses moveX/moveY.
		if (Common.nowMapItem)
		{
			if(Common.nowMapItem._sortId == 7)
			{
				if(Map.Instance)
				{
					__x = Map.Instance.nowMapX;
					__y = Map.Instance.nowMapY;
				}
			}
			else
			{
				__x = (int)Common.nowMapItem._mapX;
				__y = (int)Common.nowMapItem._mapY;
			}
		}
		else
		{
			__x = moveX;
			__y = moveY;
		}

        if (Common.nowMapItem != null)
        {
            // x goes through showMapLocationX and y through showMapLocationY, as in
            // sendSavePosition.
            Common.chatInfo = Common.nowMapItem._name + " <ls>[" + Common.mapAreaId + "," + IncClass.showMapLocationX(__x) + "," + IncClass.showMapLocationY(__y) + "]<le>";
        }
        else
        {
            // Empty tile: the string has no name prefix, only the area id and the converted
            // coordinates between the markers.
            Common.chatInfo = "<ls>[" + Common.mapAreaId + "," + IncClass.showMapLocationX(__x) + "," + IncClass.showMapLocationY(__y) + "]<le>";
        }
        Main.Instance.OpenWindow("ChatWin");
    }

    /// <summary>
    /// Saves the current target as a bookmark with request 16501, using icon 1 and the delete and
    /// edit flags both false. The list window is opened before the request is sent.
    /// </summary>
    private void sendSavePosition(GameObject go)
    {
        Main.Instance.OpenWindow("PositionListWin");


        // An empty tile uses moveX/moveY; a selected object uses its own map position instead.
        int __x = moveX;
        int __y = moveY;


        if (Common.nowMapItem != null)
        {
            __x = (int)Common.nowMapItem._mapX;
            __y = (int)Common.nowMapItem._mapY;
        }

        map_area_config __mapArea = map_area_config.GetObj(Common.mapAreaId);

        send_edit_record_posi __send_edit_record_posi = new send_edit_record_posi();
        __send_edit_record_posi.is_del = false;
        __send_edit_record_posi.record_posi_info = new proto_record_posi_info();

       // A selected object is saved under its name; a tile is saved as the area name followed by
       // the converted coordinates.
       __send_edit_record_posi.record_posi_info.info = Common.nowMapItem != null ? Common.nowMapItem._name : __mapArea.Name + "(" + IncClass.showMapLocationX(__x) + "," + IncClass.showMapLocationY(__y) + ")";
        __send_edit_record_posi.record_posi_info.icon = 1;
       // Stores the converted coordinates that showMapLocationX/Y return, not the raw map units.
       __send_edit_record_posi.record_posi_info.x = IncClass.showMapLocationX(__x);
       __send_edit_record_posi.record_posi_info.y = IncClass.showMapLocationY(__y);
        __send_edit_record_posi.record_posi_info.map_area_id = Common.mapAreaId;
        __send_edit_record_posi.is_edit = false;

        Net.send(NetConstKey.SEND_16501, __send_edit_record_posi);
    }



    /// <summary>
    /// Confirm callback for the gate rule. The argument is not read; the target comes from
    /// Common.mapAreaId.
    /// </summary>
    private void changeWarToGate(object obj)
    {
        // Looks up the sort 10 entry of the current area in the loaded map data; without one,
        // nothing changes.
        proto_map_info __cityVo = Common.mapDataVo.map_list.Find(delegate(proto_map_info n)
        {
            return n.sort_id == 10 && n.map_area_id == Common.mapAreaId;
        });

        if (__cityVo == null)
        {
            return;
        }

        
        // WarWin.Instance must exist here. Its initData runs before the Common battle fields below
        // are filled.
        WarWin.Instance.toAreaId = Common.mapAreaId;
        WarWin.Instance.initData();

        Common.battleType = 1;
        Common.battleId = __cityVo.battle_id;
        Common.battleMapId = __cityVo.id;
        Common.battleMapSortId = __cityVo.sort_id;
        // Integer division of the raw map position: x 1050 gives 5.
        Common.battleMapX = __cityVo.x / 200;
        Common.battleMapY = __cityVo.y / 200;
        Common.battleTUserName = __cityVo.user_name;
        Common.battleTUserId = __cityVo.user_id;
        Common.battleTLeagueId = __cityVo.user_guild_id;
        Common.battleAreaId = __cityVo.map_area_id;
    }
}

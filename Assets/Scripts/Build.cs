/*
 * Runs one building's widget in the city view. initData takes the server's build record, looks up
 * its configs, and sets the sprite, effect names and upgrade state. For sort ids 8, 9 and 1 it
 * also starts a per-second local output that fills a pickup bubble. The buildTimer coroutine
 * counts an upgrade down, switches between the free-finish and speed-up buttons, and tells the
 * server when the countdown ends. Tapping the bubble works out how much the player can hold, sends
 * icons flying to the top bar that each add a share to Common.userVo when they land, and sends a
 * collect request.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Build : MonoBehaviour
{
    public long _id;
    public long _missionId;
    public int _lv;
    public int _limitLv;
    public int _buildSortId;
    public Int16 _buildId;
	public int _nowResNum;
	public float _effNum1;
	public float _effNum2;
    public float _effMaxNum1;
    public float _effMaxNum2;
    public float _effNextNum1;
    public float _effNextNum2;
    public int _storeNum;
	public string _effPic1;
	public string _effPic2;

    public int _maxHp;
    public int _nextNeedTime;
    public int _needTime;
    public int _nowTime;
    public int _needGameMoney;

    public string _refreshTime;



    public string _effName1 = string.Empty;
    public string _effName2 = string.Empty;

    /// <summary>
    /// Set by pickUpRes for the resource just collected and sent as goods_sort_id in refresh
    /// requests; it stays 0 until a pickup happens, and OnDestroy checks that.
    /// </summary>
    private sbyte _resSortId;

    public UIButton buildBt;
    private UISpriteAnimation buildMovie;

    
    public UISprite buildPro;
    public UILabel buildNameLabel;
    public UILabel buildTimeLabel;
    public GameObject buildLvUpBox;

    public UIButton pickUpBox;
    public UILabel pickUpNum;

    public UIButton buildFreeBt;
    private UIButton buildQuickUpBt;

    private Transform lockImg;

    public Goods equipGoodsVo;

    public proto_build_info dataVo;
    public build_config buildConfigVo;
    public build_up_config buildUpConfigVo;
    public build_sort_config buildSortConfigVo;

    /// <summary>
    /// Amount stored in the building, kept as a float so output of a fraction of a unit per second
    /// can add up; it is capped at _maxRes.
    /// </summary>
    private float _nowRes;
    private int _maxRes;
    /// <summary>
    /// Share each flying icon adds to the player on landing; it is computed in pickUpRes and read
    /// in resFlyEnd.
    /// </summary>
    private int _nowCommonRes;
    private UISprite __targetIcon;
    /// <summary>
    /// Finds the child widgets by path; initData and the timer use these references, so the child
    /// names must match the prefab.
    /// </summary>
    private void Awake()
    {
        buildBt = transform.Find("buildBt").GetComponent<UIButton>();
        buildMovie = buildBt.GetComponent<UISpriteAnimation>();
        
        buildLvUpBox = transform.Find("lvUpBox").gameObject;



        buildNameLabel = transform.Find("buildName").GetComponent<UILabel>();

        buildTimeLabel = buildLvUpBox.transform.Find("lvUpTime").GetComponent<UILabel>();
        buildPro = buildLvUpBox.transform.Find("lvUpPro").GetComponent<UISprite>();

        buildFreeBt = buildLvUpBox.transform.Find("buildFreeBt").GetComponent<UIButton>();
        buildQuickUpBt = buildLvUpBox.transform.Find("buildQuickUpBt").GetComponent<UIButton>();

        lockImg = transform.Find("buildBt/lockImg");
    }
    // Use this for initialization
    void Start()
    {
        // Only the resource-producing sort ids get a pickup bubble; the same three ids are checked
        // in initData and OnDestroy.
        if (_buildSortId == 8 || _buildSortId == 9||_buildSortId == 1)
        {
            pickUpBox = transform.Find("pickUpBox").GetComponent<UIButton>();
            pickUpNum = transform.Find("pickUpBox/pickUpNum").GetComponent<UILabel>();
            pickUpBox.gameObject.SetActive(false);
        }

        

        buildLvUpBox.gameObject.SetActive(false);

        // Both buttons share one handler; finishBuild decides between them from the remaining
        // time, not from which button was pressed.
        UIEventListener.Get(buildFreeBt.gameObject).onClick = finishBuild;
        UIEventListener.Get(buildQuickUpBt.gameObject).onClick = finishBuild;
    }


    void finishBuild(GameObject go)
    {
        // Below the free threshold the upgrade is finished by a direct request; otherwise
        // Common.nowBuild is set so the speed-up window knows which building to act on.
        if (_nowTime < Common.userVo.free_build_time)
        {
            send_fast_build_up __vo = new send_fast_build_up ();
            __vo.mission_id = _missionId;
            __vo.is_ask = false;
            Net.send(10307, __vo);
        }
        else
        {
            CityWin.Instance.hideBuildButtonList(null);
            Common.nowBuild = this;
            Main.Instance.OpenWindow("BuildingSpeedUpWin");
        }
    }


    public void initData(proto_build_info __dataVo)
    {
        dataVo = __dataVo;

        buildSortConfigVo = build_sort_config.GetObj(dataVo.build_sort_id);
        buildConfigVo = build_config.GetObj(dataVo.build_id);
        // Picks the level entry whose sort id and level match the record; when no entry matches,
        // Find returns null.
        buildUpConfigVo = build_up_config.GetList(false).Find(n => n.Build_Sort_Id == dataVo.build_sort_id && n.Lv == dataVo.lv);
        if (dataVo.build_sort_id == 19)
        {
            if (dataVo.equip_id_list.Count > 0)
            {
                equipGoodsVo = IncClass.getGoodsVo(1, dataVo.equip_id_list[0]);
                buildBt.normalSprite = equipGoodsVo._bigPic;
                UISprite __bg = buildBt.GetComponent<UISprite>();
                // Resizes the button to the new sprite's atlas size so images of different sizes
                // are not stretched.
                if (__bg != null )
                {
                    UISpriteData sprite = buildBt.GetComponent<UISprite>().GetAtlasSprite();
                    if (sprite != null)
                    {
                        __bg.width = sprite.width;
                        __bg.height = sprite.height;
                    }
                }
                // Refreshes the fortress window only when the building it is showing
                // (Common.nowBuild) is this one.
                if (FortressWin.Instance != null && Common.nowBuild._id == _id)
                {
                    FortressWin.Instance.getFortressInfo();
                }
            }
            else
            {
                buildBt.normalSprite = "FortressImg0";
            }

        }
        else
        {
            buildBt.normalSprite = buildUpConfigVo.Pic;
            UISprite __bg = buildBt.GetComponent<UISprite>();
            UISpriteData sprite = __bg.GetAtlasSprite();
            if (sprite != null)
            {
                __bg.width = sprite.width;
                __bg.height = sprite.height;
            }
        }

        if (dataVo.eff_id1 > 0)
        {
            eff_config __eff_config = eff_config.GetObj(dataVo.eff_id1);
            _effName1 = __eff_config.EffName;
            _effPic1 = __eff_config.EffPic;
        }

        if (dataVo.eff_id2 > 0)
        {
            eff_config __eff_config = eff_config.GetObj(dataVo.eff_id2);
            _effName2 = __eff_config.EffName;
            _effPic2 = __eff_config.EffPic;
        }

        // Visibility comes from the _lv field, which initData does not set from dataVo.
        gameObject.SetActive(_lv > 0);

        // The animation plays only while an upgrade is in progress.
        if (buildMovie)
        {
            if (dataVo.is_up)
            {
                buildMovie.Play();
            }
            else
            {
                buildMovie.Pause();
            }
        }

        if (dataVo.is_up)
        {
            buildLvUp();
        }
        else
        {
            buildLvOver();
        }
        buildNameLabel.text = buildSortConfigVo.Name + " [Lv." + _lv + "]";

       
        // Offline catch-up: production since _refreshTime is added at _effNum1 per hour. For
        // example, a rate of 360 and 600 seconds elapsed give 360*600/3600 = 60, then capped at
        // _storeNum.
        if (_buildSortId == 8 || _buildSortId == 9 || _buildSortId == 1)
        {
            _nowRes = _nowResNum;
            TimeSpan timeSpan = Common.systemTime - Convert.ToDateTime(_refreshTime);
            float __time = (float)timeSpan.TotalSeconds;
            if (__time > 0)
            {
                _nowRes += _effNum1 * __time / 3600;
                if (_nowRes > _storeNum)
                {
                    _nowRes = _storeNum;
                }
                // The bubble appears only once at least 10 units are stored; smaller amounts build
                // up unseen.
                if (_nowRes >= 10)
                {
                    pickUpNum.text = ((int)_nowRes).ToString();
                    pickUpBox.gameObject.SetActive(true);
                }
            }
            _maxRes = _storeNum;
            // Cancelling first stops repeated initData calls from stacking several one-second
            // output loops.
            CancelInvoke("outputRes");
            InvokeRepeating("outputRes", 0, 1);
            UIEventListener.Get(pickUpBox.gameObject).onClick = pickUpRes;
        }
    }

    void outputRes()
    {
        // One second of output, matching the InvokeRepeating period; a rate of 360 per hour adds
        // 0.1 per call.
        _nowRes += _effNum1 / 3600;
        if (_nowRes > _maxRes)
        {
            _nowRes = _maxRes;
        }
        if (_nowRes >= 10)
        {
            pickUpNum.text = ((int)_nowRes).ToString();
            pickUpBox.gameObject.SetActive(true);
        }
        // && binds tighter than ||, so this reads as (metal building and metal full) or (particle
        // building and particle full); the second animation marks a full store.
        if (_buildSortId == 8 && Common.userVo.metal >= Common.userVo.metal_max || _buildSortId == 9 && Common.userVo.particle >= Common.userVo.particle_max)
        {
            pickUpBox.GetComponent<UISpriteAnimation>().namePrefix = "ResourceEff2_";
        }
        else
        {
            pickUpBox.GetComponent<UISpriteAnimation>().namePrefix = "ResourceEff1_";
        }
    }

    void pickUpRes(GameObject go)
    {
        int totalNum = 0;
        float num = 0;
        float addNum = 0;

        // Collects only what fits under the player's cap. For example, metal 900 of 1000 with 250
        // stored gives addNum 100, and 150 stays in the building.
        if (_buildSortId == 8)
        {
            if ((Common.userVo.metal + _nowRes) > Common.userVo.metal_max)
            {
                addNum = Common.userVo.metal_max - Common.userVo.metal;
            }
            else
            {
                addNum = _nowRes;
            }
        }
        else if (_buildSortId == 9)
        {
            if ((Common.userVo.particle + _nowRes) > Common.userVo.particle_max)
            {
                addNum = Common.userVo.particle_max - Common.userVo.particle;
            }
            else
            {
                addNum = _nowRes;
            }
        }
        else
        {
            addNum = _nowRes;
        }

        // Nothing fits, so the bubble shows the full-store animation and a tip is shown for metal
        // or particle; the stored amount is left as it is.
        if (addNum <= 0)
        {

            pickUpBox.GetComponent<UISpriteAnimation>().namePrefix = "ResourceEff2_";

            if (_buildSortId == 8)
            {
                IncClass.tipTextWin(336);
            }
            else if (_buildSortId == 9)
            {
                IncClass.tipTextWin(104);
            }
            return;
        }
        pickUpBox.GetComponent<UISpriteAnimation>().namePrefix = "ResourceEff1_";

        _nowRes -= addNum;
        num = addNum;
        // Picks the icon count from growing steps of 20, 30, 60, 110 and so on. For addNum 100:
        // 100−20=80, 80−30=50, 50−60=−10, so 3 icons. addNum is above 0 here, which keeps totalNum
        // at 1 or more for the division below.
        while (num > 0)
        {
            num -= (totalNum * totalNum * 10 + 20);
            ++totalNum;
        }
        pickUpBox.gameObject.SetActive(false);

        GameObject __movieObj;
        if (_buildSortId == 8)
        {
            _resSortId = 4;
            SoundAction.PlayAudio("pickMetal", transform);
            // The cast applies before the division, so this is integer division. With 100 and 3
            // icons each adds 33, and the remainder is not added locally.
            _nowCommonRes = (int)addNum / totalNum;
            __movieObj = Resources.Load("MetalIcon") as GameObject;
            __targetIcon = SysWin.Instance.transform.Find("AnchorTop/metalIcon").GetComponentInParent<UISprite>();

        }
        else if (_buildSortId == 9)
        {
            _resSortId = 5;
            SoundAction.PlayAudio("pickParticle",transform);
            _nowCommonRes = (int)addNum / totalNum;
            __movieObj = Resources.Load("ParticleIcon") as GameObject;
            __targetIcon = SysWin.Instance.transform.Find("AnchorTop/particleIcon").GetComponentInParent<UISprite>();
        }
        else if (_buildSortId == 1)
        {
            _resSortId = 2;
            SoundAction.PlayAudio("pickGameMoney", transform);
            _nowCommonRes = (int)addNum / totalNum;
            __movieObj = Resources.Load("GameMoneyIcon") as GameObject;
            __targetIcon = SysWin.Instance.transform.Find("AnchorTop/gameMoneyIcon").GetComponentInParent<UISprite>();
            
        }
        else
        {
            return;
        }



        // Each icon follows a three-point path from the tapped bubble through a random point just
        // above it to the top-bar icon. Only the last icon uses a fixed 1.7 s, longer than the
        // random 1.0 to 1.6 s of the others, so it lands last and triggers lastResFlyEnd.
        for (int i = 0; i < totalNum; ++i)
        {
            GameObject movie = NGUITools.AddChild(CityWin.Instance.effectPanel.gameObject, __movieObj);
            movie.transform.position = go.transform.position;
            Vector2 startPoint = movie.transform.position;
            Vector2 endPoint = __targetIcon.transform.position;
            List<Vector3> paths = new List<Vector3>();
            paths.Add(new Vector3(startPoint.x, startPoint.y, 0));
            paths.Add(new Vector3(UnityEngine.Random.Range(startPoint.x - 0.5f, startPoint.x + 0.5f), UnityEngine.Random.Range(startPoint.y + 0.1f, startPoint.y + 0.3f), 0));
            paths.Add(new Vector3(endPoint.x, endPoint.y, 0));
            float duringTime = UnityEngine.Random.Range(1.0f, 1.6f);
            if (i == totalNum - 1)
            {
                duringTime = 1.7f;
                iTween.MoveTo(movie, iTween.Hash("path", paths.ToArray(), "time", duringTime, "easetype", iTween.EaseType.easeInOutSine, "onComplete", "lastResFlyEnd", "onCompleteTarget", gameObject, "onCompleteParams", movie));
            }
            else
            {
                iTween.MoveTo(movie, iTween.Hash("path", paths.ToArray(), "time", duringTime, "easetype", iTween.EaseType.easeInOutSine, "onComplete", "resFlyEnd", "onCompleteTarget", gameObject, "onCompleteParams", movie));
            }

            
        }

        // The collect request goes out right away, while the icons are still flying. _refreshTime
        // is reset in the format that initData parses back with Convert.ToDateTime.
        send_get_build_res _vo = new send_get_build_res();
        _vo.user_build_id = _id;
        Net.send(10305, _vo);
        _refreshTime = Common.systemTime.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Runs for the final icon: after its own landing work it asks the server for the user's
    /// current count of the collected resource.
    /// </summary>
    void lastResFlyEnd(GameObject __movie)
    {
        resFlyEnd(__movie);

        send_ref_user_info __vo = new send_ref_user_info();
        __vo.goods_sort_id = _resSortId;
        Net.send(20002, __vo);
    }
    /// <summary>
    /// Fades and enlarges the icon over 0.15 s, and destroys it just after, so the tweens finish
    /// before the object is removed.
    /// </summary>
    void resFlyEnd(GameObject __movie)
    {
        SoundAction.PlayAudio("putDown", transform);
        float useTime = 0.15f;
        TweenAlpha.Begin(__movie.gameObject, useTime, 0);
        iTween.ScaleTo(__movie.gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", useTime));
        Destroy(__movie.gameObject, useTime + 0.05f);

        // Any sort id other than 8 or 9 is credited to game_money; pickUpRes only starts flights
        // for sort id 1 in that case.
        if (_buildSortId == 8)
        {
            Common.userVo.metal += _nowCommonRes;
        }
        else if (_buildSortId == 9)
        {
            Common.userVo.particle += _nowCommonRes;
        }
        else
        {
            Common.userVo.game_money += _nowCommonRes;
        }
        if (SysWin.Instance)
        {
            SysWin.Instance.refreshData();
        }
    }


    void buildLvOver()
    {
        if (buildMovie)
        {
            buildMovie.Pause();
        }
        // The string form of StopCoroutine matches the string-started coroutine in buildLvUp;
        // stopping it here ends the countdown without sending the finish request.
        StopCoroutine("buildTimer");
        buildLvUpBox.gameObject.SetActive(false);
    }
    public void buildLvUp()
    {
        if (buildMovie)
        {
            buildMovie.Play();
        }
        buildLvUpBox.gameObject.SetActive(true);
        // Stops any running timer first so that calling buildLvUp again restarts the countdown
        // instead of running two at once.
        StopCoroutine("buildTimer");
        StartCoroutine("buildTimer");

    }


    /// <summary>
    /// Counts _nowTime down once per second and redraws the buttons, time label and progress bar.
    /// When it reaches zero it hides the box and asks the server to refresh the building. If
    /// _nowTime is already 0 or less, it does that at once.
    /// </summary>
    IEnumerator buildTimer()
    {
        while (_nowTime > 0)
        {
            --_nowTime;
            if (_nowTime < Common.userVo.free_build_time)
            {
                buildFreeBt.gameObject.SetActive(true);
                buildQuickUpBt.gameObject.SetActive(false);
            }
            else
            {
                buildFreeBt.gameObject.SetActive(false);
                buildQuickUpBt.gameObject.SetActive(true);
            }
            
           
            buildTimeLabel.text = IncClass.secondToTime(_nowTime);
            // Fraction of the upgrade done: for _needTime 100 and _nowTime 25 the bar fills to
            // (100−25)/100 = 0.75.
            buildPro.fillAmount = (float)(_needTime - _nowTime) / _needTime;
            yield return new WaitForSeconds(1.0f);
        }
        buildLvUpBox.gameObject.SetActive(false);

        send_build_ref __vo = new send_build_ref();
        __vo.user_build_id = _id;
        Net.send(10304, __vo);
    }

    /// <summary>
    /// When the widget is removed after at least one pickup, it asks the server for current user
    /// info for the last collected resource kind.
    /// </summary>
    private void OnDestroy()
    {
        if (_buildSortId == 8 || _buildSortId == 9||_buildSortId == 1)
        {
            if (_resSortId > 0)
            {
                send_ref_user_info __vo = new send_ref_user_info();
                __vo.goods_sort_id = _resSortId;
                Net.send(20002, __vo);
            }
        }
    }
}

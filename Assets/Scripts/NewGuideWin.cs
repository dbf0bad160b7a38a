/*
 * Runs a step-by-step tutorial overlay. It reads the player's saved guide step from Common.userVo,
 * finds the matching new_guide_config row, and highlights a control inside another window with a
 * click frame, arrows and a story box. doNewGuide writes the row's NextStep into
 * Common.userVo.new_step before the step is shown, so getNextStep later finds the following row
 * from that stored value. Clicks on the frame or the click animation go through doSomething, which
 * may forward the click to the real control before advancing. A press on clickBox advances through
 * clickCloseWin. When no row matches, the object destroys itself, and OnDestroy clears Instance
 * and Common.NowWin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewGuideWin : MonoBehaviour
{
    //引道背景
    private UISprite newGuideBg;
    //引道说明
    private UILabel newGuideInfo;
    //向上闪烁的指示
    private UIPanel arrowUp;
    //向下闪烁的指示
    private UIPanel arrowDown;
    //向左闪烁的指示
    private UIPanel arrowLeft;
    //向右闪烁的指示
    private UIPanel arrowRight;
    //背景遮罩
    private UISprite clickFrame;
    //指示碰撞器
    private BoxCollider boxCollider;
    //人物说话
    private UISprite newGuideActImg1;
    //引道功能按钮
    private string funName;
    //要显示的功能按钮
    private GameObject funBt;
    //点击图片
    private GameObject clickBox;
    //点击动效图
    private UISprite clickMovie;
    //是否点击锁定
    private bool isLock;
    //是否触发
    private bool isClick;
    //接收引道参数
    private object dataVo;
    //是否显示新手引导
    public bool isShowNewGuide;

    //配置信息
    private new_guide_config newGuideConfigVo;

    //对象实例
    public static NewGuideWin Instance;

    /// <summary>
    /// Caches child widgets by fixed child names. If any of these children is missing, Find returns
    /// null and the chained GetComponent throws, so the prefab must contain every name used here.
    /// </summary>
    private void Awake()
    {
        // Instance is set first so other code can reach the guide as soon as it wakes. OnDestroy
        // sets it back to null.
        Instance = this;

        //初始化
        newGuideBg = transform.Find("newGuideBg").GetComponent<UISprite>();
        // The story label is a child of newGuideBg, so hiding the background also hides the text.
        newGuideInfo = newGuideBg.transform.Find("newGuideInfo").GetComponent<UILabel>();
        clickFrame = transform.Find("clickFrame").GetComponent<UISprite>();
        boxCollider = clickFrame.GetComponent<BoxCollider>();
        arrowUp = transform.Find("arrowUpBox").GetComponent<UIPanel>();
        arrowDown = transform.Find("arrowDownBox").GetComponent<UIPanel>();
        arrowLeft = transform.Find("arrowLeftBox").GetComponent<UIPanel>();
        arrowRight = transform.Find("arrowRightBox").GetComponent<UIPanel>();
        newGuideActImg1 = transform.Find("newGuideActImg1").GetComponent<UISprite>();
        clickBox = transform.Find("clickBox").gameObject;
    }

    /// <summary>
    /// Handlers are bound before the first step runs, because sendGetNextSetp can reach doNewGuide,
    /// which may show clickFrame at once. clickBox uses onPress, so clickCloseWin receives the
    /// pressed or released flag; clickFrame uses onClick.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(clickBox).onPress = clickCloseWin;
        UIEventListener.Get(clickFrame.gameObject).onClick = doSomething;
        //开启提示文字
        arrowUp.gameObject.SetActive(false);
        arrowDown.gameObject.SetActive(false);
        arrowLeft.gameObject.SetActive(false);
        arrowRight.gameObject.SetActive(false);
        newGuideActImg1.gameObject.SetActive(false);
        clickFrame.gameObject.SetActive(false);
        newGuideBg.gameObject.SetActive(false);
        sendGetNextSetp();
    }

    /// <summary>
    /// Resumes the tutorial from the step saved on the player. A new_step of zero or less means no
    /// guide is left, and the window destroys itself. Example: sortid 2 and new_step 5 find row
    /// (2,5), and that row's NextStep, say 6, is passed as the next step. If the row is missing, 0
    /// is passed, but doNewGuide searches for the same row and then closes the window.
    /// </summary>
    public void sendGetNextSetp()
    {
        if (Common.userVo.new_step > 0)
        {
            //获取当前引道配置数据
            new_guide_config configVo = new_guide_config.GetList().Find(n => n.NewGuideSortId == Common.userVo.new_step_sortid && n.Step == Common.userVo.new_step);
            int next_step = configVo == null ? 0 : configVo.NextStep;
            doNewGuide(Common.userVo.new_step_sortid, Common.userVo.new_step, next_step);
        }
        else {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Looks up the next row in the same sort group through Common.userVo.new_step, which
    /// doNewGuide has already set to the previous row's NextStep. Nothing happens while no step is
    /// loaded. If the group has no such row, the window closes.
    /// </summary>
    private void getNextStep()
    {
        if (newGuideConfigVo != null)
        {
            //获取下一步引道配置数据
            new_guide_config nextConfigVo = new_guide_config.GetList().Find(n => n.NewGuideSortId == newGuideConfigVo.NewGuideSortId && n.Step == Common.userVo.new_step);
            if (nextConfigVo != null)
            {
                doNewGuide(newGuideConfigVo.NewGuideSortId, nextConfigVo.Step, nextConfigVo.NextStep);
            }
            else
            {
                closeWin();
            }
        }
    }

    /// <summary>
    /// Decodes a server message with Net.recv. Command 0 is ignored and every other command's
    /// result goes to IncClass.getResult. Exceptions are logged with their stack trace and reported
    /// through BuglyAgent under this object's name.
    /// </summary>
    public void requestData(ServerData e)
    {
        UInt16 cmd = e.HeadData;
        object getData = Net.recv(cmd, e._data);

        try
        {
            switch (cmd)
            {
                case 0:
                    break;
                default:
                    IncClass.getResult(getData);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.StackTrace);
            BuglyAgent.ReportException(ex, name);
        }
    }

    /// <summary>
    /// 开始新手引道
    /// </summary>
    /// <param name="__isFrist">是否是首次触发</param>
    private void doNewGuide(int __stepSort, int __nowStep, int __nextStep, bool __isFrist = true)
    {
        // Stops the timer or timer2 loop of the previous step, so only the new step positions the
        // frame and arrows.
        StopAllCoroutines();
        // A missing row for this sort and step ends the whole guide.
        newGuideConfigVo = new_guide_config.GetList().Find(n => n.NewGuideSortId == __stepSort && n.Step == __nowStep);
        if (newGuideConfigVo == null)
        {
            closeWin();
            return;
        }

        //直接变换step
        Common.userVo.new_step = __nextStep;
        //是否是服务器进的引道
        Common.isServerStep = newGuideConfigVo.IsServerStep;
        // Both flags are copied onto Common before the special check. new_step already holds
        // __nextStep at this point, so even a special step that stops here still advances the
        // stored step.
        Common.isSpecialNewStep = newGuideConfigVo.IsSpecialNewStep;

        // A special step deactivates the whole overlay and returns before any UI is set up and
        // before the 12900 report is sent.
        if (Common.isSpecialNewStep)
        {
            //如果出现特殊引道，那么就禁用，这时候应该有别的事情在占用
            gameObject.SetActive(false);
            return;
        }
        else
        {
            // Normal steps reactivate the object, since an earlier special step may have turned it
            // off.
            gameObject.SetActive(true);
        }

        // ShowPic becomes the sprite animation's name prefix. It only takes effect when the image
        // carries a UISpriteAnimation.
        if (!string.IsNullOrEmpty(newGuideConfigVo.ShowPic))
        {
            newGuideActImg1.gameObject.SetActive(true);
            UISpriteAnimation actImg = newGuideActImg1.GetComponent<UISpriteAnimation>();
            if (actImg != null)
            {
                actImg.namePrefix = newGuideConfigVo.ShowPic;
            }
        }
        else
        {
            newGuideActImg1.gameObject.SetActive(false);
        }

        //提示说明
        string tipName = newGuideConfigVo.TipName;
        //故事描述
        string storyInfo = newGuideConfigVo.StoryInfo;
        //故事对话UI
        string winName = newGuideConfigVo.WinName;
        //故事对话UI子控件
        string controlName = newGuideConfigVo.ControlName;

        //剧情框位置x
        int winX = newGuideConfigVo.WinX;
        //剧情框位置y
        int winY = newGuideConfigVo.WinY;
        //偏移x位置,描述框偏移位置
        int ofsetX = newGuideConfigVo.OffsetX;
        //偏移y位置
        int ofsetY = newGuideConfigVo.OffsetY;
        //不为空则是按下按钮触发
        bool isButton = newGuideConfigVo.IsButton;
        // When isLock is true, presses on clickBox do not advance the guide.
        isLock = newGuideConfigVo.IsLock;//锁定(改变UI数据)

        //隐藏所有箭头
        hideArrow();

        //设置一个点击降的动作
        string clickPic = newGuideConfigVo.Click_Pic;
        // Click_Pic is a Resources path to a prefab. Any earlier click animation is destroyed
        // first, so only one exists at a time. The new instance's click goes to doSomething, just
        // like clickFrame.
        if (clickPic != null&&clickPic!=string.Empty)
        {
            clickFrame.gameObject.SetActive(false);
            if (clickMovie != null)
            {
                DestroyImmediate(clickMovie.gameObject);
            }
            GameObject clickMovieObj = (GameObject)Resources.Load(clickPic);
            clickMovie = NGUITools.AddChild(gameObject, clickMovieObj).GetComponent<UISprite>();
            UIEventListener.Get(clickMovie.gameObject).onClick = doSomething;
        }
        else
        {
            //销毁点击降
            if (clickMovie != null)
            {
                // A step without Click_Pic removes the animation left over from an earlier step.
                DestroyImmediate(clickMovie.gameObject);
            }
        }
        //点击图片存在
        if (clickMovie)
        {
            // Unity's bool check treats a destroyed sprite as absent, so after the branch above
            // destroys it, this block is skipped. With an animation present, the step places it at
            // OffsetX/OffsetY, caches the target in funBt and returns. No 12900 report is sent and
            // no timer starts.
            isClick = true;//指引区
            clickMovie.transform.localPosition = new Vector2(ofsetX, ofsetY);
            funBt = getComponent(winName, controlName);
            return;
        }
        else
        {
            //第一步是工厂，那么直接调用进入工厂
            if (__isFrist)
            {
                // Runs only on the first entry. reLoad passes false, so retries do not open the
                // city or map again.
                if (winName == "CityWin")
                {
                    //进入场景菜单
                    if (!CityWin.Instance || !CityWin.Instance.isActiveAndEnabled)
                    {
                        SysWin.Instance.goCity(SysWin.Instance.cityBt.gameObject);
                    }
                }
                else if (winName == "Map")
                {
                    //进入地图
                    if (!Map.Instance || !Map.Instance.isActiveAndEnabled)
                    {
                        SysWin.Instance.goMap(null);
                    }
                }
            }
            // clickBox starts hidden. Later it is shown only for rows with IsMustClick.
            clickBox.gameObject.SetActive(false);//非指引区
            //打开指定的界面
            GameObject comObj = null;
            if (!isButton)
            {
                // A non-button step only points at its target; the player is not expected to click
                // through it. isClick false lets clickBox presses advance the step.
                isClick = false;//非指引区
                comObj = getComponent(winName, controlName);
                if (comObj == null)
                {
                    if (!string.IsNullOrEmpty(winName) && !string.IsNullOrEmpty(controlName))
                    {
                        newGuideBg.gameObject.SetActive(false);
                        // The target window exists by name but the control is not found yet. The
                        // step retries every 0.1 s through reLoad, with the story box hidden, and
                        // returns before the report is sent.
                        Invoke("reLoad", 0.1f);
                        return;
                    }
                    else
                    {
                        // When the window or control name is empty, the step shows only its story
                        // text at WinX/WinY.
                        newGuideBg.gameObject.SetActive(!string.IsNullOrEmpty(storyInfo));
                        if (!string.IsNullOrEmpty(storyInfo))
                        {
                            newGuideBg.transform.localPosition = new Vector2(winX, winY);
                        }
                        newGuideInfo.text = storyInfo;
                        clickBox.gameObject.SetActive(newGuideConfigVo.IsMustClick);
                    }
                }
                else
                {
                    newGuideBg.gameObject.SetActive(!string.IsNullOrEmpty(storyInfo));
                    if (!string.IsNullOrEmpty(storyInfo))
                    {
                        newGuideBg.transform.localPosition = new Vector2(winX, winY);
                    }
                    newGuideInfo.text = storyInfo;
                    // The frame stays fully opaque when no arrow is named. With an arrow named, it
                    // is kept active but at 0.01 alpha.
                    clickFrame.alpha = string.IsNullOrEmpty(tipName) ? 1 : 0.01f;
                    StartCoroutine(timer2(tipName, comObj.GetComponent<UIWidget>(), comObj));
                }
            }
            else
            {
                // Button steps set isClick, so clickBox presses are ignored and the step advances
                // only through doSomething.
                isClick = true;//指引区
                // For a SysWin functionList target, openCloseButton is called with arrowLeftBt
                // while that button is active, before the target is searched.
                if (newGuideConfigVo.WinName == "SysWin" && newGuideConfigVo.ControlName.Contains("functionList"))
                {
                    if (SysWin.Instance && SysWin.Instance.arrowLeftBt.isActiveAndEnabled)
                    { //则需要对话框出来
                        SysWin.Instance.openCloseButton(SysWin.Instance.arrowLeftBt.gameObject);
                    }
                }
                newGuideBg.gameObject.SetActive(!string.IsNullOrEmpty(storyInfo));
                if (!string.IsNullOrEmpty(storyInfo))
                {
                    newGuideBg.transform.localPosition = new Vector2(winX, winY);
                }
                newGuideInfo.text = storyInfo;
                comObj = getComponent(winName, controlName);
                if (comObj == null)
                {
                    newGuideBg.gameObject.SetActive(false);
                    Invoke("reLoad", 0.1f);
                    return;
                }
                // funBt is cached so doSomething can forward the click to this control.
                funBt = comObj;
                UISprite tempAtlas = comObj.GetComponent<UISprite>();
                BoxCollider tempBox = comObj.GetComponent<BoxCollider>();
                Vector2 tempVec2 = new Vector2();
                // The highlight size comes from the sprite's localSize when it has an atlas
                // sprite, otherwise from the collider size, otherwise it stays zero. A control
                // with neither component gets no frame and no timer.
                if (!tempAtlas && !tempBox)
                {
                    clickFrame.gameObject.SetActive(false);
                }
                else
                {
                    clickFrame.alpha = string.IsNullOrEmpty(tipName) ? 1 : 0.01f;
                    if (tempAtlas != null && tempAtlas.GetAtlasSprite() != null)
                    {
                        tempVec2 = tempAtlas.localSize;
                    }
                    else if (tempBox != null)
                    {
                        tempVec2 = tempBox.size;
                    }
                    StartCoroutine(timer(tipName, tempVec2, comObj));
                    if (controlName.Contains("buildBt"))
                    {
                        // Tweens CityWin.movePanel over 1 second to the negated sum of the button
                        // parent's and buildPanel's local positions. Example: parent (300,-100)
                        // and buildPanel (50,20) give a target of (-350,80). Both offsets are 0,
                        // so they add nothing.
                        Vector3 tempVec3 = -comObj.transform.parent.transform.localPosition - CityWin.Instance.buildPanel.transform.localPosition;
                        int tempOffsetX = 0;
                        int tempOffsetY = 0;
                        TweenPosition.Begin(CityWin.Instance.movePanel.gameObject, 1, tempVec3 + new Vector3(tempOffsetX, tempOffsetY));
                    }
                    if (controlName.Contains("lvUpBox/buildFreeBt"))
                    {
                        // The free-build button sits two levels below the entry that is moved into
                        // view, so its grandparent's position is used.
                        GameObject tempGo = comObj.transform.parent.parent.gameObject;
                        Vector3 tempVec3 = -tempGo.transform.localPosition - CityWin.Instance.buildPanel.transform.localPosition;
                        int tempOffsetX = 0;
                        int tempOffsetY = 0;
                        TweenPosition.Begin(CityWin.Instance.movePanel.gameObject, 1, tempVec3 + new Vector3(tempOffsetX, tempOffsetY));
                    }
                }
            }
        }

        //更新当前数据
        send_now_new_guide param = new send_now_new_guide();
        // Reached only once a step is fully set up. It sends command 12900 with the battle id, the
        // current step and the sort id narrowed to sbyte, so sort ids fit only within -128..127.
        param.battle_id = Common.battleId;
        param.step = __nowStep;
        param.step_sort = (sbyte)__stepSort;
        Net.send(12900, param);
    }

    /// <summary>
    /// 隐藏所有指示箭头
    /// </summary>
    private void hideArrow()
    {
        // Also hides clickFrame, so callers need only this one call to clear the whole pointer.
        arrowUp.gameObject.SetActive(false);
        arrowDown.gameObject.SetActive(false);
        arrowLeft.gameObject.SetActive(false);
        arrowRight.gameObject.SetActive(false);
        clickFrame.gameObject.SetActive(false);
    }

    /// <summary>
    /// Re-runs the current row with __isFrist false while its control is still missing. The stored
    /// NextStep is passed again, so new_step stays the same across retries.
    /// </summary>
    public void reLoad()
    {
        new_guide_config configVo = new_guide_config.GetList().Find(n => n.NewGuideSortId == newGuideConfigVo.NewGuideSortId && n.Step == newGuideConfigVo.Step);
        if (configVo != null)
        {
            doNewGuide(newGuideConfigVo.NewGuideSortId, newGuideConfigVo.Step, newGuideConfigVo.NextStep, false);
        }
    }

    /// <summary>
    /// 循环定时器
    /// </summary>
    private IEnumerator timer(string __arrowName, Vector2 __boxVec2, GameObject __go)
    {
        // Every Data.waitFixTime this loop re-finds the target if it was destroyed. It then shows
        // or hides the overlay and re-places the frame and arrows over the control.
        while (true)
        {
            if (__go == null && newGuideConfigVo != null)
            {
                __go = getComponent(newGuideConfigVo.WinName, newGuideConfigVo.ControlName);
            }

            //是否隐藏
            bool isHide = false;
            BaseUI[] winArr = Main.Instance.transform.GetComponentsInChildren<BaseUI>();
            // For CityWin or SysWin targets, any other BaseUI found under Main hides the overlay.
            // For example, a CityWin step stays hidden while another BaseUI window is open.
            if(newGuideConfigVo.WinName=="CityWin")
            {
                for (int i = 0; i < winArr.Length; i++)
                {
                    if (winArr[i].name != "CityWin")
                    {
                        isHide = true;
                    }
                }
            }else if(newGuideConfigVo.WinName == "SysWin")
            {
                for (int i = 0; i < winArr.Length; i++)
                {
                    if (winArr[i].name != "SysWin")
                    {
                        isHide = true;
                    }
                }
            }
            // Because && binds before ||, this hides the overlay when the control is missing or
            // inactive, when it has a disabled UIButton, or when isHide is set.
            if (__go == null || !__go.activeInHierarchy || (__go.GetComponent<UIButton>() != null && !__go.GetComponent<UIButton>().isEnabled || isHide))
            {
                // isShowNewGuide mirrors whether the overlay is currently visible over its target.
                isShowNewGuide = false;
                clickBox.gameObject.SetActive(false);
                clickFrame.gameObject.SetActive(false);
                newGuideBg.gameObject.SetActive(false);
                hideArrow();
                yield return Data.waitFixTime;
            }
            else
            {
                isShowNewGuide = true;
                clickBox.gameObject.SetActive(newGuideConfigVo.IsMustClick);
                newGuideBg.gameObject.SetActive(!string.IsNullOrEmpty(newGuideConfigVo.StoryInfo));
                clickFrame.gameObject.SetActive(true);
                int width = (int)__boxVec2.x;
                int height = (int)__boxVec2.y;
                // The frame takes the control's world position. Arrows are then offset from the
                // frame's local position by half the size, with integer division. Example: frame
                // (100,40) and height 61 put arrowUp at (100,10).
                clickFrame.transform.position = __go.transform.position;

                //闪烁箭头标志
                if (!string.IsNullOrEmpty(__arrowName))
                {
                    Vector2 clickFramePosition = clickFrame.transform.localPosition;
                    if (__arrowName == "arrowUp")
                    {
                        arrowUp.gameObject.SetActive(true);
                        arrowUp.transform.localPosition = new Vector2(clickFramePosition.x, clickFramePosition.y - height / 2);
                    }
                    else if (__arrowName == "arrowDown")
                    {
                        arrowDown.gameObject.SetActive(true);
                        arrowDown.transform.localPosition = new Vector2(clickFramePosition.x, clickFramePosition.y + height / 2);
                    }
                    else if (__arrowName == "arrowLeft")
                    {
                        arrowLeft.gameObject.SetActive(true);
                        arrowLeft.transform.localPosition = new Vector2(clickFramePosition.x + width / 2, clickFramePosition.y);
                    }
                    else if (__arrowName == "arrowRight")
                    {
                        arrowRight.gameObject.SetActive(true);
                        arrowRight.transform.localPosition = new Vector2(clickFramePosition.x - width / 2, clickFramePosition.y);
                    }
                }
                yield return Data.waitFixTime;
            }
        }
    }
    /// <summary>
    /// 第二种方式，只要组建是UIWidget则一切都解决
    /// </summary>
    /// <param name="__arrowName"></param>
    /// <param name="__widget"></param>
    /// <param name="__go"></param>
    /// <returns></returns>
    private IEnumerator timer2(string __arrowName, UIWidget __widget, GameObject __go)
    {
        // Works like timer, but without the other-window and disabled-button checks. It reads
        // width and height from the widget on every pass, so size changes are followed.
        while (true)
        {
            if (__go == null || !__go.activeInHierarchy)
            {
                isShowNewGuide = false;
                clickBox.gameObject.SetActive(false);
                clickFrame.gameObject.SetActive(false);
                newGuideBg.gameObject.SetActive(false);
                hideArrow();
                yield return Data.waitFixTime;
            }
            else
            {
                isShowNewGuide = true;
                clickBox.gameObject.SetActive(newGuideConfigVo.IsMustClick);
                newGuideBg.gameObject.SetActive(!string.IsNullOrEmpty(newGuideConfigVo.StoryInfo));
                clickFrame.gameObject.SetActive(true);
                int width = __widget.width;
                int height = __widget.height;
                clickFrame.transform.position = __go.transform.position;

                //闪烁箭头标志
                if (!string.IsNullOrEmpty(__arrowName))
                {
                    Vector2 clickFramePosition = clickFrame.transform.localPosition;
                    if (__arrowName == "arrowUp")
                    {
                        arrowUp.gameObject.SetActive(true);
                        arrowUp.transform.localPosition = new Vector2(clickFramePosition.x, clickFramePosition.y - height / 2);
                    }
                    else if (__arrowName == "arrowDown")
                    {
                        arrowDown.gameObject.SetActive(true);
                        arrowDown.transform.localPosition = new Vector2(clickFramePosition.x, clickFramePosition.y + height / 2);
                    }
                    else if (__arrowName == "arrowLeft")
                    {
                        arrowLeft.gameObject.SetActive(true);
                        arrowLeft.transform.localPosition = new Vector2(clickFramePosition.x + width / 2, clickFramePosition.y);
                    }
                    else if (__arrowName == "arrowRight")
                    {
                        arrowRight.gameObject.SetActive(true);
                        arrowRight.transform.localPosition = new Vector2(clickFramePosition.x - width / 2, clickFramePosition.y);
                    }
                }
                yield return Data.waitFixTime;
            }
        }
    }

    /// <summary>
    /// Resolves a control path inside a named window. CityWin and Map search from their own
    /// instance, BattleWin searches "BattleWin/&lt;control&gt;" under Battle, BattleRoot searches
    /// from Battle's root, and any other name searches "&lt;window&gt;/&lt;control&gt;" under Main.
    /// Example: "SysWin" with "functionList/x" becomes Main's "SysWin/functionList/x". The result
    /// is null when the window or control is absent, and callers retry.
    /// </summary>
    private GameObject getComponent(string __winName, string __comName)
    {

        Transform go = null;
        if (__winName == "CityWin")
        {
            if (CityWin.Instance == null)
            {
                return null;
            }
            go = CityWin.Instance.transform.Find(__comName);
        }
        else if (__winName == "Map")
        {
            if (Map.Instance == null)
            {
                return null;
            }
            go = Map.Instance.transform.Find(__comName);
        }
        else if (__winName == "BattleWin")
        {
            if (Battle.Instance == null)
            {
                return null;
            }
            go = Battle.Instance.transform.Find(__winName + "/" + __comName);
        }
        else if (__winName == "BattleRoot")
        {
            if (Battle.Instance == null)
            {
                return null;
            }
            go = Battle.Instance.transform.Find(__comName);
        }
        else
        {
            if (Main.Instance.transform.Find(__winName) == null)
            {
                return null;
            }
            go = Main.Instance.transform.Find(__winName + "/" + __comName);
        }
        if (go == null)
        {
            return null;
        }


        return go.gameObject;
    }

    /// <summary>
    /// Handles clicks on clickFrame or the click animation. It removes the animation and, for
    /// button steps, replays the click on the real control: onClick first, then onPress(true) if
    /// that throws. If both throw, it returns without advancing. Otherwise it advances through
    /// getNextStep.
    /// </summary>
    private void doSomething(GameObject go)
    {
        if (clickMovie != null)
        {
            DestroyImmediate(clickMovie.gameObject);
        }
        if (newGuideConfigVo.IsButton)
        {
            // funBt may still be null, for example when a click-animation step could not find its
            // control, so it is looked up again.
            if (funBt == null)
            {
                funBt = getComponent(newGuideConfigVo.WinName, newGuideConfigVo.ControlName);
            }
            //将事件传递
            try
            {
                funBt.GetComponent<UIEventListener>().onClick(funBt);
            }
            catch
            {
                try
                {
                    funBt.GetComponent<UIEventListener>().onPress(funBt, true);
                }
                catch
                {
                    return;
                }
            }
        }

        hideArrow();

        //判断当前步骤
        getNextStep();
    }

    /// <summary>
    /// 点击关闭菜单
    /// </summary>
    private void clickCloseWin(GameObject go, bool s)
    {
        // Ignores releases, guided-click steps and locked steps. Only a press on an unlocked,
        // non-button step advances the guide.
        if (isClick || isLock || !s)
        {
            return;
        }
        SoundAction.PlayUISound("buttonAll");
        isShowNewGuide = false;
        hideArrow();

        // new_step already holds the next step here. Zero or less means the guide is over.
        if (Common.userVo.new_step > 0)
        {
            getNextStep();
        }
        else
        {
            closeWin();
        }
    }

    public void closeWin()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}

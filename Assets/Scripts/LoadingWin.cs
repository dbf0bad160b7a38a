/*
 * Shows a loading screen with a random tip and a background image read from a file, then loads the
 * scene named in Common.ReadyLoadScene. openScene records the previous and current scene names in
 * Common and picks one of two progress coroutines. If the target City or Battle window already
 * exists, loadScene2 only animates the bar; otherwise loadScene loads the scene asynchronously
 * first. Both coroutines end in closeWin, which initialises the target scene's windows and then
 * hides or destroys this screen. readyCloseWin lets outside code finish the bar from its current
 * value.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

/// <summary>
/// 這是read小畫面
/// </summary>
public class LoadingWin : MonoBehaviour
{
    //-----參考-----
    private UILabel gameTip;//遊戲小TIPS

    private UITexture loadingBg;


    //==========
    private float displayProgress = 0;//目前執行到的度數

    //-----參考-----
    public static LoadingWin Instance;
    //===-----參考-----

    private String[] _gameTipStrArr;

    /// <summary>
    /// Progress added per fixed step; readyCloseWin recomputes it.
    /// </summary>
    private float _stepNum = 1;//進度步數

    WaitForFixedUpdate _waitTime = new WaitForFixedUpdate();

    private void Awake()
    {
        // Set in Awake so other scripts can reach the screen before Start runs.
        Instance = this;
        //===
        loadingBg = transform.Find("loadingBg").GetComponent<UITexture>();
        gameTip = transform.Find("gameTip").GetComponent<UILabel>();
    }

    void Start()
    {
        StartCoroutine(loadBg());
        // Uses mapSize as it is before openScene, which may reset it to 1 for non-Map scenes.
        transform.localScale = new Vector3(Common.mapSize, Common.mapSize, 1); //配合地圖

        openScene();
    }

    IEnumerator loadBg()
    {
        string __filepath = Data.getFilePath("loadingBg.jpg");

        WWW __getData = new WWW(__filepath);
        // Waits for the file read to finish; the texture's own size then becomes the widget size.
        yield return __getData;
        Texture2D __texture = __getData.texture;
        loadingBg.mainTexture = __texture;
        loadingBg.width = __texture.width;
        loadingBg.height = __texture.height;
    }

    /// <summary>
    /// 小畫面開始聯動所有事情
    /// </summary>
    public void openScene()
    {
        this.gameObject.SetActive(true);
        displayProgress = 0;

        //==
        _gameTipStrArr = IncClass.Inter(511).Split('|');
        // The integer overload excludes the upper bound, and Split returns at least one element,
        // so the index is always valid.
        int __n = UnityEngine.Random.Range(0, _gameTipStrArr.Length);
        gameTip.text = _gameTipStrArr[__n];

        // PreScence changes only when the scene changes, so reloading the same scene keeps the
        // earlier value.
        if (Common.NowLoadScene != Common.ReadyLoadScene)
        {
            Common.PreScence = Common.NowLoadScene;
        }
        Common.NowLoadScene = Common.ReadyLoadScene;

        // An empty name starts no coroutine, so the screen stays visible.
        if (Common.NowLoadScene != string.Empty)
        {
            if (Common.ReadyLoadScene != "Map")
            {
                Common.mapSize = 1;
            }

            //---
            if (Common.NowLoadScene == "City" && CityWin.Instance || Common.NowLoadScene == "Battle" && Battle.Instance)
            {//原本就已經有了
                StartCoroutine(loadScene2());
            }
            else
            {
                StartCoroutine(loadScene());
            }
        }
    }

    /// <summary>
    /// 讀取scene
    /// </summary>
    IEnumerator loadScene()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(Common.NowLoadScene);
        // With activation held back, progress stops at 0.9 until activation is allowed.
        async.allowSceneActivation = false;

        while (async.progress < 0.9f)
        {
            yield return _waitTime;
        }
        async.allowSceneActivation = true;

        //-----------
        int current = 0;
        // With the default step of 1, the bar takes 100 fixed steps.
        while (displayProgress < 100)
        {
            displayProgress += _stepNum;
            setLoadingPercen();
            yield return _waitTime;
        }
        while (current < 288)
        {
            current++;
            yield return _waitTime;
        }

        closeWin();
    }

    /// <summary>
    /// 讀取scene2
    /// </summary>
    IEnumerator loadScene2()
    {
        while (displayProgress < 100)
        {
            // At three units per step the bar needs 34 steps, since 102 is clamped to 100.
            displayProgress += _stepNum * 3;
            setLoadingPercen();
            yield return _waitTime;
        }

        closeWin();
    }

    private void setLoadingPercen()
    {
        // Clamps the overshoot left by the last step.
        if (displayProgress > 100)
        {
            displayProgress = 100;
        }
    }

    /// <summary>
    /// 要關閉readywin
    /// </summary>
    public void readyCloseWin()
    {
        // Sized to finish in about 25 steps: at 40 the step is 60/25 = 2.4; at 90 it would be 0.4,
        // so it is raised to 1.
        _stepNum = (100 - displayProgress) / 25;
        if (_stepNum < 1)
        {
            _stepNum = 1;
        }
        StartCoroutine(finishLoad());
    }

    private IEnumerator finishLoad()
    {
        while (displayProgress < 100)
        {
            displayProgress += _stepNum;
            setLoadingPercen();
            yield return _waitTime;
        }
        yield return new WaitForSeconds(0.35f);
        closeWin();
    }

    private void closeWin()
    {
        if (Common.NowLoadScene == "Battle")
        {
            if (Battle.Instance && !Battle.Instance.isActiveAndEnabled)
            {
                Battle.Instance.initData();
            }
        }
        else if (Common.NowLoadScene == "City")
        {
            if (SysWin.Instance)
            {
                SysWin.Instance.showHideButton(Common.NowLoadScene);
                // SysWin is initialised only when not coming from Map; the Map branch skips it
                // when coming from City.
                if (Common.PreScence != "Map")
                {
                    SysWin.Instance.initData();
                }
            }

            if (CityWin.Instance)
            {
                CityWin.Instance.initData();
            }
        }
        else if (Common.NowLoadScene == "Map")
        {
            if (SysWin.Instance)
            {
                SysWin.Instance.showHideButton(Common.NowLoadScene);
                if (Common.PreScence != "City")
                {
                    SysWin.Instance.initData();
                }
                SysWin.Instance.gameObject.SetActive(true);
            }
        }

        if (Common.NowLoadScene == "Battle")       //戰鬥畫面不顯示
        {
            // Battle hides after one second; cancelling first leaves only one pending hide.
            CancelInvoke("timerHide");
            Invoke("timerHide", 1f);
        }
        else
        {
            gameObject.SetActive(false);
        }

        if (Common.NowLoadScene == "Main")         //主畫面兩變數沒有重叫
        {
            // For Main the whole parent object is destroyed, not just hidden.
            Destroy(transform.parent.gameObject);
        }
    }

    private void timerHide()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Loads assets from Unity Resources, either at once or in coroutines that poll a ResourceRequest
 * every Data.waitFixTime and then pass the asset to a callback. It also pulls updated config text
 * over HTTP. checkUploadRes compares the first server version with the "UploadVer" stored in
 * PlayerPrefs. When they differ, loadResPathHttp reads the server's file listing and starts one
 * loadResFromHttp per config file. The last download to finish records the version, drops it from
 * serverVerVos, and moves on to the next version. needLoadFilesNum and serverVerVos are shared by
 * all these coroutines. Data.initConfig runs once the version list runs out or a listing request
 * fails.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadRes : MonoBehaviour {

    public static LoadRes Instance;

    public delegate void LoadResCallBack(object obj);
    public delegate void LoadSoundCallBack(AudioClip ac);

    void Awake() { 
        Instance = this;
    }

    /// <summary>
    /// Returns null either when nothing is found, in which case the path is logged, or when the
    /// asset is not a GameObject.
    /// </summary>
    public static GameObject loadRes(string __resName) {
        GameObject go = null;
        Object o = Resources.Load(__resName);
        if (o != null) {
            go = o as GameObject;
        } else {
            Debug.Log(__resName);
        }
        return go;
    }

    /// <summary>
    /// 帧加载，完成后执行CallBack的方法
    /// </summary>
    /// <param name="__resName"></param>
    /// <param name="__callBack"></param>
    public void loadResAysn(string __resName, LoadResCallBack __callBack) {
        StartCoroutine(doLoadResAysn(__resName, __callBack));
    }
    IEnumerator doLoadResAysn(string __resName, LoadResCallBack __callBack) {
        ResourceRequest request = Resources.LoadAsync(__resName);
        // Polls until the request finishes; the callback then gets null if the asset is missing or
        // is not a GameObject.
        while (!request.isDone) {
            yield return Data.waitFixTime;
        }
        GameObject __go = request.asset as GameObject;
        __callBack(__go);
    }

    public static UIAtlas loadAtlas(string __resName) {
        UIAtlas go = null;
        Object o = Resources.Load(__resName, typeof(UIAtlas));
        if (o != null) {
            // The load is filtered to the UIAtlas type, so o is already a UIAtlas whenever it is
            // not null.
            go = (UIAtlas)(System.Object)o;
        } else {
            Debug.Log(__resName);
        }
        return go;
    }

    /// <summary>
    /// The caller polls the returned request and reads its asset itself.
    /// </summary>
    public static ResourceRequest loadUIAtlasAysn(string __resName) {
        return Resources.LoadAsync(__resName, typeof(UIAtlas));
    }

    /// <summary>
    /// 帧加载，完成后执行CallBack的方法
    /// </summary>
    /// <param name="__resName"></param>
    /// <param name="__callBack"></param>
    public void loadSoundAysn(string __resName, LoadSoundCallBack __callBack) {
        StartCoroutine(doLoadSoundAysn(__resName, __callBack));
    }
    IEnumerator doLoadSoundAysn(string __resName, LoadSoundCallBack __callBack) {
        ResourceRequest request = Resources.LoadAsync(__resName, typeof(AudioClip));
        while (!request.isDone) {
            yield return Data.waitFixTime;
        }
        AudioClip __go = request.asset as AudioClip;
        __callBack(__go);
    }

    List<int> serverVerVos = new List<int>();
    int needLoadFilesNum = 0;

    //更新资源
    public void checkUploadRes(List<int> __serverVerVos) {
        serverVerVos = __serverVerVos;
        int localVer = PlayerPrefs.GetInt("UploadVer", 0);
        // Nothing starts when the list is empty or its first version already matches the stored
        // one; Instance must already have been set by Awake.
        if (serverVerVos.Count > 0 && serverVerVos[0] != localVer) {
            Instance.StartCoroutine(loadResPathHttp(serverVerVos[0]));
        }
    }

    IEnumerator loadResPathHttp(int __configVer) {
        // Common.Ver needs at least one dot. For example, Ver "1.4.7" with __configVer 12 gives
        // UploadResUrl + "/1.4/12".
        string[] strArr = Common.Ver.Split('.');
        string ver = strArr[0] + "." + strArr[1];
        string serverPath = Common.UploadResUrl + "/" + ver + "/" + __configVer;
        WWW www = new WWW(serverPath);
        while (!www.isDone) {
            yield return new WaitForFixedUpdate();
        }
        yield return www;
        if (string.IsNullOrEmpty(www.error)) {
            try {
                // Reads the server's link listing: group 1 is the text of each anchor, taken as a
                // file name.
                System.Text.RegularExpressions.MatchCollection col = System.Text.RegularExpressions.Regex.Matches(www.text, "<a href=\"[^>]+?\">([^<]+?)</a>", System.Text.RegularExpressions.RegexOptions.Multiline);
                foreach (System.Text.RegularExpressions.Match m in col) {
                    string f = m.Groups[1].Value;
                    if (f.Contains("config.json")) {
                        // The counter rises before each download starts, and every download yields
                        // before it decrements, so all files are counted before any can finish.
                        needLoadFilesNum++;
                        string url = serverPath + "/" + f;
                        Instance.StartCoroutine(loadResFromHttp(url, f));
                    }
                }
                // This version has no config files, so it is dropped without being recorded. Then
                // the next version is checked, or config loads if the list is empty.
                if (needLoadFilesNum == 0) {
                    serverVerVos.RemoveAt(0);
                    if (serverVerVos.Count > 0) {
                        Instance.checkUploadRes(serverVerVos);
                    } else {
                        Data.initConfig();
                    }
                }
            } catch {
            }
        } else {
            // When the listing fails, config loads from whatever text is already stored.
            Data.initConfig();
        }
    }

    IEnumerator loadResFromHttp(string __path, string __file) {
        WWW www = new WWW(__path);
        while (!www.isDone) {
            yield return new WaitForFixedUpdate();
        }
        yield return www;

        needLoadFilesNum--;
        // The download that finishes last closes out this version; only its error decides whether
        // the version is saved as "UploadVer".
        if (needLoadFilesNum == 0 && serverVerVos.Count > 0) {
            if (string.IsNullOrEmpty(www.error)) {
                PlayerPrefs.SetInt("UploadVer", serverVerVos[0]);
            }
            serverVerVos.RemoveAt(0);
            if (serverVerVos.Count > 0) {
                Instance.checkUploadRes(serverVerVos);
            }
        }

        if (!string.IsNullOrEmpty(www.error)) {
            if (needLoadFilesNum == 0 && serverVerVos.Count == 0) {
                Data.initConfig();
            }
            yield break;
        }

        string str = www.text;
        // The text is stored under the file name without ".json", so "item_config.json" becomes
        // key "item_config".
        PlayerPrefs.SetString(__file.Replace(".json", string.Empty), str);
        // Config loads only after the last file of the last version has finished.
        if (needLoadFilesNum == 0 && serverVerVos.Count == 0) {
            Data.initConfig();
        }
    }
}

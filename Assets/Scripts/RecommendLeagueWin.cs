/*
 * Shows a small league prompt with two choices: the join button only closes the window, and the
 * create button asks an open LeagueWin to show its create panel, then closes. All server replies
 * go to IncClass.getResult.
 */
using UnityEngine;
using System;

/**
*   联盟窗口
*/
public class RecommendLeagueWin : BaseUI {

    public static RecommendLeagueWin Instance;

    public override void Awake() {
        base.Awake();

        Instance = this;
    }

    public override void Start() {
        base.Start();

        UIEventListener.Get(transform.Find("joinLeagueBt").gameObject).onClick = clickCloseWin;      //关闭窗口
        UIEventListener.Get(transform.Find("createLeagueBt").gameObject).onClick = openCreateLeague;  //打开新建联盟界面
    }

    /**
    *   打开新建联盟界面
    */
    private void openCreateLeague(GameObject go) {
        // Skipped when no LeagueWin exists; the window closes either way.
        if (LeagueWin.Instance) {
            LeagueWin.Instance.showCreateLeaguePanel(null);
        }
        closeWin();
    }

    public void requestData(ServerData e) {
        ushort head = e.HeadData;
        object obj = Net.recv(head, e._data);
        try {

            switch (head) {
                default:
                    IncClass.getResult(obj);
                    break;
            }
        } catch (Exception s) {
            Debug.Log(s.Message);
            BuglyAgent.ReportException(s, name);
        }
    }

    public override void OnDestroy() {
        base.OnDestroy();
        // Clears the static references to the destroyed window.
        Instance = null;
        Common.NowWin = null;
    }
}

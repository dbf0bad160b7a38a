/*
 * Shows one server entry on the login screen and makes it the selected server when clicked. The
 * caller sets the public fields, then calls initData to draw them. A click copies the server's
 * address, port, id, state and name into static Common fields and mirrors the name, player head,
 * level and state onto LoginWin. It then closes the server chooser.
 */
using UnityEngine;

public class ItemLoginWinServerList : MonoBehaviour {
    private UISprite serverImg;
    private UILabel serverNameLab;
    private UISprite serverStateImg;
    private UISprite headImg;
    private UILabel lvLab;
    private UIButton thisBt;

    //引入参数
    public string _serverPic;
    public string _serverName;
    public string _serverIp;
    public int _serverPort;
    public int _serverId;
    /// <summary>
    /// Starts at -1, which initData treats as not enterable.
    /// </summary>
    public int _serverState=-1;
    public string _serverTip;
    public string _userHeadPic = string.Empty;
    public string _userName= string.Empty;
    public int _userLv;

    void Awake() {
        //获取控件
        serverNameLab = transform.Find("serverNameLab").GetComponent<UILabel>();
        serverStateImg = transform.Find("serverStateImg").GetComponent<UISprite>();
        serverImg = transform.Find("serverImg").GetComponent<UISprite>();
        headImg = transform.Find("headImg").GetComponent<UISprite>();
        lvLab=headImg.transform.Find("lvLab").GetComponent<UILabel>();
        thisBt=this.GetComponent<UIButton>();
        //初始化
        serverNameLab.gameObject.SetActive(false);
        serverStateImg.gameObject.SetActive(false);
        headImg.gameObject.SetActive(false);
        //添加监听
        UIEventListener.Get(gameObject).onClick = chooseServer;
    }

    //初始化数据
    public void initData() {
        serverImg.spriteName = _serverPic;
        // The name and state show only for a positive server id; the head shows only when the
        // player has a level on this server.
        serverNameLab.gameObject.SetActive(_serverId>0);
        serverNameLab.text = _serverName;
        headImg.gameObject.SetActive(_userLv>0);
        headImg.spriteName = _userHeadPic;
        lvLab.text ="Lv."+ _userLv;
        serverStateImg.gameObject.SetActive(_serverId > 0);
        // States 0 and 4 each have their own sprite; every other value uses state1.
        if (_serverState == 0) {
            serverStateImg.spriteName = "state0";
        } else if (_serverState == 4) {
            serverStateImg.spriteName = "state2";
        } else {
            serverStateImg.spriteName = "state1";
        }
        // The entry is clickable only for a positive state other than 4, such as 1 or 2; 0, 4 and
        // the default -1 stay disabled.
        thisBt.isEnabled = _serverState!=4 && _serverState>0;
    }

    //打开服务器列表界面
    private void chooseServer(GameObject go) {
        setServerValue();
        LoginWin.Instance.hideChooseServerBox(null);
    }

    //设置服务器值
    public void setServerValue() {
        Common.serverId = _serverId;
        Common.serverIp = _serverIp;
        Common.serverState = _serverState;
        Common.serverPort = _serverPort;
        Common.serverName = _serverName;
        // The LoginWin mirror is skipped when no instance exists, so the Common values can be set
        // without the window.
        if (LoginWin.Instance) {
            LoginWin.Instance.serverNameLab.text = _serverName;
            LoginWin.Instance.headImg.gameObject.SetActive(_userLv>0);
            LoginWin.Instance.headImg.spriteName = _userHeadPic;
            LoginWin.Instance.lvLab.text = "Lv." + _userLv;
            if (_serverState == 0) {
                LoginWin.Instance.serverStateImg.spriteName = "state0";
            } else if (_serverState == 4) {
                LoginWin.Instance.serverStateImg.spriteName = "state2";
            } else {
                LoginWin.Instance.serverStateImg.spriteName = "state1";
            }
            LoginWin.Instance.enterGameBt.isEnabled = _serverState != 4 && _serverState > 0;
        }
    }
}

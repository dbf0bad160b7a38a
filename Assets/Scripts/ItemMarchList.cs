/*
 * Draws one stage of a march route and sends the reward claim for it. The caller sets the public
 * fields, then calls initData, which picks one of three states from _isPass and _isReceive.
 * _isAllow can then override that state with a lock. Clicking the town opens MarchWin's enemy box,
 * and clicking the box claims the reward for _position.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemMarchList : MonoBehaviour {
    private UIButton townBt;
    private UISprite heroImg;
    private UISprite heroBg;
    private UILabel userLv;
    private UIButton boxBt;
    private UISprite arrow1;
    private UISprite arrow2;
    private GameObject completedImg;
    private GameObject lockImg;
    private GameObject battleImg;

    public string _pic;
    public int _lv;
    public int _rank;
    public int _position;
    public bool _isPass;
    public bool _isReceive;
    public bool _isAllow;
    public List<proto_rig_info> _rigList;

    private proto_rig_info _firstRigVo;

    void Awake() {
        //获取控件
        townBt = transform.Find("townBt").GetComponent<UIButton>();
        heroImg = townBt.transform.Find("heroImg").GetComponent<UISprite>();
        heroBg = townBt.transform.Find("heroBg").GetComponent<UISprite>();
        userLv = townBt.transform.Find("userLv").GetComponent<UILabel>();
        battleImg = townBt.transform.Find("battleImg").gameObject;
        completedImg = transform.Find("completedImg").gameObject;
        lockImg = transform.Find("lockImg").gameObject;
        boxBt = transform.Find("boxBt").GetComponent<UIButton>();
        arrow1 = transform.Find("arrow1").GetComponent<UISprite>();
        arrow2 = transform.Find("arrow2").GetComponent<UISprite>();
        // Lets drags that start on the town button scroll the surrounding list.
        if(townBt.GetComponent<UIDragScrollView>() == null) {
            townBt.gameObject.AddComponent<UIDragScrollView>();
        }
    }

    void Start() {
        UIEventListener.Get(townBt.gameObject).onClick = MarchWin.Instance.showEnemyBox;
        UIEventListener.Get(boxBt.gameObject).onClick = rewardGift;
    }

    //初始化数据
    public void initData() {
        // initData can run before Awake has found the controls, so it calls Awake itself.
        if(townBt == null) {
            Awake();
        }
        completedImg.gameObject.SetActive(false);
        lockImg.gameObject.SetActive(false);
        battleImg.gameObject.SetActive(false);
        arrow1.gameObject.SetActive(false);
        arrow2.gameObject.SetActive(false);
        // Reads the first entry, so _rigList must hold at least one.
        _firstRigVo= _rigList[0];
        heroImg.spriteName = _pic;
        heroBg.spriteName = "HeroBg2";
        userLv.text = "Lv."+_lv;
        townBt.isEnabled = false;
        boxBt.isEnabled = false;
        completedImg.gameObject.SetActive(false);
        // Not beaten means the fight is allowed with the first arrow. Beaten and claimed shows the
        // completed mark. Beaten but unclaimed enables the box with the second arrow.
        if (!_isPass) {//没战胜
            arrow1.gameObject.SetActive(true);
            townBt.isEnabled = true;
        } else if (_isReceive) {//赢了领取了
            completedImg.gameObject.SetActive(true);
        } else {//赢了没领取
            arrow2.gameObject.SetActive(true);
            boxBt.isEnabled = true;
        }
        // A locked stage disables both buttons and hides both arrows, whatever state was set
        // above.
        if (!_isAllow) {
            townBt.isEnabled = false;
            boxBt.isEnabled = false;
            arrow1.gameObject.SetActive(false);
            arrow2.gameObject.SetActive(false);
            lockImg.gameObject.SetActive(true);
        }

        //显示战斗中标记
        if (townBt.isEnabled && MarchWin.Instance) {
            battleImg.gameObject.SetActive(MarchWin.Instance._battleId > 0L);
        }
    }

    //请求领取宝箱
    private void rewardGift(GameObject go) {
        // Position 0 sends nothing.
        if(_position ==0) {
            return;
        }
        send_expedition_receive_goods sv = new send_expedition_receive_goods();
        sv.position = _position;
        Net.send(13504, sv);
        // The box is disabled and marked claimed locally right after the request is sent.
        boxBt.isEnabled = false;
        _isReceive = true;
    }

}

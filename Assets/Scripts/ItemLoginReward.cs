/*
 * Toggles a login reward's finish and recive marks from two flags the caller sets before Start.
 * The marks are set only once, in Start, so later flag changes do not show.
 */
using UnityEngine;

public class ItemLoginReward : MonoBehaviour {
    public int _id;
    public string _name;
    public string _pic;
    public int _num;
    public bool _isFinish;
    public bool _isRecive;
    private UISprite finish;
    private UISprite recive;

    void Awake() {
        //获取控件
        finish = transform.Find("finish").GetComponent<UISprite>();
        recive = transform.Find("recive").GetComponent<UISprite>();
    }

    void Start() {
        if (_isFinish) {
            finish.gameObject.SetActive(true);
        } else {
            finish.gameObject.SetActive(false);
        }
        if (_isRecive) {
            recive.gameObject.SetActive(true);
        } else {
            recive.gameObject.SetActive(false);
        }
    }
}

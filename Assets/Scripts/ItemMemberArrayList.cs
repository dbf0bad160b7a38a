/*
 * Shows a member's level and name from public fields set before Start; the labels are filled once,
 * there.
 */
using UnityEngine;

public class ItemMemberArrayList : MonoBehaviour {
    public int _userLv;
    public string _userName;
    public int _teamNum;

    private UILabel userLv;
    private UILabel userName;

    void Awake() {
        //获取控件
        userLv = transform.Find("userLv").GetComponent<UILabel>();
        userName = transform.Find("userName").GetComponent<UILabel>();
    }

    void Start() {
        userLv.text = "Lv."+ _userLv.ToString();
        userName.text = _userName;
    }
}

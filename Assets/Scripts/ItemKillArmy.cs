/*
 * A kill-count entry showing a rig sprite and an "x" count: the caller sets _rigPic and _hitNum
 * before Start, which writes them to the widgets cached in Awake.
 */
using UnityEngine;

public class ItemKillArmy : MonoBehaviour
{
    private UISprite killArmyImg;
    private UILabel killArmyNum;

    public string _rigPic;
    public int _hitNum;

    void Awake()
    {
        killArmyImg = transform.Find("killArmyImg").GetComponent<UISprite>();
        killArmyNum = transform.Find("killArmyNum").GetComponent<UILabel>();
    }

    void Start()
    {
        killArmyImg.spriteName = _rigPic;
        killArmyNum.text = "x" + _hitNum;
    }
}

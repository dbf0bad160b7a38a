/*
 * Shows a floating reward popup. Start fills the sprite and count from the public _pic and _num,
 * so these must be set before Start runs. After 1.2 s the popup moves to the movie layer, rises
 * 150 units over 1.2 s while fading, and is destroyed as the rise ends.
 */
using UnityEngine;

public class ItemTipsGoods : MonoBehaviour
{
    /// <summary>
    /// 物品图片
    /// </summary>
    private UISprite goodsImg;

    /// <summary>
    /// 物品数量
    /// </summary>
    private UILabel goodsNum;

    /// <summary>
    /// 获得标题
    /// </summary>
    private UILabel lab_;

    public string _pic;
    public int _num;

    // Use this for initialization
    void Awake ()
    {
        goodsImg = transform.Find("goodsImg").GetComponent<UISprite>();
        goodsNum = transform.Find("goodsNum").GetComponent<UILabel>();
        lab_ = transform.Find("lab_").GetComponent<UILabel>();
    }

    void Start()
    {
        goodsImg.spriteName = _pic;
        goodsNum.text = _num.ToString();

        Invoke("movieTimer", 1.2F);
    }

    void movieTimer()
    {
        transform.SetParent(Main.Instance.movieLayer.transform);
        iTween.MoveTo(gameObject, iTween.Hash("y", transform.localPosition.y + 150F, "time", 1.2F, "isLocal", true, "easetype", iTween.EaseType.linear));
        InvokeRepeating("alphaTimer", 0F, 0.02F);

        // The destroy delay equals the tween time, so the object goes away as the rise finishes.
        Destroy(gameObject, 1.2F);
    }

    void alphaTimer()
    {
        // Only goodsImg's alpha is tested. The fade is 0.01 per 0.02 s, so over 1.2 s it falls by
        // 0.6, and an alpha of 1 is about 0.4 when the object is destroyed.
        if (goodsImg.alpha > 0)
        {
            goodsImg.alpha -= 0.01f;
            goodsNum.alpha -= 0.01f;
            lab_.alpha -= 0.01f;
        }
        else
        {
            CancelInvoke("alphaTimer");
        }
    }
}

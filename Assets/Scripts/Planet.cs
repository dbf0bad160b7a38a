/*
 * Shows a planet on a map from data fields set from outside. Awake caches the image, three icons
 * and the label and hides all but the image. initData must run after the fields are filled; it
 * applies the image and name, but the label stays hidden.
 */
using UnityEngine;

public class Planet : MonoBehaviour
{
    public int _planetId;
    public string _planetImgName;
    public string _planetName;
    public float _mapX;
    public float _mapY;
    public int _node1;
    public int _node2;
    public int _node3;
    public int _node4;
    public int _node5;

    private UISprite planetImg;
    private UISprite planetIcon1;
    private UISprite planetIcon2;
    private UISprite planetIcon3;
    private UILabel planetLabel;

    private void Awake()
    {
        planetImg = transform.Find("planetImg").GetComponentInParent<UISprite>();
        planetIcon1 = transform.Find("planetIcon1").GetComponentInParent<UISprite>();
        planetIcon2 = transform.Find("planetIcon2").GetComponentInParent<UISprite>();
        planetIcon3 = transform.Find("planetIcon3").GetComponentInParent<UISprite>();
        planetLabel = transform.Find("planetLabel").GetComponentInParent<UILabel>();
        planetLabel.gameObject.SetActive(false);
        planetIcon1.gameObject.SetActive(false);
        planetIcon2.gameObject.SetActive(false);
        planetIcon3.gameObject.SetActive(false);
    }

    public void initData()
    {
        planetImg.spriteName = _planetImgName;
        // Sizes the image to its atlas sprite's own pixel size, so it must come after spriteName
        // is set.
        planetImg.width = planetImg.GetAtlasSprite().width;
        planetImg.height = planetImg.GetAtlasSprite().height;
        planetLabel.text = _planetName;
    }
}

using UnityEngine;

public class UIGetItem : MonoBehaviour {

	//物品 icon
	public UITexture txtIcon;
	//物品 名称
	public UILabel  labelItem;

	/// <summary>
	/// Takes goods id and count but sets nothing yet.
	/// </summary>
	public void Init (int goodsId,int num)
	{
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

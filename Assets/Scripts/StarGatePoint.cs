/*
 * Map marker for a star gate: clicking it, as wired in Awake, plays the button sound and jumps the
 * map to areaId. jumpArea instead sends message 10811 to move the user's city to that area.
 */
using UnityEngine;

class StarGatePoint:MonoBehaviour
{
    public int mapX;
    public int mapY;
    public int planetId;
    public sbyte areaId;
    public UILabel nameLab;


    void Awake()
    {
        nameLab = transform.Find("nameLab").GetComponent<UILabel>();
      
        UIEventListener.Get(gameObject).onClick = gotoArea;

    }
    void initData()
    {

    }

    void gotoArea(GameObject go)
    {
        SoundAction.PlayUISound(SoundName.AllButton);

        IncClass.jumpMapAreaById(areaId);
    }

    void jumpArea(GameObject go)
    {
        SoundAction.PlayUISound(SoundName.AllButton);
        send_transfer_user_city _sendData = new send_transfer_user_city();
        _sendData.map_area_id = areaId;
        Net.send(10811, _sendData);
        
    }
}

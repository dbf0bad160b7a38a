using UnityEngine;

public class F3DTurnTable : MonoBehaviour {
    public float  speed;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // speed is in degrees per second around the object's own Y axis, because the rotation is
	    // applied on the right.
	    this.transform.rotation = this.transform.rotation * Quaternion.Euler(0f, speed * Time.deltaTime, 0f);
	}
}

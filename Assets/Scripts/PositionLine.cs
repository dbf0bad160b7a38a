/*
 * Holds a line sprite between two ids; setWidth resizes it, and it needs Awake to have cached the
 * sprite first.
 */
using UnityEngine;

public class PositionLine : MonoBehaviour
{
    public long _fromId;
    public long _endId;
    private UISprite line;

    private void Awake()
    {
        line = GetComponent<UISprite>();
    }

    // Use this for initialization
    void Start()
    {
    }

    public void setWidth(int __width)
    {
        line.width = __width;
    }
}

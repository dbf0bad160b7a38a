using UnityEngine;

/// <summary>
/// 调试信息；Map 缩放时把镜头大小 Common.mapSize 写进 carmareSize
/// </summary>
public class ShowFps : MonoBehaviour
{
    public static ShowFps Instance;

    public float carmareSize;

    void Awake()
    {
        Instance = this;
    }
}

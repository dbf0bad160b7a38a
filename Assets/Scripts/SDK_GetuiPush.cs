using UnityEngine;

/// <summary>
/// 个推推送的接入点；Main 启动时挂上。推送 SDK 不在工程里，所以不做事，Common.pushClientId 保持空
/// </summary>
public class SDK_GetuiPush : MonoBehaviour
{
}

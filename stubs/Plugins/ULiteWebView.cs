// Stand-in for the ULiteWebView plug-in (a native web view): there is no web view on this player.
using UnityEngine;

namespace Jing.ULiteWebView
{
    public class ULiteWebView : MonoBehaviour
    {
        public int top, bottom, left, right;
        public void Show() { Debug.Log("ULiteWebView is not available"); }
        public void LoadUrl(string url) { Debug.Log("ULiteWebView is not available: " + url); }
        public void Close() { }
    }
}

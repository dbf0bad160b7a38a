// Stand-in for the iTween animation plug-in: a move or scale lands on its end value (a path on its last
// point) at once; its onComplete message reaches onCompleteTarget when its time is up.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInBack, easeOutBack, easeInOutBack, easeOutQuad, easeOutQuart, easeInOutSine, easeInBounce, spring, punch }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    static Vector3 target(Hashtable h, string key, Vector3 start)
    {
        if (h.ContainsKey("path")) { Vector3[] p = (Vector3[])h["path"]; return p[p.Length - 1]; }
        if (h.ContainsKey(key)) { object v = h[key]; return v is Vector3 ? (Vector3)v : v is Transform ? ((Transform)v).localPosition : start; }
        if (h.ContainsKey("x")) start.x = System.Convert.ToSingle(h["x"]);
        if (h.ContainsKey("y")) start.y = System.Convert.ToSingle(h["y"]);
        if (h.ContainsKey("z")) start.z = System.Convert.ToSingle(h["z"]);
        return start;
    }

    public static void MoveTo(GameObject go, Hashtable h)
    {
        bool local = h.ContainsKey("islocal") && (bool)h["islocal"];
        if (local) go.transform.localPosition = target(h, "position", go.transform.localPosition);
        else go.transform.position = target(h, "position", go.transform.position);
        if (h.ContainsKey("onComplete")) go.AddComponent<iTween>().StartCoroutine(complete(go, h));
    }

    static IEnumerator complete(GameObject go, Hashtable h)
    {
        yield return new WaitForSeconds(h.ContainsKey("time") ? System.Convert.ToSingle(h["time"]) : 1f);
        GameObject target = h.ContainsKey("onCompleteTarget") ? (GameObject)h["onCompleteTarget"] : go;
        if (target != null) target.SendMessage((string)h["onComplete"], h["onCompleteParams"], SendMessageOptions.DontRequireReceiver);
    }
    public static void MoveTo(GameObject go, Vector3 position, float time) { go.transform.position = position; }
    /// <summary>
    /// Does nothing, so the object stays where it is; iTween's MoveFrom and ScaleFrom jump to the
    /// given value and animate back to the start.
    /// </summary>
    public static void MoveFrom(GameObject go, Hashtable h) { }
    /// <summary>
    /// No onComplete message is sent after a scale here, though iTween sends one, as MoveTo here
    /// does.
    /// </summary>
    public static void ScaleTo(GameObject go, Hashtable h) { go.transform.localScale = target(h, "scale", go.transform.localScale); }
    public static void ScaleTo(GameObject go, Vector3 scale, float time) { go.transform.localScale = scale; }
    public static void ScaleFrom(GameObject go, Hashtable h) { }
    public static void ScaleFrom(GameObject go, Vector3 scale, float time) { }
    public static void ShakePosition(GameObject go, Hashtable h) { }
    public static void Stop(GameObject go) { }
    public static void Stop(GameObject go, bool includeChildren) { }
}

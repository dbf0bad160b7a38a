// Stand-in for NGUI's controls and events: UICamera sends a touch's messages to the object touched,
// UIEventListener turns them into the game's delegates, UIInput keeps what is typed, UIGrid and
// UIScrollView lay their children out by cell size.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
    Callback __callback;
    public EventDelegate(Callback callback) { __callback = callback; }
    public void Execute() { if (__callback != null) __callback(); }
    public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) d.Execute();
    }
}

public class UICamera : MonoBehaviour
{
    public static RaycastHit lastHit;
    public static GameObject currentTouchObject;

    /// <summary>Sends a touch message to the object, as a touch that hits it does.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        UIButton button = go.GetComponent<UIButton>();
        // NGUI's Notify sends the message whatever the button's state; here a disabled UIButton
        // gets nothing.
        if (button != null && !button.isEnabled) return;
        lastHit.point = go.transform.position;
        currentTouchObject = go;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        currentTouchObject = null;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VoidDelegate onDragStart;
    public ObjectDelegate onDrop;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
    void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

public class UIInput : MonoBehaviour
{
    string __value = string.Empty;
    public string defaultText = string.Empty;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public string value
    {
        get { return __value; }
        set
        {
            if (__value == (value ?? string.Empty)) return;
            __value = value ?? string.Empty;
            EventDelegate.Execute(onChange);
        }
    }
    public override string ToString() { return "UIInput \"" + __value + "\""; }
}

public class UIGrid : UIWidgetContainer
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;
    public bool keepWithinPanel;
    public bool hideInactive = true;
    public bool repositionNow;

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        return list;
    }
    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index < list.Count ? list[index] : null;
    }

    /// <summary>Places the children in rows of maxPerLine (one row when 0), cell by cell.</summary>
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int x = maxPerLine > 0 ? i % maxPerLine : i;
            int y = maxPerLine > 0 ? i / maxPerLine : 0;
            list[i].localPosition = new Vector3(x * cellWidth, -y * cellHeight, list[i].localPosition.z);
        }
        repositionNow = false;
    }

    void Update() { if (repositionNow) Reposition(); }
}

public class UIScrollView : MonoBehaviour
{
    public Vector2 scroll;
    /// <summary>
    /// NGUI moves the content back to its start; here only the scroll field is zeroed.
    /// </summary>
    public void ResetPosition() { scroll = Vector2.zero; }
    /// <summary>
    /// Empty here, where NGUI repositions the scroll bars.
    /// </summary>
    public void UpdatePosition() { }
    /// <summary>
    /// NGUI moves the content by delta; here only scroll.y changes, so ChatWin's nudge moves
    /// nothing.
    /// </summary>
    public void Scroll(float delta) { scroll.y += delta; }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class UIDragDropItem : MonoBehaviour
{
    public bool cloneOnDrag;
}

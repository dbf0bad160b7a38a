/// <summary>
/// Pairs a Main.GUITask with its ServerData, both settable virtual properties.
/// </summary>
public class UIQueue
{
    public UIQueue(Main.GUITask uig, ServerData _e)
    {
        _gtVo = uig;
        e = _e;
    }

    public virtual Main.GUITask _gtVo { get; set; }

    public virtual ServerData e { get; set; }
}

/// <summary>
/// Plain entry pairing a chat phrase Id with its text; both properties are virtual and can be
/// overridden.
/// </summary>
public class Language_Chat
{
    /// <summary>
    /// 文字Id
    /// </summary>
    public virtual int Id { get; set; }

    /// <summary>
    /// 文字中文
    /// </summary>
    public virtual string Info { get; set; }
}

/// <summary>
/// Extends UIButton with one public integer field, dataInt, holding a per-button value.
/// </summary>
public class MyButton : UIButton {

    public int dataInt;

}

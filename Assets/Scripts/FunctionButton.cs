using UnityEngine;

//快捷键按钮
public class FunctionButton : UIButton {
	/// <summary>
	/// Slot position this shortcut button stands for.
	/// </summary>
	public int _position;//坐标
}

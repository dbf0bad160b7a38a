/*
 * Parses formation_position_config.json into one record per formation position. Each record holds
 * its formation, level, slot, coordinates and a set of float bonuses read from columns 0 to 12.
 * The list is built once and shared by all callers. GetObj looks up only by the unique Id, so
 * selecting by FormationId, Lv or Position means filtering the list from GetList.
 */
using System;
using System.Collections.Generic;
using LitJson;

//阵法各个位置的属性：
public class formation_position_config
{
	public int Id;
	//唯一ID
	public int FormationId;
	//阵法ID
	public int Lv;
	//阵法等级
	public int Position;
	//位置
	public float X;
	//X坐标（百分比）
	public float Y;
	//Y坐标（百分比）
	public float Atk;
	//攻击加成（百分比）
	public float Hit;
	//命中加成（百分比）
	public float Dodge;
	//闪避加成（百分比）
	public float AtkRange;
	//攻击范围加成（百分比）
	public float CoolTime;
	//冷却时间加成（百分比）
	public float Speed;
	//BUFF速度加成（百分比）
	public float Less;
	//游戏币打折（百分比）
	public formation_position_config ()
	{

	}

	public static List<formation_position_config> GetList (bool isRef = false)
	{
		if (__formation_position_config == null || isRef) {
			string str = IncClass.getJosnStr ("formation_position_config.json");
			List<formation_position_config> list = new List<formation_position_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			// k starts as "null" and keeps the last key read; it is used only to label the error
			// message.
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					formation_position_config p = new formation_position_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					p.FormationId = tItem [1] == null ? 0 : int.Parse (tItem [1].ToString ());
					p.Lv = tItem [2] == null ? 0 : int.Parse (tItem [2].ToString ());
					p.Position = tItem [3] == null ? 0 : int.Parse (tItem [3].ToString ());
					// Columns 4 to 12 go through float.Parse, so a value such as 12.5 is accepted
					// here, while the int columns 0 to 3 would reject it. Any value that cannot be
					// parsed drops the whole row.
					p.X = tItem [4] == null ? 0 : float.Parse (tItem [4].ToString ());
					p.Y = tItem [5] == null ? 0 : float.Parse (tItem [5].ToString ());
					p.Atk = tItem [6] == null ? 0 : float.Parse (tItem [6].ToString ());
					p.Hit = tItem [7] == null ? 0 : float.Parse (tItem [7].ToString ());
					p.Dodge = tItem [8] == null ? 0 : float.Parse (tItem [8].ToString ());
					p.AtkRange = tItem [9] == null ? 0 : float.Parse (tItem [9].ToString ());
					p.CoolTime = tItem [10] == null ? 0 : float.Parse (tItem [10].ToString ());
					p.Speed = tItem [11] == null ? 0 : float.Parse (tItem [11].ToString ());
					p.Less = tItem [12] == null ? 0 : float.Parse (tItem [12].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nformation_position_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__formation_position_config = list;
		}
		return __formation_position_config;
	}

	private static List<formation_position_config> __formation_position_config = null;

	/// <summary>
	/// Because the fallback is row 0, an unknown id quietly yields the first position record
	/// instead of null.
	/// </summary>
	public static formation_position_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		formation_position_config Obj = GetList ().Find (delegate(formation_position_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}

/*
 * Loads map_res_config.json into a static list of map_res_config objects, reading columns 0 to 28
 * of each row, and returns rows by Id. GetList builds the list on first use or when isRef is true,
 * converting each cell to an int, a bool or a string. A row with any numeric cell that cannot be
 * parsed is reported through IncClass.tipWin and dropped whole. GetObj searches the cached list
 * with List.Find and returns the first row when the Id is 0 or absent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class map_res_config
{
	public int Id;

	public int GuildId;

	public int Map_Sort_Id;

	public int PicWidth;

	public int PicHeight;

	public int Lv;

	public int RandNum;

	public int Map_Battle_Id;

	public bool UseMapArmy;

	public int Num;

	public int UnitNum;

	public int Time;

	public int AllowNum;

	public int MinX;

	public int MaxX;

	public int MinY;

	public int MaxY;

	public int NoRange;

	public int CoolTime;

	public int NeedUpNum;

	public string Name = string.Empty;

	public string Pic = string.Empty;

	public string Icon = string.Empty;

	public string Message = string.Empty;

	public string Title = string.Empty;

	public string Info = string.Empty;

	public string TipInfo = string.Empty;

	public string NpcPic = string.Empty;

	public string NpcName = string.Empty;

	public  map_res_config()
	{
	}

	/// <summary>
	/// Shared by every caller; it stays null until the first GetList call and is replaced with a
	/// new list on each isRef reload.
	/// </summary>
	private static List<map_res_config> __map_res_config = null;

	/// <summary>
	/// With isRef true the file is reread even when a list is cached; callers still holding the old
	/// list keep seeing the old rows, because a new list is assigned rather than the old one being
	/// cleared.
	/// </summary>
	public static List<map_res_config> GetList(bool isRef = false)
	{
		if (__map_res_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("map_res_config.json");
			List<map_res_config> ret = new List<map_res_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					map_res_config temp = new map_res_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());
					// A JSON null in a text column becomes string.Empty, while a null in a numeric
					// column becomes 0.
					temp.Name =_jsData[1]== null ? string.Empty:_jsData[1].ToString();
					temp.GuildId = _jsData[2]== null ? 0:int.Parse(_jsData[2].ToString());
					temp.Map_Sort_Id = _jsData[3]== null ? 0:int.Parse(_jsData[3].ToString());
					temp.Pic =_jsData[4]== null ? string.Empty:_jsData[4].ToString();
					temp.Icon =_jsData[5]== null ? string.Empty:_jsData[5].ToString();
					temp.PicWidth = _jsData[6]== null ? 0:int.Parse(_jsData[6].ToString());
					temp.PicHeight = _jsData[7]== null ? 0:int.Parse(_jsData[7].ToString());
					temp.Lv = _jsData[8]== null ? 0:int.Parse(_jsData[8].ToString());
					temp.RandNum = _jsData[9]== null ? 0:int.Parse(_jsData[9].ToString());
					temp.Map_Battle_Id = _jsData[10]== null ? 0:int.Parse(_jsData[10].ToString());
					// UseMapArmy is true only when the cell text is exactly "1"; "0", "2" or any
					// other text gives false rather than an error, unlike the int columns.
					temp.UseMapArmy = _jsData[11]== null ? false:_jsData[11].ToString() == "1";
					temp.Num = _jsData[12]== null ? 0:int.Parse(_jsData[12].ToString());
					temp.UnitNum = _jsData[13]== null ? 0:int.Parse(_jsData[13].ToString());
					temp.Time = _jsData[14]== null ? 0:int.Parse(_jsData[14].ToString());
					temp.AllowNum = _jsData[15]== null ? 0:int.Parse(_jsData[15].ToString());
					temp.Message =_jsData[16]== null ? string.Empty:_jsData[16].ToString();
					// MinX, MaxX, MinY and MaxY are stored as read; nothing here checks that each
					// minimum is at most its maximum.
					temp.MinX = _jsData[17]== null ? 0:int.Parse(_jsData[17].ToString());
					temp.MaxX = _jsData[18]== null ? 0:int.Parse(_jsData[18].ToString());
					temp.MinY = _jsData[19]== null ? 0:int.Parse(_jsData[19].ToString());
					temp.MaxY = _jsData[20]== null ? 0:int.Parse(_jsData[20].ToString());
					temp.NoRange = _jsData[21]== null ? 0:int.Parse(_jsData[21].ToString());
					temp.CoolTime = _jsData[22]== null ? 0:int.Parse(_jsData[22].ToString());
					temp.Title =_jsData[23]== null ? string.Empty:_jsData[23].ToString();
					temp.Info =_jsData[24]== null ? string.Empty:_jsData[24].ToString();
					temp.TipInfo =_jsData[25]== null ? string.Empty:_jsData[25].ToString();
					temp.NpcPic =_jsData[26]== null ? string.Empty:_jsData[26].ToString();
					temp.NpcName =_jsData[27]== null ? string.Empty:_jsData[27].ToString();
					temp.NeedUpNum = _jsData[28]== null ? 0:int.Parse(_jsData[28].ToString());

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"map_res_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			// The cache is assigned only after the loop, so it never holds a half-built list.
			__map_res_config = ret;
		}
		return __map_res_config;
	}
    /// <summary>
    /// With cached Ids 101, 102 and 103 in that order, GetObj(102) returns the second row, while
    /// GetObj(0) and GetObj(999) both return the 101 row; when Ids repeat, Find returns the
    /// earliest match.
    /// </summary>
    public static map_res_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		map_res_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}

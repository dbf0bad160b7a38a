/*
 * Loads game configuration tables from JSON files into typed row objects and keeps each table in a
 * static cache on its own class. Every class follows one pattern. GetList reads its file through
 * IncClass.getJosnStr and parses it with LitJson as an array of rows. It maps each row's cells to
 * fields by position and stores the resulting list in a private static field. Rows that throw
 * during conversion are reported through IncClass.tipWin and left out, so a table can hold fewer
 * rows than its file. GetObj searches the cached list by key and falls back to the first loaded
 * row when the key is not found (and, for int-keyed tables, when it is 0), so lookups need at
 * least one good row.
 */
using System;
using System.Collections.Generic;
using LitJson;


/// <summary>
/// Row type keyed by a string instead of an int. Its three string fields come from cells 0, 1 and 2
/// of each JSON row, and its GetObj has no special case for any key value.
/// </summary>
public class ch_config
{
  
	/// <summary>
	/// Lookup key for GetObj, compared with ordinal string equality. A numeric first cell is stored
	/// as that number's text, so a cell of 12 is matched by GetObj("12").
	/// </summary>
	public string key = string.Empty;
	public string ch = string.Empty;
	public string tw = string.Empty;
	/// <summary>
	/// Shared by every caller of this class. It stays null until the first GetList call, then holds
	/// the list built by the latest load.
	/// </summary>
	private static List<ch_config> __ch_config = null;
	public ch_config() { }
	/// <summary>
	/// Returns the cached rows, building them on first use or whenever isRef is true. Every caller
	/// gets the same list instance, so adding or removing items on it changes what later GetList
	/// and GetObj calls see. A reload builds a new list, so references taken earlier keep the old
	/// rows.
	/// </summary>
	public static List<ch_config> GetList(bool isRef = false)
	{
		if (__ch_config == null||isRef)
		{
			// Reading and parsing happen outside the per-row try. A missing file or malformed JSON
			// therefore throws out of GetList, and the cache keeps its previous value.
			string str = IncClass.getJosnStr("ch_config.json");
			List<ch_config> temList = new List<ch_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			// Holds the key of the row being converted so the error message can name it. It starts
			// as the literal text "null" and is overwritten for each row before any field is
			// parsed.
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				// Each row is converted inside its own try, so one bad row is skipped and reported
				// while the remaining rows still load.
				try
				{
					// Cell 0 must be present. When it reads as null, this ToString call throws,
					// the row is skipped, and the message shows the previous row's key (or the
					// initial "null" for the first row).
					id = (obj[0]).ToString();
					ch_config tem = new ch_config();
					tem.key=(obj[0]==null?string.Empty:(obj[0]).ToString());
					// A null cell becomes an empty string instead of failing the row. A row with
					// fewer than three cells throws on the missing index and is dropped.
					tem.ch=(obj[1]==null?string.Empty:(obj[1]).ToString());
					tem.tw=(obj[2]==null?string.Empty:(obj[2]).ToString());
					temList.Add(tem);
				}
				catch(Exception e)
				{
					// Reports the exception text and the row key through IncClass.tipWin. The
					// exception is handled here, so the loop goes on to the next row.
					IncClass.tipWin (("message:"+e.Message+"\nch_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			// The cache is assigned only after every row has been tried. Callers therefore never
			// see a half-built list from this method.
			__ch_config = temList;
		}

		return __ch_config;
	}

    /// <summary>
    /// Find returns the first row whose key equals id, so with duplicate keys the earlier row wins.
    /// No loaded key is null, so a null id falls through to the first row like any unknown key.
    /// </summary>
    public static ch_config GetObj(string id)
	{
		ch_config reslut=GetList(false).Find(delegate(ch_config bp) {return bp.key==id;});
		
		if(reslut==null)
		{
			// An unknown key yields the first loaded row instead of null. If no row loaded at all,
			// indexing [0] throws ArgumentOutOfRangeException.
			return GetList(false)[0];
		}
		return reslut;
	}


}
//章节配置表
public class chapter_config
{
  
	/// <summary>
	/// Key read from cell 0. It is the only column this table maps, so any further cells in a row
	/// are ignored.
	/// </summary>
	public int Id;
	private static List<chapter_config> __chapter_config = null;
	public chapter_config() { }
	/// <summary>
	/// Same lazy load as ch_config.GetList. Cells are read by position, so the column order in
	/// chapter_config.json must match the assignments below.
	/// </summary>
	public static List<chapter_config> GetList(bool isRef = false)
	{
		if (__chapter_config == null||isRef)
		{
			string str = IncClass.getJosnStr("chapter_config.json");
			List<chapter_config> temList = new List<chapter_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					chapter_config tem = new chapter_config();
					// int.Parse accepts only integer text. A cell of 7 loads as 7, but 7.5 or a
					// number beyond the Int32 range throws, and the row is reported and skipped.
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\nchapter_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__chapter_config = temList;
		}

		return __chapter_config;
	}

    /// <summary>
    /// Resolves a row by Id from the cached list, loading the table first if needed.
    /// </summary>
    public static chapter_config GetObj(int id)
	{
		// Id 0 short-circuits to the first loaded row without searching. A row whose Id really is
		// 0 is returned only if it happens to be first.
		if(id==0)
		{
		return GetList(false)[0];
		}
		// Linear search on every call, so cost grows with the table size. With duplicate Ids the
		// earlier row is returned.
		chapter_config reslut=GetList(false).Find(delegate(chapter_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			// A miss returns the first row rather than null, so callers cannot tell a miss from a
			// hit on that row. An empty table makes this index throw.
			return GetList(false)[0];
		}
		return reslut;
	}


}
//章节战队配置表
public class chapter_level_army_config
{
  
	/// <summary>
	/// Only the Id column is mapped for this table. GetObj(0) and unknown Ids both resolve to its
	/// first loaded row.
	/// </summary>
	public int Id;
	private static List<chapter_level_army_config> __chapter_level_army_config = null;
	public chapter_level_army_config() { }
	public static List<chapter_level_army_config> GetList(bool isRef = false)
	{
		if (__chapter_level_army_config == null||isRef)
		{
			// Same load and error handling as the other tables; only the file name and the message
			// label differ.
			string str = IncClass.getJosnStr("chapter_level_army_config.json");
			List<chapter_level_army_config> temList = new List<chapter_level_army_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					chapter_level_army_config tem = new chapter_level_army_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\nchapter_level_army_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__chapter_level_army_config = temList;
		}

		return __chapter_level_army_config;
	}

    public static chapter_level_army_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		// With Ids 3, 5, 5 loaded, GetObj(5) returns the first 5, and GetObj(9) returns the row
		// with Id 3.
		chapter_level_army_config reslut=GetList(false).Find(delegate(chapter_level_army_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//关卡管理表
public class chapter_level_config
{
  
	/// <summary>
	/// Id and Name come from cells 0 and 1. A null Name cell loads as an empty string instead of
	/// failing the row.
	/// </summary>
	public int Id;
	public string Name = string.Empty;
	private static List<chapter_level_config> __chapter_level_config = null;
	public chapter_level_config() { }
	public static List<chapter_level_config> GetList(bool isRef = false)
	{
		if (__chapter_level_config == null||isRef)
		{
			string str = IncClass.getJosnStr("chapter_level_config.json");
			List<chapter_level_config> temList = new List<chapter_level_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					chapter_level_config tem = new chapter_level_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					// A row with only one cell throws on obj[1] and is dropped, even though its Id
					// parsed successfully.
					tem.Name=(obj[1]==null?string.Empty:(obj[1]).ToString());
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\nchapter_level_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__chapter_level_config = temList;
		}

		return __chapter_level_config;
	}

    /// <summary>
    /// Looks up by Id with the same first-row fallback for 0 and unknown Ids.
    /// </summary>
    public static chapter_level_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		chapter_level_config reslut=GetList(false).Find(delegate(chapter_level_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//章节奖励配置表
public class chapter_level_goods_config
{
  
	/// <summary>
	/// Id-only row; any further cells in a JSON row are not read.
	/// </summary>
	public int Id;
	private static List<chapter_level_goods_config> __chapter_level_goods_config = null;
	public chapter_level_goods_config() { }
	public static List<chapter_level_goods_config> GetList(bool isRef = false)
	{
		if (__chapter_level_goods_config == null||isRef)
		{
			string str = IncClass.getJosnStr("chapter_level_goods_config.json");
			List<chapter_level_goods_config> temList = new List<chapter_level_goods_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					chapter_level_goods_config tem = new chapter_level_goods_config();
					// A non-integer Id cell throws here, and the row never reaches the list.
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\nchapter_level_goods_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__chapter_level_goods_config = temList;
		}

		return __chapter_level_goods_config;
	}

    public static chapter_level_goods_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		chapter_level_goods_config reslut=GetList(false).Find(delegate(chapter_level_goods_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//关卡规则表
public class chapter_level_rule_config
{
  
	/// <summary>
	/// Id-only row loaded from chapter_level_rule_config.json. Lookups follow the shared first-row
	/// fallback.
	/// </summary>
	public int Id;
	private static List<chapter_level_rule_config> __chapter_level_rule_config = null;
	public chapter_level_rule_config() { }
	public static List<chapter_level_rule_config> GetList(bool isRef = false)
	{
		if (__chapter_level_rule_config == null||isRef)
		{
			string str = IncClass.getJosnStr("chapter_level_rule_config.json");
			List<chapter_level_rule_config> temList = new List<chapter_level_rule_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					chapter_level_rule_config tem = new chapter_level_rule_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\nchapter_level_rule_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__chapter_level_rule_config = temList;
		}

		return __chapter_level_rule_config;
	}

    /// <summary>
    /// Returns the row whose Id matches, or the first loaded row when id is 0 or absent.
    /// </summary>
    public static chapter_level_rule_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		chapter_level_rule_config reslut=GetList(false).Find(delegate(chapter_level_rule_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//小额补偿策略
public class compensate_config
{
  
	/// <summary>
	/// Id-only row; its cache is filled on the first GetList or GetObj call and then reused.
	/// </summary>
	public int Id;
	private static List<compensate_config> __compensate_config = null;
	public compensate_config() { }
	public static List<compensate_config> GetList(bool isRef = false)
	{
		if (__compensate_config == null||isRef)
		{
			string str = IncClass.getJosnStr("compensate_config.json");
			List<compensate_config> temList = new List<compensate_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					compensate_config tem = new compensate_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\ncompensate_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__compensate_config = temList;
		}

		return __compensate_config;
	}

    /// <summary>
    /// If compensate_config.json loaded no rows, every call here throws at the [0] index, whatever
    /// the id.
    /// </summary>
    public static compensate_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		compensate_config reslut=GetList(false).Find(delegate(compensate_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//抽卡配置基表
public class counter_config
{
  
	/// <summary>
	/// Id-only row; the list keeps the file's row order, which decides which row is the fallback.
	/// </summary>
	public int Id;
	private static List<counter_config> __counter_config = null;
	public counter_config() { }
	public static List<counter_config> GetList(bool isRef = false)
	{
		if (__counter_config == null||isRef)
		{
			string str = IncClass.getJosnStr("counter_config.json");
			List<counter_config> temList = new List<counter_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					counter_config tem = new counter_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\ncounter_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__counter_config = temList;
		}

		return __counter_config;
	}

    public static counter_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		counter_config reslut=GetList(false).Find(delegate(counter_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//抽卡价格
public class counter_price_config
{
  
	/// <summary>
	/// The key for this table is Counter_Id rather than Id. GetObj matches on it, and GetObj(0)
	/// still returns the first row.
	/// </summary>
	public int Counter_Id;
	private static List<counter_price_config> __counter_price_config = null;
	public counter_price_config() { }
	public static List<counter_price_config> GetList(bool isRef = false)
	{
		if (__counter_price_config == null||isRef)
		{
			string str = IncClass.getJosnStr("counter_price_config.json");
			List<counter_price_config> temList = new List<counter_price_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					counter_price_config tem = new counter_price_config();
					tem.Counter_Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\ncounter_price_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__counter_price_config = temList;
		}

		return __counter_price_config;
	}

    public static counter_price_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		// The search compares Counter_Id. A Counter_Id of 0 stored in a later row is never found,
		// because 0 returns before this search.
		counter_price_config reslut=GetList(false).Find(delegate(counter_price_config bp) {return bp.Counter_Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//抽卡权重
public class counter_weights_config
{
  
	/// <summary>
	/// Keyed by Counter_Id, which is parsed from cell 0 like the Id of the other tables.
	/// </summary>
	public int Counter_Id;
	private static List<counter_weights_config> __counter_weights_config = null;
	public counter_weights_config() { }
	public static List<counter_weights_config> GetList(bool isRef = false)
	{
		if (__counter_weights_config == null||isRef)
		{
			string str = IncClass.getJosnStr("counter_weights_config.json");
			List<counter_weights_config> temList = new List<counter_weights_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					counter_weights_config tem = new counter_weights_config();
					tem.Counter_Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\ncounter_weights_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__counter_weights_config = temList;
		}

		return __counter_weights_config;
	}

    public static counter_weights_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		// With duplicate Counter_Id values, Find stops at the earliest row in file order.
		counter_weights_config reslut=GetList(false).Find(delegate(counter_weights_config bp) {return bp.Counter_Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//大喇叭配置基础表
public class drop_notice_config
{
  
	/// <summary>
	/// Id-only row; a bad row shows a tipWin message naming drop_notice_config and its key.
	/// </summary>
	public int Id;
	private static List<drop_notice_config> __drop_notice_config = null;
	public drop_notice_config() { }
	public static List<drop_notice_config> GetList(bool isRef = false)
	{
		if (__drop_notice_config == null||isRef)
		{
			string str = IncClass.getJosnStr("drop_notice_config.json");
			List<drop_notice_config> temList = new List<drop_notice_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					drop_notice_config tem = new drop_notice_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\ndrop_notice_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__drop_notice_config = temList;
		}

		return __drop_notice_config;
	}

    public static drop_notice_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		drop_notice_config reslut=GetList(false).Find(delegate(drop_notice_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//天赋配置表
public class eff_config
{
  
	/// <summary>
	/// Eight cells per row (indexes 0 to 7) fill these fields in declaration order. A shorter row
	/// throws on the missing index and is dropped.
	/// </summary>
	public int Id;
	public string EffName = string.Empty;
	public string EffPic = string.Empty;
	public string EffInfo = string.Empty;
	/// <summary>
	/// IsRefPower, IsRig and IsPro are true only when the cell's text is exactly "1". 0, 2, True or
	/// any other text gives false without an error.
	/// </summary>
	public bool IsRefPower;
	public bool IsRig;
	/// <summary>
	/// Parsed from cell 6 with int.Parse. It is 0 when that cell is null.
	/// </summary>
	public int RigTypeId;
	public bool IsPro;
	private static List<eff_config> __eff_config = null;
	public eff_config() { }
	public static List<eff_config> GetList(bool isRef = false)
	{
		if (__eff_config == null||isRef)
		{
			string str = IncClass.getJosnStr("eff_config.json");
			List<eff_config> temList = new List<eff_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					eff_config tem = new eff_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					tem.EffName=(obj[1]==null?string.Empty:(obj[1]).ToString());
					tem.EffPic=(obj[2]==null?string.Empty:(obj[2]).ToString());
					tem.EffInfo=(obj[3]==null?string.Empty:(obj[3]).ToString());
					// A null cell yields false, the same as any value other than "1".
					tem.IsRefPower=(obj[4]==null ? false : (obj[4]).ToString() =="1");
					tem.IsRig=(obj[5]==null ? false : (obj[5]).ToString() =="1");
					tem.RigTypeId=(obj[6]==null?0:int.Parse((obj[6]).ToString()));
					tem.IsPro=(obj[7]==null ? false : (obj[7]).ToString() =="1");
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\neff_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__eff_config = temList;
		}

		return __eff_config;
	}

    /// <summary>
    /// Resolves a row by Id, falling back to the first loaded row for 0 or a miss.
    /// </summary>
    public static eff_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		eff_config reslut=GetList(false).Find(delegate(eff_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//装备配置表
public class equip_config
{
  
	/// <summary>
	/// The largest row type here: 48 cells per JSON row (indexes 0 to 47) map onto these fields in
	/// declaration order. Inserting a column in the JSON shifts every later field.
	/// </summary>
	public int Id;
	public string EquipName = string.Empty;
	public string EquipInfo = string.Empty;
	public int EquipSortId;
	public int Rank;
	public int Lv;
	public int ParentEquipId;
	public int HitType;
	public int SellPrice;
	public string EffectName = string.Empty;
	public string BombEffect = string.Empty;
	public string BombSound = string.Empty;
	public string HoldSound = string.Empty;
	public string SoundEffect = string.Empty;
	public string Pic = string.Empty;
	/// <summary>
	/// Parsed with short.Parse, so a cell outside -32768 to 32767, such as 40000, throws
	/// OverflowException and the whole row is skipped.
	/// </summary>
	public short SkillId;
	public string SkillPic = string.Empty;
	public int SkillNum;
	public int TargertNum;
	public string ArmyPic = string.Empty;
	public int ArmyNum;
	/// <summary>
	/// The float columns are parsed from each cell's text with float.Parse, which uses the thread's
	/// current culture for the decimal separator.
	/// </summary>
	public float Atk;
	public int Hp;
	public float Hit;
	public float Dodge;
	public float Speed;
	public float RotationSpeed;
	public int AtkRange;
	public int Scope;
	public int Continue_Time;
	public int FireNum;
	public int FireTime;
	public int CoolTime;
	public int InitialCoolTime;
	public int HoldTime;
	public float FireSpeed;
	/// <summary>
	/// IsHeadM and IsNotHead are true only for cell text exactly "1".
	/// </summary>
	public bool IsHeadM;
	public bool IsNotHead;
	public int UpMatId;
	public int UpMatNum;
	public int UpGameMoney;
	public string Way = string.Empty;
	public float MissilePro;
	public float LossDodge;
	public float Less;
	public float LessRebound;
	public float LessHit;
	public string BigPic = string.Empty;
	private static List<equip_config> __equip_config = null;
	public equip_config() { }
	/// <summary>
	/// Each cell is null-guarded separately, but all 48 assignments share one try, so a single
	/// failed parse discards the whole row.
	/// </summary>
	public static List<equip_config> GetList(bool isRef = false)
	{
		if (__equip_config == null||isRef)
		{
			string str = IncClass.getJosnStr("equip_config.json");
			List<equip_config> temList = new List<equip_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					equip_config tem = new equip_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					tem.EquipName=(obj[1]==null?string.Empty:(obj[1]).ToString());
					tem.EquipInfo=(obj[2]==null?string.Empty:(obj[2]).ToString());
					tem.EquipSortId=(obj[3]==null?0:int.Parse((obj[3]).ToString()));
					tem.Rank=(obj[4]==null?0:int.Parse((obj[4]).ToString()));
					tem.Lv=(obj[5]==null?0:int.Parse((obj[5]).ToString()));
					tem.ParentEquipId=(obj[6]==null?0:int.Parse((obj[6]).ToString()));
					tem.HitType=(obj[7]==null?0:int.Parse((obj[7]).ToString()));
					tem.SellPrice=(obj[8]==null?0:int.Parse((obj[8]).ToString()));
					tem.EffectName=(obj[9]==null?string.Empty:(obj[9]).ToString());
					tem.BombEffect=(obj[10]==null?string.Empty:(obj[10]).ToString());
					tem.BombSound=(obj[11]==null?string.Empty:(obj[11]).ToString());
					tem.HoldSound=(obj[12]==null?string.Empty:(obj[12]).ToString());
					tem.SoundEffect=(obj[13]==null?string.Empty:(obj[13]).ToString());
					tem.Pic=(obj[14]==null?string.Empty:(obj[14]).ToString());
					tem.SkillId=(obj[15]==null?(short)0:short.Parse((obj[15]).ToString()));
					tem.SkillPic=(obj[16]==null?string.Empty:(obj[16]).ToString());
					tem.SkillNum=(obj[17]==null?0:int.Parse((obj[17]).ToString()));
					tem.TargertNum=(obj[18]==null?0:int.Parse((obj[18]).ToString()));
					tem.ArmyPic=(obj[19]==null?string.Empty:(obj[19]).ToString());
					tem.ArmyNum=(obj[20]==null?0:int.Parse((obj[20]).ToString()));
					tem.Atk=(obj[21]==null?0f:float.Parse((obj[21]).ToString()));
					tem.Hp=(obj[22]==null?0:int.Parse((obj[22]).ToString()));
					tem.Hit=(obj[23]==null?0f:float.Parse((obj[23]).ToString()));
					tem.Dodge=(obj[24]==null?0f:float.Parse((obj[24]).ToString()));
					tem.Speed=(obj[25]==null?0f:float.Parse((obj[25]).ToString()));
					tem.RotationSpeed=(obj[26]==null?0f:float.Parse((obj[26]).ToString()));
					tem.AtkRange=(obj[27]==null?0:int.Parse((obj[27]).ToString()));
					tem.Scope=(obj[28]==null?0:int.Parse((obj[28]).ToString()));
					tem.Continue_Time=(obj[29]==null?0:int.Parse((obj[29]).ToString()));
					tem.FireNum=(obj[30]==null?0:int.Parse((obj[30]).ToString()));
					tem.FireTime=(obj[31]==null?0:int.Parse((obj[31]).ToString()));
					tem.CoolTime=(obj[32]==null?0:int.Parse((obj[32]).ToString()));
					tem.InitialCoolTime=(obj[33]==null?0:int.Parse((obj[33]).ToString()));
					tem.HoldTime=(obj[34]==null?0:int.Parse((obj[34]).ToString()));
					tem.FireSpeed=(obj[35]==null?0f:float.Parse((obj[35]).ToString()));
					tem.IsHeadM=(obj[36]==null ? false : (obj[36]).ToString() =="1");
					tem.IsNotHead=(obj[37]==null ? false : (obj[37]).ToString() =="1");
					tem.UpMatId=(obj[38]==null?0:int.Parse((obj[38]).ToString()));
					tem.UpMatNum=(obj[39]==null?0:int.Parse((obj[39]).ToString()));
					tem.UpGameMoney=(obj[40]==null?0:int.Parse((obj[40]).ToString()));
					tem.Way=(obj[41]==null?string.Empty:(obj[41]).ToString());
					tem.MissilePro=(obj[42]==null?0f:float.Parse((obj[42]).ToString()));
					tem.LossDodge=(obj[43]==null?0f:float.Parse((obj[43]).ToString()));
					tem.Less=(obj[44]==null?0f:float.Parse((obj[44]).ToString()));
					tem.LessRebound=(obj[45]==null?0f:float.Parse((obj[45]).ToString()));
					tem.LessHit=(obj[46]==null?0f:float.Parse((obj[46]).ToString()));
					tem.BigPic=(obj[47]==null?string.Empty:(obj[47]).ToString());
					temList.Add(tem);
				}
				catch(Exception e)
				{
					// The message names only the row key. The failing column has to be worked out
					// from the exception text.
					IncClass.tipWin (("message:"+e.Message+"\nequip_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__equip_config = temList;
		}

		return __equip_config;
	}

    /// <summary>
    /// Looks up an equipment row by Id, with the usual fallback to the first loaded row for 0 or a
    /// miss.
    /// </summary>
    public static equip_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		equip_config reslut=GetList(false).Find(delegate(equip_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//装备分类配置表
public class equip_sort_config
{
  
	/// <summary>
	/// Id and Name from cells 0 and 1; a null Name loads as an empty string.
	/// </summary>
	public int Id;
	public string Name = string.Empty;
	private static List<equip_sort_config> __equip_sort_config = null;
	public equip_sort_config() { }
	public static List<equip_sort_config> GetList(bool isRef = false)
	{
		if (__equip_sort_config == null||isRef)
		{
			string str = IncClass.getJosnStr("equip_sort_config.json");
			List<equip_sort_config> temList = new List<equip_sort_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					equip_sort_config tem = new equip_sort_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					tem.Name=(obj[1]==null?string.Empty:(obj[1]).ToString());
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\nequip_sort_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__equip_sort_config = temList;
		}

		return __equip_sort_config;
	}

    /// <summary>
    /// Id 0 and unknown Ids both return the first loaded row; an empty table throws.
    /// </summary>
    public static equip_sort_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		equip_sort_config reslut=GetList(false).Find(delegate(equip_sort_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
//装备类型配置表
public class equip_type_config
{
  
	/// <summary>
	/// Pic here is an int parsed from cell 2, unlike the string picture fields of other tables. A
	/// non-integer value in that cell drops the row.
	/// </summary>
	public int Id;
	public string Name = string.Empty;
	public int Pic;
	private static List<equip_type_config> __equip_type_config = null;
	public equip_type_config() { }
	public static List<equip_type_config> GetList(bool isRef = false)
	{
		if (__equip_type_config == null||isRef)
		{
			string str = IncClass.getJosnStr("equip_type_config.json");
			List<equip_type_config> temList = new List<equip_type_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					equip_type_config tem = new equip_type_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					tem.Name=(obj[1]==null?string.Empty:(obj[1]).ToString());
					tem.Pic=(obj[2]==null?0:int.Parse((obj[2]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\nequip_type_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__equip_type_config = temList;
		}

		return __equip_type_config;
	}

    /// <summary>
    /// Same lookup rules as the other int-keyed tables: a short-circuit for 0, a linear search,
    /// then the first-row fallback.
    /// </summary>
    public static equip_type_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		equip_type_config reslut=GetList(false).Find(delegate(equip_type_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}
/// <summary>
/// Id-only table. It loads from expedition_config.json and resolves lookups the same way as the
/// other int-keyed tables.
/// </summary>
public class expedition_config
{
  
	public int Id;
	private static List<expedition_config> __expedition_config = null;
	public expedition_config() { }
	public static List<expedition_config> GetList(bool isRef = false)
	{
		if (__expedition_config == null||isRef)
		{
			string str = IncClass.getJosnStr("expedition_config.json");
			List<expedition_config> temList = new List<expedition_config>();
			JsonData jsonList = JsonMapper.ToObject (str);
			string id = "null";
			for (int i = 0; i < jsonList.Count; i++)
			{
				JsonData obj = jsonList [i];
				try
				{
					id = (obj[0]).ToString();
					expedition_config tem = new expedition_config();
					tem.Id=(obj[0]==null?0:int.Parse((obj[0]).ToString()));
					temList.Add(tem);
				}
				catch(Exception e)
				{
					IncClass.tipWin (("message:"+e.Message+"\nexpedition_config配置有错误数据\n Key:" + id + "  数据配置有误"));
				}
			}
			__expedition_config = temList;
		}

		return __expedition_config;
	}

    /// <summary>
    /// Returns the matching row, or the first loaded row when id is 0 or absent. It throws when no
    /// rows loaded.
    /// </summary>
    public static expedition_config GetObj(int id)
	{
		if(id==0)
		{
		return GetList(false)[0];
		}
		expedition_config reslut=GetList(false).Find(delegate(expedition_config bp) {return bp.Id==id;});
		
		if(reslut==null)
		{
			return GetList(false)[0];
		}
		return reslut;
	}


}

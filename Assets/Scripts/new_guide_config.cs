/*
 * Loads columns 0 to 25 of each row in new_guide_config.json into a static list of
 * new_guide_config objects built on first use, and returns entries by Id. GetList reads each cell
 * by its column index, turning numeric columns into ints, flag columns into bools by comparing
 * with "1", and text columns into strings. Any row that throws is reported through IncClass.tipWin
 * and left out. GetObj relies on GetList for the cache and returns the first row when the Id is 0
 * or not found.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class new_guide_config
{
	public int Id;

	public int Step;

	public int NextStep;

	public int NewGuideSortId;

	public int CorrectStep;

	public int MapResId;

	public int OffsetX;

	public int OffsetY;

	public int WinX;

	public int WinY;

	public bool IsLock;

	public bool IsSpecialNewStep;

	public bool IsButton;

	public bool IsStopBattle;

	public bool IsServerStep;

	public int StoryStep;

	public int StroySort;

	public bool IsMustClick;

	public string Name = string.Empty;

	public string StoryInfo = string.Empty;

	public string TipName = string.Empty;

	public string WinName = string.Empty;

	public string ControlName = string.Empty;

	public string FunctionName = string.Empty;

	public string Click_Pic = string.Empty;

	public string ShowPic = string.Empty;

	public  new_guide_config()
	{
	}

	private static List<new_guide_config> __new_guide_config = null;

	public static List<new_guide_config> GetList(bool isRef = false)
	{
		if (__new_guide_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("new_guide_config.json");
			List<new_guide_config> ret = new List<new_guide_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					// Key is taken before any field is parsed, so the error message can name the
					// failing row by its first cell.
					Key = _jsData[0].ToString();

					new_guide_config temp = new new_guide_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());
					temp.Step = _jsData[1]== null ? 0:int.Parse(_jsData[1].ToString());
					temp.NextStep = _jsData[2]== null ? 0:int.Parse(_jsData[2].ToString());
					temp.NewGuideSortId = _jsData[3]== null ? 0:int.Parse(_jsData[3].ToString());
					temp.CorrectStep = _jsData[4]== null ? 0:int.Parse(_jsData[4].ToString());
					// Columns 5 to 11 are text; a JSON null gives string.Empty, and any other
					// value is kept as its ToString text.
					temp.Name =_jsData[5]== null ? string.Empty:_jsData[5].ToString();
					temp.StoryInfo =_jsData[6]== null ? string.Empty:_jsData[6].ToString();
					temp.TipName =_jsData[7]== null ? string.Empty:_jsData[7].ToString();
					temp.WinName =_jsData[8]== null ? string.Empty:_jsData[8].ToString();
					temp.ControlName =_jsData[9]== null ? string.Empty:_jsData[9].ToString();
					temp.FunctionName =_jsData[10]== null ? string.Empty:_jsData[10].ToString();
					temp.Click_Pic =_jsData[11]== null ? string.Empty:_jsData[11].ToString();
					// Column indices are fixed in code and text and int columns are interleaved,
					// so a column inserted in the JSON shifts every later field.
					temp.MapResId = _jsData[12]== null ? 0:int.Parse(_jsData[12].ToString());
					temp.OffsetX = _jsData[13]== null ? 0:int.Parse(_jsData[13].ToString());
					temp.OffsetY = _jsData[14]== null ? 0:int.Parse(_jsData[14].ToString());
					temp.WinX = _jsData[15]== null ? 0:int.Parse(_jsData[15].ToString());
					temp.WinY = _jsData[16]== null ? 0:int.Parse(_jsData[16].ToString());
					// IsLock and the other flags are true only for the text "1"; any other value
					// leaves them false without raising an error.
					temp.IsLock = _jsData[17]== null ? false:_jsData[17].ToString() == "1";
					temp.ShowPic =_jsData[18]== null ? string.Empty:_jsData[18].ToString();
					temp.IsSpecialNewStep = _jsData[19]== null ? false:_jsData[19].ToString() == "1";
					temp.IsButton = _jsData[20]== null ? false:_jsData[20].ToString() == "1";
					temp.IsStopBattle = _jsData[21]== null ? false:_jsData[21].ToString() == "1";
					temp.IsServerStep = _jsData[22]== null ? false:_jsData[22].ToString() == "1";
					// Step, NextStep, CorrectStep and StoryStep are stored as read; nothing here
					// checks that NextStep names an existing Step.
					temp.StoryStep = _jsData[23]== null ? 0:int.Parse(_jsData[23].ToString());
					temp.StroySort = _jsData[24]== null ? 0:int.Parse(_jsData[24].ToString());
					temp.IsMustClick = _jsData[25]== null ? false:_jsData[25].ToString() == "1";

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"new_guide_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__new_guide_config = ret;
		}
		return __new_guide_config;
	}
    /// <summary>
    /// Searches by Id, not by Step; GetObj(0) and unknown ids return the first parsed row.
    /// </summary>
    public static new_guide_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		new_guide_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}

/*
 * Loads map_area_config.json into a cached list of map areas and returns one by SByte Id, with the
 * first area as the fallback. Each row is an 11-column array: 0 Id, 1 Name, 2 Pic, 3 Width, 4
 * Height, 5 Order, 6 Lv, 7 Area_Sort, 8 MinX, 9 MinY, 10 GateOutLocaction. Only Id is an SByte;
 * the numeric columns 3 to 9 are Int32.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class map_area_config{
    //非固定变量
    public SByte Id;
    public Int32 Width;
    public Int32 Height;
    public Int32 Order;
    public Int32 Lv;
    public Int32 Area_Sort;
    public Int32 MinX;
    public Int32 MinY;
    public string Name = string.Empty;
    public string Pic = string.Empty;
    public string GateOutLocaction = string.Empty;
    //方法
	public map_area_config(){
    }


    static List<map_area_config> __map_area_config = null;
    public static List<map_area_config>  GetList(bool isRef=false)
    {
        if (null == __map_area_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("map_area_config.json");
            List<map_area_config> __map_area_config_temp = new List<map_area_config>();
            // The whole text is parsed at once; a syntax error throws here and is not caught per
            // row.
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    map_area_config map_area_config_item = new map_area_config();
                    // SByte caps area Ids at 127, so an area with Id 128 is reported and dropped
                    // while areas 1 to 127 load normally.
                    map_area_config_item.Id = __json_data_item[0] == null ? (System.SByte)0 : System.SByte.Parse(__json_data_item[0].ToString());
					map_area_config_item.Name = __json_data_item[1] == null ? string.Empty : __json_data_item[1].ToString();
					map_area_config_item.Pic = __json_data_item[2] == null ? string.Empty : __json_data_item[2].ToString();
					map_area_config_item.Width = __json_data_item[3] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[3].ToString());
					map_area_config_item.Height = __json_data_item[4] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[4].ToString());
					map_area_config_item.Order = __json_data_item[5] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[5].ToString());
					map_area_config_item.Lv = __json_data_item[6] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[6].ToString());
					map_area_config_item.Area_Sort = __json_data_item[7] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[7].ToString());
					map_area_config_item.MinX = __json_data_item[8] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[8].ToString());
					// MinX and MinY are parsed as Int32, so negative text such as "-40" is
					// accepted.
					map_area_config_item.MinY = __json_data_item[9] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[9].ToString());
					// GateOutLocaction is kept as raw text; this class neither splits nor checks
					// it.
					map_area_config_item.GateOutLocaction = __json_data_item[10] == null ? string.Empty : __json_data_item[10].ToString();
                    
                    __map_area_config_temp.Add(map_area_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nmap_area_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __map_area_config = __map_area_config_temp;
        }
        return __map_area_config;
    }
    /// <summary>
    /// The parameter is an SByte to match Id, so the Find comparison needs no conversion.
    /// </summary>
    public static map_area_config GetObj(SByte id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        map_area_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			// A missing area yields the first area in the list, not null, so callers get a usable
			// object even for unknown Ids.
			return GetList()[0];
		}
        return item;
    }}

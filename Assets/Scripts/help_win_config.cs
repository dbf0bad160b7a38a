/*
 * Loads help_win_config.json once into a cached list whose rows are JSON arrays read by position
 * into Id, Win_Name and Help_Info. GetObj looks rows up through GetList, so the first call to
 * either method triggers the load.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class help_win_config{
    //非固定变量
    public short Id;
    public string Win_Name = string.Empty;
    public string Help_Info = string.Empty;
    //方法
	public help_win_config(){
    }


    static List<help_win_config> __help_win_config = null;
    public static List<help_win_config>  GetList(bool isRef=false)
    {
        if (null == __help_win_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("help_win_config.json");
            List<help_win_config> __help_win_config_temp = new List<help_win_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    help_win_config help_win_config_item = new help_win_config();
                    // Id is a short, so a value outside -32768..32767, such as 40000, throws
                    // OverflowException and the catch skips the row.
                    help_win_config_item.Id = __json_data_item[0] == null ? (System.Int16)0 : System.Int16.Parse(__json_data_item[0].ToString());
					help_win_config_item.Win_Name = __json_data_item[1] == null ? string.Empty : __json_data_item[1].ToString();
					help_win_config_item.Help_Info = __json_data_item[2] == null ? string.Empty : __json_data_item[2].ToString();
                    
                    __help_win_config_temp.Add(help_win_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nhelp_win_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            // The cache is swapped only after every row is read, so a reload with isRef true
            // leaves lists returned earlier unchanged.
            __help_win_config = __help_win_config_temp;
        }
        return __help_win_config;
    }
    public static help_win_config GetObj(short id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        help_win_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			// An id that no row has falls back to the first row; an empty list makes this index
			// throw.
			return GetList()[0];
		}
        return item;
    }}

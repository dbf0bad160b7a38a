/*
 * Turns rig_type_config.json into a cached list of rig_type_config objects, each with an Id, a
 * name and a build flag, and looks entries up by Id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class rig_type_config
{
	public int Id;
	public string Name = string.Empty;
	public bool IsBuild;

	public rig_type_config()
	{
	}

	public static List< rig_type_config > GetList( bool isRef=false )
	{		
		if( __rig_type_config == null || isRef )
		{
            string str = IncClass.getJosnStr("rig_type_config.json");

			List<rig_type_config> arr = new List<rig_type_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					rig_type_config info = new rig_type_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );
					info.Name = jd[ 1 ] == null ? string.Empty : ( jd[ 1 ].ToString() );
					// The flag is read by comparing the column's text with "1": a row holding 1
					// sets IsBuild, while a row holding 2 or a JSON null leaves it false.
					info.IsBuild = jd[ 2 ] == null ? false : ( jd[ 2 ].ToString() == "1" );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nrig_type_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__rig_type_config = arr;
		}
	 
		return __rig_type_config; 
	}

	/// <summary>
	/// GetList()[0] is the fallback for 0 and for missing Ids, and it throws when the JSON had no
	/// loadable rows.
	/// </summary>
	public static rig_type_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		rig_type_config item = GetList().Find( delegate( rig_type_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< rig_type_config > __rig_type_config = null;
}

/*
 * Parses rig_baptize_config.json into a cached list of Id-only objects and looks entries up by Id,
 * returning the first entry when the Id is 0 or absent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class rig_baptize_config
{
	public int Id;

	public rig_baptize_config()
	{
	}

	public static List< rig_baptize_config > GetList( bool isRef=false )
	{		
		if( __rig_baptize_config == null || isRef )
		{
            string str = IncClass.getJosnStr("rig_baptize_config.json");

			List<rig_baptize_config> arr = new List<rig_baptize_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					// strId is captured before the row is parsed so the error message can name the
					// row's first column. If reading that column itself fails, the message shows
					// the previous row's key, or "null" for the first row.
					strId = jd[ 0 ].ToString();
					rig_baptize_config info = new rig_baptize_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nrig_baptize_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__rig_baptize_config = arr;
		}
	 
		return __rig_baptize_config; 
	}

	public static rig_baptize_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		rig_baptize_config item = GetList().Find( delegate( rig_baptize_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< rig_baptize_config > __rig_baptize_config = null;
}

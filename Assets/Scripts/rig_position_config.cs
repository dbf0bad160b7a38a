/*
 * Reads rig_position_config.json once into a static list of objects carrying only an Id, and
 * fetches one by Id with the first row as the fallback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class rig_position_config
{
	public int Id;

	public rig_position_config()
	{
	}

	public static List< rig_position_config > GetList( bool isRef=false )
	{		
		if( __rig_position_config == null || isRef )
		{
            string str = IncClass.getJosnStr("rig_position_config.json");

			List<rig_position_config> arr = new List<rig_position_config>();
			// A malformed file throws here, outside the row loop's try, so no message goes to
			// IncClass.tipWin and the exception leaves GetList.
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					rig_position_config info = new rig_position_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nrig_position_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__rig_position_config = arr;
		}
	 
		return __rig_position_config; 
	}

	public static rig_position_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		rig_position_config item = GetList().Find( delegate( rig_position_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< rig_position_config > __rig_position_config = null;
}

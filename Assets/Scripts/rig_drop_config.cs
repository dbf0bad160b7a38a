/*
 * Holds the Id column of rig_drop_config.json as a cached list of objects and resolves an Id to
 * one of them, defaulting to the first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class rig_drop_config
{
	public int Id;

	public rig_drop_config()
	{
	}

	public static List< rig_drop_config > GetList( bool isRef=false )
	{		
		if( __rig_drop_config == null || isRef )
		{
            string str = IncClass.getJosnStr("rig_drop_config.json");

			List<rig_drop_config> arr = new List<rig_drop_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					rig_drop_config info = new rig_drop_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nrig_drop_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__rig_drop_config = arr;
		}
	 
		return __rig_drop_config; 
	}

	public static rig_drop_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		// If two rows share an Id, Find returns the earlier one, and the later row cannot be
		// reached through GetObj.
		rig_drop_config item = GetList().Find( delegate( rig_drop_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< rig_drop_config > __rig_drop_config = null;
}

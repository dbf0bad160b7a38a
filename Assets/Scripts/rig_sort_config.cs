/*
 * Loads rig_sort_config.json into rig_sort_config objects, caches the list, and returns one by Id.
 * Columns are read by position, and null values in columns 1 to 5 fall back to 0, false or
 * string.Empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class rig_sort_config
{
	public int Id;
	public string StrName = string.Empty;
	public int RigTypeId;
	public string TargetTypeIdArr = string.Empty;
	public bool IsNoRig;
	public string RigInfo = string.Empty;

	public rig_sort_config()
	{
	}

	public static List< rig_sort_config > GetList( bool isRef=false )
	{		
		if( __rig_sort_config == null || isRef )
		{
            string str = IncClass.getJosnStr("rig_sort_config.json");

			List<rig_sort_config> arr = new List<rig_sort_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					rig_sort_config info = new rig_sort_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );
					info.StrName = jd[ 1 ] == null ? string.Empty : ( jd[ 1 ].ToString() );
					info.RigTypeId = jd[ 2 ] == null ? 0 : int.Parse( jd[ 2 ].ToString() );
					// TargetTypeIdArr is kept as the raw text of column 3; nothing here splits it.
					info.TargetTypeIdArr = jd[ 3 ] == null ? string.Empty : ( jd[ 3 ].ToString() );
					// IsNoRig is true only when the column's text is exactly "1"; "0", "true" or
					// "True" all give false.
					info.IsNoRig = jd[ 4 ] == null ? false : ( jd[ 4 ].ToString() == "1" );
					info.RigInfo = jd[ 5 ] == null ? string.Empty : ( jd[ 5 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nrig_sort_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__rig_sort_config = arr;
		}
	 
		return __rig_sort_config; 
	}

	public static rig_sort_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		// GetObj returns the first row for Id 0 or an unknown Id, so callers cannot tell a miss
		// from a real match on the first row's Id.
		rig_sort_config item = GetList().Find( delegate( rig_sort_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< rig_sort_config > __rig_sort_config = null;
}

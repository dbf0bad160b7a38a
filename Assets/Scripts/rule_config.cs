/*
 * Reads the Id column of rule_config.json into a static list, built on the first call or when
 * isRef is true, and returns an entry by Id, using the first entry for Id 0 or for an Id not
 * found.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class rule_config
{
	public int Id;

	public rule_config()
	{
	}

	public static List< rule_config > GetList( bool isRef=false )
	{		
		if( __rule_config == null || isRef )
		{
            string str = IncClass.getJosnStr("rule_config.json");

			List<rule_config> arr = new List<rule_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					rule_config info = new rule_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nrule_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__rule_config = arr;
		}
	 
		return __rule_config; 
	}

	/// <summary>
	/// For example, with rows whose Ids are 1 and 2, GetObj(2) gives the second row and GetObj(4)
	/// gives the first.
	/// </summary>
	public static rule_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		rule_config item = GetList().Find( delegate( rule_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< rule_config > __rule_config = null;
}

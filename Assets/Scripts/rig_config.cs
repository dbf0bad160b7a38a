/*
 * Loads rig_config.json into a cached list of rig_config objects and returns one by Id. Each JSON
 * row is an array of 41 values read by position: column 0 is the Id, and columns 1 to 40 fill the
 * fields in declaration order as ints, an sbyte, a short, floats or strings. A row that fails any
 * conversion is reported through IncClass.tipWin and left out of the list. GetObj reads from the
 * same cached list and falls back to its first row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class rig_config
{
	public int Id;
	public int RigSortId;
	public int ParentRigId;
	public sbyte Rank;
	public int Lv;
	public short RigLv;
	public string RigName = string.Empty;
	public string RigInfo = string.Empty;
	public float Speed;
	public float MapSpeed;
	public float RotationSpeed;
	public int BuildLv;
	public string RigPic = string.Empty;
	public string BigPic = string.Empty;
	public string SmallPic = string.Empty;
	public int MaxHp;
	public float Dodge;
	public int MakeMatId1;
	public int MakeMatNum1;
	public int MakeMatId2;
	public int MakeMatNum2;
	public int MakeGameMoney;
	public int MakeMetal;
	public int MakeParticle;
	public int UpMatId;
	public int UpMatNum;
	public int UpGameMoney;
	public float LLess;
	public float MLess;
	public float BLess;
	public float ArmyLess;
	public float ArmyHit;
	public float RigTypeHit1;
	public float RigTypeHit2;
	public float RigTypeHit3;
	public float RigTypeHit4;
	public float RigTypeHit5;
	public float RigTypeHit7;
	public float MissilePro;
	public int Exp;
	public int Notice_Id;

	public rig_config()
	{
	}

	/// <summary>
	/// The list is built once and reused, so a caller that changes a returned rig_config changes
	/// the cached instance that later GetObj calls return.
	/// </summary>
	public static List< rig_config > GetList( bool isRef=false )
	{		
		if( __rig_config == null || isRef )
		{
            string str = IncClass.getJosnStr("rig_config.json");

			List<rig_config> arr = new List<rig_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					// The whole conversion sits in one try, so a single bad value discards every
					// field of that row, not just the faulty column.
					strId = jd[ 0 ].ToString();
					rig_config info = new rig_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );
					info.RigSortId = jd[ 1 ] == null ? 0 : int.Parse( jd[ 1 ].ToString() );
					info.ParentRigId = jd[ 2 ] == null ? 0 : int.Parse( jd[ 2 ].ToString() );
					// Rank must fit an sbyte (-128 to 127) and RigLv below must fit a short
					// (-32768 to 32767); larger values throw OverflowException.
					info.Rank = jd[ 3 ] == null ? (sbyte)0 : sbyte.Parse( jd[ 3 ].ToString() );
					info.Lv = jd[ 4 ] == null ? 0 : int.Parse( jd[ 4 ].ToString() );
					info.RigLv = jd[ 5 ] == null ? (short)0 : short.Parse( jd[ 5 ].ToString() );
					info.RigName = jd[ 6 ] == null ? string.Empty : ( jd[ 6 ].ToString() );
					info.RigInfo = jd[ 7 ] == null ? string.Empty : ( jd[ 7 ].ToString() );
					// A JSON null in a float column becomes 0; otherwise float.Parse reads the
					// text using the current culture's number format.
					info.Speed = jd[ 8 ] == null ? 0 : float.Parse( jd[ 8 ].ToString() );
					info.MapSpeed = jd[ 9 ] == null ? 0 : float.Parse( jd[ 9 ].ToString() );
					info.RotationSpeed = jd[ 10 ] == null ? 0 : float.Parse( jd[ 10 ].ToString() );
					info.BuildLv = jd[ 11 ] == null ? 0 : int.Parse( jd[ 11 ].ToString() );
					info.RigPic = jd[ 12 ] == null ? string.Empty : ( jd[ 12 ].ToString() );
					info.BigPic = jd[ 13 ] == null ? string.Empty : ( jd[ 13 ].ToString() );
					info.SmallPic = jd[ 14 ] == null ? string.Empty : ( jd[ 14 ].ToString() );
					info.MaxHp = jd[ 15 ] == null ? 0 : int.Parse( jd[ 15 ].ToString() );
					info.Dodge = jd[ 16 ] == null ? 0 : float.Parse( jd[ 16 ].ToString() );
					info.MakeMatId1 = jd[ 17 ] == null ? 0 : int.Parse( jd[ 17 ].ToString() );
					info.MakeMatNum1 = jd[ 18 ] == null ? 0 : int.Parse( jd[ 18 ].ToString() );
					info.MakeMatId2 = jd[ 19 ] == null ? 0 : int.Parse( jd[ 19 ].ToString() );
					info.MakeMatNum2 = jd[ 20 ] == null ? 0 : int.Parse( jd[ 20 ].ToString() );
					info.MakeGameMoney = jd[ 21 ] == null ? 0 : int.Parse( jd[ 21 ].ToString() );
					info.MakeMetal = jd[ 22 ] == null ? 0 : int.Parse( jd[ 22 ].ToString() );
					info.MakeParticle = jd[ 23 ] == null ? 0 : int.Parse( jd[ 23 ].ToString() );
					info.UpMatId = jd[ 24 ] == null ? 0 : int.Parse( jd[ 24 ].ToString() );
					info.UpMatNum = jd[ 25 ] == null ? 0 : int.Parse( jd[ 25 ].ToString() );
					info.UpGameMoney = jd[ 26 ] == null ? 0 : int.Parse( jd[ 26 ].ToString() );
					info.LLess = jd[ 27 ] == null ? 0 : float.Parse( jd[ 27 ].ToString() );
					info.MLess = jd[ 28 ] == null ? 0 : float.Parse( jd[ 28 ].ToString() );
					info.BLess = jd[ 29 ] == null ? 0 : float.Parse( jd[ 29 ].ToString() );
					info.ArmyLess = jd[ 30 ] == null ? 0 : float.Parse( jd[ 30 ].ToString() );
					info.ArmyHit = jd[ 31 ] == null ? 0 : float.Parse( jd[ 31 ].ToString() );
					info.RigTypeHit1 = jd[ 32 ] == null ? 0 : float.Parse( jd[ 32 ].ToString() );
					info.RigTypeHit2 = jd[ 33 ] == null ? 0 : float.Parse( jd[ 33 ].ToString() );
					info.RigTypeHit3 = jd[ 34 ] == null ? 0 : float.Parse( jd[ 34 ].ToString() );
					info.RigTypeHit4 = jd[ 35 ] == null ? 0 : float.Parse( jd[ 35 ].ToString() );
					info.RigTypeHit5 = jd[ 36 ] == null ? 0 : float.Parse( jd[ 36 ].ToString() );
					info.RigTypeHit7 = jd[ 37 ] == null ? 0 : float.Parse( jd[ 37 ].ToString() );
					info.MissilePro = jd[ 38 ] == null ? 0 : float.Parse( jd[ 38 ].ToString() );
					info.Exp = jd[ 39 ] == null ? 0 : int.Parse( jd[ 39 ].ToString() );
					// Notice_Id is the last column read; a row with fewer than 41 entries throws
					// on the missing index and is skipped like any other bad row.
					info.Notice_Id = jd[ 40 ] == null ? 0 : int.Parse( jd[ 40 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					// Only the exception message and the key are reported, and the loop then moves
					// to the next row.
					IncClass.tipWin( "message:" + e.Message + "\nrig_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__rig_config = arr;
		}
	 
		return __rig_config; 
	}

	/// <summary>
	/// Id 0 returns the first row directly. Otherwise Find scans for the first matching Id, and a
	/// miss also returns the first row. With an empty list every branch ends in GetList()[0], which
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	public static rig_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		rig_config item = GetList().Find( delegate( rig_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< rig_config > __rig_config = null;
}

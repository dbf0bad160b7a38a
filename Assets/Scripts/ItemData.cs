using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds data fields only and has no methods, so each value is whatever other components assign to
/// it.
/// </summary>
public class ItemData : MonoBehaviour
{

	public int id;								//物品id
	/// <summary>
	/// Amount granted, kept separate from nowNum, which counts what the player already holds.
	/// </summary>
	public int num;								//物品获得数量(没有上限的属性类物品在这里用)
	public int nowNum;							//目前玩家身上持有的数量
    public int maxNum;                          //玩家可持有的最大数量


    public string info;							//物品描述
	public List<proto_goods_info> goodsList;	//礼包包含物品

	//联盟排行
	public long userId;//通过id查详细
	public long leagueId;//联盟id
	
	public int userLv;//用户等级
	public string userName;//用户名称
	public string leagueName;//联盟名称
	public int firePower;//战斗力
	public string userPic;//用户头像
	public int leagueIconId;//联盟头像id
	public int leagueCondition;//参入条件
	public int leagueRank;//联盟排名
	public int leagueLv;//联盟等级
	public long battleId; // 用户发起脚心战斗id
	public int payGameId;
	public string productID;
	public float needRMB;
	public int needMoney;
    public int resNum;                          //网络请求需要的物品的数量
    public int bossNum;                         //召唤boss网络请求的数量
    public proto_baptize_info specialSkillVo;   //天赋技能洗练后的信息（id,属性id,属性值）
    public proto_rec_info signVo;               //每日签到以及签到领取回调的物品信息
}

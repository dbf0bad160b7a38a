/// <summary>
/// Integer codes for kinds of battle, kept as plain int constants so any int can be stored or
/// compared. Codes 1 to 24 form one set, 0 means no battle, and the Server_ constants form a second
/// set.
/// </summary>
public class BattleType
{
	public const int Sigle = 1;
	public const int SupportBegin = 2;
	public const int SupportBattle = 3;
	public const int SupportDef = 4;
	public const int LeagueBattle = 5;
	public const int Stand = 6;
	public const int March = 7;
	public const int Raid = 8;
	public const int Trading = 9;
	public const int Arena = 10;
	public const int Challenge = 11;
	public const int Discover = 12;
	public const int Story = 13;
	public const int ReplayLeague = 14;
	public const int ReplayReportAtk = 15;
	public const int ReplayReportDef = 16;
	public const int ReplayReportWorld = 17;
	public const int ArenaDef = 18;
	public const int BaseBattle = 19;
	public const int CityDef = 20;
	public const int LeagueRaid = 21;
	public const int Rich = 22;
	public const int Relics = 23;
	public const int Across = 24;
	//没有战斗（清除 Common.battleType）
	public const int NONE = 0;
	/// <summary>
	/// Server_ codes restart at 1, so Server_MapRes equals Sigle; a value only has meaning once it
	/// is known which set it came from.
	/// </summary>
	public const int Server_MapRes = 1;
	public const int Server_MapArmy = 2;
	public const int Server_MapCity = 3;
	public const int Server_Raid = 4;
	public const int Server_Planet = 5;
	public const int Server_March = 6;
	public const int Server_Arena = 7;
	public const int Server_General = 8;
	public const int Server_Story = 9;
	public const int Server_Base = 10;
	public const int Server_Boss = 11;
	public const int Server_LeagueRaid = 12;
}

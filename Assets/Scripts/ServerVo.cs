/// <summary>
/// Holds one server's name, IP string, id, port, integer state and version string.
/// </summary>
public class ServerVo
{
	public string serverName;
	public string serverIp;
	public int serverId;
	public int serverPort;
	public int state;
	public string serverVer;
}

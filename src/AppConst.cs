/// <summary>
/// 全局设置: the resource server, the server status, and the game server's address (loopback by
/// default; the host and tests set it).
/// </summary>
public class AppConst
{
    public static string WebUrl = "http://res.example/";
    public static int ClientStatus = 0;
    public static string SocketAddress = "127.0.0.1";
    public static int SocketPort = 8010;
}

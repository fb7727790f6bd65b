// Stand-in for the game server (stubs/GameServer): not the game's server; a plain server on 127.0.0.1
// that lets the client's code run. ServerSettings: where it listens and what it serves.
using System;
using System.IO;

public class ServerSettings
{
    /// <summary>
    /// The defaults, in this one place. The HTTP port and paths are those of StreamingAssets/gameinfo.json
    /// (svrUrl http://127.0.0.1:18080/svrlist, noticeUrl http://127.0.0.1:18080/notice); a port of 0
    /// takes any free port.
    /// </summary>
    public const string host = "127.0.0.1";
    public const string svrListPath = "/svrlist";
    public const string noticePath = "/notice";
    public int httpPort = 18080;
    public int loginPort = 18090;
    public int dataPort = 18091;
    public int svrID = 1;
    public string svrName = "local";
    public string playerFile = Path.Combine(AppContext.BaseDirectory, "player.json");
    public string noticeFile = Path.Combine(AppContext.BaseDirectory, "notice.txt");

    /// <summary>
    /// --http N --login N --data N --notice FILE, and the player file as a plain argument.
    /// </summary>
    public static ServerSettings parse(string[] args)
    {
        ServerSettings settings = new ServerSettings();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--http":
                    settings.httpPort = int.Parse(args[++i]);
                    break;
                case "--login":
                    settings.loginPort = int.Parse(args[++i]);
                    break;
                case "--data":
                    settings.dataPort = int.Parse(args[++i]);
                    break;
                case "--notice":
                    settings.noticeFile = args[++i];
                    break;
                default:
                    settings.playerFile = args[i];
                    break;
            }
        }
        return settings;
    }
}

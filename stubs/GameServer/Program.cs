// Stand-in for the game server (stubs/GameServer): not the game's server. The program: starts the server
// with the settings of its arguments (ServerSettings.parse) and runs until it is stopped.
using System.Threading;

public class Program
{
    public static void Main(string[] args)
    {
        GameServer server = new GameServer(ServerSettings.parse(args));
        server.start();
        Thread.Sleep(Timeout.Infinite);
    }
}

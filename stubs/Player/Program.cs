// The host's part (stubs/Player): the program. Boots the game and runs its frames until Application.Quit
// or the end of the input; each line of the standard input is a command of the touch screen (Boot.Run).
// With --mobile-login first, the boot scene's GameSetting has mobileLogin on, as in the phone build. With
// --server next, the stand-in game server runs in the same process, the rest of the arguments being its
// settings (ServerSettings.parse), and the game takes its server list and notice from it.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public class Program
{
    public static void Main(string[] args)
    {
        bool mobileLogin = args.Length > 0 && args[0] == "--mobile-login";
        if (mobileLogin)
        {
            args = args[1..];
        }
        GameServer server = null;
        if (args.Length > 0 && args[0] == "--server")
        {
            server = new GameServer(ServerSettings.parse(args[1..]));
            server.start();
        }
        ConcurrentQueue<string> commands = new ConcurrentQueue<string>();
        bool inputEnded = false;
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Enqueue(line);
            }
            inputEnded = true;
        });
        reader.IsBackground = true;
        reader.Start();

        Boot.Start(mobileLogin);
        if (server != null)
        {
            Boot.UseServer(server.svrUrl, server.noticeUrl);
        }
        while (!EngineHost.quitRequested)
        {
            string command;
            if (commands.TryDequeue(out command))
            {
                string output = Boot.Run(command);
                if (output != null)
                {
                    Console.WriteLine(output);
                }
            }
            else if (inputEnded)
            {
                break;
            }
            else
            {
                Boot.Frames(1);
            }
        }
        if (server != null)
        {
            server.Dispose();
        }
    }
}

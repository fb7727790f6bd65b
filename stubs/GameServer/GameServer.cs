// Stand-in for the game server (stubs/GameServer): not the game's server; a plain server on 127.0.0.1
// that lets the client's code run. HTTP: the server list (a JSON list of the game's SvrData naming the
// login port) and the notice text. UDP: MyUdpClient's datagrams (ClientLink) on the login port and on the
// data port that LOGIN_OK names; each request is read with the game's own message classes
// (ProtoDataUtil) and answered by its handler in Handlers, from the in-memory player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public class GameServer : IDisposable
{
    public readonly ServerSettings settings;
    public readonly PlayerFile player;
    public Socket loginSocket;
    public Socket dataSocket;
    TcpListener _http;
    Thread _udpThread;
    Thread _httpThread;
    volatile bool _running;
    Dictionary<EndPoint, ClientLink> _links = new Dictionary<EndPoint, ClientLink>();
    byte[] _recvBuff = new byte[65536];

    public GameServer(ServerSettings settings)
    {
        this.settings = settings;
        player = PlayerFile.load(settings.playerFile);
    }

    public int httpPort
    {
        get { return ((IPEndPoint)_http.LocalEndpoint).Port; }
    }

    public int loginPort
    {
        get { return ((IPEndPoint)loginSocket.LocalEndPoint).Port; }
    }

    public int dataPort
    {
        get { return ((IPEndPoint)dataSocket.LocalEndPoint).Port; }
    }

    public string svrUrl
    {
        get { return "http://" + ServerSettings.host + ":" + httpPort + ServerSettings.svrListPath; }
    }

    public string noticeUrl
    {
        get { return "http://" + ServerSettings.host + ":" + httpPort + ServerSettings.noticePath; }
    }

    public void start()
    {
        IPAddress host = IPAddress.Parse(ServerSettings.host);
        loginSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        loginSocket.Bind(new IPEndPoint(host, settings.loginPort));
        dataSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        dataSocket.Bind(new IPEndPoint(host, settings.dataPort));
        _http = new TcpListener(host, settings.httpPort);
        _http.Start();
        _running = true;
        _udpThread = new Thread(udpLoop);
        _udpThread.IsBackground = true;
        _udpThread.Start();
        _httpThread = new Thread(httpLoop);
        _httpThread.IsBackground = true;
        _httpThread.Start();
        log("server list " + svrUrl + ", notice " + noticeUrl + ", login port " + loginPort + ", data port " + dataPort
            + ", player " + settings.playerFile);
    }

    public void Dispose()
    {
        _running = false;
        _http.Stop();
        _udpThread.Join();
        _httpThread.Join();
        loginSocket.Close();
        dataSocket.Close();
    }

    public static void log(string mes)
    {
        Console.WriteLine("[server] " + mes);
    }

    /// <summary>
    /// Every datagram of both ports is handled on this thread, so the player needs no lock.
    /// </summary>
    void udpLoop()
    {
        List<Socket> readable = new List<Socket>();
        while (_running)
        {
            readable.Clear();
            readable.Add(loginSocket);
            readable.Add(dataSocket);
            Socket.Select(readable, null, null, 50000);
            foreach (Socket socket in readable)
            {
                EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                int len;
                try
                {
                    len = socket.ReceiveFrom(_recvBuff, ref remote);
                }
                catch (SocketException)
                {
                    continue;
                }
                byte[] data = new byte[len];
                Buffer.BlockCopy(_recvBuff, 0, data, 0, len);
                try
                {
                    recv(remote, data);
                }
                catch (Exception e)
                {
                    log("datagram from " + remote + ": " + e);
                }
            }
            foreach (ClientLink link in _links.Values)
            {
                link.checkReSend();
                Handlers.tick(link);
                Handlers.boxTick(link);
            }
        }
    }

    /// <summary>
    /// A login datagram starts a new link for its sender (the client counts its datagrams from 0
    /// again); any other datagram goes to the sender's link.
    /// </summary>
    void recv(EndPoint remote, byte[] data)
    {
        if (data.Length == 0)
        {
            return;
        }
        ClientLink link;
        if (data[0] == 0xFF)
        {
            // The player's session starts again: the links before this login are gone.
            foreach (ClientLink old in _links.Values)
            {
                Handlers.dropLink(old);
            }
            _links.Clear();
            link = new ClientLink(this, remote, player);
            _links[remote] = link;
            int i = 1;
            while (i + 2 <= data.Length)
            {
                int len = (data[i] << 8) | data[i + 1];
                i += 2;
                if (i + len > data.Length)
                {
                    break;
                }
                byte[] msg = new byte[len];
                Buffer.BlockCopy(data, i, msg, 0, len);
                i += len;
                dispatch(link, msg);
            }
        }
        else if (_links.TryGetValue(remote, out link))
        {
            link.recv(data);
        }
        else
        {
            return;
        }
        link.flush();
    }

    /// <summary>
    /// One message from the client: its u16 id, then the body its class reads.
    /// </summary>
    public void dispatch(ClientLink link, byte[] msg)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(msg));
        uint id = ProtoStreamUtil.readUInt16Reverse(br);
        Handlers.HandleDelegate handler;
        if (!Handlers.handlers.TryGetValue(id, out handler))
        {
            log("no handler for request " + id);
            return;
        }
        try
        {
            handler(link, ProtoDataUtil.createProtoDataClass(id, br));
        }
        catch (Exception e)
        {
            log("request " + id + ": " + e);
        }
    }

    void httpLoop()
    {
        while (_running)
        {
            TcpClient client;
            try
            {
                client = _http.AcceptTcpClient();
            }
            catch (SocketException)
            {
                return;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            try
            {
                answerHttp(client);
            }
            catch (IOException)
            {
            }
            client.Close();
        }
    }

    /// <summary>
    /// GET of the server list or the notice; the request's headers are read and not used.
    /// </summary>
    void answerHttp(TcpClient client)
    {
        NetworkStream stream = client.GetStream();
        StreamReader reader = new StreamReader(stream, Encoding.ASCII);
        string requestLine = reader.ReadLine();
        string line;
        while (!string.IsNullOrEmpty(line = reader.ReadLine()))
        {
        }
        string path = requestLine == null ? string.Empty : requestLine.Split(' ')[1];
        string status = "200 OK";
        string type = "text/plain; charset=utf-8";
        string body;
        if (path == ServerSettings.svrListPath)
        {
            type = "application/json; charset=utf-8";
            body = svrListJson();
        }
        else if (path == ServerSettings.noticePath)
        {
            body = File.ReadAllText(settings.noticeFile);
        }
        else
        {
            status = "404 Not Found";
            body = string.Empty;
        }
        byte[] bodyBytes = Encoding.UTF8.GetBytes(body);
        byte[] headBytes = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type
            + "\r\nContent-Length: " + bodyBytes.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(headBytes, 0, headBytes.Length);
        stream.Write(bodyBytes, 0, bodyBytes.Length);
    }

    /// <summary>
    /// The player file's servers, or else the settings' one; each entry points at this server.
    /// </summary>
    string svrListJson()
    {
        List<SvrData> svrs = player.servers;
        if (svrs.Count == 0)
        {
            SvrData svr = new SvrData();
            svr.sID = settings.svrID;
            svr.sName = settings.svrName;
            svr.state = 1;
            svr.apkversion = string.Empty;
            svrs = new List<SvrData> { svr };
        }
        foreach (SvrData svr in svrs)
        {
            svr.sIP = ServerSettings.host;
            svr.port = loginPort.ToString();
        }
        JsonSerializerOptions options = new JsonSerializerOptions();
        options.IncludeFields = true;
        return JsonSerializer.Serialize(svrs, options);
    }
}

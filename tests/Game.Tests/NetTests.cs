/*
 * A bound UDP socket on loopback acts as the server, a connected NetManager is pointed at it, and
 * every datagram is built or parsed by hand. Nothing runs on its own thread: pump calls update
 * about once a millisecond until a condition holds or five seconds pass, and recvPeer runs inside
 * pump, so the client only sends, resends or acks while a test is waiting. The peer learns the
 * client's address from the first datagram it receives, so each test logs in before the peer sends
 * anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AutoProtoClass;
using Xunit;

/// <summary>
/// NetManager and MyUdpClient against a peer on 127.0.0.1 that speaks the datagrams by hand: head
/// byte, big-endian ack/idx/length fields, u16-length-prefixed messages of a u16 id and the body.
/// </summary>
public class NetTests : IDisposable
{
    Socket _peer = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
    /// <summary>
    /// ReceiveFrom in recvPeer fills this in; until then it is Any:0 and sendPeer reaches no one.
    /// </summary>
    EndPoint _client = new IPEndPoint(IPAddress.Any, 0);
    NetManager _net = new NetManager();

    public NetTests()
    {
        _peer.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        // Login and data traffic both go to this one socket; the second test sends the same port
        // back as the data port.
        _net.setLoginIP("127.0.0.1", ((IPEndPoint)_peer.LocalEndPoint).Port.ToString());
        _net.connect();
    }

    public void Dispose()
    {
        _net.close();
        _peer.Close();
    }

    [Fact]
    public void DynamicObjHandlerGetsTheFields()
    {
        DynamicObj got = null;
        // Message 6 is registered with a DynamicObj handler, so its fields arrive by name rather
        // than as a typed class.
        _net.registProtoCallback(6, new NetManager.HandlProtoDelegate(obj => got = obj));
        login();

        Proto_MSG_SYS_GUID_STEP steps = new Proto_MSG_SYS_GUID_STEP(new Proto_MSG_SYS_GUID_STEP_count[] {
            new Proto_MSG_SYS_GUID_STEP_count(1, 100), new Proto_MSG_SYS_GUID_STEP_count(2, 200) });
        sendPeer(loginDatagram(msg(6, steps)));
        pump(() => got != null);

        // The repeated field comes back as an array of DynamicObj, one per entry, each read by
        // field name.
        DynamicObj[] count = got["count"] as DynamicObj[];
        Assert.Equal(2, count.Length);
        Assert.Equal(2, Convert.ToInt32(count[1]["step"]));
        Assert.Equal(200u, Convert.ToUInt32(count[1]["time"]));
    }

    [Fact]
    public void LoginAndReliableMessageBothWaysWithLz4AndFragments()
    {
        int dataPort = ((IPEndPoint)_peer.LocalEndPoint).Port;
        // LOGIN_OK carries the peer's own port, so after switching to the data port the client
        // still talks to this socket.
        _net.registProtoCallback(2, (ProtoDataClass p) => _net.setDataPort((p as Proto_MSG_SYS_LOGIN_OK).port));
        Proto_MSG_PVP_AI_TANK_LIST back = null;
        _net.registProtoCallback(1830, (ProtoDataClass p) => back = p as Proto_MSG_PVP_AI_TANK_LIST);
        login();
        sendPeer(loginDatagram(msg(2, new Proto_MSG_SYS_LOGIN_OK(7, 0, dataPort, 9))));

        // Random letters barely compress, so the LZ4 batch still needs several 968-byte datagrams.
        Random rnd = new Random(1);
        Proto_MSG_PVP_AI_TANK_LIST_count[] items = new Proto_MSG_PVP_AI_TANK_LIST_count[3];
        for (int i = 0; i < items.Length; i++)
        {
            char[] name = new char[1000];
            for (int j = 0; j < name.Length; j++) name[j] = (char)('a' + rnd.Next(26));
            items[i] = new Proto_MSG_PVP_AI_TANK_LIST_count(new string(name), i == 1, i);
        }
        _net.sendProtoParams(1830, new object[] { items });

        // Client to peer: head 3 at idx 0 with the total length, then head 4 continuations.
        List<byte[]> chunks = new List<byte[]>();
        MemoryStream batch = new MemoryStream();
        int totalLen = -1;
        while (totalLen < 0 || batch.Length < totalLen)
        {
            // Only the datagram whose idx equals the number of chunks already held is taken, so
            // chunks are read in order; any other datagram read meanwhile, such as a resend, is
            // dropped.
            byte[] d = recvPeer(b => (b[0] == 3 || b[0] == 4) && be32(b, 5) == chunks.Count);
            // Head 3 holds the head byte, ack and idx (nine bytes) plus the two-byte total length,
            // so its data starts at 11; head 4 data starts at 9.
            int head = d[0] == 3 ? 11 : 9;
            if (d[0] == 3) totalLen = be16(d, 9);
            batch.Write(d, head, d.Length - head);
            chunks.Add(d);
        }
        Assert.Equal(3, chunks[0][0]);
        Assert.True(chunks.Count >= 3);
        // The reassembled bytes decompress to a u16 length covering the rest, followed by the id
        // and body.
        byte[] payload = ZipUtil.DecompressLZ4(batch.ToArray());
        Assert.Equal(payload.Length - 2, be16(payload, 0));
        BinaryReader br = new BinaryReader(new MemoryStream(payload, 2, payload.Length - 2));
        Assert.Equal(1830, ProtoStreamUtil.readUInt16Reverse(br));
        Proto_MSG_PVP_AI_TANK_LIST sent = ProtoDataUtil.createProtoDataClass(1830, br) as Proto_MSG_PVP_AI_TANK_LIST;
        Assert.Equal(items[2].name, sent.count[2].name);
        Assert.True(sent.count[1].tank_id);

        // Peer to client: the same batch back, cut the same way and sent last chunk first; every
        // datagram confirms the client's chunks through ackMax.
        byte[] zipped = ZipUtil.compressLZ4(payload);
        // Ceiling of the zipped length over 968: 2000 bytes give (2000+967)/968 = 3 chunks of 968,
        // 968 and 64 bytes.
        int n = (zipped.Length + 967) / 968;
        for (int i = n - 1; i >= 0; i--)
        {
            MemoryStream d = new MemoryStream();
            d.WriteByte((byte)(i == 0 ? 3 : 4));
            // The ack field is chunks.Count, one past the client's highest chunk index.
            d.Write(be(chunks.Count, 4));
            d.Write(be(i, 4));
            // Only the first chunk carries the total length, matching the layout read above.
            if (i == 0) d.Write(be(zipped.Length, 2));
            d.Write(zipped, i * 968, Math.Min(968, zipped.Length - i * 968));
            sendPeer(d.ToArray());
        }
        pump(() => back != null);
        Assert.Equal(items[0].name, back.count[0].name);
        Assert.Equal(2, back.count[2].size);

        // The client acks every chunk in a head-0 datagram and reports them delivered in ackMax.
        List<int> acks = new List<int>();
        byte[] ack = null;
        while (acks.Count < n)
        {
            ack = recvPeer(b => b[0] == 0);
            // Byte 5 counts the acked indexes, each four bytes big-endian from byte 6; the loop
            // stops once at least n have been collected.
            for (int i = 0; i < ack[5]; i++) acks.Add((int)be32(ack, 6 + 4 * i));
        }
        acks.Sort();
        Assert.Equal(n - 1, acks[n - 1]);
        // The last head-0 datagram's ack field equals n, one past the highest delivered index.
        Assert.Equal(n, (int)be32(ack, 1));
    }

    /// <summary>
    /// The client's login datagram: FF, u16 length, message 1.
    /// </summary>
    void login()
    {
        _net.sendProto(1, new Proto_MSG_SYS_LOGIN("player1", "player1", 1));
        byte[] d = recvPeer(b => b[0] == 0xFF);
        // The length field counts everything after the three header bytes.
        Assert.Equal(d.Length - 3, be16(d, 1));
        BinaryReader br = new BinaryReader(new MemoryStream(d, 3, d.Length - 3));
        Assert.Equal(1, ProtoStreamUtil.readUInt16Reverse(br));
        Assert.Equal("player1", (ProtoDataUtil.createProtoDataClass(1, br) as Proto_MSG_SYS_LOGIN).account);
    }

    static byte[] msg(uint id, ProtoDataClass proto)
    {
        MyBinaryArr bw = new MyBinaryArr();
        // The id goes first, then the body; loginDatagram adds the length prefix.
        ProtoStreamUtil.writeUInt16Reverse((ushort)id, bw);
        proto.writeBytes(bw);
        return bw.curData;
    }

    static byte[] loginDatagram(byte[] m)
    {
        MemoryStream d = new MemoryStream();
        d.WriteByte(0xFF);
        d.Write(be(m.Length, 2));
        d.Write(m);
        return d.ToArray();
    }

    static byte[] be(int v, int len)
    {
        byte[] b = new byte[len];
        // Highest byte first: be(968, 2) gives 0x03, 0xC8.
        for (int i = 0; i < len; i++) b[i] = (byte)(v >> (8 * (len - 1 - i)));
        return b;
    }

    static int be16(byte[] b, int i) { return (b[i] << 8) | b[i + 1]; }

    /// <summary>
    /// The int shift turns negative when the first byte is 0x80 or more; the cast to uint gives the
    /// unsigned value back.
    /// </summary>
    static uint be32(byte[] b, int i) { return (uint)((b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3]); }

    void sendPeer(byte[] d)
    {
        _peer.SendTo(d, _client);
    }

    /// <summary>
    /// Runs the client until the peer gets a datagram that passes match.
    /// </summary>
    byte[] recvPeer(Func<byte[], bool> match)
    {
        byte[] buf = new byte[65536];
        byte[] got = null;
        pump(() =>
        {
            // Reads waiting datagrams until one matches; the non-matching ones are discarded, and
            // any that come after the match stay queued for the next call.
            while (got == null && _peer.Available > 0)
            {
                // This also records the sender, which is how _client learns the client's address.
                int len = _peer.ReceiveFrom(buf, ref _client);
                byte[] d = new byte[len];
                Buffer.BlockCopy(buf, 0, d, 0, len);
                if (match(d)) got = d;
            }
            return got != null;
        });
        return got;
    }

    void pump(Func<bool> done)
    {
        // Five-second limit; once it passes, the assert fails the test with "timed out".
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            _net.update();
            Thread.Sleep(1);
        }
    }
}

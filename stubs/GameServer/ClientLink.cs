// Stand-in for the game server (stubs/GameServer): not the game's server. ClientLink: the server's end of
// one client's MyUdpClient link, from one login to the next. Datagrams (big-endian integers):
//   FF {u16 len, msg}*                                        login, never acked
//   02 u32 ackMax, u32 idx, u16 totalLen, payload             reliable; 03 the same with an LZ4 payload
//   04 u32 ackMax, u32 idx, chunk                             the next chunk of a payload over 968 bytes
//   00 u32 ackMax, u8 nAck, {u32 idx}*nAck, {u16 len, msg}*   unreliable messages and acks; 01 the same
//                                                             with LZ4 over everything after ackMax
// A payload is {u16 len, msg}*; a msg is its u16 id and the message's own bytes. ackMax is the number of
// the other side's reliable datagrams delivered in order. Reliable datagrams count from 0 each login and
// are sent again until acked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

public class ClientLink
{
    const byte HeadTypeUnSin = 0;
    const byte HeadTypeUnSinCompress = 1;
    const byte HeadTypeSin = 2;
    const byte HeadTypeSinCompress = 3;
    const byte HeadTypeData = 4;
    const byte HeadTypeLogin = 0xFF;
    const int maxSendProtoLenZip = 600;
    const int maxSendProtoLen = 968;
    const float reSendTime = 0.5f;
    const int maxReSendCount = 15;

    class SentData
    {
        public int idx;
        public byte[] bytes;
        public DateTime sendTime;
        public int count;
    }

    public readonly EndPoint remote;
    public readonly GameServer server;
    public readonly PlayerFile player;

    int _curRecvNextIdx;
    Dictionary<int, byte[]> _recvBuff = new Dictionary<int, byte[]>();
    MemoryStream _recvPayload = new MemoryStream();
    int _waitLen;
    bool _isZip;
    List<int> _acks = new List<int>();

    int _curSendNextIdx;
    List<SentData> _waitConfirm = new List<SentData>();
    MyBinaryArr _sendSin = new MyBinaryArr();
    List<byte[]> _sendUnSin = new List<byte[]>();

    public ClientLink(GameServer server, EndPoint remote, PlayerFile player)
    {
        this.server = server;
        this.remote = remote;
        this.player = player;
    }

    /// <summary>
    /// A message for the client: reliable or not as msg.isConfirm says, sent at the next flush.
    /// </summary>
    public void send(ProtoDataClass msg)
    {
        byte[] data = encode(msg);
        if (msg.isConfirm)
        {
            writeMsgLen(_sendSin, data.Length);
            _sendSin.writeDatas(data);
        }
        else
        {
            _sendUnSin.Add(data);
        }
    }

    /// <summary>
    /// A message in a login datagram, sent at once from the login port.
    /// </summary>
    public void sendLogin(ProtoDataClass msg)
    {
        byte[] data = encode(msg);
        MyBinaryArr arr = new MyBinaryArr();
        arr.writeByte(HeadTypeLogin);
        writeMsgLen(arr, data.Length);
        arr.writeDatas(data);
        server.loginSocket.SendTo(arr.curData, remote);
    }

    static byte[] encode(ProtoDataClass msg)
    {
        MyBinaryArr arr = new MyBinaryArr();
        ProtoStreamUtil.writeUInt16Reverse((ushort)msg.getProtoID(), arr);
        msg.writeBytes(arr);
        return arr.curData;
    }

    /// <summary>
    /// A datagram from the client, other than a login one.
    /// </summary>
    public void recv(byte[] data)
    {
        if (data.Length < 5)
        {
            return;
        }
        int head = data[0];
        confirmUntil(readInt(data, 1));
        switch (head)
        {
            case HeadTypeSin:
            case HeadTypeSinCompress:
            case HeadTypeData:
                if (data.Length < 9)
                {
                    return;
                }
                int idx = readInt(data, 5);
                if (idx >= _curRecvNextIdx)
                {
                    _recvBuff[idx] = data;
                }
                _acks.Add(idx);
                checkRecvSin();
                break;
            case HeadTypeUnSin:
                recvUnSin(data, 5);
                break;
            case HeadTypeUnSinCompress:
                byte[] rest = new byte[data.Length - 5];
                Buffer.BlockCopy(data, 5, rest, 0, rest.Length);
                recvUnSin(ZipUtil.DecompressLZ4(rest), 0);
                break;
        }
    }

    void recvUnSin(byte[] data, int i)
    {
        int nAck = data[i++];
        for (int j = 0; j < nAck; j++)
        {
            int idx = readInt(data, i);
            i += 4;
            _waitConfirm.RemoveAll(s => s.idx == idx);
        }
        readMsgs(data, i, data.Length);
    }

    /// <summary>
    /// Reliable datagrams in order of idx: a payload starts at a head 2 or 3 and runs over head 4
    /// chunks until totalLen bytes are in.
    /// </summary>
    void checkRecvSin()
    {
        byte[] data;
        while (_recvBuff.TryGetValue(_curRecvNextIdx, out data))
        {
            _recvBuff.Remove(_curRecvNextIdx);
            _curRecvNextIdx++;
            int start = 9;
            if (data[0] != HeadTypeData)
            {
                _isZip = data[0] == HeadTypeSinCompress;
                _waitLen = (data[9] << 8) | data[10];
                _recvPayload.SetLength(0);
                start = 11;
            }
            _recvPayload.Write(data, start, data.Length - start);
            if (_recvPayload.Length >= _waitLen)
            {
                byte[] payload = _recvPayload.ToArray();
                _recvPayload.SetLength(0);
                if (_isZip)
                {
                    payload = ZipUtil.DecompressLZ4(payload);
                }
                readMsgs(payload, 0, payload.Length);
            }
        }
    }

    void readMsgs(byte[] data, int i, int len)
    {
        while (i + 2 <= len)
        {
            int msgLen = (data[i] << 8) | data[i + 1];
            i += 2;
            if (i + msgLen > len)
            {
                break;
            }
            byte[] msg = new byte[msgLen];
            Buffer.BlockCopy(data, i, msg, 0, msgLen);
            i += msgLen;
            server.dispatch(this, msg);
        }
    }

    void confirmUntil(int ackMax)
    {
        _waitConfirm.RemoveAll(s => s.idx < ackMax);
    }

    /// <summary>
    /// Sends what the handlers queued: the reliable messages as one payload (LZ4 over 600 bytes, cut
    /// into 968-byte chunks), then the acks and the unreliable messages.
    /// </summary>
    public void flush()
    {
        if (_sendSin.length > 0)
        {
            byte[] payload = _sendSin.curData;
            _sendSin.clear();
            byte head = HeadTypeSin;
            if (payload.Length > maxSendProtoLenZip)
            {
                head = HeadTypeSinCompress;
                payload = ZipUtil.compressLZ4(payload);
            }
            for (int i = 0; i < payload.Length; i += maxSendProtoLen)
            {
                MyBinaryArr arr = new MyBinaryArr(maxSendProtoLen + 16);
                arr.writeByte(i == 0 ? head : HeadTypeData);
                writeInt(arr, _curRecvNextIdx);
                writeInt(arr, _curSendNextIdx);
                if (i == 0)
                {
                    writeMsgLen(arr, payload.Length);
                }
                byte[] chunk = new byte[Math.Min(maxSendProtoLen, payload.Length - i)];
                Buffer.BlockCopy(payload, i, chunk, 0, chunk.Length);
                arr.writeDatas(chunk);
                SentData sent = new SentData();
                sent.idx = _curSendNextIdx++;
                sent.bytes = arr.curData;
                _waitConfirm.Add(sent);
                sendTo(sent);
            }
        }
        while (_acks.Count > 0 || _sendUnSin.Count > 0)
        {
            MyBinaryArr arr = new MyBinaryArr();
            arr.writeByte(HeadTypeUnSin);
            writeInt(arr, _curRecvNextIdx);
            int nAck = Math.Min(_acks.Count, 255);
            arr.writeByte((byte)nAck);
            for (int i = 0; i < nAck; i++)
            {
                writeInt(arr, _acks[i]);
            }
            _acks.RemoveRange(0, nAck);
            while (_sendUnSin.Count > 0 && (arr.length + 2 + _sendUnSin[0].Length <= maxSendProtoLen || arr.length <= 6 + nAck * 4))
            {
                writeMsgLen(arr, _sendUnSin[0].Length);
                arr.writeDatas(_sendUnSin[0]);
                _sendUnSin.RemoveAt(0);
            }
            server.dataSocket.SendTo(arr.curData, remote);
        }
    }

    /// <summary>
    /// Reliable datagrams not acked within reSendTime go again; after maxReSendCount tries the
    /// client is taken as gone and they are dropped.
    /// </summary>
    public void checkReSend()
    {
        DateTime now = DateTime.UtcNow;
        for (int i = _waitConfirm.Count - 1; i >= 0; i--)
        {
            SentData sent = _waitConfirm[i];
            if ((now - sent.sendTime).TotalSeconds < reSendTime)
            {
                continue;
            }
            if (sent.count >= maxReSendCount)
            {
                _waitConfirm.RemoveAt(i);
                continue;
            }
            sendTo(sent);
        }
    }

    void sendTo(SentData sent)
    {
        sent.sendTime = DateTime.UtcNow;
        sent.count++;
        server.dataSocket.SendTo(sent.bytes, remote);
    }

    static int readInt(byte[] data, int i)
    {
        return (data[i] << 24) | (data[i + 1] << 16) | (data[i + 2] << 8) | data[i + 3];
    }

    static void writeInt(MyBinaryArr arr, int v)
    {
        ProtoStreamUtil.writeUInt32Reverse((uint)v, arr);
    }

    static void writeMsgLen(MyBinaryArr arr, int len)
    {
        ProtoStreamUtil.writeUInt16Reverse((ushort)len, arr);
    }
}

/*
 * Runs reliable and unreliable messaging over one UDP socket, driven by polling update(). send()
 * queues outgoing data into login, reliable or unreliable ring buffers. update() first drains
 * received datagrams, then retires or resends unacknowledged reliable packets, then flushes the
 * queues. Each reliable packet carries a wrapping sequence index and stays in a wait-confirm list
 * until the peer acknowledges it, either by an explicit ack inside an unreliable packet or by the
 * cumulative counter in every header. Received reliable packets are held by index and delivered
 * strictly in order through recvDataHandler; large payloads may be split across packets and
 * LZ4-compressed. connect() must precede setDataPort() and update().
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;

/// <summary>
/// 说明：
/// 数据加头结构：
/// [数据包类型头447732112
/// [FF表示是login]
///		[0...n,消息的长度,+2,数据,-1,N...]
/// [相同的字节头类型]
///		[0...n,数据的index,+4,数据包总长度+2,数据...]
///		[0...n,数据的index,+4,数据包总长度+2,数据...]
/// [00,n,int的ACK...,数据...] //不包含子字节头
///		[0...n,消息的长度,+2,数据,-1,N...]
///	[01,n,int的ACK...,数据压缩...] //不包含子字节头
///		[0...n,消息的长度,+2,数据,-1,N...]
/// 
/// </summary>
public class MyUdpClient
{
    #region ALL DATA

    /// <summary>
    /// Highest sequence index; getNexProtoIdx wraps from this value back to 0.
    /// </summary>
    const int maxDataIdx = Int32.MaxValue;
    /// <summary>
    /// Distance threshold used by isBiggerIdx to detect wrap-around, and also the size cap of the
    /// wait-confirm list in addUdpDataInfoToList.
    /// </summary>
    const int __maxWaitConfirmLen = 536870911;
    const int maxBuffLen = 536870911;

    /// <summary>
    /// Mean of the last _pingListMaxLen samples in _pingList, kept by addNewNetPing and used to
    /// scale resend timeouts.
    /// </summary>
    float _curNetPing = 0;
    const int _pingListMaxLen = 10;
    UdpRingBuffer<float> _pingList = new UdpRingBuffer<float>(32);
    /// <summary>
    /// Reliable packets sent but not yet acknowledged, kept in ascending index order by
    /// addUdpDataInfoToList.
    /// </summary>
    List<UdpDataInfo> _udpSendWaitConfirmBuff;
    /// <summary>
    /// Reliable packets that arrived ahead of _curRecvNextIdx, keyed by index; checkRecvCallBack
    /// takes them out one by one as their turn comes.
    /// </summary>
    Dictionary<int, RecvMsgBuff> _RevSinTmpBuff = new Dictionary<int, RecvMsgBuff>(50);

    Socket _udpSocket;
    /// <summary>
    /// Index the next outgoing reliable packet will get; each packet of a split payload takes its
    /// own index.
    /// </summary>
    int _curSendNextIdx = 0;
    /// <summary>
    /// Index of the next reliable packet to deliver; anything lower counts as already delivered.
    /// </summary>
    int _curRecvNextIdx = 0;
    bool _isConnected = false;
    /// <summary>
    /// Ack indexes read from received unreliable packets during the current update;
    /// checkSendConfirmBuff consumes them and then clears the list, so acks only count in the
    /// update they arrive in.
    /// </summary>
    List<int> _curSvrRecedIdxList = new List<int>();
    /// <summary>
    /// ReceiveFrom overwrites this with the sender of the last datagram; it is otherwise only used
    /// in log lines.
    /// </summary>
    EndPoint _localEndPoint = new IPEndPoint(IPAddress.Any, 0);
    /// <summary>
    /// Holds the same IPEndPoint object passed to connect, so setDataPort changes the port on the
    /// caller's object too.
    /// </summary>
    IPEndPoint _curIpEndPoint;
    bool _debugTraceIfAbnormal;
    const float _sendFailRate = -1;

    bool _isThreadRuning = false;
    public bool debugIfUnNormal = true;
    /// <summary>
    /// Once a packet reaches this resend count, verbose tracing (_debugTraceIfAbnormal) is switched
    /// on until the next checkSendConfirmBuff pass.
    /// </summary>
    public int abnormalResendCount = 5;
    /// <summary>
    /// Lower bound, in seconds, for the resend timeout; the first timeout is max(this, current
    /// ping).
    /// </summary>
    public float confirmReSendMiniTime = 0.3f;
    /// <summary>
    /// Upper bound, in seconds, for later resend timeouts computed from ping times resend count.
    /// </summary>
    public float confirmReSendMaxTime = 3;
    /// <summary>
    /// After this many resends a reliable packet is dropped and netFailHandler is called; the
    /// connection stays open.
    /// </summary>
    public int maxReSendCount = 15;

    #region 发送相关接口

    /// <summary>
    /// Called by handlerConfirmSendedData once per unreliable message when its packet is built;
    /// reliable packets never set msgDatas, so it does not fire for them.
    /// </summary>
    public datasHandlerDelegate sendDataHandler;

    /// <summary>
    /// Indexes of received reliable packets waiting to be acknowledged back to the peer in the next
    /// unreliable packets.
    /// </summary>
    UdpRingBuffer<int> _curReadySendAckInfoList = new UdpRingBuffer<int>(2560);
    /// <summary>
    /// Reliable messages, each already prefixed with a 2-byte length by enqueueConfirmSendData.
    /// </summary>
    UdpRingBuffer<byte[]> _curReadySendDataList = new UdpRingBuffer<byte[]>(1280);
    /// <summary>
    /// Login messages; they are only flushed while no data port has been set.
    /// </summary>
    UdpRingBuffer<byte[]> _curReadySendDataLoginList = new UdpRingBuffer<byte[]>(320);
    /// <summary>
    /// Unreliable messages, sent raw and length-prefixed only when packed by writeAcksAndMsgDatas.
    /// </summary>
    UdpRingBuffer<byte[]> _curReadySendDataUnSinList = new UdpRingBuffer<byte[]>(2560);

    #endregion

    #region 接收相关

    /// <summary>
    /// Receives each decoded application message; the receive paths invoke it without a null check,
    /// so it must be set before update() runs.
    /// </summary>
    public datasHandlerDelegate recvDataHandler;
    public datasHandlerDelegate netFailHandler;

    /// <summary>
    /// Newest cumulative counter read from any incoming header; reliable packets with a lower index
    /// are treated as delivered by the peer.
    /// </summary>
    int _curMaxRecvAck = 0;
    /// <summary>
    /// Count of reliable packets delivered here, advanced together with _curRecvNextIdx and written
    /// into every outgoing header as the cumulative ack.
    /// </summary>
    int _curMaxSendAck = 0;
    /// <summary>
    /// Scratch buffer reused to build every outgoing packet; each add*Send* method clears it first.
    /// </summary>
    MyBinaryArr _myBinaryArr;
    /// <summary>
    /// Single receive buffer for one datagram; every Recv* method parses from offset 0 up to the
    /// length returned by ReceiveFrom.
    /// </summary>
    byte[] _recvBuffData;
    MyBinaryQueueStream _recvSinDataStream = new MyBinaryQueueStream();

    bool _settedDataPort = false;

    public bool debugTrace;
    public bool debugTraceUnSin;

    /// <summary>
    /// Header type is the first byte of every datagram; checkRevData dispatches on it.
    /// </summary>
    const int HeadTypeUnSin = 0;
    const int HeadTypeUnSinCompress = 1;
    const int HeadTypeSin = 2;
    const int HeadTypeSinCompress = 3;
    const int HeadTypeData = 4;
    /// <summary>
    /// Also used as the limit 255: the most datagrams read per update and the most acks per packet,
    /// since the ack count is written as one byte.
    /// </summary>
    const int HeadTypeLogin = 0xFF;

    #endregion 

    #endregion

    public MyUdpClient()
    {
        _udpSendWaitConfirmBuff = new List<UdpDataInfo>();
        _myBinaryArr = new MyBinaryArr(4095);
        _recvBuffData = new byte[1024 * 1024];
    }

    #region 外部接口

    public float curNetPing
    {
        get { return _curNetPing; }
    }
    public bool isConnected
    {
        get { return _isConnected; }
    }
    public Socket udpSocket
    {
        get { return _udpSocket; }
    }
    public getCurTimeDelegate getCurTimeHandler;

    /// <summary>
    /// Uses the injected clock when set, otherwise Unity's real time since startup, in seconds.
    /// </summary>
    float getCurTime()
    {
        if (getCurTimeHandler != null)
            return getCurTimeHandler();
        return UnityEngine.Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Switches update() from the login queue to the reliable and unreliable queues. Needs
    /// connect() first, because it writes into _curIpEndPoint.
    /// </summary>
    public void setDataPort(int port)
    {
        MyLog.LogWarning("setDataPort " + port);
        _settedDataPort = true;
        _curIpEndPoint.Port = port;
    }

    /// <summary>
    /// Resets all sequence, ack and queue state before storing the endpoint, so both sides must
    /// restart their indexes from 0 together. An existing socket is reused.
    /// </summary>
    public void connect(IPEndPoint address)
    {
        MyLog.LogWarning("connect " + address);
        resetData();
        _curIpEndPoint = address;
        if (_udpSocket == null)
            _udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        _isConnected = true;
    }

    /// <summary>
    /// State is reset before the socket is closed; any exception while closing still drops the
    /// socket so the next connect() creates a new one.
    /// </summary>
    public void close()
    {
        _isConnected = false;
        resetData();
        if (_udpSocket != null)
        {
            try
            {
                if(_udpSocket.Connected)
                    _udpSocket.Shutdown(SocketShutdown.Both);
                _udpSocket.Close();
                _udpSocket = null;
            }
            catch (System.Exception e)
            {
                _udpSocket = null;//有可能连接失败，所以重设Socket
                MyLog.LogExption(e);
            }
        }
    }

    /// <summary>
    /// Puts indexes and counters back to 0, empties every queue and buffer, and returns to login
    /// mode.
    /// </summary>
    void resetData()
    {
        _curSendNextIdx = 0;
        _curRecvNextIdx = 0;
        _curMaxSendAck = 0;
        _curMaxRecvAck = 0;
        _curNetPing = 0;
        _settedDataPort = false;
        _debugTraceIfAbnormal = false;
        _udpSendWaitConfirmBuff.Clear();
        _recvSinDataStream = new MyBinaryQueueStream();
        _sendThreadBuff.Clear();
        _pingList.Clear();
        _myBinaryArr.clear();
        _curReadySendDataList.Clear();
        _curReadySendDataUnSinList.Clear();
        _curReadySendDataLoginList.Clear();
        _curReadySendAckInfoList.Clear();
        _curSvrRecedIdxList.Clear();
        _RevSinTmpBuff.Clear();
        rbuffer.clear();
    }

    /// <summary>
    /// Order matters: receiving first fills _curSvrRecedIdxList and _curMaxRecvAck for
    /// checkSendConfirmBuff, and queues acks that sendSubInfoList then sends in this same call.
    /// </summary>
    public void update()
    {
        if (!_isConnected)
            return;
        checkAvaliableRecv();
        checkSendConfirmBuff();
        sendSubInfoList();
    }

    /// <summary>
    /// 检测接收数据
    /// </summary>
    void checkAvaliableRecv()
    {
        int i = 0;
        while (_udpSocket.Available > 0 && i++ < HeadTypeLogin)
        {
            int len = _udpSocket.ReceiveFrom(_recvBuffData, ref _localEndPoint);
            if (len <= 0)
                break;
            // Header parsing and buffering happen first, then checkRecvCallBack delivers whatever
            // is now in sequence.
            checkRevData(len);
            checkRecvCallBack();
        }
    }

    /// <summary>
    /// Before setDataPort only login packets go out; afterwards reliable data goes before
    /// unreliable data and acks.
    /// </summary>
    void sendSubInfoList()
    {
        if (_settedDataPort)
        {
            sendSubInfoListSin();
            sendSubInfoListUnSin();
        }
        else
        {
            sendSubInfoListLogin();
        }
    }

    #region 发送逻辑 Start

    /// <summary>
    /// Merges every queued reliable message into one payload and LZ4-compresses it above
    /// maxSendProtoLenZip bytes. It then sends the payload as one packet or as chunks of
    /// maxSendProtoLen bytes. Example: a 2000-byte compressed payload becomes chunks of 968, 968
    /// and 64 bytes with indexes n, n+1 and n+2. The first gets head 3 and the rest head 4, and all
    /// carry msgAllLen 2000 so the receiver knows when reassembly is complete.
    /// </summary>
    void sendSubInfoListSin()
    {
        while (_curReadySendDataList.count > 0)
        {
            //组合可发送数据
            _myBinaryArr.clear();
            byte[] maxReadySendData = null;
            if (_curReadySendDataList.count == 1)
            {
                // A single message is sent as is; several are concatenated, and their length
                // prefixes keep them separable on receipt.
                maxReadySendData = _curReadySendDataList.Dequeue();
            }
            else
            {
                while (_curReadySendDataList.count > 0)
                {
                    _myBinaryArr.writeDatas(_curReadySendDataList.Dequeue());
                }
                maxReadySendData = _myBinaryArr.curData;
            }
            //检测进行压缩
            bool isZip = false;
            if (maxReadySendData.Length > maxSendProtoLenZip)
            {
                isZip = true;
                maxReadySendData = ZipUtil.compressLZ4(maxReadySendData);
            }
            byte head = HeadTypeSin;
            // Total length of the possibly compressed payload; the receiver compares its
            // reassembled length against it.
            int msgAllLen = maxReadySendData.Length;
            //发送数据
            if (maxReadySendData.Length < maxSendProtoLen)
            {//不需要分包
                if (isZip)
                    head = HeadTypeSinCompress;
                else
                    head = HeadTypeSin;

                sendSubInfoListSinData(head, msgAllLen, maxReadySendData);
            }
            else
            {//分包
                List<byte[]> list = splitDatas(maxReadySendData, maxSendProtoLen);
                for (int i = 0; i < list.Count; i++)
                {
                    if (i == 0)
                    {
                        if (isZip)
                            head = HeadTypeSinCompress;
                        else
                            head = HeadTypeSin;
                        sendSubInfoListSinData(head, msgAllLen, list[i]);
                    }
                    else
                    {
                        head = HeadTypeData;
                        sendSubInfoListSinData(head, msgAllLen, list[i]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Registers the packet in the wait-confirm list before sending, so a send exception still
    /// leaves it there for checkSendConfirmBuff to resend. The index advances even if sending
    /// fails.
    /// </summary>
    void sendSubInfoListSinData(byte headType,int msgAllLen, byte[] msgData)
    {
        try
        {
            UdpDataInfo info = addSendDataToConfirmBuff(headType, _curSendNextIdx, msgAllLen, msgData);
            _curSendNextIdx = getNexProtoIdx(_curSendNextIdx);
            byte[] bytes = info.srcDatas;
            udpBeginSend(bytes);
            if (debugTrace || _debugTraceIfAbnormal)
            {
                MyLog.LogWarning(
                    _curIpEndPoint + " " + _localEndPoint + " " + getCurTime() +
                    " udp send: len:" + bytes.Length +
                    " flag:" + bytes[0] +
                    " maxSendAck:" + _curMaxSendAck + " " + traceUdpDataInfo(info));
            }
        }
        catch (System.Exception e)
        {
            MyLog.LogExption(e);
        }
    }

    /// <summary>
    /// Reused between packets; addSendDataUnSin uses them at once, so clearing them for the next
    /// packet is harmless.
    /// </summary>
    List<byte[]> _tmpSendUnsinDataList = new List<byte[]>();
    List<int> _tmpSendAckList = new List<int>();

    /// <summary>
    /// Packs acks first, 4 bytes each and at most 255, then unreliable messages at their length
    /// plus 2 bytes, until maxSendProtoLen would be exceeded. It repeats until both queues are
    /// empty. Example: 10 acks use 40 bytes, then 300-byte messages fit while the total stays at or
    /// under 968, so three of them fit (946 bytes).
    /// </summary>
    void sendSubInfoListUnSin()
    {
        while (_curReadySendDataUnSinList.count > 0 || _curReadySendAckInfoList.count > 0)
        {
            int curByteUsed = 0;
            _tmpSendUnsinDataList.Clear();
            _tmpSendAckList.Clear();
            while (_curReadySendAckInfoList.count > 0)
            {
                int ackIdx = _curReadySendAckInfoList.Peek();
                if (_tmpSendAckList.Count >= HeadTypeLogin)
                    break;
                if (curByteUsed + 4 > maxSendProtoLen)
                    break;
                _curReadySendAckInfoList.Dequeue();
                _tmpSendAckList.Add(ackIdx);
                curByteUsed += 4;
            }

            while (_curReadySendDataUnSinList.count > 0)
            {
                byte[] bytes = _curReadySendDataUnSinList.Peek();
                int protoSendByteLen = bytes.Length + 2;
                if (curByteUsed + protoSendByteLen > maxSendProtoLen)
                {
                    // A message too large to fit even in an empty packet is sent alone rather than
                    // blocking the queue forever; the error log records its size.
                    if (curByteUsed <= 0)
                    {
                        _curReadySendDataUnSinList.Dequeue();
                        _tmpSendUnsinDataList.Add(bytes);
                        curByteUsed += protoSendByteLen;
                        MyLog.LogError("proto data len max:" + protoSendByteLen);
                        break;
                    }
                    else
                        break;
                }
                _curReadySendDataUnSinList.Dequeue();
                _tmpSendUnsinDataList.Add(bytes);
                curByteUsed += protoSendByteLen;
            }

            if (_tmpSendUnsinDataList.Count <= 0 && _tmpSendAckList.Count <= 0)
            {
                MyLog.LogError("send data 0");
            }
            else
            {
                try
                {
                    UdpDataInfo info = addSendDataUnSin(_tmpSendUnsinDataList, _tmpSendAckList);
                    byte[] bytes = info.srcDatas;
                    udpBeginSend(bytes);
                    if (debugTrace && debugTraceUnSin || _debugTraceIfAbnormal)
                    {
                        MyLog.LogWarning(
                            _curIpEndPoint + " " + getCurTime()
                            + " udp send: flag:" + bytes[0]
                            + " maxSendAck:" + _curMaxSendAck + " " + traceUdpDataInfo(info));
                    }
                    if (bytes.Length >= maxSendProtoLen)
                        MyLog.LogWarning("send data len:" + bytes.Length);
                }
                catch (System.Exception e)
                {
                    MyLog.LogExption(e);
                }
            }
        }
    }

    /// <summary>
    /// Each login message goes out in its own packet, with no index or ack, and is never resent.
    /// </summary>
    void sendSubInfoListLogin()
    {
        while (_curReadySendDataLoginList.count > 0)
        {
            byte[] bytes = _curReadySendDataLoginList.Dequeue();
            try
            {
                UdpDataInfo info = addSendDataLogin(bytes);
                byte[] sd = info.srcDatas;
                udpBeginSend(sd);
                if (debugTrace || _debugTraceIfAbnormal)
                {
                    MyLog.LogWarning(
                        _curIpEndPoint + " " + _localEndPoint + " " + getCurTime()
                        + " udp send: len:" + sd.Length
                        + " flag:" + sd[0]
                        + " maxSendAck:" + _curMaxSendAck + " " + traceUdpDataInfo(info));
                }
            }
            catch (System.Exception e)
            {
                MyLog.LogExption(e);
            }
        }
    }

    private void udpBeginSend(byte[] data)
    {
        _udpSocket.SendTo(data,_curIpEndPoint);
    }

    void callNetFail(byte[] data)
    {
        MyLog.LogError("udp net fail:" + byteTrace(data));
        if (netFailHandler != null)
            netFailHandler(data);
    }

    /// <summary>
    /// Keeps a moving average over the last 10 positive samples. The sum is rebuilt as mean times
    /// count, the oldest sample is swapped for the new one, and the sum is divided again. Example:
    /// mean 0.2 over 10 samples gives sum 2.0; dropping 0.1 and adding 0.4 gives 2.3, so the new
    /// mean is 0.23.
    /// </summary>
    private void addNewNetPing(float ping)
    {
        if (ping <= 0)
            return;
        float allPing = _curNetPing * _pingList.count;
        if (_pingList.count >= _pingListMaxLen)
        {
            allPing -= _pingList.Dequeue();
            allPing += ping;
            _pingList.Enqueue(ping);
        }
        else
        {
            allPing += ping;
            _pingList.Enqueue(ping);
        }
        _curNetPing = allPing / _pingList.count;
    }

    /// <summary>
    /// Ignored while not connected; the isLogin flag takes priority over isConfirm.
    /// </summary>
    public void send(byte[] data, bool isConfirm, bool isLogin)
    {
        if (!_isConnected)
            return;
        if (isLogin)
            _curReadySendDataLoginList.Enqueue(data);
        else if (isConfirm)
            enqueueConfirmSendData(data);
        else
            _curReadySendDataUnSinList.Enqueue(data);
    }

    /// <summary>
    /// Payloads longer than this are LZ4-compressed; unreliable packets compress when their content
    /// reaches it.
    /// </summary>
    public int maxSendProtoLenZip = 600;
    /// <summary>
    /// Largest chunk of reliable payload per packet, and the byte budget for packing unreliable
    /// packets.
    /// </summary>
    public int maxSendProtoLen = 968;
    /// <summary>
    /// Prefixes the message with its length, high byte first, taken from BitConverter on a
    /// little-endian host. Example: a 300-byte message becomes 0x01, 0x2C followed by the data, 302
    /// bytes in all. The length is cast to UInt16.
    /// </summary>
    private void enqueueConfirmSendData(byte[] data)
    {
        byte[] lenBytes = BitConverter.GetBytes((UInt16)data.Length);
        byte[] netBytes = new byte[lenBytes.Length + data.Length];
        netBytes[0] = lenBytes[1];
        netBytes[1] = lenBytes[0];
        System.Buffer.BlockCopy(data, 0, netBytes, 2, data.Length);

        _curReadySendDataList.Enqueue(netBytes);
    }

    /// <summary>
    /// Cuts the payload into consecutive pieces of at most maxSendProtoLen bytes, with the
    /// remainder last; a payload already within the limit is returned as the only element.
    /// </summary>
    List<byte[]> splitDatas(byte[] sendData, int maxSendProtoLen)
    {
        List<byte[]> sendDataList = new List<byte[]>();
        if (sendData.Length > maxSendProtoLen)
        {
            for (int i = 0; i < sendData.Length; )
            {
                int curLen;
                if (sendData.Length - i > maxSendProtoLen)
                    curLen = maxSendProtoLen;
                else
                    curLen = sendData.Length - i;
                byte[] eachData = new byte[curLen];
                Buffer.BlockCopy(sendData, i, eachData, 0, curLen);
                i += curLen;

                sendDataList.Add(eachData);
            }
        }
        else
            sendDataList.Add(sendData);

        return sendDataList;
    }

    void sendedHandler(IAsyncResult result)
    {
        int sendByte = _udpSocket.EndSendTo(result);
        byte[] data = (byte[])result.AsyncState;
        if (sendByte != data.Length)
        {
            MyLog.LogError("send data fail");
            return;
        }
    }

    private void starSendThread()
    {
        if (_sendThread == null)
        {
            _sendThread = new Thread(sendPageHandler);
            _sendThread.Start();
        }

    }

    private void stopSendThread()
    {
        if (_sendThread != null)
        {
            if (_sendThread.ThreadState == ThreadState.Running)
                _sendThread.Abort();
            _sendThreadBuff.Clear();
            _sendThread = null;
        }
    }
    private void sendPageHandler()
    {
        while (_isThreadRuning)
        {
            checkSendBuffThread();
        }
    }
    Thread _sendThread;
    Queue<byte[]> _sendThreadBuff = new Queue<byte[]>();
    private void checkSendBuffThread()
    {
        try
        {
            if (_sendThreadBuff.Count > 0)
            {
                byte[] data = _sendThreadBuff.Dequeue();
                int sendLen = _udpSocket.SendTo(data, _curIpEndPoint);
                if (sendLen != data.Length)
                {
                    MyLog.LogError("udp send data fail");
                    return;
                }
            }
        }
        catch (System.Exception e)
        {
            MyLog.LogExption(e);
        }
    }

    /// <summary>
    /// Builds the wire bytes for one reliable packet and puts it in the sorted wait-confirm list.
    /// The first resend deadline is now plus max(confirmReSendMiniTime, ping). firstSendTime is
    /// never updated on resend, so ping samples measure from the first send.
    /// </summary>
    UdpDataInfo addSendDataToConfirmBuff(byte headType, int idx, int msgLen, byte[] msgData)
    {
        _myBinaryArr.clear();
        UdpDataInfo info = UdpDataInfo.createSinData(idx, msgData);
        info.msgDataAllLen = msgLen;
        info.headType = headType;
        info.writeData(_myBinaryArr, _curMaxSendAck, maxSendProtoLenZip);
        info.sendConfirmEndTime = getCurTime() + Math.Max(confirmReSendMiniTime, _curNetPing);
        info.firstSendTime = getCurTime();
        info.srcDatas = _myBinaryArr.curData;
        addUdpDataInfoToList(info, _udpSendWaitConfirmBuff);
        return info;
    }

    /// <summary>
    /// writeData may turn the head into the compressed unreliable type; the packet is not stored,
    /// and sendDataHandler is called at once.
    /// </summary>
    UdpDataInfo addSendDataUnSin(List<byte[]> msgDataList, List<int> ackList)
    {
        _myBinaryArr.clear();
        UdpDataInfo info = UdpDataInfo.createUnSinData(msgDataList, ackList);
        info.writeData(_myBinaryArr, _curMaxSendAck, maxSendProtoLenZip);
        info.srcDatas = _myBinaryArr.curData;
        handlerConfirmSendedData(info);
        return info;
    }

    /// <summary>
    /// Login packets have no index or ack and are not stored for resending.
    /// </summary>
    UdpDataInfo addSendDataLogin(byte[] msgData)
    {
        _myBinaryArr.clear();
        UdpDataInfo info = new UdpDataInfo();
        info.headType = HeadTypeLogin;
        info.srcMsgData = msgData;
        info.writeData(_myBinaryArr, _curMaxSendAck, maxSendProtoLenZip);
        info.srcDatas = _myBinaryArr.curData;
        handlerConfirmSendedData(info);
        return info;
    }

    //检查可重发数据
    void checkSendConfirmBuff()
    {
        // Verbose tracing lasts only one pass unless some packet again reaches
        // abnormalResendCount.
        _debugTraceIfAbnormal = false;
        float curTime = getCurTime();
        for (int i = 0; i < _udpSendWaitConfirmBuff.Count; i++)
        {
            UdpDataInfo info = _udpSendWaitConfirmBuff[i];
            bool isSendOk = _curSvrRecedIdxList.Contains(info.idx);
            if (!isSendOk)
            {
                if (isBiggerIdx(info.idx, _curMaxRecvAck))
                {//说明服务器已经接收但清除了
                    isSendOk = true;
                }
            }

            if (isSendOk)
            {
                // Decrement i so the element that moved into slot i after RemoveAt is not skipped.
                _udpSendWaitConfirmBuff.RemoveAt(i);
                i--;
                float ping = curTime - info.firstSendTime;
                addNewNetPing(ping);

                handlerConfirmSendedData(info);
                if (info.reSendCount > 0)
                {
                    MyLog.LogWarning("upd resend svr recv ok " + traceUdpDataInfo(info));
                }
            }
            else
            {
                bool isResend = curTime >= info.sendConfirmEndTime;
                bool isAfterAck = false;
                if (!isResend && info.reSendCount <= 0 && curTime - info.firstSendTime > 0.1f)
                {
                    for (int j = 0; j < _curSvrRecedIdxList.Count; j++)
                    {
                        if (_curSvrRecedIdxList[j] > info.idx + 2)
                        {
                            isResend = true;
                            isAfterAck = true;
                            break;
                        }
                    }
                }

                if (isResend)
                {//有数据没有收到确认消息
                    if (info.reSendCount < maxReSendCount)
                    {//重发
                        float ping = curTime - info.firstSendTime;
                        addNewNetPing(ping);
                        info.reSendCount++;
                        MyLog.LogWarning(
                            _curIpEndPoint + " " + _localEndPoint + " " +
                            curTime + " resend count:" + info.reSendCount +
                            " resendReason:" + (isAfterAck ? "after ack" : "timeOut") +
                            " curPing:" + _curNetPing + " maxSendAck" + _curMaxSendAck + " maxRecvAck:" + _curMaxRecvAck +
                            " data :" + traceUdpDataInfo(info));
                        udpBeginSend(info.srcDatas);
                        // Backoff grows with the resend count, bounded by the min and max times.
                        // Example: ping 0.2 s gives 0.3 s on the first resend (0.2 clamped up),
                        // 0.4 s on the second and 0.6 s on the third.
                        info.sendConfirmEndTime = curTime + UnityEngine.Mathf.Clamp(_curNetPing * info.reSendCount, confirmReSendMiniTime, confirmReSendMaxTime);
                        if (!_debugTraceIfAbnormal && info.reSendCount >= abnormalResendCount && debugIfUnNormal)
                        {
                            //测试用
                            _debugTraceIfAbnormal = true;
                        }
                    }
                    else
                    {//丢弃数据，未发送成功、不断线
                        MyLog.LogError(
                            _curIpEndPoint + " re send count error: " + info.reSendCount +
                            " maxSendAck:" + _curMaxSendAck + " maxRecvAck:" + _curMaxRecvAck +
                            " data :" + traceUdpDataInfo(info));
                        // Dropping leaves a gap in the index sequence; this side keeps going and
                        // only reports through netFailHandler.
                        _udpSendWaitConfirmBuff.RemoveAt(i);
                        i--;
                        callNetFail(info.srcDatas);
                    }
                }
            }
        }
        // Acks are not carried over, so every ack must be handled in the update that received it.
        _curSvrRecedIdxList.Clear();
    }

    void resendedHandler(IAsyncResult result)
    {
        int sendByte = _udpSocket.EndSendTo(result);
        byte[] data = (byte[])result.AsyncState;
        if (sendByte != data.Length)
        {
            MyLog.LogError("resend data fail");
            return;
        }
    }

    /// <summary>
    /// isHandlered makes the callback fire at most once per packet. Exceptions thrown by the
    /// handler are logged and do not stop sending.
    /// </summary>
    void handlerConfirmSendedData(UdpDataInfo info)
    {
        if (sendDataHandler == null)
            return;
        if (!info.isHandlered)
        {
            info.isHandlered = true;
            try
            {
                if (sendDataHandler != null && info.msgDatas != null)
                {
                    for (int i = 0; i < info.msgDatas.Count; i++)
                    {
                        sendDataHandler(info.msgDatas[i]);
                    }
                }
            }
            catch (System.Exception e)
            {
                MyLog.LogExption(e);
            }
        }
    }

    /// <summary>
    /// Sequence indexes run 0 to Int32.MaxValue and then wrap to 0.
    /// </summary>
    int getNexProtoIdx(int curidx)
    {
        if (curidx >= maxDataIdx)
            curidx = 0;
        else
            curidx++;
        return curidx;
    }

    int getPreProtoIdx(int curidx)
    {
        if (curidx <= 0)
            curidx = maxDataIdx;
        else
            curidx--;
        return curidx;
    }
    #endregion 发送逻辑 End

    #region 接收逻辑 Start

    /// <summary>
    /// Unknown header bytes are ignored silently.
    /// </summary>
    void checkRevData(int len)
    {
        switch (_recvBuffData[0])
        {
            case HeadTypeLogin:
                RecvLogin(len);
                break;

            case HeadTypeSin:
                RecvSin(len);
                break;
            case HeadTypeSinCompress:
                RecvSinCompress(len);
                break;
            case HeadTypeData:
                RecvSinData(len);
                break;

            case HeadTypeUnSin:
                RecvUnSin(len);
                break;
            case HeadTypeUnSinCompress:
                RecvUnsinCompress(len);
                break;
        }
    }

    /// <summary>
    /// Raises _curMaxRecvAck only when the incoming value is newer by the wrap-aware isBiggerIdx,
    /// so reordered old packets cannot lower it.
    /// </summary>
    void update_max(int maxProcess)
    {
        if (isBiggerIdx(_curMaxRecvAck, maxProcess))
            _curMaxRecvAck = maxProcess;
    }

    /// <summary>
    /// Body is a run of [2-byte length][data] messages from offset 1; parsing stops at the first
    /// truncated length or body.
    /// </summary>
    void RecvLogin(int len)
    {
        int i = 1;
        int allLen = 0;
        while (i < len)
        {
            if (i + 2 > len)
                break;
            allLen = readMsgLen(_recvBuffData, i);
            i += 2;
            if (i + allLen > len)
                break;
            byte[] bytes = new byte[allLen];
            System.Buffer.BlockCopy(_recvBuffData, i, bytes, 0, allLen);
            i += allLen;
            recvDataHandler(bytes);
        }
    }

    /// <summary>
    /// Layout: head, 4-byte peer counter, 4-byte index, 2-byte total payload length, then payload.
    /// A packet at or after the next expected index is stored; older ones are dropped. Either way
    /// the index is acked so the peer stops resending.
    /// </summary>
    void RecvSin(int len)
    {
        if (len < 1 + 4 + 4 + 2)
            return;
        int i = 1;
        int maxProcess = readDataIdx(_recvBuffData, i);
        update_max(maxProcess);
        i += 4;
        int curidx = readDataIdx(_recvBuffData, i);
        i += 4;
        int allMsgLen = readMsgLen(_recvBuffData, i);
        i += 2;
        if (curidx == _curRecvNextIdx || isBiggerIdx(_curRecvNextIdx, curidx))
        {
            RecvMsgBuff msgBuff = new RecvMsgBuff(_recvBuffData, len, HeadTypeSin, i, allMsgLen);
            // Indexing with the key overwrites a duplicate of the same index instead of throwing.
            _RevSinTmpBuff[curidx] = msgBuff;
        }
        sendConfirmProto(curidx);
    }
    void RecvSinCompress(int len)
    {//压缩数据
        if (len < 1 + 4 + 4 + 2)
            return;
        int i = 1;
        int maxProcess = readDataIdx(_recvBuffData, i);
        update_max(maxProcess);
        
        i += 4;
        int curidx = readDataIdx(_recvBuffData, i);
        i += 4;
        int allMsgLen = readMsgLen(_recvBuffData, i);
        i += 2;
        if (curidx == _curRecvNextIdx || isBiggerIdx(_curRecvNextIdx, curidx))
        {
            RecvMsgBuff msgBuff = new RecvMsgBuff(_recvBuffData, len, HeadTypeSinCompress, i, allMsgLen);
            _RevSinTmpBuff[curidx] = msgBuff;
        }
        sendConfirmProto(curidx);
    }
    /// <summary>
    /// Continuation chunk: same as RecvSin but without the total length, which the first chunk
    /// already gave.
    /// </summary>
    void RecvSinData(int len)
    {
        if (len < 1 + 4 + 4)
            return;
        int i = 1;
        int maxProcess = readDataIdx(_recvBuffData, i);
        update_max(maxProcess);
        
        i += 4;
        int curidx = readDataIdx(_recvBuffData, i);
        i += 4;
        if (curidx == _curRecvNextIdx || isBiggerIdx(_curRecvNextIdx, curidx))
        {
            RecvMsgBuff msgBuff = new RecvMsgBuff(_recvBuffData, len, HeadTypeData, i, 0);
            _RevSinTmpBuff[curidx] = msgBuff;
        }
        sendConfirmProto(curidx);
    }

    /// <summary>
    /// Layout: head, 4-byte peer counter, 1-byte ack count, that many 4-byte acked indexes, then
    /// [2-byte length][data] messages. A packet too short for its declared acks is dropped whole.
    /// </summary>
    void RecvUnSin(int len)
    {
        if (len < 1 + 4 + 1)
            return;
        int i = 1;
        int maxProcess = readDataIdx(_recvBuffData, i);
        i += 4;
        update_max(maxProcess);
        int recvIdxAckLen = _recvBuffData[i];
        i += 1;
        if (i + recvIdxAckLen * 4 > len)
            return;
        //收到的Ack信息
        for (int j = 0; j < recvIdxAckLen; j++)
        {
            int recvSvrRecedIdx = readDataIdx(_recvBuffData, i);
            i += 4;
            _curSvrRecedIdxList.Add(recvSvrRecedIdx);
        }
        //读数据
        while (i < len)
        {
            if (i + 2 > len)
                break;
            int allLen = readMsgLen(_recvBuffData, i);
            i += 2;
            if (i + allLen > len)
                break;
            byte[] bytes = new byte[allLen];
            System.Buffer.BlockCopy(_recvBuffData, i, bytes, 0, allLen);
            i += allLen;
            recvDataHandler(bytes);
        }
    }

    /// <summary>
    /// Everything after the 5-byte header is LZ4 data; once decompressed it has the same ack-count,
    /// acks and messages layout as an uncompressed unreliable packet.
    /// </summary>
    void RecvUnsinCompress(int len)
    {
        if (len < 1 + 4)
            return;
        int i = 1;
        int maxProcess = readDataIdx(_recvBuffData, i);
        i += 4;
        update_max(maxProcess);
        byte[] decompBytes = new byte[len - i];
        System.Buffer.BlockCopy(_recvBuffData, i, decompBytes, 0, len - i);
        decompBytes = ZipUtil.DecompressLZ4(decompBytes);
        //数据解出来，开始解析
        if (decompBytes == null || decompBytes.Length <= 0)
            return;
        i = 0;
        len = decompBytes.Length;
        int recvIdxAckLen = decompBytes[i];
        i += 1;
        if (i + recvIdxAckLen * 4 > len)
            return;
        //收到的Ack信息
        for (int j = 0; j < recvIdxAckLen; j++)
        {
            int recvSvrRecedIdx = readDataIdx(decompBytes, i);
            i += 4;
            _curSvrRecedIdxList.Add(recvSvrRecedIdx);
        }
        //读数据
        while (i < len)
        {
            if (i + 2 > len)
                break;
            int allLen = readMsgLen(decompBytes, i);
            i += 2;
            if (i + allLen > len)
                break;
            byte[] bytes = new byte[allLen];
            System.Buffer.BlockCopy(decompBytes, i, bytes, 0, allLen);
            i += allLen;
            recvDataHandler(bytes);
        }
    }

    /// <summary>
    /// Acks are not sent straight away; they ride in the next unreliable packets built by
    /// sendSubInfoListUnSin in the same update.
    /// </summary>
    private void sendConfirmProto(int idx)
    {
        _curReadySendAckInfoList.Enqueue(idx);
    }

    private void sendedConfirmProto(IAsyncResult result)
    {
        int sendByte = _udpSocket.EndSendTo(result);
        byte[] data = (byte[])result.AsyncState;
        if (sendByte != data.Length)
        {
            MyLog.LogError("send confirm data fail data:" + byteTrace(data));
            return;
        }
    }
    static byte[] _tmp4Byte = new byte[4];
    static byte[] _tmp2byte = new byte[4];
    static byte[] _tmp2Byte2 = new byte[2];

    /// <summary>
    /// Reassembly state for the reliable payload being collected in rbuffer, set by the first chunk
    /// of each payload.
    /// </summary>
    bool isZip = false;//是否是压缩数据
    int waitLen;//数据的总长度

    const byte typeMask2 = (byte)63;

    /// <summary>
    /// Takes the packet for _curRecvNextIdx, if it has arrived, and appends it to rbuffer; a first
    /// chunk restarts rbuffer and sets waitLen. Once rbuffer holds waitLen bytes, the payload is
    /// decompressed if needed and split into length-prefixed messages for recvDataHandler. Example:
    /// chunks 5 (968 bytes of 2000), 6 (968) and 7 (64) complete on 7. If 7 arrives before 6, it
    /// waits in _RevSinTmpBuff. The method recurses until the next index is missing.
    /// </summary>
    void checkRecvCallBack()
    {
        if (_RevSinTmpBuff.Count <= 0)
            return;
        RecvMsgBuff info;
        if (!_RevSinTmpBuff.TryGetValue(_curRecvNextIdx, out info))
            return;
        _RevSinTmpBuff.Remove(_curRecvNextIdx);
        _curRecvNextIdx++;
        // Advanced together with _curRecvNextIdx, so the counter sent to the peer names the next
        // index this side still waits for.
        _curMaxSendAck++;
        //轮到此消息收数据了
        switch (info.headtype)
        {
            case HeadTypeSin:
                isZip = false;
                waitLen = info.waitlen;
                rbuffer.clear();
                rbuffer.writeDatas(info.data);
                break;
            case HeadTypeSinCompress:
                isZip = true;
                waitLen = info.waitlen;
                rbuffer.clear();
                rbuffer.writeDatas(info.data);
                break;
            case HeadTypeData:
                rbuffer.writeDatas(info.data);
                break;
        }
        if (rbuffer.length >= waitLen)
        {
            byte[] msgData;
            if (isZip)
            {
                msgData = ZipUtil.DecompressLZ4(rbuffer.curData);
            }
            else
            {
                msgData = rbuffer.curData;
            }
            int i = 0;
            int allLen = 0;
            while (i < msgData.Length)
            {
                if (i + 2 > msgData.Length)
                    break;
                allLen = readMsgLen(msgData, i);
                i += 2;
                if (i + allLen > msgData.Length)
                    break;
                byte[] realData = new byte[allLen];
                Buffer.BlockCopy(msgData, i, realData, 0, allLen);
                i += allLen;
                recvDataHandler(realData);
            }
        }
        checkRecvCallBack();
    }

    /// <summary>
    /// Keeps the list in ascending index order using wrap-aware comparison. It scans from the end
    /// because a new index is usually the largest. Returns false for a duplicate index or when the
    /// list is at its cap. Example: inserting 5 into [3,4,6] skips 6, finds 4 older, and inserts
    /// after it, giving [3,4,5,6].
    /// </summary>
    bool addUdpDataInfoToList(UdpDataInfo info, List<UdpDataInfo> list)
    {
        bool isAdd = false;
        if (list.Count >= __maxWaitConfirmLen)
        {
            MyLog.LogError("udp buff len to big :" + list.Count);
            return false;
        }
        if (list.Count <= 0)
        {
            list.Add(info);
            isAdd = true;
        }
        else
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].idx == info.idx)
                {//重复数据
                    isAdd = false;
                    break;
                }
                else if (isBiggerIdx(list[i].idx, info.idx))
                {
                    if (i == list.Count - 1)
                        list.Add(info);
                    else
                        list.Insert(i + 1, info);
                    isAdd = true;
                    break;
                }
                else if (i == 0)
                {
                    list.Insert(0, info);
                    isAdd = true;
                }
            }
        }
        return isAdd;
    }

    /// <summary>
    /// True when checkIdx is newer than maxIdx. When the two are farther apart than
    /// __maxWaitConfirmLen, the index is taken to have wrapped and the comparison flips. Example:
    /// maxIdx Int32.MaxValue and checkIdx 0 are far apart, so 0 &lt; MaxValue makes 0 the newer
    /// one.
    /// </summary>
    bool isBiggerIdx(int maxIdx, int checkIdx)
    {
        if (checkIdx - maxIdx > __maxWaitConfirmLen || maxIdx - checkIdx > __maxWaitConfirmLen)
        {
            return checkIdx < maxIdx;
        }
        else
            return checkIdx > maxIdx;
    }

    string traceUdpDataInfo(UdpDataInfo info)
    {
        return info.ToString();
    }

    #endregion 接收逻辑 End

    #endregion 外部接口

    #region 数据解析
    /// <summary>
    /// Reassembly buffer for split reliable payloads, filled by checkRecvCallBack.
    /// </summary>
    MyBinaryArr rbuffer = new MyBinaryArr(1024*100);

    static UInt32 readDataUnixTime(byte[] data, int index)
    {
        _tmp4Byte[3] = data[index];
        _tmp4Byte[2] = data[1 + index];
        _tmp4Byte[1] = data[2 + index];
        _tmp4Byte[0] = data[3 + index];
        UInt32 time = BitConverter.ToUInt32(_tmp4Byte, 0);
        return time;
    }

    /// <summary>
    /// Reads 4 bytes high byte first through a static scratch array shared by all instances, giving
    /// the inverse of writeDatasReverse on a little-endian host.
    /// </summary>
    static int readDataIdx(byte[] datas, int index)
    {
        _tmp2byte[0] = datas[3 + index];
        _tmp2byte[1] = datas[2 + index];
        _tmp2byte[2] = datas[1 + index];
        _tmp2byte[3] = datas[index];
        return BitConverter.ToInt32(_tmp2byte, 0);
    }

    static int readDataIdx(byte[] datas)
    {
        _tmp2byte[0] = datas[3];
        _tmp2byte[1] = datas[2];
        _tmp2byte[2] = datas[1];
        _tmp2byte[3] = datas[0];
        return BitConverter.ToInt32(_tmp2byte, 0);
    }

    static void writeDataIdx(MyBinaryArr bw, int idx)
    {
        byte[] bytes = BitConverter.GetBytes(idx);
        bw.writeDatasReverse(bytes);
    }

    /// <summary>
    /// Reads a 2-byte length, high byte first. Example: bytes 0x01, 0x02 give 258.
    /// </summary>
    public static int readMsgLen(byte[] data, int index)
    {
        _tmp2Byte2[0] = data[1 + index];
        _tmp2Byte2[1] = data[index];
        return BitConverter.ToUInt16(_tmp2Byte2, 0);
    }

    static byte[] zipDeCompressData(byte[] data, bool decompress, int bidx)
    {
        byte[] bytes = data;
        if (bidx > 0)
            bytes = rangeBytes(bytes, bidx);
        if (decompress)
        {
            bytes = ZipUtil.DecompressLZ4(bytes);
            return bytes;
        }
        return bytes;
    }

    static byte[] rangeBytes(byte[] data, int bidx)
    {
        byte[] bytes = new byte[data.Length - bidx];
        Buffer.BlockCopy(data, bidx, bytes, 0, bytes.Length);
        return bytes;
    }
    static byte[] rangeBytes(byte[] data, int bidx, int len)
    {
        byte[] bytes = new byte[len];
        Buffer.BlockCopy(data, bidx, bytes, 0, len);
        return bytes;
    }

    /// <summary>
    /// Sums the raw lengths only, without the 2-byte prefixes that writeAcksAndMsgDatas adds.
    /// </summary>
    static int calByteListDataLen(IList<byte[]> dataList)
    {
        int len = 0;
        for (int i = 0; i < dataList.Count; i++)
            len += dataList[i].Length;
        return len;
    }
    static int checkMsgDataParse(byte[] data, out string errorStr, out byte[] correctData)
    {
        int i = 0;
        errorStr = string.Empty;
        correctData = data;
        while (i < data.Length)
        {
            if (i + 2 > data.Length)
            {
                errorStr = "read msgLen error idx: " + i + " data:" + byteTrace(data, i);
                correctData = rangeBytes(data, 0, i);
                break;
            }
            int len = readMsgLen(data, i);
            i += 2;
            if (i + len > data.Length)
            {
                i -= 2;
                errorStr = "read msgData error idx: " + i + " data:" + byteTrace(data, i);
                correctData = rangeBytes(data, 0, i);
                break;
            }
            i += len;
        }
        if (string.IsNullOrEmpty(errorStr) && i != data.Length)
            errorStr = "read msgData error at the end idx: " + i + " data:" + byteTrace(data, i);
        return i;
    }

    #region 测试数据

    static string[] byteTraceStrArr;
    static string[] byteTraceStrArr2;
    /// <summary>
    /// Formats bytes from bidx as comma-separated decimal values, such as "1,2,3", using lookup
    /// tables built on first call. Returns "null" for a null array.
    /// </summary>
    public static string byteTrace(byte[] bytes, int bidx = 0)
    {
        if (bytes == null)
            return "null";
        if (byteTraceStrArr == null)
        {
            byteTraceStrArr = new string[510];
            byteTraceStrArr2 = new string[510];
            for (int j = 0; j < byteTraceStrArr.Length; j++)
            {
                byteTraceStrArr[j] = String.Format("{0:d},", j);
                byteTraceStrArr2[j] = String.Format("{0:d}", j);
            }
        }

        StringBuilder strb = new StringBuilder();
        for (int i = bidx, len = bytes.Length - 1; i <= len; i++)
        {
            if (i != len)
                strb.Append(byteTraceStrArr[bytes[i]]);
            else
                strb.Append(byteTraceStrArr2[bytes[i]]);
        }
        string str = strb.ToString();
        return str;
    }

    /// <summary>
    /// One outgoing packet: its wire bytes, its sequence and resend bookkeeping, and the source
    /// messages or acks it was built from.
    /// </summary>
    class UdpDataInfo
    {
        public byte headType;
        public int idx;
        public bool isZip;
        /// <summary>
        /// Complete wire bytes as sent; resends reuse them unchanged, including the peer counter
        /// value from the first send.
        /// </summary>
        public byte[] srcDatas;
        public bool isHandlered;
        public int reSendCount;
        public float sendConfirmEndTime;
        public float firstSendTime;
        public int allDataLen;
        public List<int> ackIdxs;
        public List<byte[]> msgDatas;
        public byte[] srcMsgData;
        public int msgDataAllLen;
        byte[] subMsg;

        /// <summary>
        /// Writes the header and body for the packet's type into bw. Numbers come from BitConverter
        /// with bytes reversed, so they go out high byte first on little-endian hosts. Unreliable
        /// packets choose compression here: 1 + 4 per ack + raw message bytes at or above zipMaxLen
        /// selects the compressed type. Example: 10 acks and 3 messages of 200 bytes give 641, so
        /// with 600 the body is compressed.
        /// </summary>
        public void writeData(MyBinaryArr bw, int _curMaxSendAck, int zipMaxLen)
        {
            if (this.headType == HeadTypeLogin)
            {
                bw.writeByte(this.headType);
                bw.writeDatasReverse(BitConverter.GetBytes((UInt16)srcMsgData.Length));
                bw.writeDatas(srcMsgData);
                allDataLen = 1 + 2 + srcMsgData.Length;
            }
            else if (this.headType == HeadTypeSin || this.headType == HeadTypeSinCompress)
            {
                bw.writeByte(this.headType);
                bw.writeDatasReverse(BitConverter.GetBytes((UInt32)_curMaxSendAck));
                bw.writeDatasReverse(BitConverter.GetBytes((UInt32)idx));
                bw.writeDatasReverse(BitConverter.GetBytes((UInt16)msgDataAllLen));
                bw.writeDatas(srcMsgData);
                allDataLen = 1 + (4 + 4 + 2) + srcMsgData.Length;
            }
            else if (this.headType == HeadTypeData)
            {
                bw.writeByte(this.headType);
                bw.writeDatasReverse(BitConverter.GetBytes((UInt32)_curMaxSendAck));
                bw.writeDatasReverse(BitConverter.GetBytes((UInt32)idx));
                bw.writeDatas(srcMsgData);
                allDataLen = 1 + (4 + 4) + srcMsgData.Length;
            }
            else
            {
                allDataLen = 0;
                int allDataLenTmp = 1 + ackIdxs.Count * 4 + calByteListDataLen(msgDatas);
                if (allDataLenTmp >= zipMaxLen)
                    headType = HeadTypeUnSinCompress;
                else
                    headType = HeadTypeUnSin;

                if (headType == HeadTypeUnSin)
                {
                    bw.writeByte(headType);
                    bw.writeDatasReverse(BitConverter.GetBytes((UInt32)_curMaxSendAck));
                    writeAcksAndMsgDatas(bw);
                    allDataLen = 1 + 4 + allDataLenTmp;
                }
                else
                {
                    // The buffer is first used to build the uncompressed body, then cleared and
                    // rewritten with the header followed by the compressed body.
                    bw.clear();
                    writeAcksAndMsgDatas(bw);
                    srcMsgData = bw.curData;
                    byte[] compressData = ZipUtil.compressLZ4(srcMsgData);
                    bw.clear();
                    bw.writeByte(headType);
                    bw.writeDatasReverse(BitConverter.GetBytes((UInt32)_curMaxSendAck));
                    bw.writeDatas(compressData);
                    allDataLen = 1 + 4 + compressData.Length;
                }
            }
        }
        /// <summary>
        /// Ack count goes in one byte, so callers keep it at 255 or fewer; each message gets its
        /// own 2-byte length prefix.
        /// </summary>
        void writeAcksAndMsgDatas(MyBinaryArr bw)
        {
            bw.writeByte((byte)ackIdxs.Count);
            for (int i = 0; i < ackIdxs.Count; i++)
            {
                byte[] idxDatas = BitConverter.GetBytes(ackIdxs[i]);
                bw.writeDatasReverse(idxDatas);
                allDataLen += 4;
            }
            for (int i = 0; i < msgDatas.Count; i++)
            {
                byte[] eachData = msgDatas[i];
                byte[] msgLenBytes = BitConverter.GetBytes((UInt16)eachData.Length);
                bw.writeDatasReverse(msgLenBytes);
                bw.writeDatas(eachData);
                allDataLen += eachData.Length + 2;
            }
        }

        /// <summary>
        /// Debug text whose fields depend on the header type; it reads srcDatas, so it needs
        /// writeData to have run first.
        /// </summary>
        public override string ToString()
        {
            if (this.headType == HeadTypeLogin)
            {
                return "HeadType:" + headType + ",len:" + this.srcDatas.Length + " datas:" + byteTrace(srcDatas);
            }
            else if (this.headType == HeadTypeUnSin || this.headType == HeadTypeUnSinCompress)
            {
                StringBuilder strb = new StringBuilder();
                strb.Append("[");
                for (int i = 0; i < ackIdxs.Count; i++)
                {
                    strb.Append(ackIdxs[i] + (i == (ackIdxs.Count - 1) ? string.Empty : ","));
                }
                strb.Append("]");
                return "HeadType:" + headType
                    + ",len:" + this.srcDatas.Length
                    + ",acks:" + strb
                    + ",msgDataCount:" + this.msgDatas.Count + "\n" + byteTrace(srcDatas);
            }
            else if (this.headType >= HeadTypeSin && this.headType <= HeadTypeData)
            {
                StringBuilder strb = new StringBuilder();
                strb.Append("HeadType:" + headType + ",len:" + this.srcDatas.Length
                    + ",idx:" + idx + ",msgAllLen:" + msgDataAllLen + ",reSend:" + reSendCount
                    + ",msgCurLen:" + srcMsgData.Length);
                return strb + "\n" + byteTrace(srcDatas);
            }
            else
            {
                return "HeadType:" + headType;
            }
        }

        /// <summary>
        /// Starts as the uncompressed unreliable type; writeData may switch it to the compressed
        /// one. The lists are stored, not copied.
        /// </summary>
        static public UdpDataInfo createUnSinData(List<byte[]> msgList, List<int> ackList)
        {
            UdpDataInfo info = new UdpDataInfo();
            info.headType = HeadTypeUnSin;
            info.msgDatas = msgList;
            info.ackIdxs = ackList;
            return info;
        }

        /// <summary>
        /// Starts as the plain reliable type; callers overwrite headType for compressed or
        /// continuation chunks.
        /// </summary>
        static public UdpDataInfo createSinData(int idx, byte[] msgData)
        {
            UdpDataInfo info = new UdpDataInfo();
            info.headType = HeadTypeSin;
            info.idx = idx;
            info.srcMsgData = msgData;
            return info;
        }
    }
    #endregion

    #endregion

    #region 函数回调定义
    /// <summary>
    /// Signature for the send, receive and failure callbacks; the bool result is not read by this
    /// class.
    /// </summary>
    public delegate bool datasHandlerDelegate(byte[] data);
    public delegate float getCurTimeDelegate();
    public delegate UInt32 getCurUnixTime();

    #endregion

}

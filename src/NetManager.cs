using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;

/// <summary>
/// 网络管理: runs the MyUdpClient link to the game server. A message goes on the wire as its id
/// (u16, big-endian) followed by what its writeBytes writes; each message received is read by
/// ProtoDataUtil and handed to every handler registered for its id.
/// </summary>
public class NetManager
{
    public delegate void HandlProtoDelegate(DynamicObj obj);
    public delegate void HandlProtoDelegate2(ProtoDataClass obj);
    public delegate void HandlAllProtoDelegate(uint protoID, DynamicObj protoData, ProtoDataClass proto);

    /// <summary>
    /// The login message goes out as a login datagram, before the data port is known.
    /// </summary>
    const uint loginProtoID = 1;

    /// <summary>
    /// Enough zero bytes for the fixed fields of any message; strings and arrays read as empty.
    /// </summary>
    const int zeroBodyLen = 1024;

    private static NetManager _instance;
    public static NetManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NetManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Seconds a heartbeat may wait for its reply before the link is closed; set from
    /// CommonConfig 57.
    /// </summary>
    public float sendProtoTimeOut = 15;

    /// <summary>
    /// Messages sent and received so far, by id.
    /// </summary>
    public int[] protoCounts = new int[0xC00];

    private MyUdpClient _udpClient;
    private string _loginIP;
    private int _loginPort;
    private Dictionary<uint, List<Delegate>> _protoCallbacks = new Dictionary<uint, List<Delegate>>();
    private List<HandlAllProtoDelegate> _allCallbacks = new List<HandlAllProtoDelegate>();
    private List<HandlAllProtoDelegate> _allSendCallbacks = new List<HandlAllProtoDelegate>();
    private Dictionary<uint, Type> _protoTypes = new Dictionary<uint, Type>();
    private MyBinaryArr _sendArr = new MyBinaryArr();
    private bool _isUpdating;
    private bool _closeAfterUpdate;

    public NetManager()
    {
        _udpClient = new MyUdpClient();
        _udpClient.recvDataHandler = recvDataHandler;
        _udpClient.netFailHandler = netFailHandler;
    }

    public float curUdpNetPing
    {
        get { return _udpClient.curNetPing; }
    }

    public bool isConnected()
    {
        return _udpClient.isConnected;
    }

    public void setLoginIP(string ip, string port)
    {
        _loginIP = ip;
        _loginPort = int.Parse(port);
    }

    /// <summary>
    /// Starts a new link to the login address: only login messages go out until setDataPort.
    /// </summary>
    public void connect()
    {
        _udpClient.connect(new IPEndPoint(IPAddress.Parse(_loginIP), _loginPort));
    }

    public void setDataPort(int port)
    {
        _udpClient.setDataPort(port);
    }

    /// <summary>
    /// A close asked for by a handler while the client is reading waits until it has finished.
    /// </summary>
    public void update()
    {
        _isUpdating = true;
        try
        {
            _udpClient.update();
        }
        finally
        {
            _isUpdating = false;
        }
        if (_closeAfterUpdate)
        {
            _closeAfterUpdate = false;
            _udpClient.close();
        }
    }

    public void close()
    {
        if (_isUpdating)
        {
            _closeAfterUpdate = true;
            return;
        }
        _udpClient.close();
    }

    /// <summary>
    /// The server has dropped this login (it logged in elsewhere): the link is closed and not
    /// opened again.
    /// </summary>
    public void kick()
    {
        LoginControl.instance.isKicking = true;
        close();
    }

    public void registProtoCallback(uint protoID, HandlProtoDelegate handler)
    {
        addProtoCallback(protoID, handler);
    }

    public void registProtoCallback(uint protoID, HandlProtoDelegate2 handler)
    {
        addProtoCallback(protoID, handler);
    }

    private void addProtoCallback(uint protoID, Delegate handler)
    {
        List<Delegate> list;
        if (!_protoCallbacks.TryGetValue(protoID, out list))
        {
            list = new List<Delegate>();
            _protoCallbacks[protoID] = list;
        }
        list.Add(handler);
    }

    /// <summary>
    /// Called with every message received, after its handlers.
    /// </summary>
    public void addAllCalBack(HandlAllProtoDelegate handler)
    {
        _allCallbacks.Add(handler);
    }

    public void removeAllCalBack(HandlAllProtoDelegate handler)
    {
        _allCallbacks.Remove(handler);
    }

    /// <summary>
    /// Called with every message sent.
    /// </summary>
    public void addAllSendCalBack(HandlAllProtoDelegate handler)
    {
        _allSendCallbacks.Add(handler);
    }

    public void removeAllSendCalBack(HandlAllProtoDelegate handler)
    {
        _allSendCallbacks.Remove(handler);
    }

    /// <summary>
    /// The id written is protoID, whatever class proto is; proto.isConfirm picks reliable or not.
    /// </summary>
    public void sendProto(uint protoID, ProtoDataClass proto, bool showLoading = false)
    {
        _sendArr.clear();
        ProtoStreamUtil.writeUInt16Reverse((ushort)protoID, _sendArr);
        proto.writeBytes(_sendArr);
        _udpClient.send(_sendArr.curData, proto.isConfirm, protoID == loginProtoID);
        protoCounts[protoID]++;
        if (_allSendCallbacks.Count > 0)
        {
            callAllCallbacks(_allSendCallbacks.ToArray(), protoID, proto, toDynamicObj(proto));
        }
    }

    public void sendProtoParams(uint protoID, params object[] args)
    {
        sendProtoParamsByLoading(protoID, false, args);
    }

    /// <summary>
    /// Builds the message of the id's class with args as its fields, in the order the class
    /// declares them. An id with no class sends each value as a u32.
    /// </summary>
    public void sendProtoParamsByLoading(uint protoID, bool showLoading, params object[] args)
    {
        Type type = getProtoType(protoID);
        if (type == null)
        {
            sendProto(protoID, new ParamsProto(args), showLoading);
            return;
        }
        ProtoDataClass proto = Activator.CreateInstance(type) as ProtoDataClass;
        List<FieldInfo> fields = getProtoFields(type);
        for (int i = 0; i < args.Length; i++)
        {
            Type fieldType = fields[i].FieldType;
            object value = args[i];
            if (value != null && !fieldType.IsInstanceOfType(value))
            {
                value = Convert.ChangeType(value, fieldType);
            }
            fields[i].SetValue(proto, value);
        }
        sendProto(protoID, proto, showLoading);
    }

    /// <summary>
    /// ProtoDataUtil's table holds factories, not classes: the class is that of a message read
    /// from a body of zeros.
    /// </summary>
    private Type getProtoType(uint protoID)
    {
        Type type;
        if (!_protoTypes.TryGetValue(protoID, out type))
        {
            BinaryReader br = new BinaryReader(new MemoryStream(new byte[zeroBodyLen]));
            ProtoDataClass proto = ProtoDataUtil.createProtoDataClass(protoID, br);
            type = proto == null ? null : proto.GetType();
            _protoTypes[protoID] = type;
        }
        return type;
    }

    /// <summary>
    /// The public fields of a message in the order its class declares them, without isConfirm.
    /// </summary>
    private static List<FieldInfo> getProtoFields(Type type)
    {
        List<FieldInfo> fields = new List<FieldInfo>();
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.DeclaringType != typeof(ProtoDataClass))
            {
                fields.Add(field);
            }
        }
        fields.Sort((a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
        return fields;
    }

    /// <summary>
    /// Field name to value; messages inside it, alone or in arrays, become DynamicObj and
    /// DynamicObj[] too.
    /// </summary>
    private static DynamicObj toDynamicObj(ProtoDataClass proto)
    {
        DynamicObj obj = new DynamicObj();
        foreach (FieldInfo field in getProtoFields(proto.GetType()))
        {
            object value = field.GetValue(proto);
            if (value is ProtoDataClass)
            {
                value = toDynamicObj(value as ProtoDataClass);
            }
            else if (value is ProtoDataClass[])
            {
                ProtoDataClass[] arr = value as ProtoDataClass[];
                DynamicObj[] objArr = new DynamicObj[arr.Length];
                for (int i = 0; i < arr.Length; i++)
                {
                    objArr[i] = toDynamicObj(arr[i]);
                }
                value = objArr;
            }
            obj[field.Name] = value;
        }
        return obj;
    }

    /// <summary>
    /// One message as MyUdpClient hands it over. A handler that throws is logged, and the others
    /// still get the message.
    /// </summary>
    private bool recvDataHandler(byte[] data)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(data));
        uint protoID = ProtoStreamUtil.readUInt16Reverse(br);
        ProtoDataClass proto = null;
        try
        {
            proto = ProtoDataUtil.createProtoDataClass(protoID, br);
        }
        catch (Exception e)
        {
            MyLog.LogExption(e);
        }
        if (proto == null)
        {
            MyLog.LogWarning("recv unknown proto:" + protoID + " len:" + data.Length);
            return false;
        }
        protoCounts[protoID]++;

        DynamicObj dObj = null;
        List<Delegate> list;
        if (_protoCallbacks.TryGetValue(protoID, out list))
        {
            Delegate[] handlers = list.ToArray();
            for (int i = 0; i < handlers.Length; i++)
            {
                try
                {
                    if (handlers[i] is HandlProtoDelegate)
                    {
                        if (dObj == null)
                        {
                            dObj = toDynamicObj(proto);
                        }
                        (handlers[i] as HandlProtoDelegate)(dObj);
                    }
                    else
                    {
                        (handlers[i] as HandlProtoDelegate2)(proto);
                    }
                }
                catch (Exception e)
                {
                    MyLog.LogExption(e);
                }
            }
        }
        else
        {
            MyLog.LogWarning("recv proto no handler:" + protoID);
        }
        if (_allCallbacks.Count > 0)
        {
            if (dObj == null)
            {
                dObj = toDynamicObj(proto);
            }
            callAllCallbacks(_allCallbacks.ToArray(), protoID, proto, dObj);
        }
        return true;
    }

    private void callAllCallbacks(HandlAllProtoDelegate[] handlers, uint protoID, ProtoDataClass proto, DynamicObj dObj)
    {
        for (int i = 0; i < handlers.Length; i++)
        {
            try
            {
                handlers[i](protoID, dObj, proto);
            }
            catch (Exception e)
            {
                MyLog.LogExption(e);
            }
        }
    }

    /// <summary>
    /// MyUdpClient reports a reliable datagram it gave up on, once, after dropping it; the link
    /// is closed on the report.
    /// </summary>
    private bool netFailHandler(byte[] data)
    {
        close();
        return true;
    }

    /// <summary>
    /// The message of an id that has no class: its values, each as a u32.
    /// </summary>
    private class ParamsProto : ProtoDataClass
    {
        private object[] _params;

        public ParamsProto(object[] pars)
        {
            isConfirm = true;
            _params = pars;
        }

        public override void writeBytes(MyBinaryArr bw)
        {
            for (int i = 0; i < _params.Length; i++)
            {
                ProtoStreamUtil.writeUInt32Reverse(Convert.ToUInt32(_params[i]), bw);
            }
        }
    }
}

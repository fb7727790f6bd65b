/*
 * Defines the message classes for protocol ids 2, 4, 6, 8, 11 and 13. In each class a reader
 * constructor decodes the fields in exactly the order writeBytes encodes them, with no tags and no
 * lengths for fixed-width fields. Multi-byte integers go through ProtoStreamUtil's Reverse
 * helpers, and single bytes go through ReadByte and writeByte. Proto_MSG_SYS_GUID_STEP holds a
 * byte-counted array of Proto_MSG_SYS_GUID_STEP_count entries, and it decodes and encodes them by
 * calling each entry's own reader constructor and writeBytes. The parameterless and value
 * constructors set isConfirm to true, while the reader constructors pass the reader to base before
 * reading any field.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_SYS_LOGIN_OK = 2
/// 
public class Proto_MSG_SYS_LOGIN_OK : ProtoDataClass{
    public uint uid;
    public uint time;
    /// <summary>
    /// port is stored as an int but travels in two bytes. The reader fills it from a 16-bit read,
    /// and writeBytes converts it with Convert.ToUInt16, which throws OverflowException below 0 or
    /// above 65535.
    /// </summary>
    public int port;
    public uint key;
    public Proto_MSG_SYS_LOGIN_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_LOGIN_OK(uint uid, uint time, int port, uint key){
        isConfirm = true;
        this.uid = uid;
        this.time = time;
        this.port = port;
        this.key = key;
    }

    
    /// <summary>
    /// Fields must be read in the order writeBytes emits them (uid, time, port, key), because
    /// nothing on the wire marks where one field ends. The body is 4 + 4 + 2 + 4 = 14 bytes.
    /// </summary>
    public Proto_MSG_SYS_LOGIN_OK(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.time = ProtoStreamUtil.readUInt32Reverse(br);
            this.port = ProtoStreamUtil.readUInt16Reverse(br);
            this.key = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 2;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.time, bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.port), bw);
        ProtoStreamUtil.writeUInt32Reverse(this.key, bw);
    }
           


    // ToString
    public override string ToString(){
        // Produces one line such as {uid:5,time:100,port:8080,key:9}, with no comma after the last
        // field.
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("time:");_sb.Append(this.time);_sb.Append(",");;
        _sb.Append("port:");_sb.Append(this.port);_sb.Append(",");;
        _sb.Append("key:");_sb.Append(this.key);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_TIME = 4
/// 
public class Proto_MSG_SYS_TIME : ProtoDataClass{
    public uint request_time;
    public uint server_unixtime;
    public Proto_MSG_SYS_TIME(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_TIME(uint request_time, uint server_unixtime){
        isConfirm = true;
        this.request_time = request_time;
        this.server_unixtime = server_unixtime;
    }

    
    public Proto_MSG_SYS_TIME(System.IO.BinaryReader br):
        base(br){
            // request_time comes first and server_unixtime second, 4 bytes each, for an 8-byte
            // body.
            this.request_time = ProtoStreamUtil.readUInt32Reverse(br);
            this.server_unixtime = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 4;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.request_time, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.server_unixtime, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("request_time:");_sb.Append(this.request_time);_sb.Append(",");;
        _sb.Append("server_unixtime:");_sb.Append(this.server_unixtime);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_GUID_STEP = 6
/// 
public class Proto_MSG_SYS_GUID_STEP : ProtoDataClass{
    /// <summary>
    /// writeBytes and ToString both read count.Length, so count must be non-null before either is
    /// called. It may hold at most 255 entries because the count travels in one byte.
    /// </summary>
    public Proto_MSG_SYS_GUID_STEP_count[] count;
    public Proto_MSG_SYS_GUID_STEP(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_GUID_STEP(Proto_MSG_SYS_GUID_STEP_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_SYS_GUID_STEP(System.IO.BinaryReader br):
        base(br){
            // A single count byte precedes the entries, so a count of 0 gives an empty array and
            // nothing more is read. For two entries the body is 1 + 2 × (1 + 4) = 11 bytes.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_SYS_GUID_STEP_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_SYS_GUID_STEP_count(br);
        }

    }
    public override uint getProtoID() {
        return 6;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // If the array holds more than 255 entries, Convert.ToByte throws OverflowException before
        // any entry is written.
        bw.writeByte(System.Convert.ToByte(this.count.Length));
        for(var i_count_loc3 = 0;i_count_loc3 < this.count.Length;++i_count_loc3)
        {
            this.count[i_count_loc3].writeBytes(bw);
        }

    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // With two entries the output is {count:[len:2,{step:1,time:100},{step:2,time:200}]}. The
        // check inside the loop puts a comma before every entry except the first.
        _sb.Append("count:");_sb.Append("[len:" + this.count.Length + ",");
        for(var count_loc2 = 0;count_loc2 < this.count.Length;++count_loc2)
        {
            if(count_loc2 != 0){_sb.Append(",");}                    
            _sb.Append(this.count[count_loc2].ToString());                    
        }

        _sb.Append("]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_GUID_STEP_count = 6
/// 
public class Proto_MSG_SYS_GUID_STEP_count : ProtoDataClass{
    /// <summary>
    /// step is one byte on the wire: ReadByte yields 0–255, and Convert.ToByte throws
    /// OverflowException outside that range on write. This type has no getProtoID override; the
    /// parent message decodes and encodes it entry by entry.
    /// </summary>
    public int step;
    public uint time;
    public Proto_MSG_SYS_GUID_STEP_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_GUID_STEP_count(int step, uint time){
        isConfirm = true;
        this.step = step;
        this.time = time;
    }

    
    public Proto_MSG_SYS_GUID_STEP_count(System.IO.BinaryReader br):
        base(br){
            // Each entry occupies 5 bytes: one step byte followed by the 4-byte time.
            this.step = br.ReadByte();
            this.time = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.step));
        ProtoStreamUtil.writeUInt32Reverse(this.time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("step:");_sb.Append(this.step);_sb.Append(",");;
        _sb.Append("time:");_sb.Append(this.time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_SET_GUID_STEP_OK = 8
/// 
public class Proto_MSG_SYS_SET_GUID_STEP_OK : ProtoDataClass{
    /// <summary>
    /// step is a single byte on the wire, so only 0–255 round-trips. Larger or negative values make
    /// writeBytes throw OverflowException from Convert.ToByte.
    /// </summary>
    public int step;
    public Proto_MSG_SYS_SET_GUID_STEP_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_SET_GUID_STEP_OK(int step){
        isConfirm = true;
        this.step = step;
    }

    
    public Proto_MSG_SYS_SET_GUID_STEP_OK(System.IO.BinaryReader br):
        base(br){
            this.step = br.ReadByte();
    }
    public override uint getProtoID() {
        return 8;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.step));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("step:");_sb.Append(this.step);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_RECONNET_OK = 11
/// 
public class Proto_MSG_SYS_RECONNET_OK : ProtoDataClass{
    public Proto_MSG_SYS_RECONNET_OK(){
        isConfirm = true;
    }

    
    /// <summary>
    /// This message has no fields, so the constructor body reads nothing after base(br).
    /// </summary>
    public Proto_MSG_SYS_RECONNET_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 11;
    }

    
    /// <summary>
    /// Writes no bytes, which matches the reader constructor reading none, so the body is empty.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_SET_GUID_STEP_ERROR = 13
/// 
public class Proto_MSG_SYS_SET_GUID_STEP_ERROR : ProtoDataClass{
    public Proto_MSG_SYS_SET_GUID_STEP_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_SET_GUID_STEP_ERROR(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 13;
    }

    
    /// <summary>
    /// Writes no bytes; the body is empty.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

/*
 * Defines system-level messages for login, time and chat queries, guide steps, reconnect, bans,
 * server closure, activation codes and echo. Each has a fixed ID from getProtoID, a value
 * constructor for sending, and a BinaryReader constructor that reads fields in exactly the order
 * writeBytes writes them. Strings travel as UTF-8 bytes behind a length prefix: one byte for short
 * fields, and a 16-bit value through ProtoStreamUtil for longer ones. Raw byte arrays also use the
 * 16-bit prefix. Many messages have no fields at all, so their ID is the whole signal, and
 * ToString gives a brace-wrapped dump.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_SYS_LOGIN = 1
/// 
public class Proto_MSG_SYS_LOGIN : ProtoDataClass{
    /// <summary>
    /// Must be non-null before writeBytes, since Encoding.UTF8.GetBytes throws
    /// ArgumentNullException on null; the same holds for name.
    /// </summary>
    public string account;
    public string name;
    public int sid;
    public Proto_MSG_SYS_LOGIN(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_LOGIN(string account, string name, int sid){
        isConfirm = true;
        this.account = account;
        this.name = name;
        this.sid = sid;
    }

    
    /// <summary>
    /// The base constructor runs before this body, so any bytes it takes come before account.
    /// </summary>
    public Proto_MSG_SYS_LOGIN(System.IO.BinaryReader br):
        base(br){
            // Each string is read as a length byte followed by that many UTF-8 bytes. If the
            // stream ends first, ReadBytes returns a shorter array and decoding uses what arrived,
            // but the next ReadByte then throws EndOfStreamException.
            this.account = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            // sid occupies two bytes, so a received value is 0 to 65535.
            this.sid = ProtoStreamUtil.readUInt16Reverse(br);
    }
    public override uint getProtoID() {
        return 1;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // The prefix counts UTF-8 bytes, not characters: "ab" writes 2 and then two bytes. 86
        // three-byte characters make 258 bytes, so Convert.ToByte throws OverflowException; for
        // name this happens after account is already in bw.
        byte[] account_loc1 = System.Text.Encoding.UTF8.GetBytes(this.account);
        bw.writeByte(System.Convert.ToByte(account_loc1.Length));
        bw.writeDatas(account_loc1);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        // Convert.ToUInt16 throws OverflowException for a negative sid or one above 65535, after
        // both strings are already in bw.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.sid), bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("account:");_sb.Append(this.account);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("sid:");_sb.Append(this.sid);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_GET_TIME = 3
/// 
public class Proto_MSG_SYS_GET_TIME : ProtoDataClass{
    /// <summary>
    /// Carried unchanged as four bytes; nothing here interprets its unit.
    /// </summary>
    public uint request_time;
    public Proto_MSG_SYS_GET_TIME(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_GET_TIME(uint request_time){
        isConfirm = true;
        this.request_time = request_time;
    }

    
    /// <summary>
    /// Reads four bytes through ProtoStreamUtil and stores them without any range check.
    /// </summary>
    public Proto_MSG_SYS_GET_TIME(System.IO.BinaryReader br):
        base(br){
            this.request_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 3;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.request_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("request_time:");_sb.Append(this.request_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_GET_GUID_STEP = 5
/// 
public class Proto_MSG_SYS_GET_GUID_STEP : ProtoDataClass{
    public Proto_MSG_SYS_GET_GUID_STEP(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Empty request: writeBytes emits nothing, so nothing follows what the base constructor
    /// consumes.
    /// </summary>
    public Proto_MSG_SYS_GET_GUID_STEP(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 5;
    }

    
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
/// 协议 MSG_SYS_SET_GUID_STEP = 7
/// 
public class Proto_MSG_SYS_SET_GUID_STEP : ProtoDataClass{
    /// <summary>
    /// step travels as one byte: it reads as 0 to 255, and values outside that range make
    /// writeBytes throw OverflowException.
    /// </summary>
    public int step;
    public Proto_MSG_SYS_SET_GUID_STEP(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_SET_GUID_STEP(int step){
        isConfirm = true;
        this.step = step;
    }

    
    public Proto_MSG_SYS_SET_GUID_STEP(System.IO.BinaryReader br):
        base(br){
            this.step = br.ReadByte();
    }
    public override uint getProtoID() {
        return 7;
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
/// 协议 MSG_SYS_RECONNECT = 10
/// 
public class Proto_MSG_SYS_RECONNECT : ProtoDataClass{
    /// <summary>
    /// Another fieldless message; the ID 10 is its whole content.
    /// </summary>
    public Proto_MSG_SYS_RECONNECT(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_RECONNECT(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 10;
    }

    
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
/// 协议 MSG_SYS_ACC_BAN = 21
/// 
public class Proto_MSG_SYS_ACC_BAN : ProtoDataClass{
    /// <summary>
    /// A four-byte unsigned value read and written through ProtoStreamUtil, with no range check
    /// here.
    /// </summary>
    public uint time;
    public Proto_MSG_SYS_ACC_BAN(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_ACC_BAN(uint time){
        isConfirm = true;
        this.time = time;
    }

    
    public Proto_MSG_SYS_ACC_BAN(System.IO.BinaryReader br):
        base(br){
            this.time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 21;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("time:");_sb.Append(this.time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_SERVER_CLOSE = 22
/// 
public class Proto_MSG_SYS_SERVER_CLOSE : ProtoDataClass{
    public uint open_time;
    public Proto_MSG_SYS_SERVER_CLOSE(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_SERVER_CLOSE(uint open_time){
        isConfirm = true;
        this.open_time = open_time;
    }

    
    /// <summary>
    /// Reads exactly four bytes for open_time, matching the single write in writeBytes.
    /// </summary>
    public Proto_MSG_SYS_SERVER_CLOSE(System.IO.BinaryReader br):
        base(br){
            this.open_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 22;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.open_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("open_time:");_sb.Append(this.open_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_ILLEGAL_WORD = 40
/// 
public class Proto_MSG_SYS_ILLEGAL_WORD : ProtoDataClass{
    /// <summary>
    /// Fieldless; IDs 40 and 41 share this empty shape.
    /// </summary>
    public Proto_MSG_SYS_ILLEGAL_WORD(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_ILLEGAL_WORD(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 40;
    }

    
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
/// 协议 MSG_SYS_DUPLI_LOGIN = 41
/// 
public class Proto_MSG_SYS_DUPLI_LOGIN : ProtoDataClass{
    public Proto_MSG_SYS_DUPLI_LOGIN(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_DUPLI_LOGIN(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 41;
    }

    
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
/// 协议 MSG_SYS_WEBCONFIG = 50
/// 
public class Proto_MSG_SYS_WEBCONFIG : ProtoDataClass{
    /// <summary>
    /// Unlike the login strings, its length prefix is 16-bit, so up to 65535 UTF-8 bytes fit.
    /// </summary>
    public string msg;
    public Proto_MSG_SYS_WEBCONFIG(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_WEBCONFIG(string msg){
        isConfirm = true;
        this.msg = msg;
    }

    
    public Proto_MSG_SYS_WEBCONFIG(System.IO.BinaryReader br):
        base(br){
            // The 16-bit length is read first through ProtoStreamUtil, then that many bytes are
            // decoded as UTF-8; a length of 0 yields an empty string.
            this.msg = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
    }
    public override uint getProtoID() {
        return 50;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] msg_loc1 = System.Text.Encoding.UTF8.GetBytes(this.msg);
        // Convert.ToUInt16 throws OverflowException once the encoded msg exceeds 65535 bytes,
        // before any byte of the field is written; msg must also be non-null.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(msg_loc1.Length), bw);
        bw.writeDatas(msg_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("msg:");_sb.Append(this.msg);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_CHAT = 60
/// 
public class Proto_MSG_SYS_CHAT : ProtoDataClass{
    public uint request_time;
    /// <summary>
    /// Signed here but carried in the unsigned 32-bit slot. writeBytes casts to uint and the reader
    /// casts back, so under the default unchecked context -1 is written as 4294967295 and read back
    /// as -1.
    /// </summary>
    public int server_unixtime;
    public Proto_MSG_SYS_CHAT(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_CHAT(uint request_time, int server_unixtime){
        isConfirm = true;
        this.request_time = request_time;
        this.server_unixtime = server_unixtime;
    }

    
    public Proto_MSG_SYS_CHAT(System.IO.BinaryReader br):
        base(br){
            // request_time comes first, then server_unixtime, eight bytes in total, matching
            // writeBytes.
            this.request_time = ProtoStreamUtil.readUInt32Reverse(br);
            this.server_unixtime = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 60;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.request_time, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.server_unixtime, bw);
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
/// 协议 MSG_SYS_GET_CHAT = 61
/// 
public class Proto_MSG_SYS_GET_CHAT : ProtoDataClass{
    public uint request_time;
    public Proto_MSG_SYS_GET_CHAT(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_GET_CHAT(uint request_time){
        isConfirm = true;
        this.request_time = request_time;
    }

    
    public Proto_MSG_SYS_GET_CHAT(System.IO.BinaryReader br):
        base(br){
            // Same four-byte layout as MSG_SYS_GET_TIME, differing only in the ID returned by
            // getProtoID.
            this.request_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 61;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.request_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("request_time:");_sb.Append(this.request_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_LOGIN_CHAT = 62
/// 
public class Proto_MSG_SYS_LOGIN_CHAT : ProtoDataClass{
    /// <summary>
    /// Fieldless; IDs 62, 63 and 64 all serialize to an empty payload.
    /// </summary>
    public Proto_MSG_SYS_LOGIN_CHAT(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_LOGIN_CHAT(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 62;
    }

    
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
/// 协议 MSG_SYS_REQUEST_KEY = 63
/// 
public class Proto_MSG_SYS_REQUEST_KEY : ProtoDataClass{
    public Proto_MSG_SYS_REQUEST_KEY(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_REQUEST_KEY(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 63;
    }

    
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
/// 协议 MSG_SYS_LOGIN_CHAT_OK = 64
/// 
public class Proto_MSG_SYS_LOGIN_CHAT_OK : ProtoDataClass{
    public Proto_MSG_SYS_LOGIN_CHAT_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_LOGIN_CHAT_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 64;
    }

    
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
/// 协议 MSG_SYS_ENTER_ACTIVE_CODE = 65
/// 
public class Proto_MSG_SYS_ENTER_ACTIVE_CODE : ProtoDataClass{
    /// <summary>
    /// Sent with a one-byte length prefix like the login strings. The UTF-8 form of code is
    /// therefore limited to 255 bytes, and code must be non-null.
    /// </summary>
    public string code;
    public Proto_MSG_SYS_ENTER_ACTIVE_CODE(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_ENTER_ACTIVE_CODE(string code){
        isConfirm = true;
        this.code = code;
    }

    
    public Proto_MSG_SYS_ENTER_ACTIVE_CODE(System.IO.BinaryReader br):
        base(br){
            // A length byte of 0 gives an empty code string.
            this.code = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 65;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] code_loc1 = System.Text.Encoding.UTF8.GetBytes(this.code);
        bw.writeByte(System.Convert.ToByte(code_loc1.Length));
        bw.writeDatas(code_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("code:");_sb.Append(this.code);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_ACTIVE_CODE_ERROR = 66
/// 
public class Proto_MSG_SYS_ACTIVE_CODE_ERROR : ProtoDataClass{
    public int reason;
    public Proto_MSG_SYS_ACTIVE_CODE_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_ACTIVE_CODE_ERROR(int reason){
        isConfirm = true;
        this.reason = reason;
    }

    
    public Proto_MSG_SYS_ACTIVE_CODE_ERROR(System.IO.BinaryReader br):
        base(br){
            // ReadByte yields 0 to 255, so reason is never negative after reading.
            this.reason = br.ReadByte();
    }
    public override uint getProtoID() {
        return 66;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws OverflowException for a reason below 0 or above 255.
        bw.writeByte(System.Convert.ToByte(this.reason));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("reason:");_sb.Append(this.reason);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SYS_ECHO = 99
/// 
public class Proto_MSG_SYS_ECHO : ProtoDataClass{
    /// <summary>
    /// Raw bytes with no encoding. It must be non-null for writeBytes and ToString, which both read
    /// Length.
    /// </summary>
    public byte[] data;
    public Proto_MSG_SYS_ECHO(){
        isConfirm = true;
    }

    
    public Proto_MSG_SYS_ECHO(byte[] data){
        isConfirm = true;
        this.data = data;
    }

    
    public Proto_MSG_SYS_ECHO(System.IO.BinaryReader br):
        base(br){
            // The 16-bit length is read before the bytes. If fewer bytes remain, ReadBytes returns
            // a shorter array, so data.Length can fall below the announced length.
            this.data = br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br));
    }
    /// <summary>
    /// Received data is written back by writeBytes with the same 16-bit prefix, so a read followed
    /// by a write keeps the layout.
    /// </summary>
    public override uint getProtoID() {
        return 99;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToUInt16 throws OverflowException for arrays over 65535 bytes, before anything
        // of this field is written.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.data.Length), bw);
        bw.writeDatas(this.data);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // Prints only the length, for example {data:[len:3]}, never the bytes themselves.
        _sb.Append("data:");_sb.Append("[len:" + this.data.Length + "]");
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

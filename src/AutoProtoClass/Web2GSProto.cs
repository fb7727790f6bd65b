/*
 * Defines message classes for protocol ids from 2001 to 2402, all built on one pattern. A reader
 * constructor decodes fields in declaration order, writeBytes emits them in that same order, and
 * ToString gives a {name:value,...} dump. Integers go through ProtoStreamUtil's 16- and 32-bit
 * Reverse helpers or as single bytes. Strings are UTF-8 with a one-byte length prefix, except mail
 * content, which has a two-byte prefix. Several messages carry no fields and have an empty body.
 * Constructors don't check values, so out-of-range fields only surface as OverflowException from
 * System.Convert when writeBytes runs.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 WEB_PLAYER_GET_INFO = 2001
/// 
public class Proto_WEB_PLAYER_GET_INFO : ProtoDataClass{
    /// <summary>
    /// uid is four bytes on the wire, so the full uint range round-trips, and the body is exactly
    /// these 4 bytes.
    /// </summary>
    public uint uid;
    public Proto_WEB_PLAYER_GET_INFO(){
        isConfirm = true;
    }

    
    public Proto_WEB_PLAYER_GET_INFO(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_WEB_PLAYER_GET_INFO(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 2001;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(uid, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_PLAYER_GET_ONLINE_LIST = 2003
/// 
public class Proto_WEB_PLAYER_GET_ONLINE_LIST : ProtoDataClass{
    public Proto_WEB_PLAYER_GET_ONLINE_LIST(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Reads nothing after base(br). The body is empty, and writeBytes below writes no bytes.
    /// </summary>
    public Proto_WEB_PLAYER_GET_ONLINE_LIST(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2003;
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
/// 协议 WEB_PLAYER_CHARGE = 2005
/// 
public class Proto_WEB_PLAYER_CHARGE : ProtoDataClass{
    /// <summary>
    /// account, key and call_back are each sent as a one-byte UTF-8 byte length followed by the
    /// bytes. Each must therefore encode to at most 255 bytes, and each must be non-null, because
    /// Encoding.UTF8.GetBytes throws ArgumentNullException on null.
    /// </summary>
    public string account;
    /// <summary>
    /// amount is an int sent in two bytes. The reader can only produce 0–65535, and writeBytes
    /// throws from Convert.ToUInt16 for any value outside that range.
    /// </summary>
    public int amount;
    public uint order_id;
    public string key;
    public string call_back;
    public Proto_WEB_PLAYER_CHARGE(){
        isConfirm = true;
    }

    
    public Proto_WEB_PLAYER_CHARGE(string account, int amount, uint order_id, string key, string call_back){
        isConfirm = true;
        this.account = account;
        this.amount = amount;
        this.order_id = order_id;
        this.key = key;
        this.call_back = call_back;
    }

    
    /// <summary>
    /// The wire order is account, amount, order_id, key, call_back, and each string's length byte
    /// is read first to decide how many bytes ReadBytes takes. Example: account "abc", amount 10,
    /// order_id 7, key "k" and an empty call_back give 1+3 + 2 + 4 + 1+1 + 1+0 = 13 bytes.
    /// </summary>
    public Proto_WEB_PLAYER_CHARGE(System.IO.BinaryReader br):
        base(br){
            // If the stream ends early, BinaryReader.ReadBytes returns fewer bytes than asked. A
            // truncated body therefore yields a shortened string here rather than an exception.
            this.account = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.amount = ProtoStreamUtil.readUInt16Reverse(br);
            this.order_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.key = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.call_back = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 2005;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // The length byte counts encoded bytes, not characters. For example, a two-character
        // Chinese account encodes to 6 UTF-8 bytes and is prefixed with 6.
        byte[] account_loc1 = System.Text.Encoding.UTF8.GetBytes(this.account);
        bw.writeByte(System.Convert.ToByte(account_loc1.Length));
        bw.writeDatas(account_loc1);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.amount), bw);
        ProtoStreamUtil.writeUInt32Reverse(this.order_id, bw);
        byte[] key_loc1 = System.Text.Encoding.UTF8.GetBytes(this.key);
        // If key encodes to more than 255 bytes, Convert.ToByte throws here. By then account,
        // amount and order_id are already in bw.
        bw.writeByte(System.Convert.ToByte(key_loc1.Length));
        bw.writeDatas(key_loc1);
        byte[] call_back_loc1 = System.Text.Encoding.UTF8.GetBytes(this.call_back);
        bw.writeByte(System.Convert.ToByte(call_back_loc1.Length));
        bw.writeDatas(call_back_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // Strings are appended without quotes or escaping. Appending a null string adds nothing,
        // so a null account prints as account: with no value.
        _sb.Append("account:");_sb.Append(this.account);_sb.Append(",");;
        _sb.Append("amount:");_sb.Append(this.amount);_sb.Append(",");;
        _sb.Append("order_id:");_sb.Append(this.order_id);_sb.Append(",");;
        _sb.Append("key:");_sb.Append(this.key);_sb.Append(",");;
        _sb.Append("call_back:");_sb.Append(this.call_back);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_SRV_GET_INFO = 2101
/// 
public class Proto_WEB_SRV_GET_INFO : ProtoDataClass{
    public Proto_WEB_SRV_GET_INFO(){
        isConfirm = true;
    }

    
    /// <summary>
    /// No fields: the constructor consumes nothing after base(br), and writeBytes produces an empty
    /// body.
    /// </summary>
    public Proto_WEB_SRV_GET_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2101;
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
/// 协议 WEB_SRV_FIN = 2103
/// 
public class Proto_WEB_SRV_FIN : ProtoDataClass{
    public Proto_WEB_SRV_FIN(){
        isConfirm = true;
    }

    
    public Proto_WEB_SRV_FIN(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2103;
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

/// 
/// 协议 WEB_SRV_GET_STATE = 2104
/// 
public class Proto_WEB_SRV_GET_STATE : ProtoDataClass{
    public Proto_WEB_SRV_GET_STATE(){
        isConfirm = true;
    }

    
    public Proto_WEB_SRV_GET_STATE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2104;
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
/// 协议 WEB_SRV_SET_STATE = 2105
/// 
public class Proto_WEB_SRV_SET_STATE : ProtoDataClass{
    /// <summary>
    /// state is one byte on the wire, read with ReadByte as 0–255 and forming the whole body.
    /// writeBytes throws OverflowException from Convert.ToByte for anything outside that range.
    /// </summary>
    public int state;
    public Proto_WEB_SRV_SET_STATE(){
        isConfirm = true;
    }

    
    public Proto_WEB_SRV_SET_STATE(int state){
        isConfirm = true;
        this.state = state;
    }

    
    public Proto_WEB_SRV_SET_STATE(System.IO.BinaryReader br):
        base(br){
            this.state = br.ReadByte();
    }
    public override uint getProtoID() {
        return 2105;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.state));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("state:");_sb.Append(this.state);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_SRV_KICK_ALL = 2107
/// 
public class Proto_WEB_SRV_KICK_ALL : ProtoDataClass{
    public Proto_WEB_SRV_KICK_ALL(){
        isConfirm = true;
    }

    
    public Proto_WEB_SRV_KICK_ALL(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2107;
    }

    
    /// <summary>
    /// Writes no bytes; this message carries no parameters.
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
/// 协议 WEB_SRV_SET_OPENTIME = 2108
/// 
public class Proto_WEB_SRV_SET_OPENTIME : ProtoDataClass{
    /// <summary>
    /// time is a four-byte value passed through the 32-bit Reverse helpers, so the body is exactly
    /// 4 bytes.
    /// </summary>
    public uint time;
    public Proto_WEB_SRV_SET_OPENTIME(){
        isConfirm = true;
    }

    
    public Proto_WEB_SRV_SET_OPENTIME(uint time){
        isConfirm = true;
        this.time = time;
    }

    
    public Proto_WEB_SRV_SET_OPENTIME(System.IO.BinaryReader br):
        base(br){
            this.time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 2108;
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
/// 协议 WEB_SRV_GET_GATE_INFO = 2109
/// 
public class Proto_WEB_SRV_GET_GATE_INFO : ProtoDataClass{
    public Proto_WEB_SRV_GET_GATE_INFO(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Reads nothing after base(br); the body is empty.
    /// </summary>
    public Proto_WEB_SRV_GET_GATE_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2109;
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
/// 协议 WEB_EDIT_SET_GM = 2201
/// 
public class Proto_WEB_EDIT_SET_GM : ProtoDataClass{
    /// <summary>
    /// Unlike the uint uid fields elsewhere in this file, this uid is an int carried in two bytes,
    /// so only 0–65535 round-trips. writeBytes throws OverflowException from Convert.ToUInt16 for
    /// larger or negative values.
    /// </summary>
    public int uid;
    /// <summary>
    /// gmlv is one byte, 0–255, and Convert.ToByte enforces that range on write.
    /// </summary>
    public int gmlv;
    public Proto_WEB_EDIT_SET_GM(){
        isConfirm = true;
    }

    
    public Proto_WEB_EDIT_SET_GM(int uid, int gmlv){
        isConfirm = true;
        this.uid = uid;
        this.gmlv = gmlv;
    }

    
    /// <summary>
    /// The body is 3 bytes: a 2-byte uid followed by a 1-byte gmlv, read in that order.
    /// </summary>
    public Proto_WEB_EDIT_SET_GM(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt16Reverse(br);
            this.gmlv = br.ReadByte();
    }
    public override uint getProtoID() {
        return 2201;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.uid), bw);
        bw.writeByte(System.Convert.ToByte(this.gmlv));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("gmlv:");_sb.Append(this.gmlv);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_EDIT_NAME = 2202
/// 
public class Proto_WEB_EDIT_NAME : ProtoDataClass{
    public uint uid;
    /// <summary>
    /// name is sent after the 4-byte uid as a one-byte UTF-8 length plus the bytes, so it must be
    /// non-null and encode to at most 255 bytes. For example, "Bob" gives a body of 4 + 1 + 3 = 8
    /// bytes.
    /// </summary>
    public string name;
    public Proto_WEB_EDIT_NAME(){
        isConfirm = true;
    }

    
    public Proto_WEB_EDIT_NAME(uint uid, string name){
        isConfirm = true;
        this.uid = uid;
        this.name = name;
    }

    
    public Proto_WEB_EDIT_NAME(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 2202;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_EDIT_SET_SHUT_UP = 2203
/// 
public class Proto_WEB_EDIT_SET_SHUT_UP : ProtoDataClass{
    public uint uid;
    public uint time;
    public Proto_WEB_EDIT_SET_SHUT_UP(){
        isConfirm = true;
    }

    
    public Proto_WEB_EDIT_SET_SHUT_UP(uint uid, uint time){
        isConfirm = true;
        this.uid = uid;
        this.time = time;
    }

    
    /// <summary>
    /// The body is uid then time, 4 bytes each, 8 bytes in total. This is the same layout as
    /// Proto_WEB_EDIT_SET_BAN below; the two classes differ in getProtoID.
    /// </summary>
    public Proto_WEB_EDIT_SET_SHUT_UP(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 2203;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("time:");_sb.Append(this.time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_EDIT_SET_BAN = 2204
/// 
public class Proto_WEB_EDIT_SET_BAN : ProtoDataClass{
    public uint uid;
    public uint time;
    public Proto_WEB_EDIT_SET_BAN(){
        isConfirm = true;
    }

    
    public Proto_WEB_EDIT_SET_BAN(uint uid, uint time){
        isConfirm = true;
        this.uid = uid;
        this.time = time;
    }

    
    /// <summary>
    /// This has the same 8-byte uid-then-time body as Proto_WEB_EDIT_SET_SHUT_UP; only the protocol
    /// id 2204 differs.
    /// </summary>
    public Proto_WEB_EDIT_SET_BAN(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 2204;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("time:");_sb.Append(this.time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_EDIT_SET_WHITE = 2205
/// 
public class Proto_WEB_EDIT_SET_WHITE : ProtoDataClass{
    public uint uid;
    /// <summary>
    /// white is one byte following the 4-byte uid, so 0–255 on the wire. Out-of-range values make
    /// writeBytes throw after uid has already gone into bw.
    /// </summary>
    public int white;
    public Proto_WEB_EDIT_SET_WHITE(){
        isConfirm = true;
    }

    
    public Proto_WEB_EDIT_SET_WHITE(uint uid, int white){
        isConfirm = true;
        this.uid = uid;
        this.white = white;
    }

    
    public Proto_WEB_EDIT_SET_WHITE(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.white = br.ReadByte();
    }
    public override uint getProtoID() {
        return 2205;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        bw.writeByte(System.Convert.ToByte(this.white));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("white:");_sb.Append(this.white);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_INFO_MAIL = 2301
/// 
public class Proto_WEB_INFO_MAIL : ProtoDataClass{
    public uint mailid;
    /// <summary>
    /// from and title each use a one-byte length prefix, allowing at most 255 UTF-8 bytes. content
    /// uses a two-byte prefix, allowing up to 65535 bytes. writeBytes needs all three strings to be
    /// non-null.
    /// </summary>
    public string from;
    public string title;
    public string content;
    /// <summary>
    /// count is one byte, 0–255, written last after all three strings.
    /// </summary>
    public int count;
    public Proto_WEB_INFO_MAIL(){
        isConfirm = true;
    }

    
    public Proto_WEB_INFO_MAIL(uint mailid, string from, string title, string content, int count){
        isConfirm = true;
        this.mailid = mailid;
        this.from = from;
        this.title = title;
        this.content = content;
        this.count = count;
    }

    
    /// <summary>
    /// The read order is mailid, from, title, content, count. Example: from "a", title "hi",
    /// content "xyz" and count 1 give 4 + (1+1) + (1+2) + (2+3) + 1 = 15 bytes.
    /// </summary>
    public Proto_WEB_INFO_MAIL(System.IO.BinaryReader br):
        base(br){
            this.mailid = ProtoStreamUtil.readUInt32Reverse(br);
            this.from = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.title = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            // The content length is read through readUInt16Reverse to match writeUInt16Reverse in
            // writeBytes. Reading a single byte instead would misalign content and count.
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.count = br.ReadByte();
    }
    public override uint getProtoID() {
        return 2301;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.mailid, bw);
        byte[] from_loc1 = System.Text.Encoding.UTF8.GetBytes(this.from);
        bw.writeByte(System.Convert.ToByte(from_loc1.Length));
        bw.writeDatas(from_loc1);
        byte[] title_loc1 = System.Text.Encoding.UTF8.GetBytes(this.title);
        bw.writeByte(System.Convert.ToByte(title_loc1.Length));
        bw.writeDatas(title_loc1);
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        // Convert.ToUInt16 throws OverflowException when content exceeds 65535 UTF-8 bytes. By
        // then mailid, from and title are already in bw.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        bw.writeByte(System.Convert.ToByte(this.count));
    }
           


    // ToString
    public override string ToString(){
        // content is printed in full with no truncation, so a long body gives a long string.
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("mailid:");_sb.Append(this.mailid);_sb.Append(",");;
        _sb.Append("from:");_sb.Append(this.from);_sb.Append(",");;
        _sb.Append("title:");_sb.Append(this.title);_sb.Append(",");;
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        _sb.Append("count:");_sb.Append(this.count);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_INFO_MAIL_ATT = 2302
/// 
public class Proto_WEB_INFO_MAIL_ATT : ProtoDataClass{
    public uint mailid;
    /// <summary>
    /// attype is one byte placed between mailid and the two 4-byte values atp1 and atp2, for a body
    /// of 4 + 1 + 4 + 4 = 13 bytes. Values outside 0–255 make writeBytes throw after mailid is
    /// written.
    /// </summary>
    public int attype;
    public uint atp1;
    public uint atp2;
    public Proto_WEB_INFO_MAIL_ATT(){
        isConfirm = true;
    }

    
    public Proto_WEB_INFO_MAIL_ATT(uint mailid, int attype, uint atp1, uint atp2){
        isConfirm = true;
        this.mailid = mailid;
        this.attype = attype;
        this.atp1 = atp1;
        this.atp2 = atp2;
    }

    
    public Proto_WEB_INFO_MAIL_ATT(System.IO.BinaryReader br):
        base(br){
            this.mailid = ProtoStreamUtil.readUInt32Reverse(br);
            this.attype = br.ReadByte();
            this.atp1 = ProtoStreamUtil.readUInt32Reverse(br);
            this.atp2 = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 2302;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.mailid, bw);
        bw.writeByte(System.Convert.ToByte(this.attype));
        ProtoStreamUtil.writeUInt32Reverse(this.atp1, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.atp2, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("mailid:");_sb.Append(this.mailid);_sb.Append(",");;
        _sb.Append("attype:");_sb.Append(this.attype);_sb.Append(",");;
        _sb.Append("atp1:");_sb.Append(this.atp1);_sb.Append(",");;
        _sb.Append("atp2:");_sb.Append(this.atp2);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_INFO_MAIL_SEND = 2303
/// 
public class Proto_WEB_INFO_MAIL_SEND : ProtoDataClass{
    public uint uid;
    public uint mailid;
    public Proto_WEB_INFO_MAIL_SEND(){
        isConfirm = true;
    }

    
    public Proto_WEB_INFO_MAIL_SEND(uint uid, uint mailid){
        isConfirm = true;
        this.uid = uid;
        this.mailid = mailid;
    }

    
    /// <summary>
    /// The body is uid then mailid, 4 bytes each.
    /// </summary>
    public Proto_WEB_INFO_MAIL_SEND(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.mailid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 2303;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.mailid, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("mailid:");_sb.Append(this.mailid);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_INFO_MAIL_SEND_ON_TIME = 2304
/// 
public class Proto_WEB_INFO_MAIL_SEND_ON_TIME : ProtoDataClass{
    public uint uid;
    public uint mailid;
    public uint time;
    /// <summary>
    /// days is one byte written after uid, mailid and time, so the body is 13 bytes. Values outside
    /// 0–255 make Convert.ToByte throw after the first 12 bytes are already in bw.
    /// </summary>
    public int days;
    public Proto_WEB_INFO_MAIL_SEND_ON_TIME(){
        isConfirm = true;
    }

    
    public Proto_WEB_INFO_MAIL_SEND_ON_TIME(uint uid, uint mailid, uint time, int days){
        isConfirm = true;
        this.uid = uid;
        this.mailid = mailid;
        this.time = time;
        this.days = days;
    }

    
    public Proto_WEB_INFO_MAIL_SEND_ON_TIME(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.mailid = ProtoStreamUtil.readUInt32Reverse(br);
            this.time = ProtoStreamUtil.readUInt32Reverse(br);
            this.days = br.ReadByte();
    }
    public override uint getProtoID() {
        return 2304;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.mailid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.time, bw);
        bw.writeByte(System.Convert.ToByte(this.days));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("mailid:");_sb.Append(this.mailid);_sb.Append(",");;
        _sb.Append("time:");_sb.Append(this.time);_sb.Append(",");;
        _sb.Append("days:");_sb.Append(this.days);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_FIND_BY_ACCOUNT = 2401
/// 
public class Proto_WEB_FIND_BY_ACCOUNT : ProtoDataClass{
    /// <summary>
    /// acc is the sole field, sent as a one-byte UTF-8 byte length followed by the bytes, so it
    /// must be non-null and encode to at most 255 bytes. An empty string encodes as the single
    /// length byte 0 and reads back as an empty string.
    /// </summary>
    public string acc;
    public Proto_WEB_FIND_BY_ACCOUNT(){
        isConfirm = true;
    }

    
    public Proto_WEB_FIND_BY_ACCOUNT(string acc){
        isConfirm = true;
        this.acc = acc;
    }

    
    public Proto_WEB_FIND_BY_ACCOUNT(System.IO.BinaryReader br):
        base(br){
            this.acc = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 2401;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] acc_loc1 = System.Text.Encoding.UTF8.GetBytes(this.acc);
        bw.writeByte(System.Convert.ToByte(acc_loc1.Length));
        bw.writeDatas(acc_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("acc:");_sb.Append(this.acc);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 WEB_FIND_BY_NAME = 2402
/// 
public class Proto_WEB_FIND_BY_NAME : ProtoDataClass{
    public string name;
    public Proto_WEB_FIND_BY_NAME(){
        isConfirm = true;
    }

    
    public Proto_WEB_FIND_BY_NAME(string name){
        isConfirm = true;
        this.name = name;
    }

    
    public Proto_WEB_FIND_BY_NAME(System.IO.BinaryReader br):
        base(br){
            // The length byte is read first, then that many bytes are decoded as UTF-8. writeBytes
            // uses the same one-byte prefix, so a name longer than 255 encoded bytes can't be
            // sent.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 2402;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("name:");_sb.Append(this.name);
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

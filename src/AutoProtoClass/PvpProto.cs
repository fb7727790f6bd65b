/*
 * Defines the binary message classes for a set of PVP and spectator protocol IDs. Each class can
 * be built from field values or decoded from a BinaryReader, encoded back through writeBytes, and
 * printed with ToString. Decoding reads fields in exactly the order writeBytes writes them, so the
 * two must stay in step or the stream goes out of alignment. Messages that carry lists store a
 * one-byte element count and then each element in sequence, using the nested _count classes. Those
 * element classes have no getProtoID override, and in this file they only appear inside their
 * parent's array.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_PVP_JOIN_OK = 1803
/// 
public class Proto_MSG_PVP_JOIN_OK : ProtoDataClass{
    /// <summary>
    /// The parameterless constructor sets isConfirm to true, as the other value constructors here
    /// do. The reader constructor below does not set it, so for decoded objects its value comes
    /// from base(br).
    /// </summary>
    public Proto_MSG_PVP_JOIN_OK(){
        isConfirm = true;
    }

    
    /// <summary>
    /// The message has no fields, so this consumes nothing beyond whatever base(br) reads.
    /// </summary>
    public Proto_MSG_PVP_JOIN_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        // The ID returned here must match the one the peer uses for this message. Returning
        // another number would route it to a different class.
        return 1803;
    }

    
    /// <summary>
    /// Writes no bytes, because the payload is empty.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        // With no fields, the result is always "{}".
        _sb.Append("{" );
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PVP_CANCEL_OK = 1805
/// 
public class Proto_MSG_PVP_CANCEL_OK : ProtoDataClass{
    public Proto_MSG_PVP_CANCEL_OK(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Empty payload, like JOIN_OK: only base(br) touches the reader.
    /// </summary>
    public Proto_MSG_PVP_CANCEL_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1805;
    }

    
    /// <summary>
    /// Nothing to encode; the payload is empty.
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
/// 协议 MSG_PVP_WATCH_INFO_RETURN = 1813
/// 
public class Proto_MSG_PVP_WATCH_INFO_RETURN : ProtoDataClass{
    /// <summary>
    /// Decoded from an unsigned 32-bit value with an unchecked cast, so wire values above
    /// int.MaxValue arrive negative. Writing casts back to uint, so the bits round-trip unchanged.
    /// </summary>
    public int index;
    public int max_index;
    /// <summary>
    /// Despite its name, this holds the array of watch entries, not a number. It must be non-null
    /// before writeBytes or ToString is called, or those calls throw.
    /// </summary>
    public Proto_MSG_PVP_WATCH_INFO_RETURN_count[] count;
    public Proto_MSG_PVP_WATCH_INFO_RETURN(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Stores the caller's array reference as is. Its length must be 0 to 255 for writeBytes to
    /// succeed.
    /// </summary>
    public Proto_MSG_PVP_WATCH_INFO_RETURN(int index, int max_index, Proto_MSG_PVP_WATCH_INFO_RETURN_count[] count){
        isConfirm = true;
        this.index = index;
        this.max_index = max_index;
        this.count = count;
    }

    
    public Proto_MSG_PVP_WATCH_INFO_RETURN(System.IO.BinaryReader br):
        base(br){
            // Field order is index, max_index, a count byte, then the entries. This must mirror
            // writeBytes exactly.
            this.index = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.max_index = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // The element count is a single byte, so a decoded message holds at most 255 entries.
            // A count of 0 gives an empty array, not null.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_PVP_WATCH_INFO_RETURN_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    // Each element constructor reads its own fields straight from the same reader,
                    // so the entries must lie back to back in the stream.
                    this.count[i_count_loc3] = new Proto_MSG_PVP_WATCH_INFO_RETURN_count(br);
        }

    }
    public override uint getProtoID() {
        return 1813;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // A negative index is written as its two's-complement uint. For example, -1 becomes
        // 0xFFFFFFFF and decodes back to -1.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.index, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.max_index, bw);
        // Convert.ToByte throws OverflowException when the array has more than 255 entries, before
        // any element is written.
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
        _sb.Append("index:");_sb.Append(this.index);_sb.Append(",");;
        _sb.Append("max_index:");_sb.Append(this.max_index);_sb.Append(",");;
        // Output for two entries looks like "{index:1,max_index:3,count:[len:2,{...},{...}]}". An
        // empty array prints "count:[len:0,]".
        _sb.Append("count:");_sb.Append("[len:" + this.count.Length + ",");
        for(var count_loc2 = 0;count_loc2 < this.count.Length;++count_loc2)
        {
            // A comma goes before every element except the first, so the entries are
            // comma-separated with none trailing.
            if(count_loc2 != 0){_sb.Append(",");}                    
            _sb.Append(this.count[count_loc2].ToString());                    
        }

        _sb.Append("]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PVP_WATCH_INFO_RETURN_count = 1813
/// 
public class Proto_MSG_PVP_WATCH_INFO_RETURN_count : ProtoDataClass{
    /// <summary>
    /// Field order on the wire is uid, name, sex, face, picture_id, dan, battle_type, num. Both the
    /// reader constructor and writeBytes follow it.
    /// </summary>
    public uint uid;
    public string name;
    public int sex;
    public string face;
    public uint picture_id;
    public uint dan;
    public int battle_type;
    public int num;
    public Proto_MSG_PVP_WATCH_INFO_RETURN_count(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Stores the values unchecked. Range limits such as byte-sized sex only show up when
    /// writeBytes converts them.
    /// </summary>
    public Proto_MSG_PVP_WATCH_INFO_RETURN_count(uint uid, string name, int sex, string face, uint picture_id, uint dan, int battle_type, int num){
        isConfirm = true;
        this.uid = uid;
        this.name = name;
        this.sex = sex;
        this.face = face;
        this.picture_id = picture_id;
        this.dan = dan;
        this.battle_type = battle_type;
        this.num = num;
    }

    
    /// <summary>
    /// This reader constructor is called by the parent message's decode loop, once per entry.
    /// </summary>
    public Proto_MSG_PVP_WATCH_INFO_RETURN_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            // The name is prefixed by a one-byte length counted in UTF-8 bytes, not characters. If
            // the stream ends early, ReadBytes returns fewer bytes and the string is shorter.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            // sex is a single unsigned byte, so decoded values are always 0 to 255.
            this.sex = br.ReadByte();
            // The face string uses a 16-bit length prefix read through readUInt16Reverse. It can
            // be up to 65535 bytes, unlike the one-byte prefix on name.
            this.face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.picture_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.dan = ProtoStreamUtil.readUInt32Reverse(br);
            this.battle_type = br.ReadByte();
            // num shares the unsigned-to-int cast used for index, so large wire values decode as
            // negative.
            this.num = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        // name must be non-null, because Encoding.UTF8.GetBytes throws on a null string. The
        // parameterless constructor leaves it null.
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        // The length byte counts encoded bytes. "ab" writes 2, but a single "é" also writes 2.
        // Over 255 bytes, Convert.ToByte throws after uid is already written.
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        // sex, battle_type, and later state and size must be 0 to 255. A negative value or one
        // above 255 makes Convert.ToByte throw.
        bw.writeByte(System.Convert.ToByte(this.sex));
        byte[] face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face);
        // Convert.ToUInt16 throws when face encodes to more than 65535 bytes. face must also be
        // non-null.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_loc1.Length), bw);
        bw.writeDatas(face_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.picture_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.dan, bw);
        bw.writeByte(System.Convert.ToByte(this.battle_type));
        // The cast to uint preserves negative values bit for bit, matching the cast used when
        // decoding.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.num, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("sex:");_sb.Append(this.sex);_sb.Append(",");;
        _sb.Append("face:");_sb.Append(this.face);_sb.Append(",");;
        _sb.Append("picture_id:");_sb.Append(this.picture_id);_sb.Append(",");;
        _sb.Append("dan:");_sb.Append(this.dan);_sb.Append(",");;
        _sb.Append("battle_type:");_sb.Append(this.battle_type);_sb.Append(",");;
        // No comma after the last field, so the object closes cleanly with "}".
        _sb.Append("num:");_sb.Append(this.num);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PVP_WATCH_ENTER_OK = 1817
/// 
public class Proto_MSG_PVP_WATCH_ENTER_OK : ProtoDataClass{
    public uint uid;
    public uint map_id;
    public int battle_type;
    public int liked;
    public Proto_MSG_PVP_WATCH_ENTER_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_PVP_WATCH_ENTER_OK(uint uid, uint map_id, int battle_type, int liked){
        isConfirm = true;
        this.uid = uid;
        this.map_id = map_id;
        this.battle_type = battle_type;
        this.liked = liked;
    }

    
    public Proto_MSG_PVP_WATCH_ENTER_OK(System.IO.BinaryReader br):
        base(br){
            // uid and map_id stay uint on both sides, so no sign conversion happens here.
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.map_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.battle_type = br.ReadByte();
            // liked is one byte, 0 to 255 when decoded. Writing a value outside that range throws
            // in Convert.ToByte.
            this.liked = br.ReadByte();
    }
    public override uint getProtoID() {
        return 1817;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.map_id, bw);
        bw.writeByte(System.Convert.ToByte(this.battle_type));
        bw.writeByte(System.Convert.ToByte(this.liked));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("map_id:");_sb.Append(this.map_id);_sb.Append(",");;
        _sb.Append("battle_type:");_sb.Append(this.battle_type);_sb.Append(",");;
        _sb.Append("liked:");_sb.Append(this.liked);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PVP_WATCH_JOIN_BATTLE_OK = 1819
/// 
public class Proto_MSG_PVP_WATCH_JOIN_BATTLE_OK : ProtoDataClass{
    public Proto_MSG_PVP_WATCH_JOIN_BATTLE_OK(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Empty payload; only base(br) reads from the stream.
    /// </summary>
    public Proto_MSG_PVP_WATCH_JOIN_BATTLE_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1819;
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
/// 协议 MSG_PVP_WATCH_EXIT_OK = 1821
/// 
public class Proto_MSG_PVP_WATCH_EXIT_OK : ProtoDataClass{
    public Proto_MSG_PVP_WATCH_EXIT_OK(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Empty payload; only base(br) reads from the stream.
    /// </summary>
    public Proto_MSG_PVP_WATCH_EXIT_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1821;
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
/// 协议 MSG_PVP_WATHC_RECV_MSG = 1823
/// 
public class Proto_MSG_PVP_WATHC_RECV_MSG : ProtoDataClass{
    public uint uid;
    public string msg;
    public Proto_MSG_PVP_WATHC_RECV_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_PVP_WATHC_RECV_MSG(uint uid, string msg){
        isConfirm = true;
        this.uid = uid;
        this.msg = msg;
    }

    
    /// <summary>
    /// The layout is uid, then a one-byte UTF-8 length and the msg bytes, so msg is limited to 255
    /// encoded bytes.
    /// </summary>
    public Proto_MSG_PVP_WATHC_RECV_MSG(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.msg = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 1823;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        // msg must be non-null before writing, and it must encode to at most 255 bytes, or
        // Convert.ToByte throws after uid is already in the buffer.
        byte[] msg_loc1 = System.Text.Encoding.UTF8.GetBytes(this.msg);
        bw.writeByte(System.Convert.ToByte(msg_loc1.Length));
        bw.writeDatas(msg_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("msg:");_sb.Append(this.msg);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PVP_WATCH_NUM = 1824
/// 
public class Proto_MSG_PVP_WATCH_NUM : ProtoDataClass{
    public Proto_MSG_PVP_WATCH_NUM(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Empty payload; only base(br) reads from the stream.
    /// </summary>
    public Proto_MSG_PVP_WATCH_NUM(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1824;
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
/// 协议 MSG_PVP_WATCHER_ENTER = 1825
/// 
public class Proto_MSG_PVP_WATCHER_ENTER : ProtoDataClass{
    public string name;
    public Proto_MSG_PVP_WATCHER_ENTER(){
        isConfirm = true;
    }

    
    public Proto_MSG_PVP_WATCHER_ENTER(string name){
        isConfirm = true;
        this.name = name;
    }

    
    public Proto_MSG_PVP_WATCHER_ENTER(System.IO.BinaryReader br):
        base(br){
            // The whole payload is one length-prefixed UTF-8 name. A length byte of 0 gives an
            // empty string.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 1825;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // name must be set; the parameterless constructor leaves it null, which makes GetBytes
        // throw.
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

/// 
/// 协议 MSG_PVP_SEL_TANK_RET = 1827
/// 
public class Proto_MSG_PVP_SEL_TANK_RET : ProtoDataClass{
    public int code;
    public Proto_MSG_PVP_SEL_TANK_RET(){
        isConfirm = true;
    }

    
    public Proto_MSG_PVP_SEL_TANK_RET(int code){
        isConfirm = true;
        this.code = code;
    }

    
    public Proto_MSG_PVP_SEL_TANK_RET(System.IO.BinaryReader br):
        base(br){
            // code is a single unsigned byte, so values 0 to 255 round-trip. Negative values
            // cannot be written.
            this.code = br.ReadByte();
    }
    public override uint getProtoID() {
        return 1827;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.code));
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
/// 协议 MSG_PVP_SEL_TANK_BRD = 1828
/// 
public class Proto_MSG_PVP_SEL_TANK_BRD : ProtoDataClass{
    public Proto_MSG_PVP_SEL_TANK_BRD_count[] count;
    public Proto_MSG_PVP_SEL_TANK_BRD(){
        isConfirm = true;
    }

    
    public Proto_MSG_PVP_SEL_TANK_BRD(Proto_MSG_PVP_SEL_TANK_BRD_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_PVP_SEL_TANK_BRD(System.IO.BinaryReader br):
        base(br){
            // Same count-then-elements layout as the watch list: one count byte, then each entry's
            // fields in order.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_PVP_SEL_TANK_BRD_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_PVP_SEL_TANK_BRD_count(br);
        }

    }
    public override uint getProtoID() {
        return 1828;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // More than 255 entries makes Convert.ToByte throw before anything is written. A null
        // array throws on Length.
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
/// 协议 MSG_PVP_SEL_TANK_BRD_count = 1828
/// 
public class Proto_MSG_PVP_SEL_TANK_BRD_count : ProtoDataClass{
    public uint uid;
    public int tank_id;
    public int state;
    public Proto_MSG_PVP_SEL_TANK_BRD_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_PVP_SEL_TANK_BRD_count(uint uid, int tank_id, int state){
        isConfirm = true;
        this.uid = uid;
        this.tank_id = tank_id;
        this.state = state;
    }

    
    /// <summary>
    /// Each entry is six bytes: a 32-bit uid, then tank_id and state as one byte each.
    /// </summary>
    public Proto_MSG_PVP_SEL_TANK_BRD_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            // tank_id and state are read as unsigned bytes, so decoded values are always 0 to 255.
            this.tank_id = br.ReadByte();
            this.state = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        bw.writeByte(System.Convert.ToByte(this.tank_id));
        bw.writeByte(System.Convert.ToByte(this.state));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("tank_id:");_sb.Append(this.tank_id);_sb.Append(",");;
        _sb.Append("state:");_sb.Append(this.state);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PVP_BATTLE_SIZE_INFO = 1832
/// 
public class Proto_MSG_PVP_BATTLE_SIZE_INFO : ProtoDataClass{
    public Proto_MSG_PVP_BATTLE_SIZE_INFO_count[] count;
    public Proto_MSG_PVP_BATTLE_SIZE_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_PVP_BATTLE_SIZE_INFO(Proto_MSG_PVP_BATTLE_SIZE_INFO_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_PVP_BATTLE_SIZE_INFO(System.IO.BinaryReader br):
        base(br){
            // One count byte, then that many six... no, five-byte entries: a 32-bit uid plus one
            // size byte each.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_PVP_BATTLE_SIZE_INFO_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_PVP_BATTLE_SIZE_INFO_count(br);
        }

    }
    public override uint getProtoID() {
        return 1832;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte caps the list at 255 entries, and the array must not be null.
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
/// 协议 MSG_PVP_BATTLE_SIZE_INFO_count = 1832
/// 
public class Proto_MSG_PVP_BATTLE_SIZE_INFO_count : ProtoDataClass{
    public uint uid;
    public int size;
    public Proto_MSG_PVP_BATTLE_SIZE_INFO_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_PVP_BATTLE_SIZE_INFO_count(uint uid, int size){
        isConfirm = true;
        this.uid = uid;
        this.size = size;
    }

    
    public Proto_MSG_PVP_BATTLE_SIZE_INFO_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            // size is one unsigned byte, so it decodes as 0 to 255. writeBytes throws for values
            // outside that range.
            this.size = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        // Writing size after uid keeps the order the reader constructor expects.
        bw.writeByte(System.Convert.ToByte(this.size));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("size:");_sb.Append(this.size);
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

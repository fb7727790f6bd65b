/*
 * Defines the crafting-system messages in the same binary form as the other protocol classes. Each
 * class fixes its protocol number in getProtoID, reads its fields in declared order from a
 * System.IO.BinaryReader after base(br), and writeBytes emits them in exactly that order, so the
 * field order is the wire format. Numbers travel either as single bytes, checked by Convert.ToByte
 * on write, or as 32-bit values through ProtoStreamUtil, with signed fields cast to and from uint
 * without loss. List messages send a one-byte element count and then each entry's own bytes, so
 * each list holds at most 255 entries. Many requests have empty bodies and are told apart only by
 * their protocol number.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_MAKE_GET_ITEMS_INFO = 551
/// 
public class Proto_MSG_MAKE_GET_ITEMS_INFO : ProtoDataClass{
    /// <summary>
    /// Parameterless and field constructors set isConfirm; the stream constructor leaves that to
    /// base(br).
    /// </summary>
    public Proto_MSG_MAKE_GET_ITEMS_INFO(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Empty request body: the constructor reads nothing beyond what base(br) consumes.
    /// </summary>
    public Proto_MSG_MAKE_GET_ITEMS_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 551;
    }

    
    /// <summary>
    /// Writes no bytes, matching the empty read in the stream constructor.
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
/// 协议 MSG_MAKE_ITEMS_INFO = 552
/// 
public class Proto_MSG_MAKE_ITEMS_INFO : ProtoDataClass{
    /// <summary>
    /// Despite its name, this is the array of item entries; the one-byte prefix on the wire caps it
    /// at 255 elements.
    /// </summary>
    public Proto_MSG_MAKE_ITEMS_INFO_count[] count;
    public Proto_MSG_MAKE_ITEMS_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_ITEMS_INFO(Proto_MSG_MAKE_ITEMS_INFO_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_MAKE_ITEMS_INFO(System.IO.BinaryReader br):
        base(br){
            // ReadByte gives 0 to 255, so a zero count yields an empty array rather than null.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MAKE_ITEMS_INFO_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MAKE_ITEMS_INFO_count(br);
        }

    }
    public override uint getProtoID() {
        return 552;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws OverflowException for more than 255 entries, and a null array
        // throws on Length, in both cases before any byte is written.
        bw.writeByte(System.Convert.ToByte(this.count.Length));
        for(var i_count_loc3 = 0;i_count_loc3 < this.count.Length;++i_count_loc3)
        {
            // Each entry writes its own 8 bytes in array order, matching the order the reading
            // loop fills them.
            this.count[i_count_loc3].writeBytes(bw);
        }

    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // ToString on a null array throws; an empty one renders {count:[len:0,]}.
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
/// 协议 MSG_MAKE_ITEMS_INFO_count = 552
/// 
public class Proto_MSG_MAKE_ITEMS_INFO_count : ProtoDataClass{
    /// <summary>
    /// Both fields are signed but travel as 32 unsigned bits, so each entry takes exactly 8 bytes.
    /// </summary>
    public int id;
    public int num;
    public Proto_MSG_MAKE_ITEMS_INFO_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_ITEMS_INFO_count(int id, int num){
        isConfirm = true;
        this.id = id;
        this.num = num;
    }

    
    public Proto_MSG_MAKE_ITEMS_INFO_count(System.IO.BinaryReader br):
        base(br){
            // The unchecked int cast keeps the bits: 4294967295 on the wire becomes -1, and
            // writeBytes casts -1 back to 4294967295.
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.num = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Write order id, then num, must match the read order above, or the peer will swap the
        // values.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.num, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("num:");_sb.Append(this.num);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAKE_GET_RESEARCH_INFO = 553
/// 
public class Proto_MSG_MAKE_GET_RESEARCH_INFO : ProtoDataClass{
    public Proto_MSG_MAKE_GET_RESEARCH_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_GET_RESEARCH_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 553;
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
/// 协议 MSG_MAKE_RESEARCH_INFO = 554
/// 
public class Proto_MSG_MAKE_RESEARCH_INFO : ProtoDataClass{
    public Proto_MSG_MAKE_RESEARCH_INFO_count[] count;
    public Proto_MSG_MAKE_RESEARCH_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_RESEARCH_INFO(Proto_MSG_MAKE_RESEARCH_INFO_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_MAKE_RESEARCH_INFO(System.IO.BinaryReader br):
        base(br){
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MAKE_RESEARCH_INFO_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MAKE_RESEARCH_INFO_count(br);
        }

    }
    public override uint getProtoID() {
        return 554;
    }

    
    public override void writeBytes(MyBinaryArr bw){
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
/// 协议 MSG_MAKE_RESEARCH_INFO_count = 554
/// 
public class Proto_MSG_MAKE_RESEARCH_INFO_count : ProtoDataClass{
    /// <summary>
    /// Wire layout per entry: index (1 byte), id (4 bytes), finish_time (4 bytes), is_researching
    /// (1 byte), for 10 bytes in total.
    /// </summary>
    public int index;
    public int id;
    public uint finish_time;
    public int is_researching;
    public Proto_MSG_MAKE_RESEARCH_INFO_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_RESEARCH_INFO_count(int index, int id, uint finish_time, int is_researching){
        isConfirm = true;
        this.index = index;
        this.id = id;
        this.finish_time = finish_time;
        this.is_researching = is_researching;
    }

    
    public Proto_MSG_MAKE_RESEARCH_INFO_count(System.IO.BinaryReader br):
        base(br){
            // ReadByte puts 0 to 255 into the int fields; values outside that range can only come
            // from the field constructor.
            this.index = br.ReadByte();
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.finish_time = ProtoStreamUtil.readUInt32Reverse(br);
            this.is_researching = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws OverflowException if index or is_researching is negative or above
        // 255, for example an index of 256.
        bw.writeByte(System.Convert.ToByte(this.index));
        // id is cast to uint, while finish_time is already unsigned and is passed through
        // unchanged.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.finish_time, bw);
        bw.writeByte(System.Convert.ToByte(this.is_researching));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("index:");_sb.Append(this.index);_sb.Append(",");;
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("finish_time:");_sb.Append(this.finish_time);_sb.Append(",");;
        _sb.Append("is_researching:");_sb.Append(this.is_researching);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAKE_OPEN_BOX = 555
/// 
public class Proto_MSG_MAKE_OPEN_BOX : ProtoDataClass{
    /// <summary>
    /// Carried in a single byte, so only 0 to 255 can be sent.
    /// </summary>
    public int index;
    public Proto_MSG_MAKE_OPEN_BOX(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_OPEN_BOX(int index){
        isConfirm = true;
        this.index = index;
    }

    
    public Proto_MSG_MAKE_OPEN_BOX(System.IO.BinaryReader br):
        base(br){
            // The whole body is this one byte.
            this.index = br.ReadByte();
    }
    public override uint getProtoID() {
        return 555;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Throws OverflowException for an index outside 0 to 255 instead of truncating it.
        bw.writeByte(System.Convert.ToByte(this.index));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("index:");_sb.Append(this.index);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAKE_GIVES = 556
/// 
public class Proto_MSG_MAKE_GIVES : ProtoDataClass{
    /// <summary>
    /// Wire layout: reason (1 byte), then a one-byte entry count, then 12-byte entries.
    /// </summary>
    public int reason;
    public Proto_MSG_MAKE_GIVES_count[] count;
    public Proto_MSG_MAKE_GIVES(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_GIVES(int reason, Proto_MSG_MAKE_GIVES_count[] count){
        isConfirm = true;
        this.reason = reason;
        this.count = count;
    }

    
    public Proto_MSG_MAKE_GIVES(System.IO.BinaryReader br):
        base(br){
            // reason must be read before the count byte, because both are single bytes and
            // swapping them would misread the array length.
            this.reason = br.ReadByte();
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MAKE_GIVES_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MAKE_GIVES_count(br);
        }

    }
    public override uint getProtoID() {
        return 556;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // reason is range-checked like the count: any value outside 0 to 255 throws before the
        // count is written.
        bw.writeByte(System.Convert.ToByte(this.reason));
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
        _sb.Append("reason:");_sb.Append(this.reason);_sb.Append(",");;
        // A reason of 1 with no entries renders as {reason:1,count:[len:0,]}.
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
/// 协议 MSG_MAKE_GIVES_count = 556
/// 
public class Proto_MSG_MAKE_GIVES_count : ProtoDataClass{
    /// <summary>
    /// Three signed fields, each sent as 4 bytes, so every entry is a fixed 12 bytes.
    /// </summary>
    public int type;
    public int id;
    public int num;
    public Proto_MSG_MAKE_GIVES_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_GIVES_count(int type, int id, int num){
        isConfirm = true;
        this.type = type;
        this.id = id;
        this.num = num;
    }

    
    public Proto_MSG_MAKE_GIVES_count(System.IO.BinaryReader br):
        base(br){
            // The order type, id, num is the wire order; a negative value round-trips through its
            // uint bit pattern.
            this.type = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.num = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // The casts never throw: -5 is written as 4294967291 and read back as -5.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.type, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.num, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("type:");_sb.Append(this.type);_sb.Append(",");;
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("num:");_sb.Append(this.num);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAKE_MAKE_SKIN = 557
/// 
public class Proto_MSG_MAKE_MAKE_SKIN : ProtoDataClass{
    /// <summary>
    /// Sent as a full 32-bit value, unlike the one-byte index fields in this file.
    /// </summary>
    public int skin_id;
    public Proto_MSG_MAKE_MAKE_SKIN(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_MAKE_SKIN(int skin_id){
        isConfirm = true;
        this.skin_id = skin_id;
    }

    
    public Proto_MSG_MAKE_MAKE_SKIN(System.IO.BinaryReader br):
        base(br){
            // The 4-byte body is read with the same reverse helper that writeBytes uses, so the
            // two stay symmetric.
            this.skin_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 557;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Negative skin_id values pass through the uint cast without an exception.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.skin_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("skin_id:");_sb.Append(this.skin_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAKE_MAKE_ERROR = 558
/// 
public class Proto_MSG_MAKE_MAKE_ERROR : ProtoDataClass{
    /// <summary>
    /// No body; the protocol number alone carries the meaning.
    /// </summary>
    public Proto_MSG_MAKE_MAKE_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_MAKE_ERROR(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 558;
    }

    
    /// <summary>
    /// Writes nothing, so an instance always serializes to an empty body.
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
/// 协议 MSG_MAKE_ADD_SKIN = 559
/// 
public class Proto_MSG_MAKE_ADD_SKIN : ProtoDataClass{
    /// <summary>
    /// Bodiless like the error message, differing only in getProtoID.
    /// </summary>
    public Proto_MSG_MAKE_ADD_SKIN(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_ADD_SKIN(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 559;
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
/// 协议 MSG_MAKE_BEGIN_RESEARCH = 560
/// 
public class Proto_MSG_MAKE_BEGIN_RESEARCH : ProtoDataClass{
    /// <summary>
    /// Same one-byte index encoding as Proto_MSG_MAKE_OPEN_BOX, under a different protocol number.
    /// </summary>
    public int index;
    public Proto_MSG_MAKE_BEGIN_RESEARCH(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_BEGIN_RESEARCH(int index){
        isConfirm = true;
        this.index = index;
    }

    
    public Proto_MSG_MAKE_BEGIN_RESEARCH(System.IO.BinaryReader br):
        base(br){
            // ReadByte guarantees 0 to 255 on receipt.
            this.index = br.ReadByte();
    }
    public override uint getProtoID() {
        return 560;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws for an index outside 0 to 255, so range checks belong before this
        // call.
        bw.writeByte(System.Convert.ToByte(this.index));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("index:");_sb.Append(this.index);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAKE_GET_TIMEBOX_INFO = 561
/// 
public class Proto_MSG_MAKE_GET_TIMEBOX_INFO : ProtoDataClass{
    /// <summary>
    /// Empty request; nothing follows base(br) in the stream.
    /// </summary>
    public Proto_MSG_MAKE_GET_TIMEBOX_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_GET_TIMEBOX_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 561;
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
/// 协议 MSG_MAKE_TIME_BOX_INFO = 562
/// 
public class Proto_MSG_MAKE_TIME_BOX_INFO : ProtoDataClass{
    /// <summary>
    /// Here count is a plain 32-bit number, not an array length, and next_time follows it as
    /// another 4 bytes.
    /// </summary>
    public int count;
    public uint next_time;
    public Proto_MSG_MAKE_TIME_BOX_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_TIME_BOX_INFO(int count, uint next_time){
        isConfirm = true;
        this.count = count;
        this.next_time = next_time;
    }

    
    public Proto_MSG_MAKE_TIME_BOX_INFO(System.IO.BinaryReader br):
        base(br){
            // The 8-byte body is read as count, then next_time, the same order writeBytes uses.
            this.count = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.next_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 562;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // count goes through an unchecked uint cast, so negative values are sent as their bit
        // pattern rather than rejected.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.count, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.next_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("count:");_sb.Append(this.count);_sb.Append(",");;
        _sb.Append("next_time:");_sb.Append(this.next_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAKE_OPEN_TIMEBOX = 563
/// 
public class Proto_MSG_MAKE_OPEN_TIMEBOX : ProtoDataClass{
    /// <summary>
    /// Empty body, read and written as zero bytes.
    /// </summary>
    public Proto_MSG_MAKE_OPEN_TIMEBOX(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_OPEN_TIMEBOX(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 563;
    }

    
    /// <summary>
    /// No bytes are written; the request has no parameters.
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
/// 协议 MSG_MAKE_GET_STARBOX_INFO = 565
/// 
public class Proto_MSG_MAKE_GET_STARBOX_INFO : ProtoDataClass{
    /// <summary>
    /// Another empty request, recognised by protocol number 565 alone.
    /// </summary>
    public Proto_MSG_MAKE_GET_STARBOX_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_GET_STARBOX_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 565;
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
/// 协议 MSG_MAKE_STARBOX_INFO = 566
/// 
public class Proto_MSG_MAKE_STARBOX_INFO : ProtoDataClass{
    /// <summary>
    /// Four 32-bit values make a fixed 16-byte body in the order next_time, need_star, star, count.
    /// </summary>
    public uint next_time;
    public int need_star;
    public int star;
    public int count;
    public Proto_MSG_MAKE_STARBOX_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_STARBOX_INFO(uint next_time, int need_star, int star, int count){
        isConfirm = true;
        this.next_time = next_time;
        this.need_star = need_star;
        this.star = star;
        this.count = count;
    }

    
    public Proto_MSG_MAKE_STARBOX_INFO(System.IO.BinaryReader br):
        base(br){
            // The read order must mirror writeBytes exactly, because all four fields are 4 bytes
            // wide and a swap would go unnoticed.
            this.next_time = ProtoStreamUtil.readUInt32Reverse(br);
            this.need_star = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.star = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.count = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 566;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // next_time is written as is, while the three int fields are cast to uint, keeping their
        // bits.
        ProtoStreamUtil.writeUInt32Reverse(this.next_time, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.need_star, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.star, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.count, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("next_time:");_sb.Append(this.next_time);_sb.Append(",");;
        _sb.Append("need_star:");_sb.Append(this.need_star);_sb.Append(",");;
        _sb.Append("star:");_sb.Append(this.star);_sb.Append(",");;
        // count is last and so gets no trailing comma before the closing brace.
        _sb.Append("count:");_sb.Append(this.count);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAKE_OPEN_STARBOX = 567
/// 
public class Proto_MSG_MAKE_OPEN_STARBOX : ProtoDataClass{
    /// <summary>
    /// Bodiless request, like the other open requests in this file.
    /// </summary>
    public Proto_MSG_MAKE_OPEN_STARBOX(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAKE_OPEN_STARBOX(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 567;
    }

    
    /// <summary>
    /// Writes zero bytes, matching the stream constructor, which reads nothing after base(br).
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

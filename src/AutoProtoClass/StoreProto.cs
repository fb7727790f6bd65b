/*
 * Defines message classes for mall purchases and skins. Each class pairs a fixed protocol ID with
 * a field layout that writeBytes emits and the BinaryReader constructor consumes in the same
 * order. A message is built either from field values for sending or from a reader for receiving.
 * The reader constructor passes the reader to the base constructor first, so any bytes the base
 * takes come before these fields. Integers go through ProtoStreamUtil's 32-bit helpers or a single
 * raw byte, the skin list nests a byte-counted array of self-serializing entries, and ToString
 * renders a brace-wrapped field dump.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_MALL_BUY = 203
/// 
public class Proto_MSG_MALL_BUY : ProtoDataClass{
    /// <summary>
    /// Sent through the unsigned 32-bit helper, so writeBytes casts to uint and the reader casts
    /// back; under the default unchecked context -1 keeps its bit pattern both ways.
    /// </summary>
    public int id;
    public Proto_MSG_MALL_BUY(){
        isConfirm = true;
    }

    
    public Proto_MSG_MALL_BUY(int id){
        isConfirm = true;
        this.id = id;
    }

    
    public Proto_MSG_MALL_BUY(System.IO.BinaryReader br):
        base(br){
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 203;
    }

    
    /// <summary>
    /// Writes exactly four bytes. The payload carries no field tags, so this order must match the
    /// reader constructor.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MALL_BUY_ERROR = 204
/// 
public class Proto_MSG_MALL_BUY_ERROR : ProtoDataClass{
    public Proto_MSG_MALL_BUY_ERROR(){
        isConfirm = true;
    }

    
    /// <summary>
    /// No payload. Reading consumes nothing beyond what the base constructor takes, and writeBytes
    /// writes nothing, so the ID 204 alone carries the meaning.
    /// </summary>
    public Proto_MSG_MALL_BUY_ERROR(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 204;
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
/// 协议 MSG_SKIN_GET_LIST = 501
/// 
public class Proto_MSG_SKIN_GET_LIST : ProtoDataClass{
    public Proto_MSG_SKIN_GET_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_SKIN_GET_LIST(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 501;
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
/// 协议 MSG_SKIN_LIST = 502
/// 
public class Proto_MSG_SKIN_LIST : ProtoDataClass{
    /// <summary>
    /// The entries of the skin list. It must be non-null before writeBytes or ToString, which both
    /// read its Length.
    /// </summary>
    public Proto_MSG_SKIN_LIST_count[] count;
    public Proto_MSG_SKIN_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_SKIN_LIST(Proto_MSG_SKIN_LIST_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_SKIN_LIST(System.IO.BinaryReader br):
        base(br){
            // The entry count is a single byte, so a received list holds 0 to 255 entries; a count
            // of 0 yields an empty array, not null.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_SKIN_LIST_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    // Each entry parses its own fields from the same reader, so entries are
                    // consumed strictly in order. Each takes 9 bytes (4 + 1 + 4), so two entries
                    // follow the count byte as 18 bytes, 19 in all.
                    this.count[i_count_loc3] = new Proto_MSG_SKIN_LIST_count(br);
        }

    }
    public override uint getProtoID() {
        return 502;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws OverflowException for more than 255 entries, before the count byte
        // or any entry is written.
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
        // Output looks like {count:[len:2,{...},{...}]}, with the comma check placing separators
        // only between entries.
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
/// 协议 MSG_SKIN_LIST_count = 502
/// 
public class Proto_MSG_SKIN_LIST_count : ProtoDataClass{
    public int id;
    /// <summary>
    /// Carried as a single byte: reading yields 0 to 255, and writing a value outside that range
    /// throws OverflowException from Convert.ToByte.
    /// </summary>
    public int use;
    public uint end_time;
    public Proto_MSG_SKIN_LIST_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_SKIN_LIST_count(int id, int use, uint end_time){
        isConfirm = true;
        this.id = id;
        this.use = use;
        this.end_time = end_time;
    }

    
    /// <summary>
    /// The order id, use, end_time must match writeBytes below. Entries have no length prefix, so
    /// any mismatch shifts every later entry of the list.
    /// </summary>
    public Proto_MSG_SKIN_LIST_count(System.IO.BinaryReader br):
        base(br){
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.use = br.ReadByte();
            this.end_time = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        bw.writeByte(System.Convert.ToByte(this.use));
        ProtoStreamUtil.writeUInt32Reverse(this.end_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("use:");_sb.Append(this.use);_sb.Append(",");;
        _sb.Append("end_time:");_sb.Append(this.end_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SKIN_USE = 503
/// 
public class Proto_MSG_SKIN_USE : ProtoDataClass{
    public int id;
    public int use;
    public Proto_MSG_SKIN_USE(){
        isConfirm = true;
    }

    
    public Proto_MSG_SKIN_USE(int id, int use){
        isConfirm = true;
        this.id = id;
        this.use = use;
    }

    
    /// <summary>
    /// Reads five bytes: four for id, then one for use.
    /// </summary>
    public Proto_MSG_SKIN_USE(System.IO.BinaryReader br):
        base(br){
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.use = br.ReadByte();
    }
    public override uint getProtoID() {
        return 503;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        bw.writeByte(System.Convert.ToByte(this.use));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("use:");_sb.Append(this.use);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SKIN_UPDATE_SKIN = 504
/// 
public class Proto_MSG_SKIN_UPDATE_SKIN : ProtoDataClass{
    /// <summary>
    /// Unlike the id fields above, kept unsigned, so no cast is needed on either side.
    /// </summary>
    public uint skin_id;
    public int use;
    public uint end_time;
    public Proto_MSG_SKIN_UPDATE_SKIN(){
        isConfirm = true;
    }

    
    public Proto_MSG_SKIN_UPDATE_SKIN(uint skin_id, int use, uint end_time){
        isConfirm = true;
        this.skin_id = skin_id;
        this.use = use;
        this.end_time = end_time;
    }

    
    /// <summary>
    /// Reads nine bytes in the order skin_id, use, end_time, matching writeBytes.
    /// </summary>
    public Proto_MSG_SKIN_UPDATE_SKIN(System.IO.BinaryReader br):
        base(br){
            this.skin_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.use = br.ReadByte();
            this.end_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 504;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.skin_id, bw);
        bw.writeByte(System.Convert.ToByte(this.use));
        ProtoStreamUtil.writeUInt32Reverse(this.end_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("skin_id:");_sb.Append(this.skin_id);_sb.Append(",");;
        _sb.Append("use:");_sb.Append(this.use);_sb.Append(",");;
        _sb.Append("end_time:");_sb.Append(this.end_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SKIN_USE_ERROR = 505
/// 
public class Proto_MSG_SKIN_USE_ERROR : ProtoDataClass{
    /// <summary>
    /// Same empty-payload shape as the purchase error; only the ID 505 distinguishes it.
    /// </summary>
    public Proto_MSG_SKIN_USE_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_SKIN_USE_ERROR(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 505;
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
}

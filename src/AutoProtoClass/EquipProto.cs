/*
 * Message classes for equipment and tank unlocking, built the same way as the chat ones.
 * writeBytes passes fields to a MyBinaryArr in a fixed order, and the BinaryReader constructor
 * reads them back in that order after base(br). Integer fields are held as int but travel either
 * as 32-bit values through ProtoStreamUtil or as single bytes. Lists carry a one-byte count
 * followed by their elements, and the element classes have no ID of their own. Two classes have
 * empty bodies and are told apart only by their IDs.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_EQUIP_LIST = 902
/// 
public class Proto_MSG_EQUIP_LIST : ProtoDataClass{
    /// <summary>
    /// Sent as one count byte followed by the entries, so a list holds at most 255 equipment
    /// entries.
    /// </summary>
    public Proto_MSG_EQUIP_LIST_count[] count;
    public Proto_MSG_EQUIP_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_EQUIP_LIST(Proto_MSG_EQUIP_LIST_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_EQUIP_LIST(System.IO.BinaryReader br):
        base(br){
            // A zero count gives an empty array without reading any further bytes.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_EQUIP_LIST_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_EQUIP_LIST_count(br);
        }

    }
    public override uint getProtoID() {
        return 902;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Each entry is 13 bytes, so three entries make 1 + 3 × 13 = 40 bytes. Convert.ToByte
        // throws for 256 or more entries.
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
/// 协议 MSG_EQUIP_LIST_count = 902
/// 
public class Proto_MSG_EQUIP_LIST_count : ProtoDataClass{
    /// <summary>
    /// The fields are int in memory, but pos travels as one byte and the other three as 32-bit
    /// values.
    /// </summary>
    public int equip_id;
    public int pos;
    public int lv;
    public int exp;
    public Proto_MSG_EQUIP_LIST_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_EQUIP_LIST_count(int equip_id, int pos, int lv, int exp){
        isConfirm = true;
        this.equip_id = equip_id;
        this.pos = pos;
        this.lv = lv;
        this.exp = exp;
    }

    
    public Proto_MSG_EQUIP_LIST_count(System.IO.BinaryReader br):
        base(br){
            // The uint result is cast to int, and writeBytes casts it back, so the same 32 bits
            // round-trip. With default unchecked casts, 4294967295 reads as -1 and is written
            // again as the same four bytes.
            this.equip_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // Only one byte on the wire, so pos is always 0 to 255 after reading.
            this.pos = br.ReadByte();
            this.lv = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.exp = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    /// <summary>
    /// Writes 4 + 1 + 4 + 4 = 13 bytes, in the same order the reader constructor consumes them.
    /// Convert.ToByte throws OverflowException if pos is outside 0 to 255.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.equip_id, bw);
        bw.writeByte(System.Convert.ToByte(this.pos));
        ProtoStreamUtil.writeUInt32Reverse((uint)this.lv, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.exp, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("equip_id:");_sb.Append(this.equip_id);_sb.Append(",");;
        _sb.Append("pos:");_sb.Append(this.pos);_sb.Append(",");;
        _sb.Append("lv:");_sb.Append(this.lv);_sb.Append(",");;
        _sb.Append("exp:");_sb.Append(this.exp);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_EQUIP_EQUIP_INFO = 906
/// 
public class Proto_MSG_EQUIP_EQUIP_INFO : ProtoDataClass{
    /// <summary>
    /// Same fields and 13-byte layout as a list entry, but sent alone under ID 906.
    /// </summary>
    public int equip_id;
    public int pos;
    public int lv;
    public int exp;
    public Proto_MSG_EQUIP_EQUIP_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_EQUIP_EQUIP_INFO(int equip_id, int pos, int lv, int exp){
        isConfirm = true;
        this.equip_id = equip_id;
        this.pos = pos;
        this.lv = lv;
        this.exp = exp;
    }

    
    public Proto_MSG_EQUIP_EQUIP_INFO(System.IO.BinaryReader br):
        base(br){
            this.equip_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.pos = br.ReadByte();
            this.lv = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.exp = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 906;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.equip_id, bw);
        bw.writeByte(System.Convert.ToByte(this.pos));
        ProtoStreamUtil.writeUInt32Reverse((uint)this.lv, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.exp, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("equip_id:");_sb.Append(this.equip_id);_sb.Append(",");;
        _sb.Append("pos:");_sb.Append(this.pos);_sb.Append(",");;
        _sb.Append("lv:");_sb.Append(this.lv);_sb.Append(",");;
        _sb.Append("exp:");_sb.Append(this.exp);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_EQUIP_ERROR_POS_ID = 912
/// 
public class Proto_MSG_EQUIP_ERROR_POS_ID : ProtoDataClass{
    /// <summary>
    /// Empty body in both directions; the ID alone carries the meaning.
    /// </summary>
    public Proto_MSG_EQUIP_ERROR_POS_ID(){
        isConfirm = true;
    }

    
    public Proto_MSG_EQUIP_ERROR_POS_ID(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 912;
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
/// 协议 MSG_EQUIP_ERROR_EQUIP_ID = 913
/// 
public class Proto_MSG_EQUIP_ERROR_EQUIP_ID : ProtoDataClass{
    public Proto_MSG_EQUIP_ERROR_EQUIP_ID(){
        isConfirm = true;
    }

    
    public Proto_MSG_EQUIP_ERROR_EQUIP_ID(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 913;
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
/// 协议 MSG_EQUIP_MANUAL_UNLOCK_TANK_RET = 915
/// 
public class Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET : ProtoDataClass{
    /// <summary>
    /// Sent as a single byte, so only values 0 to 255 can be written.
    /// </summary>
    public int code;
    public Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET(){
        isConfirm = true;
    }

    
    public Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET(int code){
        isConfirm = true;
        this.code = code;
    }

    
    public Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK_RET(System.IO.BinaryReader br):
        base(br){
            // Widened from one byte, so a decoded code is never negative.
            this.code = br.ReadByte();
    }
    public override uint getProtoID() {
        return 915;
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
/// 协议 MSG_EQUIP_TANK_UNLOCK_LIST = 916
/// 
public class Proto_MSG_EQUIP_TANK_UNLOCK_LIST : ProtoDataClass{
    /// <summary>
    /// Wire form is one count byte followed by one byte per tank, so four tanks take 5 bytes.
    /// </summary>
    public Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count[] count;
    public Proto_MSG_EQUIP_TANK_UNLOCK_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_EQUIP_TANK_UNLOCK_LIST(Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_EQUIP_TANK_UNLOCK_LIST(System.IO.BinaryReader br):
        base(br){
            // The element loop below reads exactly one byte per entry, through the element's
            // reader constructor.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count(br);
        }

    }
    public override uint getProtoID() {
        return 916;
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
/// 协议 MSG_EQUIP_TANK_UNLOCK_LIST_count = 916
/// 
public class Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count : ProtoDataClass{
    /// <summary>
    /// Stored as int but carried as one byte, so 0 to 255.
    /// </summary>
    public int tank_id;
    public Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count(int tank_id){
        isConfirm = true;
        this.tank_id = tank_id;
    }

    
    public Proto_MSG_EQUIP_TANK_UNLOCK_LIST_count(System.IO.BinaryReader br):
        base(br){
            this.tank_id = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws OverflowException for a tank_id below 0 or above 255.
        bw.writeByte(System.Convert.ToByte(this.tank_id));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("tank_id:");_sb.Append(this.tank_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

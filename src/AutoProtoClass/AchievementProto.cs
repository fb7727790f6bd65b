/*
 * Defines the achievement messages 301 to 304 as ProtoDataClass subclasses. Each type reads its
 * fields from a BinaryReader in one constructor, writes the same fields in the same order and
 * widths in writeBytes, and renders them as name:value pairs in braces in ToString. The list reply
 * nests a one-byte-counted array of Proto_MSG_ACHIVE_LIST_count records, each of which reads and
 * writes itself inside the parent's loops. The parameterless and value constructors set isConfirm
 * to true; the reader constructor hands the reader to the base constructor first and then consumes
 * the payload.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_ACHIVE_GET_LIST = 301
/// 
public class Proto_MSG_ACHIVE_GET_LIST : ProtoDataClass{
    public Proto_MSG_ACHIVE_GET_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_ACHIVE_GET_LIST(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 301;
    }

    
    /// <summary>
    /// No fields, so the payload is empty and ToString yields {}.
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
/// 协议 MSG_ACHIVE_LIST = 302
/// 
public class Proto_MSG_ACHIVE_LIST : ProtoDataClass{
    public uint achive_point;
    /// <summary>
    /// The array length goes on the wire as one byte, so it may hold at most 255 entries, and it
    /// must be assigned before writeBytes or ToString, because the parameterless constructor leaves
    /// it null.
    /// </summary>
    public Proto_MSG_ACHIVE_LIST_count[] count;
    public Proto_MSG_ACHIVE_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_ACHIVE_LIST(uint achive_point, Proto_MSG_ACHIVE_LIST_count[] count){
        isConfirm = true;
        this.achive_point = achive_point;
        this.count = count;
    }

    
    public Proto_MSG_ACHIVE_LIST(System.IO.BinaryReader br):
        base(br){
            this.achive_point = ProtoStreamUtil.readUInt32Reverse(br);
            // The one-byte count gives 0 to 255 entries; a zero count yields an empty array, not
            // null.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_ACHIVE_LIST_count[count_loc1];
        // Each element constructor consumes its own 9 bytes from the same reader, so the elements
        // are read strictly in sequence. Example: achive_point plus 3 entries occupy 4 + 1 + 3 × 9
        // = 32 bytes.
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_ACHIVE_LIST_count(br);
        }

    }
    public override uint getProtoID() {
        return 302;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.achive_point, bw);
        // With 256 or more entries, Convert.ToByte throws OverflowException; achive_point has
        // already been written to bw by then, but no element has.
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
        _sb.Append("achive_point:");_sb.Append(this.achive_point);_sb.Append(",");;
        // Output shape for two entries:
        // {achive_point:5,count:[len:2,{id:1,state:0,process:3},{id:2,state:1,process:0}]}.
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
/// 协议 MSG_ACHIVE_LIST_count = 302
/// 
public class Proto_MSG_ACHIVE_LIST_count : ProtoDataClass{
    public int id;
    public int state;
    public int process;
    /// <summary>
    /// This type defines no getProtoID of its own; in this file it is only built and written from
    /// inside Proto_MSG_ACHIVE_LIST.
    /// </summary>
    public Proto_MSG_ACHIVE_LIST_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_ACHIVE_LIST_count(int id, int state, int process){
        isConfirm = true;
        this.id = id;
        this.state = state;
        this.process = process;
    }

    
    public Proto_MSG_ACHIVE_LIST_count(System.IO.BinaryReader br):
        base(br){
            // Layout is id in 32 bits, state in one byte (0 to 255), then process in 32 bits, 9
            // bytes in all; writeBytes keeps exactly this order.
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.state = br.ReadByte();
            this.process = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // The int and uint casts keep the bits in an unchecked context: a wire value of 4294967295
        // reads as -1, and writing -1 emits the same 4294967295.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        // A state outside 0 to 255 makes Convert.ToByte throw OverflowException after id is
        // already written, leaving only part of the record in bw.
        bw.writeByte(System.Convert.ToByte(this.state));
        ProtoStreamUtil.writeUInt32Reverse((uint)this.process, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("state:");_sb.Append(this.state);_sb.Append(",");;
        _sb.Append("process:");_sb.Append(this.process);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_ACHIVE_GET_REWARD = 303
/// 
public class Proto_MSG_ACHIVE_GET_REWARD : ProtoDataClass{
    public int id;
    public Proto_MSG_ACHIVE_GET_REWARD(){
        isConfirm = true;
    }

    
    public Proto_MSG_ACHIVE_GET_REWARD(int id){
        isConfirm = true;
        this.id = id;
    }

    
    public Proto_MSG_ACHIVE_GET_REWARD(System.IO.BinaryReader br):
        base(br){
            // The payload is the id alone, 32 bits.
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 303;
    }

    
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
/// 协议 MSG_ACHIVE_UPDATE = 304
/// 
public class Proto_MSG_ACHIVE_UPDATE : ProtoDataClass{
    public int id;
    public int state;
    public int process;
    public Proto_MSG_ACHIVE_UPDATE(){
        isConfirm = true;
    }

    
    public Proto_MSG_ACHIVE_UPDATE(int id, int state, int process){
        isConfirm = true;
        this.id = id;
        this.state = state;
        this.process = process;
    }

    
    public Proto_MSG_ACHIVE_UPDATE(System.IO.BinaryReader br):
        base(br){
            // This message has the same 9-byte layout and field names as
            // Proto_MSG_ACHIVE_LIST_count: a 32-bit id, a one-byte state and a 32-bit process.
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.state = br.ReadByte();
            this.process = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 304;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        // As in the list element, a state above 255 or below 0 throws OverflowException here after
        // id has been written.
        bw.writeByte(System.Convert.ToByte(this.state));
        ProtoStreamUtil.writeUInt32Reverse((uint)this.process, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("state:");_sb.Append(this.state);_sb.Append(",");;
        _sb.Append("process:");_sb.Append(this.process);
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

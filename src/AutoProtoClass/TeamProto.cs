/*
 * Team messages, each a ProtoDataClass subclass whose getProtoID returns a fixed id from 801 to
 * 821. Every class can be built empty, built from field values, or decoded from a
 * System.IO.BinaryReader. Its writeBytes emits the same fields in the same order into a
 * MyBinaryArr, so a decoding constructor and its writeBytes must always change together. Lists
 * travel as a one-byte element count followed by each element's own writeBytes output. The nested
 * _count classes serve as those elements and declare no getProtoID. ToString gives a brace-wrapped
 * dump of the fields for logging.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_TEAM_GET_LIST = 801
/// 
public class Proto_MSG_TEAM_GET_LIST : ProtoDataClass{
    /// <summary>
    /// The parameterless and field constructors set the inherited isConfirm to true. The
    /// BinaryReader constructors do not assign it, leaving it to whatever base(br) does.
    /// </summary>
    public Proto_MSG_TEAM_GET_LIST(){
        isConfirm = true;
    }

    
    /// <summary>
    /// The constructor body reads nothing, so decoding consumes only what base(br) reads before it.
    /// </summary>
    public Proto_MSG_TEAM_GET_LIST(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        // The id is the request's whole identity, because writeBytes adds no payload bytes.
        return 801;
    }

    
    /// <summary>
    /// The class has no fields, so nothing is appended to bw.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
    }
           


    // ToString
    public override string ToString(){
        // With no fields to print, this always returns "{}".
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_TEAM_LIST = 802
/// 
public class Proto_MSG_TEAM_LIST : ProtoDataClass{
    /// <summary>
    /// Element array of the one-byte-count list. The parameterless constructor leaves it null, and
    /// both writeBytes and ToString read count.Length, so it must be assigned before either is
    /// called.
    /// </summary>
    public Proto_MSG_TEAM_LIST_count[] count;
    public Proto_MSG_TEAM_LIST(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Keeps the caller's array reference rather than a copy, so any change made to that array
    /// before writeBytes is what gets encoded.
    /// </summary>
    public Proto_MSG_TEAM_LIST(Proto_MSG_TEAM_LIST_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_TEAM_LIST(System.IO.BinaryReader br):
        base(br){
            // ReadByte yields 0..255, so a decoded list never holds more than 255 entries. A count
            // of 0 gives an empty array, never null, so later calls to count.Length are fine on
            // decoded messages.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_TEAM_LIST_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    // Elements are decoded one after another from the same reader, so each one
                    // must consume exactly its own bytes for the next to line up.
                    this.count[i_count_loc3] = new Proto_MSG_TEAM_LIST_count(br);
        }

    }
    public override uint getProtoID() {
        return 802;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws OverflowException when the array holds more than 255 entries. For
        // example, 3 entries write the byte 3 and then elements 0, 1 and 2 in turn.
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
        // Two elements render as "count:[len:2,{},{}]", and an empty array renders as
        // "count:[len:0,]".
        _sb.Append("count:");_sb.Append("[len:" + this.count.Length + ",");
        for(var count_loc2 = 0;count_loc2 < this.count.Length;++count_loc2)
        {
            // The separator goes before every element except the first, so none trails the last
            // one.
            if(count_loc2 != 0){_sb.Append(",");}                    
            _sb.Append(this.count[count_loc2].ToString());                    
        }

        _sb.Append("]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_TEAM_LIST_count = 802
/// 
public class Proto_MSG_TEAM_LIST_count : ProtoDataClass{
    /// <summary>
    /// Has no fields, so in the list message only the element count carries information.
    /// </summary>
    public Proto_MSG_TEAM_LIST_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_LIST_count(System.IO.BinaryReader br):
        base(br){
    }

    
    /// <summary>
    /// Writes zero bytes, so the parent's payload is just its count byte.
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
/// 协议 MSG_TEAM_CREATE = 803
/// 
public class Proto_MSG_TEAM_CREATE : ProtoDataClass{
    /// <summary>
    /// Empty payload; only id 803 tells it apart from the other field-free team messages.
    /// </summary>
    public Proto_MSG_TEAM_CREATE(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_CREATE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 803;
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
/// 协议 MSG_TEAM_INFO = 804
/// 
public class Proto_MSG_TEAM_INFO : ProtoDataClass{
    /// <summary>
    /// team_id and captain_id go through the readUInt32Reverse / writeUInt32Reverse pair. A change
    /// to one side must be mirrored on the other, or every later field is misread.
    /// </summary>
    public uint team_id;
    public uint captain_id;
    /// <summary>
    /// Travels as one byte. Decoding gives 0..255, and writeBytes throws OverflowException for
    /// anything outside that range.
    /// </summary>
    public int state;
    /// <summary>
    /// The member list sits between state and is_public. Because is_public follows the elements,
    /// the elements must be fully read before it.
    /// </summary>
    public Proto_MSG_TEAM_INFO_count[] count;
    public int is_public;
    public Proto_MSG_TEAM_INFO(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Assigns the five fields as given. A null count makes writeBytes and ToString throw
    /// NullReferenceException when they touch count.Length.
    /// </summary>
    public Proto_MSG_TEAM_INFO(uint team_id, uint captain_id, int state, Proto_MSG_TEAM_INFO_count[] count, int is_public){
        isConfirm = true;
        this.team_id = team_id;
        this.captain_id = captain_id;
        this.state = state;
        this.count = count;
        this.is_public = is_public;
    }

    
    public Proto_MSG_TEAM_INFO(System.IO.BinaryReader br):
        base(br){
            // Wire order is team_id, captain_id, state, the count byte, the elements, and then
            // is_public.
            this.team_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.captain_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.state = br.ReadByte();
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_TEAM_INFO_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_TEAM_INFO_count(br);
        }

            this.is_public = br.ReadByte();
    }
    public override uint getProtoID() {
        return 804;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.team_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.captain_id, bw);
        // For example, state 2 writes the byte 2, while state 300 or -1 makes Convert.ToByte throw
        // OverflowException.
        bw.writeByte(System.Convert.ToByte(this.state));
        bw.writeByte(System.Convert.ToByte(this.count.Length));
        for(var i_count_loc3 = 0;i_count_loc3 < this.count.Length;++i_count_loc3)
        {
            this.count[i_count_loc3].writeBytes(bw);
        }

        // Written last, after the list, at the same position where the decoding constructor reads
        // it.
        bw.writeByte(System.Convert.ToByte(this.is_public));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("team_id:");_sb.Append(this.team_id);_sb.Append(",");;
        _sb.Append("captain_id:");_sb.Append(this.captain_id);_sb.Append(",");;
        _sb.Append("state:");_sb.Append(this.state);_sb.Append(",");;
        // For example, team_id 7, captain_id 9, state 1, no members and is_public 0 render as
        // "{team_id:7,captain_id:9,state:1,count:[len:0,],is_public:0}".
        _sb.Append("count:");_sb.Append("[len:" + this.count.Length + ",");
        for(var count_loc2 = 0;count_loc2 < this.count.Length;++count_loc2)
        {
            if(count_loc2 != 0){_sb.Append(",");}                    
            _sb.Append(this.count[count_loc2].ToString());                    
        }

        _sb.Append("]");_sb.Append(",");;
        _sb.Append("is_public:");_sb.Append(this.is_public);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_TEAM_INFO_count = 804
/// 
public class Proto_MSG_TEAM_INFO_count : ProtoDataClass{
    /// <summary>
    /// Another field-free element, so the info list conveys only its length.
    /// </summary>
    public Proto_MSG_TEAM_INFO_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_INFO_count(System.IO.BinaryReader br):
        base(br){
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
/// 协议 MSG_TEAM_GET_CAN_INVITE = 805
/// 
public class Proto_MSG_TEAM_GET_CAN_INVITE : ProtoDataClass{
    /// <summary>
    /// Empty payload; id 805 alone identifies it.
    /// </summary>
    public Proto_MSG_TEAM_GET_CAN_INVITE(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_GET_CAN_INVITE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 805;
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
/// 协议 MSG_TEAM_CAN_INVITE = 806
/// 
public class Proto_MSG_TEAM_CAN_INVITE : ProtoDataClass{
    /// <summary>
    /// Each element is one uid, so the payload is a count byte followed by one uid per element.
    /// </summary>
    public Proto_MSG_TEAM_CAN_INVITE_count[] count;
    public Proto_MSG_TEAM_CAN_INVITE(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_CAN_INVITE(Proto_MSG_TEAM_CAN_INVITE_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_TEAM_CAN_INVITE(System.IO.BinaryReader br):
        base(br){
            // A zero count gives an empty array, so ToString and writeBytes still work on decoded
            // messages with no entries.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_TEAM_CAN_INVITE_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_TEAM_CAN_INVITE_count(br);
        }

    }
    public override uint getProtoID() {
        return 806;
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
/// 协议 MSG_TEAM_CAN_INVITE_count = 806
/// 
public class Proto_MSG_TEAM_CAN_INVITE_count : ProtoDataClass{
    /// <summary>
    /// The element's only field. Its constructor reads exactly this one value, which keeps the
    /// following elements aligned.
    /// </summary>
    public uint uid;
    public Proto_MSG_TEAM_CAN_INVITE_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_CAN_INVITE_count(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_TEAM_CAN_INVITE_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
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
/// 协议 MSG_TEAM_INVITE = 807
/// 
public class Proto_MSG_TEAM_INVITE : ProtoDataClass{
    /// <summary>
    /// Target uid, which is the entire payload.
    /// </summary>
    public uint uid;
    public Proto_MSG_TEAM_INVITE(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_INVITE(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_TEAM_INVITE(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 807;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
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
/// 协议 MSG_TEAM_INVITE_INFO = 808
/// 
public class Proto_MSG_TEAM_INVITE_INFO : ProtoDataClass{
    /// <summary>
    /// Read and written before team_id. Swapping the order on only one side would swap the two
    /// values without any error.
    /// </summary>
    public uint from_uid;
    public uint team_id;
    public Proto_MSG_TEAM_INVITE_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_INVITE_INFO(uint from_uid, uint team_id){
        isConfirm = true;
        this.from_uid = from_uid;
        this.team_id = team_id;
    }

    
    public Proto_MSG_TEAM_INVITE_INFO(System.IO.BinaryReader br):
        base(br){
            this.from_uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.team_id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 808;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.from_uid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.team_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("from_uid:");_sb.Append(this.from_uid);_sb.Append(",");;
        _sb.Append("team_id:");_sb.Append(this.team_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_TEAM_JOIN = 809
/// 
public class Proto_MSG_TEAM_JOIN : ProtoDataClass{
    /// <summary>
    /// Sole payload field, encoded the same way as the invite uid.
    /// </summary>
    public uint uid;
    public Proto_MSG_TEAM_JOIN(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_JOIN(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_TEAM_JOIN(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 809;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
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
/// 协议 MSG_TEAM_JOIN_ERROR = 810
/// 
public class Proto_MSG_TEAM_JOIN_ERROR : ProtoDataClass{
    /// <summary>
    /// One-byte reason code. No named values are declared in this class, so the only fixed rule is
    /// the byte's 0..255 range.
    /// </summary>
    public int reason;
    public Proto_MSG_TEAM_JOIN_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_JOIN_ERROR(int reason){
        isConfirm = true;
        this.reason = reason;
    }

    
    public Proto_MSG_TEAM_JOIN_ERROR(System.IO.BinaryReader br):
        base(br){
            this.reason = br.ReadByte();
    }
    public override uint getProtoID() {
        return 810;
    }

    
    public override void writeBytes(MyBinaryArr bw){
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
/// 协议 MSG_TEAM_KICK = 811
/// 
public class Proto_MSG_TEAM_KICK : ProtoDataClass{
    /// <summary>
    /// Empty payload. This and the kick info, dissolve, dissolved, exit, exit ok, get info,
    /// PANEL_HEART, match and cancel-match classes differ only by getProtoID.
    /// </summary>
    public Proto_MSG_TEAM_KICK(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_KICK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 811;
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
/// 协议 MSG_TEAM_KICK_INFO = 812
/// 
public class Proto_MSG_TEAM_KICK_INFO : ProtoDataClass{
    public Proto_MSG_TEAM_KICK_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_KICK_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 812;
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
/// 协议 MSG_TEAM_DISSOLVE = 813
/// 
public class Proto_MSG_TEAM_DISSOLVE : ProtoDataClass{
    public Proto_MSG_TEAM_DISSOLVE(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_DISSOLVE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 813;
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
/// 协议 MSG_TEAM_DISSOLVED = 814
/// 
public class Proto_MSG_TEAM_DISSOLVED : ProtoDataClass{
    public Proto_MSG_TEAM_DISSOLVED(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_DISSOLVED(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 814;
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
/// 协议 MSG_TEAM_EXIT = 815
/// 
public class Proto_MSG_TEAM_EXIT : ProtoDataClass{
    public Proto_MSG_TEAM_EXIT(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_EXIT(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 815;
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
/// 协议 MSG_TEAM_EXIT_OK = 816
/// 
public class Proto_MSG_TEAM_EXIT_OK : ProtoDataClass{
    public Proto_MSG_TEAM_EXIT_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_EXIT_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 816;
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
/// 协议 MSG_TEAM_GET_INFO = 817
/// 
public class Proto_MSG_TEAM_GET_INFO : ProtoDataClass{
    public Proto_MSG_TEAM_GET_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_GET_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 817;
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
/// 协议 MSG_TEAM_PANEL_HEART = 818
/// 
public class Proto_MSG_TEAM_PANEL_HEART : ProtoDataClass{
    /// <summary>
    /// No fields, so writeBytes appends nothing and decoding reads nothing beyond base(br).
    /// </summary>
    public Proto_MSG_TEAM_PANEL_HEART(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_PANEL_HEART(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 818;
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
/// 协议 MSG_TEAM_MATCH = 819
/// 
public class Proto_MSG_TEAM_MATCH : ProtoDataClass{
    public Proto_MSG_TEAM_MATCH(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_MATCH(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 819;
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
/// 协议 MSG_TEAM_MATCH_ERROR = 820
/// 
public class Proto_MSG_TEAM_MATCH_ERROR : ProtoDataClass{
    /// <summary>
    /// Same one-byte encoding as the join error's reason: 0..255 on decode, and OverflowException
    /// on write outside that range.
    /// </summary>
    public int reason;
    public Proto_MSG_TEAM_MATCH_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_MATCH_ERROR(int reason){
        isConfirm = true;
        this.reason = reason;
    }

    
    public Proto_MSG_TEAM_MATCH_ERROR(System.IO.BinaryReader br):
        base(br){
            this.reason = br.ReadByte();
    }
    public override uint getProtoID() {
        return 820;
    }

    
    public override void writeBytes(MyBinaryArr bw){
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
/// 协议 MSG_TEAM_CANCEL_MATCH = 821
/// 
public class Proto_MSG_TEAM_CANCEL_MATCH : ProtoDataClass{
    /// <summary>
    /// Last team message, id 821, also field-free.
    /// </summary>
    public Proto_MSG_TEAM_CANCEL_MATCH(){
        isConfirm = true;
    }

    
    public Proto_MSG_TEAM_CANCEL_MATCH(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 821;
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

/*
 * Encodes and decodes the binary payloads of messages 701 to 717, which carry 32-bit user and
 * message ids, length-prefixed UTF-8 text, single-byte values and byte-counted lists. Each message
 * class reads its fields from a BinaryReader after base(br) has run, writes the same fields in the
 * same order through writeBytes into a MyBinaryArr, and reports its number from getProtoID. Reader
 * and writer must change together, or every later field is misread. List elements are separate
 * classes that the outer message decodes and encodes one after another, and they report no number
 * of their own. Four messages have no fields, so their payload is empty and ToString prints {}.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_SNS_GET_LEAVE_MSG = 701
/// 
public class Proto_MSG_SNS_GET_LEAVE_MSG : ProtoDataClass{
    /// <summary>
    /// Sent as one 32-bit value through the ProtoStreamUtil helpers, so the full uint range
    /// round-trips.
    /// </summary>
    public uint target_id;
    public Proto_MSG_SNS_GET_LEAVE_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_GET_LEAVE_MSG(uint target_id){
        isConfirm = true;
        this.target_id = target_id;
    }

    
    /// <summary>
    /// The whole payload is four bytes holding target_id.
    /// </summary>
    public Proto_MSG_SNS_GET_LEAVE_MSG(System.IO.BinaryReader br):
        base(br){
            this.target_id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 701;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.target_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("target_id:");_sb.Append(this.target_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_GET_LEAVE_MSG_OK = 702
/// 
public class Proto_MSG_SNS_GET_LEAVE_MSG_OK : ProtoDataClass{
    public uint target_id;
    /// <summary>
    /// Holds at most 255 entries because the count travels as one byte. The empty constructor
    /// leaves it null, so it must be assigned before writeBytes or ToString, both of which read
    /// Length.
    /// </summary>
    public Proto_MSG_SNS_GET_LEAVE_MSG_OK_count[] count;
    public Proto_MSG_SNS_GET_LEAVE_MSG_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_GET_LEAVE_MSG_OK(uint target_id, Proto_MSG_SNS_GET_LEAVE_MSG_OK_count[] count){
        isConfirm = true;
        this.target_id = target_id;
        this.count = count;
    }

    
    /// <summary>
    /// Reads target_id first, then the one-byte entry count, then each entry in turn on the same
    /// reader. A count of 0 gives an empty array, not null.
    /// </summary>
    public Proto_MSG_SNS_GET_LEAVE_MSG_OK(System.IO.BinaryReader br):
        base(br){
            this.target_id = ProtoStreamUtil.readUInt32Reverse(br);
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_SNS_GET_LEAVE_MSG_OK_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    // Each entry consumes a variable number of bytes because of its three strings,
                    // so the next entry starts wherever this one stopped.
                    this.count[i_count_loc3] = new Proto_MSG_SNS_GET_LEAVE_MSG_OK_count(br);
        }

    }
    public override uint getProtoID() {
        return 702;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.target_id, bw);
        // A list longer than 255 throws OverflowException here, after target_id has already been
        // written to bw.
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
        _sb.Append("target_id:");_sb.Append(this.target_id);_sb.Append(",");;
        // Uses the same [len:N, layout as the other list messages, so an empty list prints as
        // {target_id:5,count:[len:0,]}.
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
/// 协议 MSG_SNS_GET_LEAVE_MSG_OK_count = 702
/// 
public class Proto_MSG_SNS_GET_LEAVE_MSG_OK_count : ProtoDataClass{
    public int id;
    public uint uid;
    /// <summary>
    /// One-byte length prefix, so at most 255 UTF-8 bytes.
    /// </summary>
    public string name;
    /// <summary>
    /// face and content use two-byte prefixes and may each reach 65535 UTF-8 bytes.
    /// </summary>
    public string face;
    public int sex;
    public string content;
    /// <summary>
    /// likes is four bytes on the wire but liked is a single byte. likes can use the full 32 bits,
    /// while liked must stay within 0 to 255.
    /// </summary>
    public int likes;
    public int liked;
    public Proto_MSG_SNS_GET_LEAVE_MSG_OK_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_GET_LEAVE_MSG_OK_count(int id, uint uid, string name, string face, int sex, string content, int likes, int liked){
        isConfirm = true;
        this.id = id;
        this.uid = uid;
        this.name = name;
        this.face = face;
        this.sex = sex;
        this.content = content;
        this.likes = likes;
        this.liked = liked;
    }

    
    /// <summary>
    /// Field order is id, uid, name, face, sex, content, likes, liked. An entry with name "Bo",
    /// empty face and a 10-byte content takes 4+4+1+2+2+1+2+10+4+1 = 31 bytes.
    /// </summary>
    public Proto_MSG_SNS_GET_LEAVE_MSG_OK_count(System.IO.BinaryReader br):
        base(br){
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.sex = br.ReadByte();
            // BinaryReader.ReadBytes returns fewer bytes at end of stream rather than throwing, so
            // a truncated content decodes as a shorter string and the reads after it are
            // misaligned.
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.likes = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.liked = br.ReadByte();
    }

    
    /// <summary>
    /// Every string must be non-null, since Encoding.UTF8.GetBytes throws ArgumentNullException on
    /// null. sex and liked must fit in a byte, or Convert.ToByte throws OverflowException.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_loc1.Length), bw);
        bw.writeDatas(face_loc1);
        bw.writeByte(System.Convert.ToByte(this.sex));
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.likes, bw);
        bw.writeByte(System.Convert.ToByte(this.liked));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("face:");_sb.Append(this.face);_sb.Append(",");;
        _sb.Append("sex:");_sb.Append(this.sex);_sb.Append(",");;
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        _sb.Append("likes:");_sb.Append(this.likes);_sb.Append(",");;
        _sb.Append("liked:");_sb.Append(this.liked);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_LEAVE_MSG = 703
/// 
public class Proto_MSG_SNS_LEAVE_MSG : ProtoDataClass{
    public uint target_id;
    /// <summary>
    /// Has a two-byte length prefix, so the text may be up to 65535 UTF-8 bytes; a longer text
    /// makes Convert.ToUInt16 throw OverflowException in writeBytes.
    /// </summary>
    public string content;
    public Proto_MSG_SNS_LEAVE_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_LEAVE_MSG(uint target_id, string content){
        isConfirm = true;
        this.target_id = target_id;
        this.content = content;
    }

    
    /// <summary>
    /// The payload is target_id followed by the prefixed content, so a content of "hi" gives 4 + 2
    /// + 2 = 8 bytes.
    /// </summary>
    public Proto_MSG_SNS_LEAVE_MSG(System.IO.BinaryReader br):
        base(br){
            this.target_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
    }
    public override uint getProtoID() {
        return 703;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.target_id, bw);
        // GetBytes throws ArgumentNullException on a null content, which is what the empty
        // constructor leaves behind.
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("target_id:");_sb.Append(this.target_id);_sb.Append(",");;
        _sb.Append("content:");_sb.Append(this.content);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_LIKE_LEAVE_MSG = 704
/// 
public class Proto_MSG_SNS_LIKE_LEAVE_MSG : ProtoDataClass{
    public uint target_id;
    /// <summary>
    /// Signed in memory. It is cast to uint for writing and back to int when read.
    /// </summary>
    public int id;
    public Proto_MSG_SNS_LIKE_LEAVE_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_LIKE_LEAVE_MSG(uint target_id, int id){
        isConfirm = true;
        this.target_id = target_id;
        this.id = id;
    }

    
    /// <summary>
    /// An eight-byte payload: target_id then id, both through the 32-bit helpers.
    /// </summary>
    public Proto_MSG_SNS_LIKE_LEAVE_MSG(System.IO.BinaryReader br):
        base(br){
            this.target_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 704;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.target_id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("target_id:");_sb.Append(this.target_id);_sb.Append(",");;
        _sb.Append("id:");_sb.Append(this.id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_LIKE_LEAVE_MSG_OK = 705
/// 
public class Proto_MSG_SNS_LIKE_LEAVE_MSG_OK : ProtoDataClass{
    public uint target_id;
    public Proto_MSG_SNS_LIKE_LEAVE_MSG_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_LIKE_LEAVE_MSG_OK(uint target_id){
        isConfirm = true;
        this.target_id = target_id;
    }

    
    /// <summary>
    /// A four-byte payload holding only target_id.
    /// </summary>
    public Proto_MSG_SNS_LIKE_LEAVE_MSG_OK(System.IO.BinaryReader br):
        base(br){
            this.target_id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 705;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.target_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("target_id:");_sb.Append(this.target_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_DELETE_MSG = 706
/// 
public class Proto_MSG_SNS_DELETE_MSG : ProtoDataClass{
    public uint target_id;
    public int id;
    public Proto_MSG_SNS_DELETE_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_DELETE_MSG(uint target_id, int id){
        isConfirm = true;
        this.target_id = target_id;
        this.id = id;
    }

    
    /// <summary>
    /// Same eight-byte layout as 704, target_id then id, under message number 706.
    /// </summary>
    public Proto_MSG_SNS_DELETE_MSG(System.IO.BinaryReader br):
        base(br){
            this.target_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 706;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.target_id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("target_id:");_sb.Append(this.target_id);_sb.Append(",");;
        _sb.Append("id:");_sb.Append(this.id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_DELETE_OK = 707
/// 
public class Proto_MSG_SNS_DELETE_OK : ProtoDataClass{
    public Proto_MSG_SNS_DELETE_OK(){
        isConfirm = true;
    }

    
    /// <summary>
    /// No fields: the constructor reads nothing beyond what base(br) consumes, and writeBytes adds
    /// no bytes.
    /// </summary>
    public Proto_MSG_SNS_DELETE_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 707;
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
/// 协议 MSG_SNS_SHIELD_USER = 708
/// 
public class Proto_MSG_SNS_SHIELD_USER : ProtoDataClass{
    public uint uid;
    public Proto_MSG_SNS_SHIELD_USER(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_SHIELD_USER(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_SNS_SHIELD_USER(System.IO.BinaryReader br):
        base(br){
            // A four-byte payload holding only uid.
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 708;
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
/// 协议 MSG_SNS_SHIELD_USER_OK = 709
/// 
public class Proto_MSG_SNS_SHIELD_USER_OK : ProtoDataClass{
    public uint uid;
    /// <summary>
    /// Travels as one byte, so only 0 to 255 round-trip; writeBytes throws OverflowException
    /// outside that range.
    /// </summary>
    public int state;
    public Proto_MSG_SNS_SHIELD_USER_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_SHIELD_USER_OK(uint uid, int state){
        isConfirm = true;
        this.uid = uid;
        this.state = state;
    }

    
    /// <summary>
    /// Five bytes: the 32-bit uid then the state byte.
    /// </summary>
    public Proto_MSG_SNS_SHIELD_USER_OK(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.state = br.ReadByte();
    }
    public override uint getProtoID() {
        return 709;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        bw.writeByte(System.Convert.ToByte(this.state));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("state:");_sb.Append(this.state);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_SHIELD_USERS = 710
/// 
public class Proto_MSG_SNS_SHIELD_USERS : ProtoDataClass{
    /// <summary>
    /// Holds at most 255 entries because of the one-byte count. It stays null after the empty
    /// constructor and must be assigned before writeBytes or ToString.
    /// </summary>
    public Proto_MSG_SNS_SHIELD_USERS_count[] count;
    public Proto_MSG_SNS_SHIELD_USERS(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_SHIELD_USERS(Proto_MSG_SNS_SHIELD_USERS_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    /// <summary>
    /// Reads a one-byte count and then that many four-byte uids, so n entries occupy 1 + 4n bytes,
    /// for example 13 bytes for three.
    /// </summary>
    public Proto_MSG_SNS_SHIELD_USERS(System.IO.BinaryReader br):
        base(br){
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_SNS_SHIELD_USERS_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_SNS_SHIELD_USERS_count(br);
        }

    }
    public override uint getProtoID() {
        return 710;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // More than 255 uids throws OverflowException before any uid is written.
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
/// 协议 MSG_SNS_SHIELD_USERS_count = 710
/// 
public class Proto_MSG_SNS_SHIELD_USERS_count : ProtoDataClass{
    public uint uid;
    public Proto_MSG_SNS_SHIELD_USERS_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_SHIELD_USERS_count(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    /// <summary>
    /// Each entry is a single 32-bit uid. The class does not override getProtoID, so it only
    /// travels inside message 710.
    /// </summary>
    public Proto_MSG_SNS_SHIELD_USERS_count(System.IO.BinaryReader br):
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
/// 协议 MSG_SNS_GET_SHIELD_USER = 711
/// 
public class Proto_MSG_SNS_GET_SHIELD_USER : ProtoDataClass{
    public Proto_MSG_SNS_GET_SHIELD_USER(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Nothing to read: the message has no fields, and writeBytes below writes none.
    /// </summary>
    public Proto_MSG_SNS_GET_SHIELD_USER(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 711;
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
/// 协议 MSG_SNS_REPORT_MSG = 712
/// 
public class Proto_MSG_SNS_REPORT_MSG : ProtoDataClass{
    public uint uid;
    public int id;
    public Proto_MSG_SNS_REPORT_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_REPORT_MSG(uint uid, int id){
        isConfirm = true;
        this.uid = uid;
        this.id = id;
    }

    
    /// <summary>
    /// Eight bytes: uid then id, with id cast back to int after reading.
    /// </summary>
    public Proto_MSG_SNS_REPORT_MSG(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 712;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("id:");_sb.Append(this.id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_REPORT_OK = 713
/// 
public class Proto_MSG_SNS_REPORT_OK : ProtoDataClass{
    public Proto_MSG_SNS_REPORT_OK(){
        isConfirm = true;
    }

    
    /// <summary>
    /// No fields, so nothing is read beyond what base(br) consumes.
    /// </summary>
    public Proto_MSG_SNS_REPORT_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 713;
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
/// 协议 MSG_SNS_BE_SHIELD = 714
/// 
public class Proto_MSG_SNS_BE_SHIELD : ProtoDataClass{
    public Proto_MSG_SNS_BE_SHIELD(){
        isConfirm = true;
    }

    
    /// <summary>
    /// No fields; the payload is empty in both directions.
    /// </summary>
    public Proto_MSG_SNS_BE_SHIELD(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 714;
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
/// 协议 MSG_SNS_NOTIFY = 715
/// 
public class Proto_MSG_SNS_NOTIFY : ProtoDataClass{
    /// <summary>
    /// Travels as one byte; values outside 0 to 255 make Convert.ToByte in writeBytes throw
    /// OverflowException.
    /// </summary>
    public int type;
    public Proto_MSG_SNS_NOTIFY(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_NOTIFY(int type){
        isConfirm = true;
        this.type = type;
    }

    
    public Proto_MSG_SNS_NOTIFY(System.IO.BinaryReader br):
        base(br){
            // A one-byte payload, widened to int on reading.
            this.type = br.ReadByte();
    }
    public override uint getProtoID() {
        return 715;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.type));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("type:");_sb.Append(this.type);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_GET_PLAYER_INFO = 716
/// 
public class Proto_MSG_SNS_GET_PLAYER_INFO : ProtoDataClass{
    public uint uid;
    public Proto_MSG_SNS_GET_PLAYER_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_GET_PLAYER_INFO(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_SNS_GET_PLAYER_INFO(System.IO.BinaryReader br):
        base(br){
            // A four-byte payload holding only uid.
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 716;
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
/// 协议 MSG_SNS_PLAYER_INFO = 717
/// 
public class Proto_MSG_SNS_PLAYER_INFO : ProtoDataClass{
    public uint uid;
    public string name;
    public int sex;
    public uint dan;
    public uint picture_id;
    public string face;
    /// <summary>
    /// region has a one-byte prefix like name, while face has two bytes, so region is limited to
    /// 255 UTF-8 bytes.
    /// </summary>
    public string region;
    /// <summary>
    /// Holds at most 255 skins because the count is one byte. The empty constructor leaves it null.
    /// </summary>
    public Proto_MSG_SNS_PLAYER_INFO_skins[] skins;
    public Proto_MSG_SNS_PLAYER_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_PLAYER_INFO(uint uid, string name, int sex, uint dan, uint picture_id, string face, string region, Proto_MSG_SNS_PLAYER_INFO_skins[] skins){
        isConfirm = true;
        this.uid = uid;
        this.name = name;
        this.sex = sex;
        this.dan = dan;
        this.picture_id = picture_id;
        this.face = face;
        this.region = region;
        this.skins = skins;
    }

    
    /// <summary>
    /// Reads uid, name, sex, dan, picture_id, face and region, then a one-byte skin count and that
    /// many four-byte skins. The list comes last, so a profile with two skins ends with 1 + 8
    /// bytes.
    /// </summary>
    public Proto_MSG_SNS_PLAYER_INFO(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.sex = br.ReadByte();
            this.dan = ProtoStreamUtil.readUInt32Reverse(br);
            this.picture_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.region = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            int skins_loc1 = br.ReadByte();
            this.skins = new Proto_MSG_SNS_PLAYER_INFO_skins[skins_loc1];
        for(var i_skins_loc3 = 0;i_skins_loc3 < skins_loc1;++i_skins_loc3)
        {
                    // Each skin reads exactly four bytes, so the loop walks the reader through a
                    // fixed-size tail.
                    this.skins[i_skins_loc3] = new Proto_MSG_SNS_PLAYER_INFO_skins(br);
        }

    }
    public override uint getProtoID() {
        return 717;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        bw.writeByte(System.Convert.ToByte(this.sex));
        ProtoStreamUtil.writeUInt32Reverse(this.dan, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.picture_id, bw);
        // name, face and region must all be non-null here, since GetBytes throws
        // ArgumentNullException on null.
        byte[] face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_loc1.Length), bw);
        bw.writeDatas(face_loc1);
        byte[] region_loc1 = System.Text.Encoding.UTF8.GetBytes(this.region);
        bw.writeByte(System.Convert.ToByte(region_loc1.Length));
        bw.writeDatas(region_loc1);
        // skins must be non-null. More than 255 skins throws OverflowException after every other
        // field has already been written to bw.
        bw.writeByte(System.Convert.ToByte(this.skins.Length));
        for(var i_skins_loc3 = 0;i_skins_loc3 < this.skins.Length;++i_skins_loc3)
        {
            this.skins[i_skins_loc3].writeBytes(bw);
        }

    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("sex:");_sb.Append(this.sex);_sb.Append(",");;
        _sb.Append("dan:");_sb.Append(this.dan);_sb.Append(",");;
        _sb.Append("picture_id:");_sb.Append(this.picture_id);_sb.Append(",");;
        _sb.Append("face:");_sb.Append(this.face);_sb.Append(",");;
        _sb.Append("region:");_sb.Append(this.region);_sb.Append(",");;
        // Prints the list as [len:N, then the entries, for example skins:[len:1,{skin_id:7}].
        _sb.Append("skins:");_sb.Append("[len:" + this.skins.Length + ",");
        for(var skins_loc2 = 0;skins_loc2 < this.skins.Length;++skins_loc2)
        {
            if(skins_loc2 != 0){_sb.Append(",");}                    
            _sb.Append(this.skins[skins_loc2].ToString());                    
        }

        _sb.Append("]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_SNS_PLAYER_INFO_skins = 717
/// 
public class Proto_MSG_SNS_PLAYER_INFO_skins : ProtoDataClass{
    /// <summary>
    /// Signed in memory. It is written as a uint through writeUInt32Reverse and cast back to int on
    /// reading.
    /// </summary>
    public int skin_id;
    public Proto_MSG_SNS_PLAYER_INFO_skins(){
        isConfirm = true;
    }

    
    public Proto_MSG_SNS_PLAYER_INFO_skins(int skin_id){
        isConfirm = true;
        this.skin_id = skin_id;
    }

    
    /// <summary>
    /// Four bytes per skin. The profile's stream constructor calls this once per counted skin and
    /// relies on each call consuming exactly that much.
    /// </summary>
    public Proto_MSG_SNS_PLAYER_INFO_skins(System.IO.BinaryReader br):
        base(br){
            this.skin_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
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
}

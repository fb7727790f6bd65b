/*
 * Defines the mail messages as binary bodies. Each class returns a fixed protocol number from
 * getProtoID. It fills its public fields either from its field constructor or by reading a
 * System.IO.BinaryReader in its stream constructor, and writeBytes emits the same fields in the
 * same order into a MyBinaryArr. Arrays travel as a one-byte element count followed by each
 * element's own bytes. Strings travel as a length prefix counting UTF-8 bytes, followed by those
 * bytes. Within this file, the list-entry and attachment-entry classes are read and written only
 * by their parent message's loops.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_MAIL_GET_UNREAD = 661
/// 
public class Proto_MSG_MAIL_GET_UNREAD : ProtoDataClass{
    /// <summary>
    /// Only the parameterless and field constructors set isConfirm; the stream constructors leave
    /// everything but the body fields to base(br).
    /// </summary>
    public Proto_MSG_MAIL_GET_UNREAD(){
        isConfirm = true;
    }

    
    /// <summary>
    /// The body is empty, so nothing is read after base(br) returns.
    /// </summary>
    public Proto_MSG_MAIL_GET_UNREAD(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 661;
    }

    
    /// <summary>
    /// Writes zero bytes; the protocol number alone identifies this request.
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
/// 协议 MSG_MAIL_UNREAD_NUM = 662
/// 
public class Proto_MSG_MAIL_UNREAD_NUM : ProtoDataClass{
    /// <summary>
    /// Signed in memory but carried as 32 unsigned bits, so any int value survives a write and read
    /// unchanged.
    /// </summary>
    public int num;
    public Proto_MSG_MAIL_UNREAD_NUM(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAIL_UNREAD_NUM(int num){
        isConfirm = true;
        this.num = num;
    }

    
    public Proto_MSG_MAIL_UNREAD_NUM(System.IO.BinaryReader br):
        base(br){
            // The unchecked cast keeps the bit pattern: a wire value of 4294967295 becomes -1
            // here, and writeBytes turns -1 back into 4294967295.
            this.num = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 662;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.num, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("num:");_sb.Append(this.num);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAIL_GET_LIST = 663
/// 
public class Proto_MSG_MAIL_GET_LIST : ProtoDataClass{
    public Proto_MSG_MAIL_GET_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAIL_GET_LIST(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 663;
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
/// 协议 MSG_MAIL_LIST = 664
/// 
public class Proto_MSG_MAIL_LIST : ProtoDataClass{
    /// <summary>
    /// Holds the mail entries, not a number; the wire form is a one-byte length followed by the
    /// entries, so at most 255 entries fit.
    /// </summary>
    public Proto_MSG_MAIL_LIST_count[] count;
    public Proto_MSG_MAIL_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAIL_LIST(Proto_MSG_MAIL_LIST_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_MAIL_LIST(System.IO.BinaryReader br):
        base(br){
            // ReadByte yields 0 to 255, so the array is sized exactly and a zero count gives an
            // empty array rather than null.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MAIL_LIST_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MAIL_LIST_count(br);
        }

    }
    public override uint getProtoID() {
        return 664;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws OverflowException for more than 255 entries before anything is
        // written, and a null array throws on Length.
        bw.writeByte(System.Convert.ToByte(this.count.Length));
        for(var i_count_loc3 = 0;i_count_loc3 < this.count.Length;++i_count_loc3)
        {
            // Entries are written in array order, the same order the stream constructor fills
            // them; a null element throws only after the earlier entries have been passed to bw.
            this.count[i_count_loc3].writeBytes(bw);
        }

    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // Two entries render as {count:[len:2,{...},{...}]}, and an empty array renders as
        // {count:[len:0,]}.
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
/// 协议 MSG_MAIL_LIST_count = 664
/// 
public class Proto_MSG_MAIL_LIST_count : ProtoDataClass{
    /// <summary>
    /// Wire layout in field order: id (4 bytes), sender (1 length byte plus UTF-8 bytes), title
    /// (same form), time (4 bytes), read_state (1 byte), so an entry with two empty strings takes
    /// 11 bytes.
    /// </summary>
    public uint id;
    public string sender;
    public string title;
    public uint time;
    public int read_state;
    public Proto_MSG_MAIL_LIST_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAIL_LIST_count(uint id, string sender, string title, uint time, int read_state){
        isConfirm = true;
        this.id = id;
        this.sender = sender;
        this.title = title;
        this.time = time;
        this.read_state = read_state;
    }

    
    public Proto_MSG_MAIL_LIST_count(System.IO.BinaryReader br):
        base(br){
            this.id = ProtoStreamUtil.readUInt32Reverse(br);
            // The prefix counts bytes, not characters, and ReadBytes returns fewer bytes if the
            // stream ends early, which would shorten the string instead of throwing.
            this.sender = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.title = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.time = ProtoStreamUtil.readUInt32Reverse(br);
            this.read_state = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.id, bw);
        // UTF8.GetBytes throws ArgumentNullException when sender is null, so both strings must be
        // set before writing.
        byte[] sender_loc1 = System.Text.Encoding.UTF8.GetBytes(this.sender);
        // The one-byte prefix caps the encoded length at 255 bytes: a sender of 100 characters
        // that each take 3 UTF-8 bytes needs 300 bytes, and Convert.ToByte throws.
        bw.writeByte(System.Convert.ToByte(sender_loc1.Length));
        bw.writeDatas(sender_loc1);
        byte[] title_loc1 = System.Text.Encoding.UTF8.GetBytes(this.title);
        bw.writeByte(System.Convert.ToByte(title_loc1.Length));
        bw.writeDatas(title_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.time, bw);
        // read_state must lie in 0 to 255, or Convert.ToByte throws; values read from the stream
        // always fit.
        bw.writeByte(System.Convert.ToByte(this.read_state));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("sender:");_sb.Append(this.sender);_sb.Append(",");;
        _sb.Append("title:");_sb.Append(this.title);_sb.Append(",");;
        _sb.Append("time:");_sb.Append(this.time);_sb.Append(",");;
        // A null sender or title appends nothing, so ToString works on entries that writeBytes
        // would reject.
        _sb.Append("read_state:");_sb.Append(this.read_state);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAIL_READ = 665
/// 
public class Proto_MSG_MAIL_READ : ProtoDataClass{
    public uint id;
    public Proto_MSG_MAIL_READ(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAIL_READ(uint id){
        isConfirm = true;
        this.id = id;
    }

    
    public Proto_MSG_MAIL_READ(System.IO.BinaryReader br):
        base(br){
            // The id is read after base(br), in the same position that writeBytes writes it.
            this.id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 665;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.id, bw);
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
/// 协议 MSG_MAIL_CONTENT = 666
/// 
public class Proto_MSG_MAIL_CONTENT : ProtoDataClass{
    /// <summary>
    /// Wire layout: id (4 bytes), content (2-byte length plus UTF-8 bytes), then a one-byte
    /// attachment count followed by 9-byte attachment entries.
    /// </summary>
    public uint id;
    public string content;
    public Proto_MSG_MAIL_CONTENT_attach_count[] attach_count;
    public Proto_MSG_MAIL_CONTENT(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAIL_CONTENT(uint id, string content, Proto_MSG_MAIL_CONTENT_attach_count[] attach_count){
        isConfirm = true;
        this.id = id;
        this.content = content;
        this.attach_count = attach_count;
    }

    
    public Proto_MSG_MAIL_CONTENT(System.IO.BinaryReader br):
        base(br){
            this.id = ProtoStreamUtil.readUInt32Reverse(br);
            // The content prefix is read through readUInt16Reverse, giving up to 65535 bytes,
            // which is wider than the one-byte prefix used for sender and title.
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            int attach_count_loc1 = br.ReadByte();
            this.attach_count = new Proto_MSG_MAIL_CONTENT_attach_count[attach_count_loc1];
        for(var i_attach_count_loc3 = 0;i_attach_count_loc3 < attach_count_loc1;++i_attach_count_loc3)
        {
                    this.attach_count[i_attach_count_loc3] = new Proto_MSG_MAIL_CONTENT_attach_count(br);
        }

    }
    public override uint getProtoID() {
        return 666;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.id, bw);
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        // Convert.ToUInt16 throws OverflowException once the encoded content exceeds 65535 bytes;
        // "hi" is written as prefix 2 followed by its 2 bytes.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        // Same one-byte count rule as the mail list: more than 255 attachments throw before any
        // entry is written.
        bw.writeByte(System.Convert.ToByte(this.attach_count.Length));
        for(var i_attach_count_loc3 = 0;i_attach_count_loc3 < this.attach_count.Length;++i_attach_count_loc3)
        {
            this.attach_count[i_attach_count_loc3].writeBytes(bw);
        }

    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        // With no attachments, the output ends in attach_count:[len:0,]}.
        _sb.Append("attach_count:");_sb.Append("[len:" + this.attach_count.Length + ",");
        for(var attach_count_loc2 = 0;attach_count_loc2 < this.attach_count.Length;++attach_count_loc2)
        {
            if(attach_count_loc2 != 0){_sb.Append(",");}                    
            _sb.Append(this.attach_count[attach_count_loc2].ToString());                    
        }

        _sb.Append("]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAIL_CONTENT_attach_count = 666
/// 
public class Proto_MSG_MAIL_CONTENT_attach_count : ProtoDataClass{
    /// <summary>
    /// Each entry is fixed at 9 bytes: attach_type in one byte, then attach_id and attach_num in 4
    /// bytes each.
    /// </summary>
    public int attach_type;
    public uint attach_id;
    public uint attach_num;
    public Proto_MSG_MAIL_CONTENT_attach_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAIL_CONTENT_attach_count(int attach_type, uint attach_id, uint attach_num){
        isConfirm = true;
        this.attach_type = attach_type;
        this.attach_id = attach_id;
        this.attach_num = attach_num;
    }

    
    public Proto_MSG_MAIL_CONTENT_attach_count(System.IO.BinaryReader br):
        base(br){
            // ReadByte limits attach_type to 0 to 255, and writeBytes throws for any int outside
            // that range.
            this.attach_type = br.ReadByte();
            this.attach_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.attach_num = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.attach_type));
        ProtoStreamUtil.writeUInt32Reverse(this.attach_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.attach_num, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("attach_type:");_sb.Append(this.attach_type);_sb.Append(",");;
        _sb.Append("attach_id:");_sb.Append(this.attach_id);_sb.Append(",");;
        _sb.Append("attach_num:");_sb.Append(this.attach_num);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MAIL_GET_ATTACH = 667
/// 
public class Proto_MSG_MAIL_GET_ATTACH : ProtoDataClass{
    public uint id;
    public Proto_MSG_MAIL_GET_ATTACH(){
        isConfirm = true;
    }

    
    public Proto_MSG_MAIL_GET_ATTACH(uint id){
        isConfirm = true;
        this.id = id;
    }

    
    public Proto_MSG_MAIL_GET_ATTACH(System.IO.BinaryReader br):
        base(br){
            // The id is read the same way as in Proto_MSG_MAIL_READ, so both messages carry a
            // 4-byte body.
            this.id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 667;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.id, bw);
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
/// 协议 MSG_MAIL_GET_ATTACH_OK = 668
/// 
public class Proto_MSG_MAIL_GET_ATTACH_OK : ProtoDataClass{
    public Proto_MSG_MAIL_GET_ATTACH_OK(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Empty body: nothing is read after base(br), and writeBytes writes nothing.
    /// </summary>
    public Proto_MSG_MAIL_GET_ATTACH_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 668;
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
/// 协议 MSG_MAIL_ERROR_MAIL_ID = 669
/// 
public class Proto_MSG_MAIL_ERROR_MAIL_ID : ProtoDataClass{
    public Proto_MSG_MAIL_ERROR_MAIL_ID(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Also bodiless; only its protocol number distinguishes it from the other empty messages.
    /// </summary>
    public Proto_MSG_MAIL_ERROR_MAIL_ID(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 669;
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

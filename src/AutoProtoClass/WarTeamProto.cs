/*
 * Marines messages with ids 402 to 456, built on the same ProtoDataClass pattern: an empty
 * constructor, a field constructor, a BinaryReader decoder and a writeBytes encoder that must list
 * fields in identical order. Strings are UTF-8 with a length prefix: usually one byte, but for
 * word, icon and face a two-byte value through the UInt16Reverse helpers. 32-bit values go through
 * the UInt32Reverse helpers, and int fields are cast to and from uint unchecked. Lists use a
 * one-byte count followed by the elements. Single-byte fields are limited to 0..255 because
 * Convert.ToByte throws outside that range. Some classes add byte constants that name values of
 * their reason or result field.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_MARINES_CREATE = 402
/// 
public class Proto_MSG_MARINES_CREATE : ProtoDataClass{
    /// <summary>
    /// Prefixed by one byte holding the UTF-8 byte length, so the limit is 255 bytes rather than
    /// 255 characters. For example, 100 characters of three bytes each make 300 bytes, and
    /// writeBytes throws OverflowException.
    /// </summary>
    public string name;
    /// <summary>
    /// Prefixed by a two-byte length, so up to 65535 UTF-8 bytes fit.
    /// </summary>
    public string word;
    /// <summary>
    /// Travels as an unsigned 32-bit value. The unchecked int cast turns 4294967295 into -1 on
    /// decode, and writeBytes casts -1 back to 4294967295, so every int round-trips unchanged.
    /// </summary>
    public int icon_id;
    /// <summary>
    /// uid list sent after icon_id with a one-byte count, so it holds at most 255 entries.
    /// </summary>
    public Proto_MSG_MARINES_CREATE_count[] count;
    public Proto_MSG_MARINES_CREATE(){
        isConfirm = true;
    }

    
    /// <summary>
    /// name, word and count must be non-null before writeBytes. UTF8.GetBytes throws
    /// ArgumentNullException on a null string, and count.Length is dereferenced.
    /// </summary>
    public Proto_MSG_MARINES_CREATE(string name, string word, int icon_id, Proto_MSG_MARINES_CREATE_count[] count){
        isConfirm = true;
        this.name = name;
        this.word = word;
        this.icon_id = icon_id;
        this.count = count;
    }

    
    public Proto_MSG_MARINES_CREATE(System.IO.BinaryReader br):
        base(br){
            // The inner ReadByte runs first and gives the length. ReadBytes then takes that many
            // bytes, returning fewer if the stream ends early, and GetString decodes whatever came
            // back.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            // Same pattern, but the length comes from readUInt16Reverse, so word's prefix is wider
            // than name's.
            this.word = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.icon_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // Read after the three scalar fields, the same position writeBytes gives the count
            // byte.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MARINES_CREATE_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MARINES_CREATE_count(br);
        }

    }
    public override uint getProtoID() {
        return 402;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        // The prefix is a byte count, not a character count. For example, "ab" encodes to two
        // UTF-8 bytes, so this writes 2 and then those two bytes.
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] word_loc1 = System.Text.Encoding.UTF8.GetBytes(this.word);
        // Convert.ToUInt16 throws OverflowException when word exceeds 65535 UTF-8 bytes.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(word_loc1.Length), bw);
        bw.writeDatas(word_loc1);
        // The cast back to uint is the inverse of the decode cast, so a negative icon_id survives
        // the round trip.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.icon_id, bw);
        // Throws OverflowException when the list holds more than 255 uids.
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
        // StringBuilder.Append appends nothing for a null string, so a null name renders as
        // "name:,".
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("word:");_sb.Append(this.word);_sb.Append(",");;
        _sb.Append("icon_id:");_sb.Append(this.icon_id);_sb.Append(",");;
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
/// 协议 MSG_MARINES_CREATE_count = 402
/// 
public class Proto_MSG_MARINES_CREATE_count : ProtoDataClass{
    /// <summary>
    /// One uid per element. There is no per-element length, so the reader relies on each element
    /// taking exactly one value.
    /// </summary>
    public uint uid;
    public Proto_MSG_MARINES_CREATE_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_CREATE_count(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_MARINES_CREATE_count(System.IO.BinaryReader br):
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
/// 协议 MSG_MARINES_CREATE_ERROR = 403
/// 
public class Proto_MSG_MARINES_CREATE_ERROR : ProtoDataClass{
    /// <summary>
    /// One-byte result of the create request. No named values are declared, so only the 0..255
    /// range is fixed.
    /// </summary>
    public int reason;
    public Proto_MSG_MARINES_CREATE_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_CREATE_ERROR(int reason){
        isConfirm = true;
        this.reason = reason;
    }

    
    public Proto_MSG_MARINES_CREATE_ERROR(System.IO.BinaryReader br):
        base(br){
            this.reason = br.ReadByte();
    }
    public override uint getProtoID() {
        return 403;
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
/// 协议 MSG_MARINES_CREATE_MARINS_OK = 404
/// 
public class Proto_MSG_MARINES_CREATE_MARINS_OK : ProtoDataClass{
    /// <summary>
    /// Written as unsigned 32 bits, with the unchecked cast on both sides so that negative ids
    /// survive the round trip.
    /// </summary>
    public int marines_id;
    /// <summary>
    /// Single byte after marines_id. It decodes to 0..255, and writeBytes throws OverflowException
    /// outside that range.
    /// </summary>
    public int marines_state;
    public Proto_MSG_MARINES_CREATE_MARINS_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_CREATE_MARINS_OK(int marines_id, int marines_state){
        isConfirm = true;
        this.marines_id = marines_id;
        this.marines_state = marines_state;
    }

    
    public Proto_MSG_MARINES_CREATE_MARINS_OK(System.IO.BinaryReader br):
        base(br){
            // marines_id comes first and then marines_state, the same order writeBytes uses.
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.marines_state = br.ReadByte();
    }
    public override uint getProtoID() {
        return 404;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
        bw.writeByte(System.Convert.ToByte(this.marines_state));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);_sb.Append(",");;
        _sb.Append("marines_state:");_sb.Append(this.marines_state);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_JOIN = 405
/// 
public class Proto_MSG_MARINES_JOIN : ProtoDataClass{
    /// <summary>
    /// The id of the marines to join, which is the whole payload.
    /// </summary>
    public int marines_id;
    public Proto_MSG_MARINES_JOIN(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_JOIN(int marines_id){
        isConfirm = true;
        this.marines_id = marines_id;
    }

    
    public Proto_MSG_MARINES_JOIN(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 405;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_JOIN_ERROR = 406
/// 
public class Proto_MSG_MARINES_JOIN_ERROR : ProtoDataClass{
    /// <summary>
    /// One-byte failure reason for a join. Decoding never yields a negative value because ReadByte
    /// is unsigned.
    /// </summary>
    public int reason;
    public Proto_MSG_MARINES_JOIN_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_JOIN_ERROR(int reason){
        isConfirm = true;
        this.reason = reason;
    }

    
    public Proto_MSG_MARINES_JOIN_ERROR(System.IO.BinaryReader br):
        base(br){
            this.reason = br.ReadByte();
    }
    public override uint getProtoID() {
        return 406;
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
/// 协议 MSG_MARINES_JOIN_OK = 407
/// 
public class Proto_MSG_MARINES_JOIN_OK : ProtoDataClass{
    /// <summary>
    /// Carries a marines id in the same 32-bit encoding as the join request.
    /// </summary>
    public int marines_id;
    public Proto_MSG_MARINES_JOIN_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_JOIN_OK(int marines_id){
        isConfirm = true;
        this.marines_id = marines_id;
    }

    
    public Proto_MSG_MARINES_JOIN_OK(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 407;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_GET_PREPARE_LIST = 408
/// 
public class Proto_MSG_MARINES_GET_PREPARE_LIST : ProtoDataClass{
    /// <summary>
    /// Requested page. There is no range check here, and negative values encode through the
    /// unchecked uint cast; for example, -1 is sent as 4294967295.
    /// </summary>
    public int page;
    public Proto_MSG_MARINES_GET_PREPARE_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_GET_PREPARE_LIST(int page){
        isConfirm = true;
        this.page = page;
    }

    
    public Proto_MSG_MARINES_GET_PREPARE_LIST(System.IO.BinaryReader br):
        base(br){
            this.page = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 408;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.page, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("page:");_sb.Append(this.page);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_PREPARE_LIST = 409
/// 
public class Proto_MSG_MARINES_PREPARE_LIST : ProtoDataClass{
    /// <summary>
    /// current_page and max_page precede the list. Both are 32-bit values cast to int.
    /// </summary>
    public int current_page;
    public int max_page;
    /// <summary>
    /// Entries of the page. The one-byte count caps a page at 255 entries on the wire.
    /// </summary>
    public Proto_MSG_MARINES_PREPARE_LIST_count[] count;
    public Proto_MSG_MARINES_PREPARE_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_PREPARE_LIST(int current_page, int max_page, Proto_MSG_MARINES_PREPARE_LIST_count[] count){
        isConfirm = true;
        this.current_page = current_page;
        this.max_page = max_page;
        this.count = count;
    }

    
    public Proto_MSG_MARINES_PREPARE_LIST(System.IO.BinaryReader br):
        base(br){
            // Both page fields must be consumed before the count byte, because the list follows
            // them.
            this.current_page = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.max_page = (int)ProtoStreamUtil.readUInt32Reverse(br);
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MARINES_PREPARE_LIST_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MARINES_PREPARE_LIST_count(br);
        }

    }
    public override uint getProtoID() {
        return 409;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.current_page, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.max_page, bw);
        // Convert.ToByte throws OverflowException if more than 255 entries are assigned.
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
        // For example, page 1 of 3 with no entries renders as
        // "{current_page:1,max_page:3,count:[len:0,]}".
        _sb.Append("current_page:");_sb.Append(this.current_page);_sb.Append(",");;
        _sb.Append("max_page:");_sb.Append(this.max_page);_sb.Append(",");;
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
/// 协议 MSG_MARINES_PREPARE_LIST_count = 409
/// 
public class Proto_MSG_MARINES_PREPARE_LIST_count : ProtoDataClass{
    /// <summary>
    /// Eight fields in a fixed wire order: marines_id, name, creater, creater_exp, member_count,
    /// time_left, icon, is_apply.
    /// </summary>
    public int marines_id;
    /// <summary>
    /// name and creater each take a one-byte length prefix, so each is limited to 255 UTF-8 bytes.
    /// </summary>
    public string name;
    public string creater;
    /// <summary>
    /// creater_exp and time_left stay uint and are read with no cast, unlike member_count and icon,
    /// which are cast to int.
    /// </summary>
    public uint creater_exp;
    public int member_count;
    public uint time_left;
    public int icon;
    /// <summary>
    /// Last field of the element: one byte, 0..255.
    /// </summary>
    public int is_apply;
    public Proto_MSG_MARINES_PREPARE_LIST_count(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Stores all eight values as given. Both strings must be non-null for writeBytes to encode
    /// them.
    /// </summary>
    public Proto_MSG_MARINES_PREPARE_LIST_count(int marines_id, string name, string creater, uint creater_exp, int member_count, uint time_left, int icon, int is_apply){
        isConfirm = true;
        this.marines_id = marines_id;
        this.name = name;
        this.creater = creater;
        this.creater_exp = creater_exp;
        this.member_count = member_count;
        this.time_left = time_left;
        this.icon = icon;
        this.is_apply = is_apply;
    }

    
    public Proto_MSG_MARINES_PREPARE_LIST_count(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // Reads the length byte, then that many bytes. The next field starts right after, so a
            // wrong length misaligns every later field and element.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.creater = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.creater_exp = ProtoStreamUtil.readUInt32Reverse(br);
            // Cast from uint, so values above int.MaxValue become negative; writeBytes casts them
            // back.
            this.member_count = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.time_left = ProtoStreamUtil.readUInt32Reverse(br);
            this.icon = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // is_apply ends the element, and the next element in the parent loop starts at the
            // following byte.
            this.is_apply = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
        // name is encoded before creater, the order the decoder expects.
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] creater_loc1 = System.Text.Encoding.UTF8.GetBytes(this.creater);
        bw.writeByte(System.Convert.ToByte(creater_loc1.Length));
        bw.writeDatas(creater_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.creater_exp, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.member_count, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.time_left, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.icon, bw);
        // Throws OverflowException if is_apply lies outside 0..255.
        bw.writeByte(System.Convert.ToByte(this.is_apply));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // Integers print in decimal and strings print unquoted, for example
        // "marines_id:5,name:abc,".
        _sb.Append("marines_id:");_sb.Append(this.marines_id);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("creater:");_sb.Append(this.creater);_sb.Append(",");;
        _sb.Append("creater_exp:");_sb.Append(this.creater_exp);_sb.Append(",");;
        _sb.Append("member_count:");_sb.Append(this.member_count);_sb.Append(",");;
        _sb.Append("time_left:");_sb.Append(this.time_left);_sb.Append(",");;
        _sb.Append("icon:");_sb.Append(this.icon);_sb.Append(",");;
        _sb.Append("is_apply:");_sb.Append(this.is_apply);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_FIND = 410
/// 
public class Proto_MSG_MARINES_FIND : ProtoDataClass{
    /// <summary>
    /// Search text with a one-byte length prefix, so up to 255 UTF-8 bytes.
    /// </summary>
    public string name;
    public Proto_MSG_MARINES_FIND(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_FIND(string name){
        isConfirm = true;
        this.name = name;
    }

    
    public Proto_MSG_MARINES_FIND(System.IO.BinaryReader br):
        base(br){
            // name is the only field, so the payload is the length byte followed by the bytes.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 410;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Throws ArgumentNullException when name is null, as it is on a default-constructed
        // message.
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
/// 协议 MSG_MARINES_FIND_RESULT = 411
/// 
public class Proto_MSG_MARINES_FIND_RESULT : ProtoDataClass{
    /// <summary>
    /// Results under a one-byte count. An empty array encodes as the single byte 0.
    /// </summary>
    public Proto_MSG_MARINES_FIND_RESULT_count[] count;
    public Proto_MSG_MARINES_FIND_RESULT(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_FIND_RESULT(Proto_MSG_MARINES_FIND_RESULT_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_MARINES_FIND_RESULT(System.IO.BinaryReader br):
        base(br){
            // Elements are variable-length because each carries two strings, so they can only be
            // located by reading them in order.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MARINES_FIND_RESULT_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MARINES_FIND_RESULT_count(br);
        }

    }
    public override uint getProtoID() {
        return 411;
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
/// 协议 MSG_MARINES_FIND_RESULT_count = 411
/// 
public class Proto_MSG_MARINES_FIND_RESULT_count : ProtoDataClass{
    /// <summary>
    /// marines_id and icon_id are cast between int and uint, while rank, score, member_count and
    /// fans_count stay uint.
    /// </summary>
    public int marines_id;
    public string name;
    /// <summary>
    /// word uses the two-byte length and name the one-byte one, the same split as in the create
    /// message.
    /// </summary>
    public string word;
    public uint rank;
    public uint score;
    public uint member_count;
    public uint fans_count;
    public int icon_id;
    public Proto_MSG_MARINES_FIND_RESULT_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_FIND_RESULT_count(int marines_id, string name, string word, uint rank, uint score, uint member_count, uint fans_count, int icon_id){
        isConfirm = true;
        this.marines_id = marines_id;
        this.name = name;
        this.word = word;
        this.rank = rank;
        this.score = score;
        this.member_count = member_count;
        this.fans_count = fans_count;
        this.icon_id = icon_id;
    }

    
    public Proto_MSG_MARINES_FIND_RESULT_count(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // One-byte prefix for name here, then the two-byte prefix for word on the next line.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.word = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.rank = ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            // The four counters are read in the order rank, score, member_count, fans_count,
            // matching writeBytes.
            this.member_count = ProtoStreamUtil.readUInt32Reverse(br);
            this.fans_count = ProtoStreamUtil.readUInt32Reverse(br);
            this.icon_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] word_loc1 = System.Text.Encoding.UTF8.GetBytes(this.word);
        // For example, a word of 300 UTF-8 bytes writes 300 as the UInt16 prefix, a value that a
        // single byte could not hold.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(word_loc1.Length), bw);
        bw.writeDatas(word_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.rank, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.member_count, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.fans_count, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.icon_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("word:");_sb.Append(this.word);_sb.Append(",");;
        _sb.Append("rank:");_sb.Append(this.rank);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("member_count:");_sb.Append(this.member_count);_sb.Append(",");;
        _sb.Append("fans_count:");_sb.Append(this.fans_count);_sb.Append(",");;
        _sb.Append("icon_id:");_sb.Append(this.icon_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_KICK_PLAYER = 412
/// 
public class Proto_MSG_MARINES_KICK_PLAYER : ProtoDataClass{
    /// <summary>
    /// uid of the player to remove, which is the whole payload.
    /// </summary>
    public uint uid;
    public Proto_MSG_MARINES_KICK_PLAYER(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_KICK_PLAYER(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_MARINES_KICK_PLAYER(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 412;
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
/// 协议 MSG_MARINES_KICK_ERROR = 413
/// 
public class Proto_MSG_MARINES_KICK_ERROR : ProtoDataClass{
    /// <summary>
    /// Named values 0 and 1 for reason. They are byte constants while reason is an int, so
    /// comparisons widen them.
    /// </summary>
    public const byte reason_no_power = 0;
    public const byte reason_not_in_marines = 1;
    public int reason;
    public Proto_MSG_MARINES_KICK_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_KICK_ERROR(int reason){
        isConfirm = true;
        this.reason = reason;
    }

    
    public Proto_MSG_MARINES_KICK_ERROR(System.IO.BinaryReader br):
        base(br){
            // ReadByte keeps reason within 0..255, a range that covers both named values.
            this.reason = br.ReadByte();
    }
    public override uint getProtoID() {
        return 413;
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
/// 协议 MSG_MARINES_KICK_OK = 414
/// 
public class Proto_MSG_MARINES_KICK_OK : ProtoDataClass{
    /// <summary>
    /// uid encoded the same way as in the kick request.
    /// </summary>
    public uint uid;
    public Proto_MSG_MARINES_KICK_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_KICK_OK(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_MARINES_KICK_OK(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 414;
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
/// 协议 MSG_MARINES_REPLY_APPLIES = 415
/// 
public class Proto_MSG_MARINES_REPLY_APPLIES : ProtoDataClass{
    /// <summary>
    /// uid comes first, then the one-byte answer.
    /// </summary>
    public uint uid;
    /// <summary>
    /// One byte on the wire; writeBytes throws OverflowException outside 0..255.
    /// </summary>
    public int answer;
    public Proto_MSG_MARINES_REPLY_APPLIES(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_REPLY_APPLIES(uint uid, int answer){
        isConfirm = true;
        this.uid = uid;
        this.answer = answer;
    }

    
    public Proto_MSG_MARINES_REPLY_APPLIES(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.answer = br.ReadByte();
    }
    public override uint getProtoID() {
        return 415;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        bw.writeByte(System.Convert.ToByte(this.answer));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("answer:");_sb.Append(this.answer);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_REPLY_RESPONSE = 416
/// 
public class Proto_MSG_MARINES_REPLY_RESPONSE : ProtoDataClass{
    /// <summary>
    /// Named values 0 through 5 for the reason field.
    /// </summary>
    public const byte reason_ok = 0;
    public const byte reason_full = 1;
    public const byte reason_applit_in_other = 2;
    public const byte reason_applit_in_self = 3;
    public const byte reason_not_in_applit = 4;
    public const byte reason_no_power = 5;
    public int reason;
    /// <summary>
    /// Encoded after reason, the reverse of the uid-then-answer order in the apply reply above.
    /// </summary>
    public uint uid;
    public Proto_MSG_MARINES_REPLY_RESPONSE(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_REPLY_RESPONSE(int reason, uint uid){
        isConfirm = true;
        this.reason = reason;
        this.uid = uid;
    }

    
    public Proto_MSG_MARINES_REPLY_RESPONSE(System.IO.BinaryReader br):
        base(br){
            // The reason byte comes first here. Reading the uid first instead would misread both
            // fields.
            this.reason = br.ReadByte();
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 416;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.reason));
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("reason:");_sb.Append(this.reason);_sb.Append(",");;
        _sb.Append("uid:");_sb.Append(this.uid);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_APPLIES = 417
/// 
public class Proto_MSG_MARINES_APPLIES : ProtoDataClass{
    /// <summary>
    /// List of applicant elements under a one-byte count.
    /// </summary>
    public Proto_MSG_MARINES_APPLIES_count[] count;
    public Proto_MSG_MARINES_APPLIES(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_APPLIES(Proto_MSG_MARINES_APPLIES_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_MARINES_APPLIES(System.IO.BinaryReader br):
        base(br){
            // Each applicant has two strings, so elements differ in length and are read strictly
            // one after another.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MARINES_APPLIES_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MARINES_APPLIES_count(br);
        }

    }
    public override uint getProtoID() {
        return 417;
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
/// 协议 MSG_MARINES_APPLIES_count = 417
/// 
public class Proto_MSG_MARINES_APPLIES_count : ProtoDataClass{
    /// <summary>
    /// Wire order: uid, uname, icon, picture_id, sex, dan_id, score.
    /// </summary>
    public uint uid;
    /// <summary>
    /// uname has a one-byte length prefix, while icon, also a string, has the two-byte prefix.
    /// </summary>
    public string uname;
    public string icon;
    public uint picture_id;
    /// <summary>
    /// sex is a single byte between two 32-bit values.
    /// </summary>
    public int sex;
    public uint dan_id;
    public uint score;
    public Proto_MSG_MARINES_APPLIES_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_APPLIES_count(uint uid, string uname, string icon, uint picture_id, int sex, uint dan_id, uint score){
        isConfirm = true;
        this.uid = uid;
        this.uname = uname;
        this.icon = icon;
        this.picture_id = picture_id;
        this.sex = sex;
        this.dan_id = dan_id;
        this.score = score;
    }

    
    public Proto_MSG_MARINES_APPLIES_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.uname = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            // Two-byte length read through readUInt16Reverse, matching writeUInt16Reverse in
            // writeBytes.
            this.icon = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.picture_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.sex = br.ReadByte();
            this.dan_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] uname_loc1 = System.Text.Encoding.UTF8.GetBytes(this.uname);
        bw.writeByte(System.Convert.ToByte(uname_loc1.Length));
        bw.writeDatas(uname_loc1);
        byte[] icon_loc1 = System.Text.Encoding.UTF8.GetBytes(this.icon);
        // Convert.ToUInt16 throws OverflowException when icon exceeds 65535 UTF-8 bytes.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(icon_loc1.Length), bw);
        bw.writeDatas(icon_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.picture_id, bw);
        // Throws OverflowException if sex lies outside 0..255.
        bw.writeByte(System.Convert.ToByte(this.sex));
        ProtoStreamUtil.writeUInt32Reverse(this.dan_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("uname:");_sb.Append(this.uname);_sb.Append(",");;
        _sb.Append("icon:");_sb.Append(this.icon);_sb.Append(",");;
        _sb.Append("picture_id:");_sb.Append(this.picture_id);_sb.Append(",");;
        _sb.Append("sex:");_sb.Append(this.sex);_sb.Append(",");;
        _sb.Append("dan_id:");_sb.Append(this.dan_id);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_GET_APPLIES = 418
/// 
public class Proto_MSG_MARINES_GET_APPLIES : ProtoDataClass{
    /// <summary>
    /// Empty request; id 418 is all it sends.
    /// </summary>
    public Proto_MSG_MARINES_GET_APPLIES(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_GET_APPLIES(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 418;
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
/// 协议 MSG_MARINES_GET_INFO = 419
/// 
public class Proto_MSG_MARINES_GET_INFO : ProtoDataClass{
    /// <summary>
    /// Requested marines id, the sole field.
    /// </summary>
    public int marines_id;
    public Proto_MSG_MARINES_GET_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_GET_INFO(int marines_id){
        isConfirm = true;
        this.marines_id = marines_id;
    }

    
    public Proto_MSG_MARINES_GET_INFO(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 419;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_INFO = 420
/// 
public class Proto_MSG_MARINES_INFO : ProtoDataClass{
    /// <summary>
    /// Eleven fields in wire order: marines_id, icon_id, name, word, rank, score, members_count,
    /// fans_count, leader, state, is_focus.
    /// </summary>
    public int marines_id;
    public int icon_id;
    public string name;
    public string word;
    /// <summary>
    /// rank through leader are unsigned and read with no cast, while marines_id and icon_id are
    /// cast to int.
    /// </summary>
    public uint rank;
    public uint score;
    public uint members_count;
    public uint fans_count;
    public uint leader;
    /// <summary>
    /// state and is_focus close the payload as single bytes, each limited to 0..255.
    /// </summary>
    public int state;
    public int is_focus;
    public Proto_MSG_MARINES_INFO(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Stores all eleven values. name and word must be non-null before writeBytes.
    /// </summary>
    public Proto_MSG_MARINES_INFO(int marines_id, int icon_id, string name, string word, uint rank, uint score, uint members_count, uint fans_count, uint leader, int state, int is_focus){
        isConfirm = true;
        this.marines_id = marines_id;
        this.icon_id = icon_id;
        this.name = name;
        this.word = word;
        this.rank = rank;
        this.score = score;
        this.members_count = members_count;
        this.fans_count = fans_count;
        this.leader = leader;
        this.state = state;
        this.is_focus = is_focus;
    }

    
    public Proto_MSG_MARINES_INFO(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.icon_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // name takes a one-byte length prefix here, and word a two-byte one on the next line.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.word = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.rank = ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            this.members_count = ProtoStreamUtil.readUInt32Reverse(br);
            this.fans_count = ProtoStreamUtil.readUInt32Reverse(br);
            this.leader = ProtoStreamUtil.readUInt32Reverse(br);
            // The two trailing bytes come after all the 32-bit fields.
            this.state = br.ReadByte();
            this.is_focus = br.ReadByte();
    }
    public override uint getProtoID() {
        return 420;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // marines_id and icon_id are cast back to uint, reversing the decode casts.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.icon_id, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] word_loc1 = System.Text.Encoding.UTF8.GetBytes(this.word);
        // Two-byte prefix for word, allowing up to 65535 bytes.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(word_loc1.Length), bw);
        bw.writeDatas(word_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.rank, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.members_count, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.fans_count, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.leader, bw);
        // Either trailing byte outside 0..255 makes Convert.ToByte throw OverflowException.
        bw.writeByte(System.Convert.ToByte(this.state));
        bw.writeByte(System.Convert.ToByte(this.is_focus));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);_sb.Append(",");;
        _sb.Append("icon_id:");_sb.Append(this.icon_id);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("word:");_sb.Append(this.word);_sb.Append(",");;
        _sb.Append("rank:");_sb.Append(this.rank);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("members_count:");_sb.Append(this.members_count);_sb.Append(",");;
        _sb.Append("fans_count:");_sb.Append(this.fans_count);_sb.Append(",");;
        _sb.Append("leader:");_sb.Append(this.leader);_sb.Append(",");;
        _sb.Append("state:");_sb.Append(this.state);_sb.Append(",");;
        _sb.Append("is_focus:");_sb.Append(this.is_focus);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_CHANGE_LEADER = 421
/// 
public class Proto_MSG_MARINES_CHANGE_LEADER : ProtoDataClass{
    /// <summary>
    /// Sole payload field, a uid in the 32-bit encoding.
    /// </summary>
    public uint uid;
    public Proto_MSG_MARINES_CHANGE_LEADER(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_CHANGE_LEADER(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_MARINES_CHANGE_LEADER(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 421;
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
/// 协议 MSG_MARINES_CHANGE_LEADER_ERROR = 422
/// 
public class Proto_MSG_MARINES_CHANGE_LEADER_ERROR : ProtoDataClass{
    /// <summary>
    /// No fields, so the failure carries no reason code, only id 422.
    /// </summary>
    public Proto_MSG_MARINES_CHANGE_LEADER_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_CHANGE_LEADER_ERROR(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 422;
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
/// 协议 MSG_MARINES_CHANGE_LEADER_OK = 423
/// 
public class Proto_MSG_MARINES_CHANGE_LEADER_OK : ProtoDataClass{
    /// <summary>
    /// A uid read and written with no cast, since it is already uint.
    /// </summary>
    public uint new_leader_id;
    public Proto_MSG_MARINES_CHANGE_LEADER_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_CHANGE_LEADER_OK(uint new_leader_id){
        isConfirm = true;
        this.new_leader_id = new_leader_id;
    }

    
    public Proto_MSG_MARINES_CHANGE_LEADER_OK(System.IO.BinaryReader br):
        base(br){
            this.new_leader_id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 423;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.new_leader_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("new_leader_id:");_sb.Append(this.new_leader_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_CHANGE_INFO = 424
/// 
public class Proto_MSG_MARINES_CHANGE_INFO : ProtoDataClass{
    /// <summary>
    /// Same string pair as in the create message: name with a one-byte prefix and word with a
    /// two-byte prefix.
    /// </summary>
    public string name;
    public string word;
    public Proto_MSG_MARINES_CHANGE_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_CHANGE_INFO(string name, string word){
        isConfirm = true;
        this.name = name;
        this.word = word;
    }

    
    public Proto_MSG_MARINES_CHANGE_INFO(System.IO.BinaryReader br):
        base(br){
            // name is consumed before word, and the decoder depends on that order.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.word = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
    }
    public override uint getProtoID() {
        return 424;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Throws ArgumentNullException if name or word is null.
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] word_loc1 = System.Text.Encoding.UTF8.GetBytes(this.word);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(word_loc1.Length), bw);
        bw.writeDatas(word_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("word:");_sb.Append(this.word);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_CHANGE_INFO_RESULT = 425
/// 
public class Proto_MSG_MARINES_CHANGE_INFO_RESULT : ProtoDataClass{
    /// <summary>
    /// One-byte outcome; decoding gives 0..255.
    /// </summary>
    public int reason;
    public Proto_MSG_MARINES_CHANGE_INFO_RESULT(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_CHANGE_INFO_RESULT(int reason){
        isConfirm = true;
        this.reason = reason;
    }

    
    public Proto_MSG_MARINES_CHANGE_INFO_RESULT(System.IO.BinaryReader br):
        base(br){
            this.reason = br.ReadByte();
    }
    public override uint getProtoID() {
        return 425;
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
/// 协议 MSG_MARINES_INVITE = 426
/// 
public class Proto_MSG_MARINES_INVITE : ProtoDataClass{
    /// <summary>
    /// uid elements under a one-byte count, so at most 255.
    /// </summary>
    public Proto_MSG_MARINES_INVITE_count[] count;
    public Proto_MSG_MARINES_INVITE(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_INVITE(Proto_MSG_MARINES_INVITE_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_MARINES_INVITE(System.IO.BinaryReader br):
        base(br){
            // A count of 0 yields an empty array, which writeBytes and ToString both handle.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MARINES_INVITE_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MARINES_INVITE_count(br);
        }

    }
    public override uint getProtoID() {
        return 426;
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
/// 协议 MSG_MARINES_INVITE_count = 426
/// 
public class Proto_MSG_MARINES_INVITE_count : ProtoDataClass{
    /// <summary>
    /// One uid per element, so every element has the same size.
    /// </summary>
    public uint uid;
    public Proto_MSG_MARINES_INVITE_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_INVITE_count(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_MARINES_INVITE_count(System.IO.BinaryReader br):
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
/// 协议 MSG_MARINES_INVITE_INFO = 427
/// 
public class Proto_MSG_MARINES_INVITE_INFO : ProtoDataClass{
    /// <summary>
    /// Wire order: marines_id, name, invitor_name, rank, score, members_count, fans_count, icon_id.
    /// </summary>
    public int marines_id;
    public string name;
    /// <summary>
    /// Like name, carries a one-byte length prefix.
    /// </summary>
    public string invitor_name;
    public uint rank;
    public uint score;
    public uint members_count;
    public uint fans_count;
    public int icon_id;
    public Proto_MSG_MARINES_INVITE_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_INVITE_INFO(int marines_id, string name, string invitor_name, uint rank, uint score, uint members_count, uint fans_count, int icon_id){
        isConfirm = true;
        this.marines_id = marines_id;
        this.name = name;
        this.invitor_name = invitor_name;
        this.rank = rank;
        this.score = score;
        this.members_count = members_count;
        this.fans_count = fans_count;
        this.icon_id = icon_id;
    }

    
    public Proto_MSG_MARINES_INVITE_INFO(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // Two one-byte-prefixed strings in a row. The second prefix starts immediately after
            // the first string's bytes.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.invitor_name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.rank = ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            this.members_count = ProtoStreamUtil.readUInt32Reverse(br);
            this.fans_count = ProtoStreamUtil.readUInt32Reverse(br);
            this.icon_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 427;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        // Written after name, matching the decoder.
        byte[] invitor_name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.invitor_name);
        bw.writeByte(System.Convert.ToByte(invitor_name_loc1.Length));
        bw.writeDatas(invitor_name_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.rank, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.members_count, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.fans_count, bw);
        // Final field, cast to uint like marines_id.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.icon_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("invitor_name:");_sb.Append(this.invitor_name);_sb.Append(",");;
        _sb.Append("rank:");_sb.Append(this.rank);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("members_count:");_sb.Append(this.members_count);_sb.Append(",");;
        _sb.Append("fans_count:");_sb.Append(this.fans_count);_sb.Append(",");;
        _sb.Append("icon_id:");_sb.Append(this.icon_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_REPLY_INVITE = 428
/// 
public class Proto_MSG_MARINES_REPLY_INVITE : ProtoDataClass{
    /// <summary>
    /// answer comes before marines_id on the wire.
    /// </summary>
    public int answer;
    public int marines_id;
    public Proto_MSG_MARINES_REPLY_INVITE(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_REPLY_INVITE(int answer, int marines_id){
        isConfirm = true;
        this.answer = answer;
        this.marines_id = marines_id;
    }

    
    public Proto_MSG_MARINES_REPLY_INVITE(System.IO.BinaryReader br):
        base(br){
            // One byte for answer, then the 32-bit marines_id.
            this.answer = br.ReadByte();
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 428;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Throws OverflowException if answer is outside 0..255.
        bw.writeByte(System.Convert.ToByte(this.answer));
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("answer:");_sb.Append(this.answer);_sb.Append(",");;
        _sb.Append("marines_id:");_sb.Append(this.marines_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_REPLY_INVITE_ANSWER = 429
/// 
public class Proto_MSG_MARINES_REPLY_INVITE_ANSWER : ProtoDataClass{
    /// <summary>
    /// Named byte values 0, 1 and 2. answer is the only field in this class.
    /// </summary>
    public const byte reason_ok = 0;
    public const byte reason_full = 1;
    public const byte reason_been_marinesed = 2;
    /// <summary>
    /// Single byte, 0..255.
    /// </summary>
    public int answer;
    public Proto_MSG_MARINES_REPLY_INVITE_ANSWER(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_REPLY_INVITE_ANSWER(int answer){
        isConfirm = true;
        this.answer = answer;
    }

    
    public Proto_MSG_MARINES_REPLY_INVITE_ANSWER(System.IO.BinaryReader br):
        base(br){
            this.answer = br.ReadByte();
    }
    public override uint getProtoID() {
        return 429;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.answer));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("answer:");_sb.Append(this.answer);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_EXIT = 430
/// 
public class Proto_MSG_MARINES_EXIT : ProtoDataClass{
    /// <summary>
    /// A marines id, which is the whole payload.
    /// </summary>
    public int marines_id;
    public Proto_MSG_MARINES_EXIT(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_EXIT(int marines_id){
        isConfirm = true;
        this.marines_id = marines_id;
    }

    
    public Proto_MSG_MARINES_EXIT(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 430;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_DISSOLVE = 431
/// 
public class Proto_MSG_MARINES_DISSOLVE : ProtoDataClass{
    /// <summary>
    /// Same single 32-bit marines id layout as the exit request.
    /// </summary>
    public int marines_id;
    public Proto_MSG_MARINES_DISSOLVE(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_DISSOLVE(int marines_id){
        isConfirm = true;
        this.marines_id = marines_id;
    }

    
    public Proto_MSG_MARINES_DISSOLVE(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 431;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_SEND_MEMBER = 432
/// 
public class Proto_MSG_MARINES_SEND_MEMBER : ProtoDataClass{
    /// <summary>
    /// Member elements under a one-byte count. Each element is variable-length.
    /// </summary>
    public Proto_MSG_MARINES_SEND_MEMBER_count[] count;
    public Proto_MSG_MARINES_SEND_MEMBER(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_SEND_MEMBER(Proto_MSG_MARINES_SEND_MEMBER_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_MARINES_SEND_MEMBER(System.IO.BinaryReader br):
        base(br){
            // At most 255 members per message, since the count is one byte.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MARINES_SEND_MEMBER_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MARINES_SEND_MEMBER_count(br);
        }

    }
    public override uint getProtoID() {
        return 432;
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
/// 协议 MSG_MARINES_SEND_MEMBER_count = 432
/// 
public class Proto_MSG_MARINES_SEND_MEMBER_count : ProtoDataClass{
    /// <summary>
    /// Wire order: uid, name, sex, face, picture_id, dan_id, score, active, online, offline_time,
    /// state.
    /// </summary>
    public uint uid;
    /// <summary>
    /// name has a one-byte prefix, while face has the two-byte prefix.
    /// </summary>
    public string name;
    /// <summary>
    /// sex, online and state are single bytes. Decoding gives 0..255, and writing a value outside
    /// that range throws OverflowException.
    /// </summary>
    public int sex;
    public string face;
    public uint picture_id;
    public uint dan_id;
    public uint score;
    public uint active;
    public int online;
    /// <summary>
    /// The uint fields stay uint, with no cast on either side.
    /// </summary>
    public uint offline_time;
    public int state;
    public Proto_MSG_MARINES_SEND_MEMBER_count(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Stores all eleven values. name and face must be non-null before writeBytes.
    /// </summary>
    public Proto_MSG_MARINES_SEND_MEMBER_count(uint uid, string name, int sex, string face, uint picture_id, uint dan_id, uint score, uint active, int online, uint offline_time, int state){
        isConfirm = true;
        this.uid = uid;
        this.name = name;
        this.sex = sex;
        this.face = face;
        this.picture_id = picture_id;
        this.dan_id = dan_id;
        this.score = score;
        this.active = active;
        this.online = online;
        this.offline_time = offline_time;
        this.state = state;
    }

    
    public Proto_MSG_MARINES_SEND_MEMBER_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            // sex sits between the two strings, so it is read after name's bytes and before face's
            // prefix.
            this.sex = br.ReadByte();
            // face's prefix is two bytes, read with readUInt16Reverse.
            this.face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.picture_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.dan_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            this.active = ProtoStreamUtil.readUInt32Reverse(br);
            // The online byte falls between active and offline_time.
            this.online = br.ReadByte();
            this.offline_time = ProtoStreamUtil.readUInt32Reverse(br);
            // state ends the element, so the next element begins at the following byte.
            this.state = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        // Written between name and face, where the decoder expects it.
        bw.writeByte(System.Convert.ToByte(this.sex));
        byte[] face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face);
        // Convert.ToUInt16 throws OverflowException when face exceeds 65535 UTF-8 bytes.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_loc1.Length), bw);
        bw.writeDatas(face_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.picture_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.dan_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.active, bw);
        bw.writeByte(System.Convert.ToByte(this.online));
        ProtoStreamUtil.writeUInt32Reverse(this.offline_time, bw);
        bw.writeByte(System.Convert.ToByte(this.state));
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
        _sb.Append("dan_id:");_sb.Append(this.dan_id);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("active:");_sb.Append(this.active);_sb.Append(",");;
        _sb.Append("online:");_sb.Append(this.online);_sb.Append(",");;
        _sb.Append("offline_time:");_sb.Append(this.offline_time);_sb.Append(",");;
        _sb.Append("state:");_sb.Append(this.state);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_REQUEST_SEND_MEMBER = 433
/// 
public class Proto_MSG_MARINES_REQUEST_SEND_MEMBER : ProtoDataClass{
    /// <summary>
    /// Sole field, a 32-bit marines id.
    /// </summary>
    public int marines_id;
    public Proto_MSG_MARINES_REQUEST_SEND_MEMBER(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_REQUEST_SEND_MEMBER(int marines_id){
        isConfirm = true;
        this.marines_id = marines_id;
    }

    
    public Proto_MSG_MARINES_REQUEST_SEND_MEMBER(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 433;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_FAN = 434
/// 
public class Proto_MSG_MARINES_FAN : ProtoDataClass{
    /// <summary>
    /// Empty payload; id 434 alone identifies it.
    /// </summary>
    public Proto_MSG_MARINES_FAN(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_FAN(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 434;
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
/// 协议 MSG_MARINES_SEND_MARINES_TO_FANS = 435
/// 
public class Proto_MSG_MARINES_SEND_MARINES_TO_FANS : ProtoDataClass{
    /// <summary>
    /// Elements under a one-byte count. Each element holds one string, so elements vary in length.
    /// </summary>
    public Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count[] count;
    public Proto_MSG_MARINES_SEND_MARINES_TO_FANS(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_SEND_MARINES_TO_FANS(Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_MARINES_SEND_MARINES_TO_FANS(System.IO.BinaryReader br):
        base(br){
            // The count byte comes first, then the elements in order.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count(br);
        }

    }
    public override uint getProtoID() {
        return 435;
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
/// 协议 MSG_MARINES_SEND_MARINES_TO_FANS_count = 435
/// 
public class Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count : ProtoDataClass{
    /// <summary>
    /// Wire order: marines_id, name, rank, score, members_count, fans_count, icon_id. Unlike the
    /// find result, there is no word field.
    /// </summary>
    public int marines_id;
    public string name;
    public uint rank;
    public uint score;
    public uint members_count;
    public uint fans_count;
    public int icon_id;
    public Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count(int marines_id, string name, uint rank, uint score, uint members_count, uint fans_count, int icon_id){
        isConfirm = true;
        this.marines_id = marines_id;
        this.name = name;
        this.rank = rank;
        this.score = score;
        this.members_count = members_count;
        this.fans_count = fans_count;
        this.icon_id = icon_id;
    }

    
    public Proto_MSG_MARINES_SEND_MARINES_TO_FANS_count(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // The only string in the element, with a one-byte prefix.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.rank = ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            this.members_count = ProtoStreamUtil.readUInt32Reverse(br);
            this.fans_count = ProtoStreamUtil.readUInt32Reverse(br);
            // icon_id ends the element.
            this.icon_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.rank, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.members_count, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.fans_count, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.icon_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("rank:");_sb.Append(this.rank);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("members_count:");_sb.Append(this.members_count);_sb.Append(",");;
        _sb.Append("fans_count:");_sb.Append(this.fans_count);_sb.Append(",");;
        _sb.Append("icon_id:");_sb.Append(this.icon_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_DISSOLVE_RESULT = 436
/// 
public class Proto_MSG_MARINES_DISSOLVE_RESULT : ProtoDataClass{
    /// <summary>
    /// Empty payload, id 436.
    /// </summary>
    public Proto_MSG_MARINES_DISSOLVE_RESULT(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_DISSOLVE_RESULT(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 436;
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
/// 协议 MSG_MARINES_DISSOLVE_ERROR = 437
/// 
public class Proto_MSG_MARINES_DISSOLVE_ERROR : ProtoDataClass{
    /// <summary>
    /// Empty payload, id 437; no reason code is carried.
    /// </summary>
    public Proto_MSG_MARINES_DISSOLVE_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_DISSOLVE_ERROR(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 437;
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
/// 协议 MSG_MARINES_EVENT = 438
/// 
public class Proto_MSG_MARINES_EVENT : ProtoDataClass{
    /// <summary>
    /// A 32-bit marines id, the sole field.
    /// </summary>
    public int marines_id;
    public Proto_MSG_MARINES_EVENT(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_EVENT(int marines_id){
        isConfirm = true;
        this.marines_id = marines_id;
    }

    
    public Proto_MSG_MARINES_EVENT(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 438;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_SEND_EVENT = 439
/// 
public class Proto_MSG_MARINES_SEND_EVENT : ProtoDataClass{
    /// <summary>
    /// Event elements under a one-byte count.
    /// </summary>
    public Proto_MSG_MARINES_SEND_EVENT_count[] count;
    public Proto_MSG_MARINES_SEND_EVENT(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_SEND_EVENT(Proto_MSG_MARINES_SEND_EVENT_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_MARINES_SEND_EVENT(System.IO.BinaryReader br):
        base(br){
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_MARINES_SEND_EVENT_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_MARINES_SEND_EVENT_count(br);
        }

    }
    public override uint getProtoID() {
        return 439;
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
/// 协议 MSG_MARINES_SEND_EVENT_count = 439
/// 
public class Proto_MSG_MARINES_SEND_EVENT_count : ProtoDataClass{
    /// <summary>
    /// marines_event is the first byte of each element, limited to 0..255.
    /// </summary>
    public int marines_event;
    /// <summary>
    /// leader_name and name each use a one-byte length prefix.
    /// </summary>
    public string leader_name;
    public string name;
    /// <summary>
    /// time stays uint and is read and written with no cast.
    /// </summary>
    public uint time;
    public Proto_MSG_MARINES_SEND_EVENT_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_SEND_EVENT_count(int marines_event, string leader_name, string name, uint time){
        isConfirm = true;
        this.marines_event = marines_event;
        this.leader_name = leader_name;
        this.name = name;
        this.time = time;
    }

    
    public Proto_MSG_MARINES_SEND_EVENT_count(System.IO.BinaryReader br):
        base(br){
            // The event byte comes first, then the two strings, then time.
            this.marines_event = br.ReadByte();
            this.leader_name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.time = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Throws OverflowException if marines_event lies outside 0..255.
        bw.writeByte(System.Convert.ToByte(this.marines_event));
        byte[] leader_name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.leader_name);
        bw.writeByte(System.Convert.ToByte(leader_name_loc1.Length));
        bw.writeDatas(leader_name_loc1);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // For example, event 1 with two empty names and time 0 renders as
        // "{marines_event:1,leader_name:,name:,time:0}".
        _sb.Append("marines_event:");_sb.Append(this.marines_event);_sb.Append(",");;
        _sb.Append("leader_name:");_sb.Append(this.leader_name);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("time:");_sb.Append(this.time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_GET_LEAVE_MSG = 440
/// 
public class Proto_MSG_MARINES_GET_LEAVE_MSG : ProtoDataClass{
    /// <summary>
    /// Empty request, id 440.
    /// </summary>
    public Proto_MSG_MARINES_GET_LEAVE_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_GET_LEAVE_MSG(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 440;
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
/// 协议 MSG_MARINES_SEND_LEAVE_MSG = 441
/// 
public class Proto_MSG_MARINES_SEND_LEAVE_MSG : ProtoDataClass{
    /// <summary>
    /// Empty payload, id 441.
    /// </summary>
    public Proto_MSG_MARINES_SEND_LEAVE_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_SEND_LEAVE_MSG(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 441;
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
/// 协议 MSG_MARINES_FOCUS = 442
/// 
public class Proto_MSG_MARINES_FOCUS : ProtoDataClass{
    /// <summary>
    /// marines_id comes first, then one focus byte.
    /// </summary>
    public int marines_id;
    /// <summary>
    /// focus travels as one byte, 0..255.
    /// </summary>
    public int focus;
    public Proto_MSG_MARINES_FOCUS(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_FOCUS(int marines_id, int focus){
        isConfirm = true;
        this.marines_id = marines_id;
        this.focus = focus;
    }

    
    public Proto_MSG_MARINES_FOCUS(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.focus = br.ReadByte();
    }
    public override uint getProtoID() {
        return 442;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
        bw.writeByte(System.Convert.ToByte(this.focus));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // For example, marines_id 12 with focus 1 renders as "{marines_id:12,focus:1}".
        _sb.Append("marines_id:");_sb.Append(this.marines_id);_sb.Append(",");;
        _sb.Append("focus:");_sb.Append(this.focus);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_FOCUS_OK = 443
/// 
public class Proto_MSG_MARINES_FOCUS_OK : ProtoDataClass{
    /// <summary>
    /// Named values 0 and 1. result is the only field in this class.
    /// </summary>
    public const byte reason_uncare_ok = 0;
    public const byte reason_care_ok = 1;
    /// <summary>
    /// One byte on the wire; ReadByte makes it 0..255.
    /// </summary>
    public int result;
    public Proto_MSG_MARINES_FOCUS_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_FOCUS_OK(int result){
        isConfirm = true;
        this.result = result;
    }

    
    public Proto_MSG_MARINES_FOCUS_OK(System.IO.BinaryReader br):
        base(br){
            this.result = br.ReadByte();
    }
    public override uint getProtoID() {
        return 443;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.result));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("result:");_sb.Append(this.result);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_EXIT_OK = 444
/// 
public class Proto_MSG_MARINES_EXIT_OK : ProtoDataClass{
    /// <summary>
    /// Named values 0 and 1. result is the only field in this class.
    /// </summary>
    public const byte result_ok = 0;
    public const byte reason_exit_forbid = 1;
    /// <summary>
    /// Single byte, written with Convert.ToByte and therefore limited to 0..255.
    /// </summary>
    public int result;
    public Proto_MSG_MARINES_EXIT_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_EXIT_OK(int result){
        isConfirm = true;
        this.result = result;
    }

    
    public Proto_MSG_MARINES_EXIT_OK(System.IO.BinaryReader br):
        base(br){
            this.result = br.ReadByte();
    }
    public override uint getProtoID() {
        return 444;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.result));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("result:");_sb.Append(this.result);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_APPLIES_NOTIFY = 448
/// 
public class Proto_MSG_MARINES_APPLIES_NOTIFY : ProtoDataClass{
    /// <summary>
    /// No fields; id 448 alone.
    /// </summary>
    public Proto_MSG_MARINES_APPLIES_NOTIFY(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_APPLIES_NOTIFY(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 448;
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
/// 协议 MSG_MARINES_LEAVE_MSG = 449
/// 
public class Proto_MSG_MARINES_LEAVE_MSG : ProtoDataClass{
    /// <summary>
    /// Empty payload, id 449.
    /// </summary>
    public Proto_MSG_MARINES_LEAVE_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_LEAVE_MSG(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 449;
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
/// 协议 MSG_MARINES_DEAL_LEAVE_MSG = 450
/// 
public class Proto_MSG_MARINES_DEAL_LEAVE_MSG : ProtoDataClass{
    /// <summary>
    /// Empty payload, id 450.
    /// </summary>
    public Proto_MSG_MARINES_DEAL_LEAVE_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_DEAL_LEAVE_MSG(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 450;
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
/// 协议 MSG_MARINES_APPLY_OK = 451
/// 
public class Proto_MSG_MARINES_APPLY_OK : ProtoDataClass{
    /// <summary>
    /// A 32-bit marines id, cast through uint like the other marines ids.
    /// </summary>
    public int marines_id;
    public Proto_MSG_MARINES_APPLY_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_APPLY_OK(int marines_id){
        isConfirm = true;
        this.marines_id = marines_id;
    }

    
    public Proto_MSG_MARINES_APPLY_OK(System.IO.BinaryReader br):
        base(br){
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 451;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("marines_id:");_sb.Append(this.marines_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_APPOINT_ASSISTANT = 452
/// 
public class Proto_MSG_MARINES_APPOINT_ASSISTANT : ProtoDataClass{
    /// <summary>
    /// The appoint byte comes first, then uid.
    /// </summary>
    public int appoint;
    public uint uid;
    public Proto_MSG_MARINES_APPOINT_ASSISTANT(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_APPOINT_ASSISTANT(int appoint, uint uid){
        isConfirm = true;
        this.appoint = appoint;
        this.uid = uid;
    }

    
    public Proto_MSG_MARINES_APPOINT_ASSISTANT(System.IO.BinaryReader br):
        base(br){
            // Reads appoint and then uid, matching writeBytes.
            this.appoint = br.ReadByte();
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 452;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Throws OverflowException if appoint lies outside 0..255.
        bw.writeByte(System.Convert.ToByte(this.appoint));
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("appoint:");_sb.Append(this.appoint);_sb.Append(",");;
        _sb.Append("uid:");_sb.Append(this.uid);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_APPOINT_RESPONSE = 453
/// 
public class Proto_MSG_MARINES_APPOINT_RESPONSE : ProtoDataClass{
    /// <summary>
    /// The res byte, then uid: the same layout as the appoint request.
    /// </summary>
    public int res;
    public uint uid;
    public Proto_MSG_MARINES_APPOINT_RESPONSE(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_APPOINT_RESPONSE(int res, uint uid){
        isConfirm = true;
        this.res = res;
        this.uid = uid;
    }

    
    public Proto_MSG_MARINES_APPOINT_RESPONSE(System.IO.BinaryReader br):
        base(br){
            this.res = br.ReadByte();
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 453;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Throws OverflowException if res lies outside 0..255.
        bw.writeByte(System.Convert.ToByte(this.res));
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("res:");_sb.Append(this.res);_sb.Append(",");;
        _sb.Append("uid:");_sb.Append(this.uid);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_APPOINT_NOTICE = 454
/// 
public class Proto_MSG_MARINES_APPOINT_NOTICE : ProtoDataClass{
    /// <summary>
    /// res, then uid, then a name with a one-byte prefix.
    /// </summary>
    public int res;
    public uint uid;
    public string name;
    public Proto_MSG_MARINES_APPOINT_NOTICE(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_APPOINT_NOTICE(int res, uint uid, string name){
        isConfirm = true;
        this.res = res;
        this.uid = uid;
        this.name = name;
    }

    
    public Proto_MSG_MARINES_APPOINT_NOTICE(System.IO.BinaryReader br):
        base(br){
            this.res = br.ReadByte();
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            // name comes last, so its length byte is the first byte after uid.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 454;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.res));
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        // Throws ArgumentNullException if name is null. Convert.ToByte on the next line throws
        // OverflowException when its UTF-8 form exceeds 255 bytes.
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // For example, res 0, uid 42 and name "x" render as "{res:0,uid:42,name:x}".
        _sb.Append("res:");_sb.Append(this.res);_sb.Append(",");;
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_MARINES_RESIGN = 455
/// 
public class Proto_MSG_MARINES_RESIGN : ProtoDataClass{
    /// <summary>
    /// Empty request, id 455.
    /// </summary>
    public Proto_MSG_MARINES_RESIGN(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_RESIGN(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 455;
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
/// 协议 MSG_MARINES_RESIGN_RESPONSE = 456
/// 
public class Proto_MSG_MARINES_RESIGN_RESPONSE : ProtoDataClass{
    /// <summary>
    /// One-byte result, 0..255.
    /// </summary>
    public int res;
    public Proto_MSG_MARINES_RESIGN_RESPONSE(){
        isConfirm = true;
    }

    
    public Proto_MSG_MARINES_RESIGN_RESPONSE(int res){
        isConfirm = true;
        this.res = res;
    }

    
    public Proto_MSG_MARINES_RESIGN_RESPONSE(System.IO.BinaryReader br):
        base(br){
            this.res = br.ReadByte();
    }
    public override uint getProtoID() {
        return 456;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Throws OverflowException outside 0..255.
        bw.writeByte(System.Convert.ToByte(this.res));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("res:");_sb.Append(this.res);
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

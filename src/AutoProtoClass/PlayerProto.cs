/*
 * Defines the player messages exchanged as binary packets, plus two list-element classes that are
 * encoded inside them. Each class keeps public fields and can be built three ways: empty, from
 * field values, or parsed from a BinaryReader. The reader constructor consumes the fields in a
 * fixed order, and writeBytes emits the same fields in the same order into a MyBinaryArr, so the
 * two must always change together. Strings are UTF-8 with a one-byte or two-byte length prefix,
 * lists carry a one-byte count, and getProtoID returns the number that identifies a top-level
 * message. ToString builds a brace-wrapped field dump.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_PLAYER_GET_BASE_INFO = 101
/// 
public class Proto_MSG_PLAYER_GET_BASE_INFO : ProtoDataClass{
    /// <summary>
    /// Carried as four bytes through the ProtoStreamUtil UInt32 Reverse helpers, so any uint value,
    /// from 0 up to 4294967295, survives a write followed by a read unchanged.
    /// </summary>
    public uint uid;
    /// <summary>
    /// The empty constructor only sets isConfirm and leaves uid at 0; the reader constructor below
    /// never sets isConfirm itself and leaves that to base(br).
    /// </summary>
    public Proto_MSG_PLAYER_GET_BASE_INFO(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Used to build an outgoing message from a value; every value constructor in this file sets
    /// isConfirm to true before it assigns the fields.
    /// </summary>
    public Proto_MSG_PLAYER_GET_BASE_INFO(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    /// <summary>
    /// Reads exactly four bytes after whatever base(br) consumes, which are the same four bytes
    /// that writeBytes emits, so the body layout is identical in both directions.
    /// </summary>
    public Proto_MSG_PLAYER_GET_BASE_INFO(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    /// <summary>
    /// Message number 101. The two list-element classes in this file do not override this method;
    /// only the top-level messages return their own number here.
    /// </summary>
    public override uint getProtoID() {
        return 101;
    }

    
    /// <summary>
    /// Writes only the body, which is the uid. Nothing in this method adds a message number or a
    /// length to the output.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
    }
           


    // ToString
    public override string ToString(){
        // Produces {uid:N}. In every ToString here the last field skips the comma, so no separator
        // ever trails before the closing brace.
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_BASE_INFO = 102
/// 
public class Proto_MSG_PLAYER_BASE_INFO : ProtoDataClass{
    /// <summary>
    /// Fields appear in wire order, and both the reader constructor and writeBytes follow that
    /// order. If a field is added or moved in one place but not the other, every later field is
    /// read from the wrong offset.
    /// </summary>
    public uint uid;
    public int marines_id;
    public string name;
    public string desc;
    public int like;
    public int liked;
    public int follow;
    public int fans;
    public int lv;
    public uint coin;
    public int type;
    public int face;
    public int role_id;
    public string region;
    public int sex;
    public uint picture_id;
    public uint dan;
    public uint score;
    public string face_url;
    public uint diamond;
    /// <summary>
    /// Must be a non-null array before writeBytes or ToString runs, because both read its Length.
    /// The reader constructor always allocates it, possibly with length 0, but the empty
    /// constructor leaves it null.
    /// </summary>
    public Proto_MSG_PLAYER_BASE_INFO_skin_count[] skin_count;
    public string backup_name;
    public uint today_online;
    public int online_state;
    public int is_follow;
    public uint left_name_time;
    public Proto_MSG_PLAYER_BASE_INFO(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Keeps the references it is given. A string or array is never copied, so later changes to the
    /// passed skin_count array also show up in this message.
    /// </summary>
    public Proto_MSG_PLAYER_BASE_INFO(uint uid, int marines_id, string name, string desc, int like, int liked, int follow, int fans, int lv, uint coin, int type, int face, int role_id, string region, int sex, uint picture_id, uint dan, uint score, string face_url, uint diamond, Proto_MSG_PLAYER_BASE_INFO_skin_count[] skin_count, string backup_name, uint today_online, int online_state, int is_follow, uint left_name_time){
        isConfirm = true;
        this.uid = uid;
        this.marines_id = marines_id;
        this.name = name;
        this.desc = desc;
        this.like = like;
        this.liked = liked;
        this.follow = follow;
        this.fans = fans;
        this.lv = lv;
        this.coin = coin;
        this.type = type;
        this.face = face;
        this.role_id = role_id;
        this.region = region;
        this.sex = sex;
        this.picture_id = picture_id;
        this.dan = dan;
        this.score = score;
        this.face_url = face_url;
        this.diamond = diamond;
        this.skin_count = skin_count;
        this.backup_name = backup_name;
        this.today_online = today_online;
        this.online_state = online_state;
        this.is_follow = is_follow;
        this.left_name_time = left_name_time;
    }

    
    /// <summary>
    /// Parses all 26 fields in wire order straight from br. Each read moves the stream forward, so
    /// the position at which a field is read depends on the sizes of every field before it.
    /// </summary>
    public Proto_MSG_PLAYER_BASE_INFO(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            // Signed fields travel as unsigned 32-bit values and are cast back. For example, a
            // wire value of 4294967295 becomes -1 here, and writeBytes casts -1 back to
            // 4294967295, so negative values survive a write followed by a read.
            this.marines_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // A one-byte length prefix comes first, so name holds at most 255 UTF-8 bytes. If the
            // stream ends early, ReadBytes returns fewer bytes than asked, and the string is
            // decoded from whatever was returned.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            // desc uses a two-byte prefix read through readUInt16Reverse, which allows up to 65535
            // encoded bytes. A prefix of 0 yields an empty string, never null.
            this.desc = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.like = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.liked = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.follow = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.fans = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.lv = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.coin = ProtoStreamUtil.readUInt32Reverse(br);
            // One-byte fields widen to int, so type, sex, online_state and is_follow always lie
            // between 0 and 255 after parsing.
            this.type = br.ReadByte();
            this.face = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.role_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.region = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.sex = br.ReadByte();
            this.picture_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.dan = ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            this.face_url = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.diamond = ProtoStreamUtil.readUInt32Reverse(br);
            // A single count byte limits the list to 255 entries. Each entry then parses its own
            // body directly from the same reader, one after another.
            int skin_count_loc1 = br.ReadByte();
            this.skin_count = new Proto_MSG_PLAYER_BASE_INFO_skin_count[skin_count_loc1];
        // Each element reads exactly four bytes, so this loop moves br forward by 4 × count. For
        // example, a count of 3 consumes 12 bytes before backup_name starts.
        for(var i_skin_count_loc3 = 0;i_skin_count_loc3 < skin_count_loc1;++i_skin_count_loc3)
        {
                    this.skin_count[i_skin_count_loc3] = new Proto_MSG_PLAYER_BASE_INFO_skin_count(br);
        }

            // backup_name uses the one-byte length prefix, like name and region, so it is also
            // limited to 255 encoded bytes.
            this.backup_name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.today_online = ProtoStreamUtil.readUInt32Reverse(br);
            this.online_state = br.ReadByte();
            this.is_follow = br.ReadByte();
            // left_name_time is the last field read. Any bytes after it stay unread in br.
            this.left_name_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 102;
    }

    
    /// <summary>
    /// Emits the fields in the same order as the reader constructor. If name, desc, region,
    /// face_url or backup_name is null, Encoding.UTF8.GetBytes throws, so every string must be set
    /// first.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.marines_id, bw);
        // The length is counted in encoded bytes, not characters. For example, 100 characters that
        // each encode to three bytes make 300 bytes, which does not fit the one-byte prefix.
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        // Convert.ToByte throws OverflowException for lengths above 255. The bytes for uid and
        // marines_id are already in bw by that point, so a failed write leaves a partial body
        // behind.
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] desc_loc1 = System.Text.Encoding.UTF8.GetBytes(this.desc);
        // The two-byte prefix limits desc to 65535 encoded bytes; above that, Convert.ToUInt16
        // throws.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(desc_loc1.Length), bw);
        bw.writeDatas(desc_loc1);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.like, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.liked, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.follow, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.fans, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.lv, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.coin, bw);
        // type must lie between 0 and 255, because Convert.ToByte throws on negative or larger
        // values. This differs from the 32-bit fields, which use plain unchecked casts and accept
        // any int.
        bw.writeByte(System.Convert.ToByte(this.type));
        ProtoStreamUtil.writeUInt32Reverse((uint)this.face, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.role_id, bw);
        byte[] region_loc1 = System.Text.Encoding.UTF8.GetBytes(this.region);
        bw.writeByte(System.Convert.ToByte(region_loc1.Length));
        bw.writeDatas(region_loc1);
        bw.writeByte(System.Convert.ToByte(this.sex));
        ProtoStreamUtil.writeUInt32Reverse(this.picture_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.dan, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        byte[] face_url_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face_url);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_url_loc1.Length), bw);
        bw.writeDatas(face_url_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.diamond, bw);
        // Writes the count byte, then each element's body. An array of 256 or more entries throws
        // here, and a null entry throws when the loop calls writeBytes on it.
        bw.writeByte(System.Convert.ToByte(this.skin_count.Length));
        for(var i_skin_count_loc3 = 0;i_skin_count_loc3 < this.skin_count.Length;++i_skin_count_loc3)
        {
            this.skin_count[i_skin_count_loc3].writeBytes(bw);
        }

        byte[] backup_name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.backup_name);
        bw.writeByte(System.Convert.ToByte(backup_name_loc1.Length));
        bw.writeDatas(backup_name_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.today_online, bw);
        // online_state and is_follow are each written as one byte and must therefore lie between 0
        // and 255; Convert.ToByte throws outside that range.
        bw.writeByte(System.Convert.ToByte(this.online_state));
        bw.writeByte(System.Convert.ToByte(this.is_follow));
        ProtoStreamUtil.writeUInt32Reverse(this.left_name_time, bw);
    }
           


    // ToString
    public override string ToString(){
        // A field with a null string value adds nothing after its label, because
        // StringBuilder.Append ignores a null string; the text then shows name:, with nothing
        // before the comma.
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("marines_id:");_sb.Append(this.marines_id);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("desc:");_sb.Append(this.desc);_sb.Append(",");;
        _sb.Append("like:");_sb.Append(this.like);_sb.Append(",");;
        _sb.Append("liked:");_sb.Append(this.liked);_sb.Append(",");;
        _sb.Append("follow:");_sb.Append(this.follow);_sb.Append(",");;
        _sb.Append("fans:");_sb.Append(this.fans);_sb.Append(",");;
        _sb.Append("lv:");_sb.Append(this.lv);_sb.Append(",");;
        _sb.Append("coin:");_sb.Append(this.coin);_sb.Append(",");;
        _sb.Append("type:");_sb.Append(this.type);_sb.Append(",");;
        _sb.Append("face:");_sb.Append(this.face);_sb.Append(",");;
        _sb.Append("role_id:");_sb.Append(this.role_id);_sb.Append(",");;
        _sb.Append("region:");_sb.Append(this.region);_sb.Append(",");;
        _sb.Append("sex:");_sb.Append(this.sex);_sb.Append(",");;
        _sb.Append("picture_id:");_sb.Append(this.picture_id);_sb.Append(",");;
        _sb.Append("dan:");_sb.Append(this.dan);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("face_url:");_sb.Append(this.face_url);_sb.Append(",");;
        _sb.Append("diamond:");_sb.Append(this.diamond);_sb.Append(",");;
        // Lists render as [len:N, followed by their elements. Two skins with ids 5 and 7 give
        // [len:2,{skin_id:5},{skin_id:7}], and an empty list gives [len:0,].
        _sb.Append("skin_count:");_sb.Append("[len:" + this.skin_count.Length + ",");
        for(var skin_count_loc2 = 0;skin_count_loc2 < this.skin_count.Length;++skin_count_loc2)
        {
            // A comma goes before every element except the first, so no comma follows the last
            // element inside the brackets.
            if(skin_count_loc2 != 0){_sb.Append(",");}                    
            _sb.Append(this.skin_count[skin_count_loc2].ToString());                    
        }

        // skin_count is not the last field, so a comma follows its closing bracket, before
        // backup_name.
        _sb.Append("]");_sb.Append(",");;
        _sb.Append("backup_name:");_sb.Append(this.backup_name);_sb.Append(",");;
        _sb.Append("today_online:");_sb.Append(this.today_online);_sb.Append(",");;
        _sb.Append("online_state:");_sb.Append(this.online_state);_sb.Append(",");;
        _sb.Append("is_follow:");_sb.Append(this.is_follow);_sb.Append(",");;
        // As the last field, left_name_time gets no trailing comma before the closing brace.
        _sb.Append("left_name_time:");_sb.Append(this.left_name_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_BASE_INFO_skin_count = 102
/// 
public class Proto_MSG_PLAYER_BASE_INFO_skin_count : ProtoDataClass{
    /// <summary>
    /// Element of the skin_count list. This class has no getProtoID override, and in this file it
    /// is read and written only inside Proto_MSG_PLAYER_BASE_INFO.
    /// </summary>
    public int skin_id;
    public Proto_MSG_PLAYER_BASE_INFO_skin_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_BASE_INFO_skin_count(int skin_id){
        isConfirm = true;
        this.skin_id = skin_id;
    }

    
    /// <summary>
    /// Reads one four-byte value and carries no count or length of its own. The parent's count byte
    /// decides how many of these elements follow one another.
    /// </summary>
    public Proto_MSG_PLAYER_BASE_INFO_skin_count(System.IO.BinaryReader br):
        base(br){
            // skin_id is signed on this side but unsigned on the wire, so a wire value above
            // 2147483647 comes back negative.
            this.skin_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    /// <summary>
    /// Emits the four bytes that the reader constructor expects. The parent writes the count before
    /// calling this method for each element.
    /// </summary>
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

/// 
/// 协议 MSG_PLAYER_NEED_NAME = 103
/// 
public class Proto_MSG_PLAYER_NEED_NAME : ProtoDataClass{
    /// <summary>
    /// Message with no fields. The reader consumes nothing beyond base(br), and writeBytes emits no
    /// bytes, so only the number from getProtoID tells it apart from the other empty messages.
    /// </summary>
    public Proto_MSG_PLAYER_NEED_NAME(){
        isConfirm = true;
    }

    
    /// <summary>
    /// No body bytes are read, so the reader position after construction is wherever base(br) left
    /// it.
    /// </summary>
    public Proto_MSG_PLAYER_NEED_NAME(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 103;
    }

    
    /// <summary>
    /// The body is empty; the message is fully described by its number.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
    }
           


    // ToString
    public override string ToString(){
        // Always returns {} because there are no fields to list.
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_SET_SEX_NAME = 104
/// 
public class Proto_MSG_PLAYER_SET_SEX_NAME : ProtoDataClass{
    /// <summary>
    /// sex goes on the wire as one byte, and name as a UTF-8 string with a one-byte length. The
    /// reply with number 105 uses the same layout.
    /// </summary>
    public int sex;
    public string name;
    public Proto_MSG_PLAYER_SET_SEX_NAME(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_SET_SEX_NAME(int sex, string name){
        isConfirm = true;
        this.sex = sex;
        this.name = name;
    }

    
    public Proto_MSG_PLAYER_SET_SEX_NAME(System.IO.BinaryReader br):
        base(br){
            // Reads one byte, so sex is always between 0 and 255 after parsing.
            this.sex = br.ReadByte();
            // The length byte limits name to 255 encoded bytes.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 104;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // sex is written first and name second, the same order the reader uses. sex outside 0 to
        // 255 makes Convert.ToByte throw before any name bytes are written.
        bw.writeByte(System.Convert.ToByte(this.sex));
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        // Throws OverflowException when the encoded name is longer than 255 bytes; a null name has
        // already thrown at GetBytes one step earlier.
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("sex:");_sb.Append(this.sex);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_SET_SEX_NAME_OK = 105
/// 
public class Proto_MSG_PLAYER_SET_SEX_NAME_OK : ProtoDataClass{
    public int sex;
    public string name;
    public Proto_MSG_PLAYER_SET_SEX_NAME_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_SET_SEX_NAME_OK(int sex, string name){
        isConfirm = true;
        this.sex = sex;
        this.name = name;
    }

    
    public Proto_MSG_PLAYER_SET_SEX_NAME_OK(System.IO.BinaryReader br):
        base(br){
            // Same wire layout as Proto_MSG_PLAYER_SET_SEX_NAME; only the number from getProtoID
            // differs, 105 instead of 104.
            this.sex = br.ReadByte();
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 105;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Writes the same byte sequence as message 104, so a buffer made by one class can be
        // parsed by the other.
        bw.writeByte(System.Convert.ToByte(this.sex));
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("sex:");_sb.Append(this.sex);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_SET_SEX_NAME_ERROR = 108
/// 
public class Proto_MSG_PLAYER_SET_SEX_NAME_ERROR : ProtoDataClass{
    /// <summary>
    /// Occupies a single byte on the wire, so valid values run from 0 to 255.
    /// </summary>
    public int reason;
    public Proto_MSG_PLAYER_SET_SEX_NAME_ERROR(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_SET_SEX_NAME_ERROR(int reason){
        isConfirm = true;
        this.reason = reason;
    }

    
    public Proto_MSG_PLAYER_SET_SEX_NAME_ERROR(System.IO.BinaryReader br):
        base(br){
            // reason comes back as 0 to 255.
            this.reason = br.ReadByte();
    }
    public override uint getProtoID() {
        return 108;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws if reason is negative or above 255, so nothing is written in that
        // case.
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
/// 协议 MSG_PLAYER_CREATE_ROLE_OK = 126
/// 
public class Proto_MSG_PLAYER_CREATE_ROLE_OK : ProtoDataClass{
    /// <summary>
    /// Message with no fields, number 126. Both the read and the write of the body move zero bytes.
    /// </summary>
    public Proto_MSG_PLAYER_CREATE_ROLE_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_CREATE_ROLE_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 126;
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
/// 协议 MSG_PLAYER_CHANGE_FACE = 135
/// 
public class Proto_MSG_PLAYER_CHANGE_FACE : ProtoDataClass{
    /// <summary>
    /// type is one byte on the wire; url is a UTF-8 string with a two-byte length.
    /// </summary>
    public int type;
    public string url;
    public Proto_MSG_PLAYER_CHANGE_FACE(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_CHANGE_FACE(int type, string url){
        isConfirm = true;
        this.type = type;
        this.url = url;
    }

    
    public Proto_MSG_PLAYER_CHANGE_FACE(System.IO.BinaryReader br):
        base(br){
            // type is read as a byte, so it always lies between 0 and 255.
            this.type = br.ReadByte();
            // The two-byte prefix allows url up to 65535 encoded bytes, far beyond the 255-byte
            // limit of the name fields.
            this.url = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
    }
    public override uint getProtoID() {
        return 135;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // type must lie between 0 and 255 here, or Convert.ToByte throws.
        bw.writeByte(System.Convert.ToByte(this.type));
        byte[] url_loc1 = System.Text.Encoding.UTF8.GetBytes(this.url);
        // Convert.ToUInt16 throws for an encoded url longer than 65535 bytes; a null url already
        // throws at GetBytes.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(url_loc1.Length), bw);
        bw.writeDatas(url_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("type:");_sb.Append(this.type);_sb.Append(",");;
        _sb.Append("url:");_sb.Append(this.url);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_CHANGE_FACE_OK = 136
/// 
public class Proto_MSG_PLAYER_CHANGE_FACE_OK : ProtoDataClass{
    /// <summary>
    /// faceid is a 32-bit field, and face_url uses a two-byte length prefix.
    /// </summary>
    public int faceid;
    public string face_url;
    public Proto_MSG_PLAYER_CHANGE_FACE_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_CHANGE_FACE_OK(int faceid, string face_url){
        isConfirm = true;
        this.faceid = faceid;
        this.face_url = face_url;
    }

    
    public Proto_MSG_PLAYER_CHANGE_FACE_OK(System.IO.BinaryReader br):
        base(br){
            // faceid is read as unsigned and cast to int, so a wire value above 2147483647 becomes
            // negative.
            this.faceid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // face_url is decoded from a two-byte-prefixed UTF-8 run; a prefix of 0 gives an empty
            // string.
            this.face_url = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
    }
    public override uint getProtoID() {
        return 136;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // A negative faceid is cast to uint and written as four bytes; the reader's cast to int
        // restores the original value.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.faceid, bw);
        byte[] face_url_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face_url);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_url_loc1.Length), bw);
        bw.writeDatas(face_url_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("faceid:");_sb.Append(this.faceid);_sb.Append(",");;
        _sb.Append("face_url:");_sb.Append(this.face_url);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_UPDATE_NOTIFY = 145
/// 
public class Proto_MSG_PLAYER_UPDATE_NOTIFY : ProtoDataClass{
    /// <summary>
    /// Message with no fields, number 145. The reader consumes nothing beyond base(br), and the
    /// writer emits nothing.
    /// </summary>
    public Proto_MSG_PLAYER_UPDATE_NOTIFY(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_UPDATE_NOTIFY(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 145;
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
/// 协议 MSG_PLAYER_UPDATE_MOOD = 155
/// 
public class Proto_MSG_PLAYER_UPDATE_MOOD : ProtoDataClass{
    /// <summary>
    /// desc here uses the two-byte length prefix, the same encoding as desc in the base-info
    /// message.
    /// </summary>
    public string desc;
    public Proto_MSG_PLAYER_UPDATE_MOOD(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_UPDATE_MOOD(string desc){
        isConfirm = true;
        this.desc = desc;
    }

    
    public Proto_MSG_PLAYER_UPDATE_MOOD(System.IO.BinaryReader br):
        base(br){
            // Reads the two-byte length, then exactly that many bytes, or fewer if the stream ends
            // first.
            this.desc = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
    }
    public override uint getProtoID() {
        return 155;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // The length counts encoded bytes. For example, 30 characters of three bytes each make a
        // prefix of 90.
        byte[] desc_loc1 = System.Text.Encoding.UTF8.GetBytes(this.desc);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(desc_loc1.Length), bw);
        bw.writeDatas(desc_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("desc:");_sb.Append(this.desc);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_UPDATE_MOOD_OK = 156
/// 
public class Proto_MSG_PLAYER_UPDATE_MOOD_OK : ProtoDataClass{
    /// <summary>
    /// Message with no fields, number 156.
    /// </summary>
    public Proto_MSG_PLAYER_UPDATE_MOOD_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_UPDATE_MOOD_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 156;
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
/// 协议 MSG_PLAYER_CHANGE_ACCOUNT = 157
/// 
public class Proto_MSG_PLAYER_CHANGE_ACCOUNT : ProtoDataClass{
    /// <summary>
    /// Message with no fields, number 157.
    /// </summary>
    public Proto_MSG_PLAYER_CHANGE_ACCOUNT(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_CHANGE_ACCOUNT(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 157;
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
/// 协议 MSG_PLAYER_CHANG_ACCOUNT_OK = 158
/// 
public class Proto_MSG_PLAYER_CHANG_ACCOUNT_OK : ProtoDataClass{
    /// <summary>
    /// Message with no fields, number 158. Its class name uses CHANG rather than CHANGE, and it
    /// must be referenced by that exact name.
    /// </summary>
    public Proto_MSG_PLAYER_CHANG_ACCOUNT_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_CHANG_ACCOUNT_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 158;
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
/// 协议 MSG_PLAYER_SELF_BASE_INFO = 159
/// 
public class Proto_MSG_PLAYER_SELF_BASE_INFO : ProtoDataClass{
    /// <summary>
    /// Message with no fields, number 159; the body is empty in both directions.
    /// </summary>
    public Proto_MSG_PLAYER_SELF_BASE_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_SELF_BASE_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 159;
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
/// 协议 MSG_PLAYER_LIKE = 160
/// 
public class Proto_MSG_PLAYER_LIKE : ProtoDataClass{
    /// <summary>
    /// Body of one four-byte uid. Messages 160 to 164 all share this exact layout and differ only
    /// in number.
    /// </summary>
    public uint uid;
    public Proto_MSG_PLAYER_LIKE(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_LIKE(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_PLAYER_LIKE(System.IO.BinaryReader br):
        base(br){
            // Consumes exactly four bytes after base(br).
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 160;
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
/// 协议 MSG_PLAYER_LIKE_RETURN = 161
/// 
public class Proto_MSG_PLAYER_LIKE_RETURN : ProtoDataClass{
    /// <summary>
    /// Same single-uid layout as message 160, with number 161.
    /// </summary>
    public uint uid;
    public Proto_MSG_PLAYER_LIKE_RETURN(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_LIKE_RETURN(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_PLAYER_LIKE_RETURN(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 161;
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
/// 协议 MSG_PLAYER_CANCEL_LIKE = 162
/// 
public class Proto_MSG_PLAYER_CANCEL_LIKE : ProtoDataClass{
    /// <summary>
    /// Same single-uid layout, with number 162.
    /// </summary>
    public uint uid;
    public Proto_MSG_PLAYER_CANCEL_LIKE(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_CANCEL_LIKE(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_PLAYER_CANCEL_LIKE(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 162;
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
/// 协议 MSG_PLAYER_CANCEL_LIKE_OK = 163
/// 
public class Proto_MSG_PLAYER_CANCEL_LIKE_OK : ProtoDataClass{
    /// <summary>
    /// Same single-uid layout, with number 163.
    /// </summary>
    public uint uid;
    public Proto_MSG_PLAYER_CANCEL_LIKE_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_CANCEL_LIKE_OK(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_PLAYER_CANCEL_LIKE_OK(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 163;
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
/// 协议 MSG_PLAYER_GET_BATTLE_INFO = 164
/// 
public class Proto_MSG_PLAYER_GET_BATTLE_INFO : ProtoDataClass{
    /// <summary>
    /// Same single-uid layout, with number 164.
    /// </summary>
    public uint uid;
    public Proto_MSG_PLAYER_GET_BATTLE_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_GET_BATTLE_INFO(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_PLAYER_GET_BATTLE_INFO(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 164;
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
/// 协议 MSG_PLAYER_BATTLE_INFO = 165
/// 
public class Proto_MSG_PLAYER_BATTLE_INFO : ProtoDataClass{
    /// <summary>
    /// The seven uint counters come first, then lv as a signed 32-bit value, then the count list;
    /// the reader and the writer both keep this order.
    /// </summary>
    public uint all_battle;
    public uint all_mvp;
    public uint once_kill;
    public uint once_multi_kill;
    public uint once_score;
    public uint average_score;
    public uint all_kill;
    public int lv;
    /// <summary>
    /// Must be non-null before writeBytes or ToString, because both read Length. The reader
    /// constructor always allocates it, possibly with length 0.
    /// </summary>
    public Proto_MSG_PLAYER_BATTLE_INFO_count[] count;
    public Proto_MSG_PLAYER_BATTLE_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_BATTLE_INFO(uint all_battle, uint all_mvp, uint once_kill, uint once_multi_kill, uint once_score, uint average_score, uint all_kill, int lv, Proto_MSG_PLAYER_BATTLE_INFO_count[] count){
        isConfirm = true;
        this.all_battle = all_battle;
        this.all_mvp = all_mvp;
        this.once_kill = once_kill;
        this.once_multi_kill = once_multi_kill;
        this.once_score = once_score;
        this.average_score = average_score;
        this.all_kill = all_kill;
        this.lv = lv;
        this.count = count;
    }

    
    /// <summary>
    /// Reads eight four-byte fields, which is 32 bytes, then the one-byte count and that many list
    /// entries.
    /// </summary>
    public Proto_MSG_PLAYER_BATTLE_INFO(System.IO.BinaryReader br):
        base(br){
            this.all_battle = ProtoStreamUtil.readUInt32Reverse(br);
            this.all_mvp = ProtoStreamUtil.readUInt32Reverse(br);
            this.once_kill = ProtoStreamUtil.readUInt32Reverse(br);
            this.once_multi_kill = ProtoStreamUtil.readUInt32Reverse(br);
            this.once_score = ProtoStreamUtil.readUInt32Reverse(br);
            this.average_score = ProtoStreamUtil.readUInt32Reverse(br);
            this.all_kill = ProtoStreamUtil.readUInt32Reverse(br);
            this.lv = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // A single count byte limits the list to 255 entries.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_PLAYER_BATTLE_INFO_count[count_loc1];
        // Unlike the skin list, each element here has a variable size because of its two strings,
        // so the stream position for entry k depends on the string lengths of every earlier entry.
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_PLAYER_BATTLE_INFO_count(br);
        }

    }
    public override uint getProtoID() {
        return 165;
    }

    
    /// <summary>
    /// Writes the fields in the same order the reader constructor reads them.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.all_battle, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.all_mvp, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.once_kill, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.once_multi_kill, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.once_score, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.average_score, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.all_kill, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.lv, bw);
        // An array of 256 or more entries makes Convert.ToByte throw after the first 32 bytes have
        // already been written to bw.
        bw.writeByte(System.Convert.ToByte(this.count.Length));
        for(var i_count_loc3 = 0;i_count_loc3 < this.count.Length;++i_count_loc3)
        {
            // Each entry writes its own strings and counters; a null entry or a null string inside
            // one throws here.
            this.count[i_count_loc3].writeBytes(bw);
        }

    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("all_battle:");_sb.Append(this.all_battle);_sb.Append(",");;
        _sb.Append("all_mvp:");_sb.Append(this.all_mvp);_sb.Append(",");;
        _sb.Append("once_kill:");_sb.Append(this.once_kill);_sb.Append(",");;
        _sb.Append("once_multi_kill:");_sb.Append(this.once_multi_kill);_sb.Append(",");;
        _sb.Append("once_score:");_sb.Append(this.once_score);_sb.Append(",");;
        _sb.Append("average_score:");_sb.Append(this.average_score);_sb.Append(",");;
        _sb.Append("all_kill:");_sb.Append(this.all_kill);_sb.Append(",");;
        _sb.Append("lv:");_sb.Append(this.lv);_sb.Append(",");;
        // Same list rendering as skin_count in message 102, for example [len:1,{name:...}].
        _sb.Append("count:");_sb.Append("[len:" + this.count.Length + ",");
        for(var count_loc2 = 0;count_loc2 < this.count.Length;++count_loc2)
        {
            if(count_loc2 != 0){_sb.Append(",");}                    
            _sb.Append(this.count[count_loc2].ToString());                    
        }

        // count is the last field, so no comma follows its closing bracket.
        _sb.Append("]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_BATTLE_INFO_count = 165
/// 
public class Proto_MSG_PLAYER_BATTLE_INFO_count : ProtoDataClass{
    /// <summary>
    /// Element of the count list in message 165. It has no getProtoID override and is encoded
    /// inline, with a string name and a string face followed by six uint counters.
    /// </summary>
    public string name;
    public string face;
    public uint recent_rank;
    /// <summary>
    /// recnet_num and recent_socre are spelled this way in every constructor, in writeBytes and in
    /// ToString, including the labels in the text output.
    /// </summary>
    public uint recnet_num;
    public uint recent_kill;
    public uint recent_multi_kill;
    public uint recent_die;
    public uint recent_socre;
    public Proto_MSG_PLAYER_BATTLE_INFO_count(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Stores the two string references and six counters as given; none of them is copied or
    /// checked.
    /// </summary>
    public Proto_MSG_PLAYER_BATTLE_INFO_count(string name, string face, uint recent_rank, uint recnet_num, uint recent_kill, uint recent_multi_kill, uint recent_die, uint recent_socre){
        isConfirm = true;
        this.name = name;
        this.face = face;
        this.recent_rank = recent_rank;
        this.recnet_num = recnet_num;
        this.recent_kill = recent_kill;
        this.recent_multi_kill = recent_multi_kill;
        this.recent_die = recent_die;
        this.recent_socre = recent_socre;
    }

    
    /// <summary>
    /// Reads the two strings, then 24 bytes of counters. The total size of an entry is therefore 1
    /// + len(name) + 2 + len(face) + 24 bytes.
    /// </summary>
    public Proto_MSG_PLAYER_BATTLE_INFO_count(System.IO.BinaryReader br):
        base(br){
            // name uses the one-byte prefix, so it is limited to 255 encoded bytes.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            // face uses the two-byte prefix, so it is limited to 65535 encoded bytes.
            this.face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.recent_rank = ProtoStreamUtil.readUInt32Reverse(br);
            this.recnet_num = ProtoStreamUtil.readUInt32Reverse(br);
            this.recent_kill = ProtoStreamUtil.readUInt32Reverse(br);
            this.recent_multi_kill = ProtoStreamUtil.readUInt32Reverse(br);
            this.recent_die = ProtoStreamUtil.readUInt32Reverse(br);
            this.recent_socre = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    /// <summary>
    /// Mirrors the reader. A 3-byte name and a 10-byte face give 1 + 3 + 2 + 10 + 24 = 40 bytes for
    /// this entry.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        // Throws when the encoded name exceeds 255 bytes.
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face);
        // Throws when the encoded face exceeds 65535 bytes.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_loc1.Length), bw);
        bw.writeDatas(face_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.recent_rank, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.recnet_num, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.recent_kill, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.recent_multi_kill, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.recent_die, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.recent_socre, bw);
    }
           


    // ToString
    public override string ToString(){
        // Produces {name:...,face:...,...,recent_socre:N}, with the spellings exactly as the
        // fields are named.
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("face:");_sb.Append(this.face);_sb.Append(",");;
        _sb.Append("recent_rank:");_sb.Append(this.recent_rank);_sb.Append(",");;
        _sb.Append("recnet_num:");_sb.Append(this.recnet_num);_sb.Append(",");;
        _sb.Append("recent_kill:");_sb.Append(this.recent_kill);_sb.Append(",");;
        _sb.Append("recent_multi_kill:");_sb.Append(this.recent_multi_kill);_sb.Append(",");;
        _sb.Append("recent_die:");_sb.Append(this.recent_die);_sb.Append(",");;
        _sb.Append("recent_socre:");_sb.Append(this.recent_socre);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_DIAMOND = 166
/// 
public class Proto_MSG_PLAYER_DIAMOND : ProtoDataClass{
    /// <summary>
    /// Single four-byte value; messages 174, 176 and 177 use this same layout under other numbers.
    /// </summary>
    public uint value;
    public Proto_MSG_PLAYER_DIAMOND(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_DIAMOND(uint value){
        isConfirm = true;
        this.value = value;
    }

    
    public Proto_MSG_PLAYER_DIAMOND(System.IO.BinaryReader br):
        base(br){
            // Reads exactly four bytes.
            this.value = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 166;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.value, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("value:");_sb.Append(this.value);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_GET_SIGN_INFO = 167
/// 
public class Proto_MSG_PLAYER_GET_SIGN_INFO : ProtoDataClass{
    /// <summary>
    /// type is written and read as a single byte.
    /// </summary>
    public int type;
    public Proto_MSG_PLAYER_GET_SIGN_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_GET_SIGN_INFO(int type){
        isConfirm = true;
        this.type = type;
    }

    
    public Proto_MSG_PLAYER_GET_SIGN_INFO(System.IO.BinaryReader br):
        base(br){
            // The value is widened to int, so it always lies between 0 and 255.
            this.type = br.ReadByte();
    }
    public override uint getProtoID() {
        return 167;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws if type is negative or above 255.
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
/// 协议 MSG_PLAYER_SIGN_INFO = 168
/// 
public class Proto_MSG_PLAYER_SIGN_INFO : ProtoDataClass{
    /// <summary>
    /// date is unsigned; acc_date is signed and travels as an unsigned 32-bit value.
    /// </summary>
    public uint date;
    public int acc_date;
    public Proto_MSG_PLAYER_SIGN_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_SIGN_INFO(uint date, int acc_date){
        isConfirm = true;
        this.date = date;
        this.acc_date = acc_date;
    }

    
    public Proto_MSG_PLAYER_SIGN_INFO(System.IO.BinaryReader br):
        base(br){
            this.date = ProtoStreamUtil.readUInt32Reverse(br);
            // A wire value above 2147483647 becomes negative here, and writeBytes restores the
            // same four bytes.
            this.acc_date = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 168;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.date, bw);
        // The cast to uint keeps the bit pattern, so -1 is written as 4294967295.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.acc_date, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("date:");_sb.Append(this.date);_sb.Append(",");;
        _sb.Append("acc_date:");_sb.Append(this.acc_date);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_SIGN = 169
/// 
public class Proto_MSG_PLAYER_SIGN : ProtoDataClass{
    /// <summary>
    /// day is a one-byte field, so valid values run from 0 to 255.
    /// </summary>
    public int day;
    public Proto_MSG_PLAYER_SIGN(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_SIGN(int day){
        isConfirm = true;
        this.day = day;
    }

    
    public Proto_MSG_PLAYER_SIGN(System.IO.BinaryReader br):
        base(br){
            // day is always between 0 and 255 after parsing.
            this.day = br.ReadByte();
    }
    public override uint getProtoID() {
        return 169;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws if day is outside 0 to 255.
        bw.writeByte(System.Convert.ToByte(this.day));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("day:");_sb.Append(this.day);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_SIGN_RESULT = 170
/// 
public class Proto_MSG_PLAYER_SIGN_RESULT : ProtoDataClass{
    /// <summary>
    /// res is one byte on the wire.
    /// </summary>
    public int res;
    public Proto_MSG_PLAYER_SIGN_RESULT(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_SIGN_RESULT(int res){
        isConfirm = true;
        this.res = res;
    }

    
    public Proto_MSG_PLAYER_SIGN_RESULT(System.IO.BinaryReader br):
        base(br){
            // res is always between 0 and 255 after parsing.
            this.res = br.ReadByte();
    }
    public override uint getProtoID() {
        return 170;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws if res is outside 0 to 255.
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

/// 
/// 协议 MSG_PLAYER_SET_BACKUP_NAME = 171
/// 
public class Proto_MSG_PLAYER_SET_BACKUP_NAME : ProtoDataClass{
    /// <summary>
    /// uid comes first as four bytes, then name with a one-byte length prefix.
    /// </summary>
    public uint uid;
    public string name;
    public Proto_MSG_PLAYER_SET_BACKUP_NAME(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_SET_BACKUP_NAME(uint uid, string name){
        isConfirm = true;
        this.uid = uid;
        this.name = name;
    }

    
    public Proto_MSG_PLAYER_SET_BACKUP_NAME(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            // The name is limited to 255 encoded bytes by the length byte.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 171;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        // A null name throws at GetBytes after the uid bytes have already been written.
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        // Throws OverflowException when the encoded name is longer than 255 bytes.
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
/// 协议 MSG_PLAYER_SET_BACKUP_RESULT = 172
/// 
public class Proto_MSG_PLAYER_SET_BACKUP_RESULT : ProtoDataClass{
    /// <summary>
    /// A one-byte res comes before a name with a one-byte length. The order differs from message
    /// 171, where a four-byte uid leads.
    /// </summary>
    public int res;
    public string name;
    public Proto_MSG_PLAYER_SET_BACKUP_RESULT(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_SET_BACKUP_RESULT(int res, string name){
        isConfirm = true;
        this.res = res;
        this.name = name;
    }

    
    public Proto_MSG_PLAYER_SET_BACKUP_RESULT(System.IO.BinaryReader br):
        base(br){
            // Two consecutive ReadByte calls: the first byte becomes res, and the second is the
            // length of name.
            this.res = br.ReadByte();
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 172;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // res must lie between 0 and 255, or the write stops before the name.
        bw.writeByte(System.Convert.ToByte(this.res));
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("res:");_sb.Append(this.res);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_FN_SHARE_AWARD = 173
/// 
public class Proto_MSG_PLAYER_FN_SHARE_AWARD : ProtoDataClass{
    /// <summary>
    /// Two four-byte fields; today is signed and acc is unsigned.
    /// </summary>
    public int today;
    public uint acc;
    public Proto_MSG_PLAYER_FN_SHARE_AWARD(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_FN_SHARE_AWARD(int today, uint acc){
        isConfirm = true;
        this.today = today;
        this.acc = acc;
    }

    
    public Proto_MSG_PLAYER_FN_SHARE_AWARD(System.IO.BinaryReader br):
        base(br){
            // today goes through the unsigned read and a cast to int, so negative values survive a
            // write followed by a read.
            this.today = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.acc = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 173;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // The cast to uint writes the raw bit pattern of today.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.today, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.acc, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("today:");_sb.Append(this.today);_sb.Append(",");;
        _sb.Append("acc:");_sb.Append(this.acc);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_UPDATE_SCORE = 174
/// 
public class Proto_MSG_PLAYER_UPDATE_SCORE : ProtoDataClass{
    /// <summary>
    /// Single four-byte value, the same layout as message 166, with number 174.
    /// </summary>
    public uint value;
    public Proto_MSG_PLAYER_UPDATE_SCORE(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_UPDATE_SCORE(uint value){
        isConfirm = true;
        this.value = value;
    }

    
    public Proto_MSG_PLAYER_UPDATE_SCORE(System.IO.BinaryReader br):
        base(br){
            this.value = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 174;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Writes exactly four bytes.
        ProtoStreamUtil.writeUInt32Reverse(this.value, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("value:");_sb.Append(this.value);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_UPDATE_ARENA_SCORE = 175
/// 
public class Proto_MSG_PLAYER_UPDATE_ARENA_SCORE : ProtoDataClass{
    /// <summary>
    /// Message with no fields, number 175; the body is empty in both directions.
    /// </summary>
    public Proto_MSG_PLAYER_UPDATE_ARENA_SCORE(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_UPDATE_ARENA_SCORE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 175;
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
/// 协议 MSG_PLAYER_UPDATE_DAN = 176
/// 
public class Proto_MSG_PLAYER_UPDATE_DAN : ProtoDataClass{
    /// <summary>
    /// Single four-byte value, with number 176.
    /// </summary>
    public uint value;
    public Proto_MSG_PLAYER_UPDATE_DAN(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_UPDATE_DAN(uint value){
        isConfirm = true;
        this.value = value;
    }

    
    public Proto_MSG_PLAYER_UPDATE_DAN(System.IO.BinaryReader br):
        base(br){
            // Reads exactly four bytes.
            this.value = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 176;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.value, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("value:");_sb.Append(this.value);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_PLAYER_UPDATE_COIN = 177
/// 
public class Proto_MSG_PLAYER_UPDATE_COIN : ProtoDataClass{
    /// <summary>
    /// Single four-byte value named num, with number 177.
    /// </summary>
    public uint num;
    public Proto_MSG_PLAYER_UPDATE_COIN(){
        isConfirm = true;
    }

    
    public Proto_MSG_PLAYER_UPDATE_COIN(uint num){
        isConfirm = true;
        this.num = num;
    }

    
    public Proto_MSG_PLAYER_UPDATE_COIN(System.IO.BinaryReader br):
        base(br){
            // Reads four bytes; any uint, up to 4294967295, round-trips without a cast.
            this.num = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 177;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Writes the four bytes that the reader constructor consumes.
        ProtoStreamUtil.writeUInt32Reverse(this.num, bw);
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
}

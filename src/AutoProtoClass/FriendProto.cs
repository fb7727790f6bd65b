/*
 * Defines the friend-list messages and their nested entry records. Each one can be built from
 * field values, read from a BinaryReader or written to a MyBinaryArr. The reader constructor and
 * writeBytes walk the same fields in the same order, so field order is the wire layout, and
 * changing one side alone shifts every later field. Numbers travel as single bytes or through the
 * ProtoStreamUtil 16- and 32-bit helpers. Strings are UTF-8 behind a one- or two-byte length
 * prefix, and arrays are a one-byte count followed by entries back to back. Messages without
 * fields have an empty payload and print as {}.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_FRIEND_GET_LIST = 681
/// 
public class Proto_MSG_FRIEND_GET_LIST : ProtoDataClass{
    /// <summary>
    /// Sent as a single byte, so only 0 to 255 round-trip; writeBytes throws OverflowException
    /// through Convert.ToByte for anything outside that range.
    /// </summary>
    public int type;
    /// <summary>
    /// Sent as four bytes through ProtoStreamUtil; writeBytes casts it to uint, so in the default
    /// unchecked context a page of -1 goes out as 4294967295 and is cast back to -1 when read.
    /// </summary>
    public int page;
    /// <summary>
    /// The parameterless and value constructors set isConfirm here, while the reader constructor
    /// leaves it to base(br).
    /// </summary>
    public Proto_MSG_FRIEND_GET_LIST(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_GET_LIST(int type, int page){
        isConfirm = true;
        this.type = type;
        this.page = page;
    }

    
    /// <summary>
    /// Reads in exactly the order writeBytes emits: one byte for type, then four bytes for page,
    /// five bytes after whatever base(br) consumes.
    /// </summary>
    public Proto_MSG_FRIEND_GET_LIST(System.IO.BinaryReader br):
        base(br){
            this.type = br.ReadByte();
            this.page = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 681;
    }

    
    /// <summary>
    /// type must be written before page to stay in step with the reader constructor; swapping them
    /// would make the reader take a byte of page as type.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.type));
        ProtoStreamUtil.writeUInt32Reverse((uint)this.page, bw);
    }
           


    // ToString
    public override string ToString(){
        // Builds a brace-wrapped name:value dump with no quoting, e.g. type 1 and page 2 give
        // {type:1,page:2}.
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("type:");_sb.Append(this.type);_sb.Append(",");;
        _sb.Append("page:");_sb.Append(this.page);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_FRIEND_INFO = 682
/// 
public class Proto_MSG_FRIEND_INFO : ProtoDataClass{
    /// <summary>
    /// The header comes before the entries: one byte for type, five four-byte values, then a
    /// one-byte entry count, 22 bytes before the first entry.
    /// </summary>
    public int type;
    public int cur_page;
    public int total_page;
    /// <summary>
    /// These three counts are unsigned and pass through ProtoStreamUtil without a cast, unlike
    /// cur_page and total_page, which are cast between int and uint.
    /// </summary>
    public uint fans_num;
    public uint follows_num;
    public uint shields_num;
    /// <summary>
    /// The length goes on the wire as one byte, so at most 255 entries can be written.
    /// </summary>
    public Proto_MSG_FRIEND_INFO_count[] count;
    /// <summary>
    /// Leaves count null, so count must be assigned before writeBytes or ToString is called, or
    /// they throw NullReferenceException.
    /// </summary>
    public Proto_MSG_FRIEND_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_INFO(int type, int cur_page, int total_page, uint fans_num, uint follows_num, uint shields_num, Proto_MSG_FRIEND_INFO_count[] count){
        isConfirm = true;
        this.type = type;
        this.cur_page = cur_page;
        this.total_page = total_page;
        this.fans_num = fans_num;
        this.follows_num = follows_num;
        this.shields_num = shields_num;
        this.count = count;
    }

    
    public Proto_MSG_FRIEND_INFO(System.IO.BinaryReader br):
        base(br){
            this.type = br.ReadByte();
            this.cur_page = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.total_page = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.fans_num = ProtoStreamUtil.readUInt32Reverse(br);
            this.follows_num = ProtoStreamUtil.readUInt32Reverse(br);
            this.shields_num = ProtoStreamUtil.readUInt32Reverse(br);
            // A count byte of 0 produces an empty array rather than null, so a decoded message can
            // always be written back or printed.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_FRIEND_INFO_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    // Each entry constructor reads its own variable-length record from the same
                    // reader, so entries have to be parsed in sequence; a mis-sized entry shifts
                    // every later one.
                    this.count[i_count_loc3] = new Proto_MSG_FRIEND_INFO_count(br);
        }

    }
    public override uint getProtoID() {
        return 682;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.type));
        ProtoStreamUtil.writeUInt32Reverse((uint)this.cur_page, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.total_page, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.fans_num, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.follows_num, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.shields_num, bw);
        // Convert.ToByte throws OverflowException for more than 255 entries, and by then the
        // header fields have already gone into bw.
        bw.writeByte(System.Convert.ToByte(this.count.Length));
        for(var i_count_loc3 = 0;i_count_loc3 < this.count.Length;++i_count_loc3)
        {
            // Each entry writes only its fields and no message number, so entries sit back to back
            // after the count byte.
            this.count[i_count_loc3].writeBytes(bw);
        }

    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("type:");_sb.Append(this.type);_sb.Append(",");;
        _sb.Append("cur_page:");_sb.Append(this.cur_page);_sb.Append(",");;
        _sb.Append("total_page:");_sb.Append(this.total_page);_sb.Append(",");;
        _sb.Append("fans_num:");_sb.Append(this.fans_num);_sb.Append(",");;
        _sb.Append("follows_num:");_sb.Append(this.follows_num);_sb.Append(",");;
        _sb.Append("shields_num:");_sb.Append(this.shields_num);_sb.Append(",");;
        // Prints the length and then the entries, e.g. two entries give count:[len:2,{...},{...}]
        // and none gives count:[len:0,].
        _sb.Append("count:");_sb.Append("[len:" + this.count.Length + ",");
        for(var count_loc2 = 0;count_loc2 < this.count.Length;++count_loc2)
        {
            // The separator goes before every entry except the first, so no comma comes right
            // before the closing bracket once entries exist.
            if(count_loc2 != 0){_sb.Append(",");}                    
            _sb.Append(this.count[count_loc2].ToString());                    
        }

        _sb.Append("]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_FRIEND_INFO_count = 682
/// 
public class Proto_MSG_FRIEND_INFO_count : ProtoDataClass{
    /// <summary>
    /// One friend record inside message 682. It has no getProtoID override here and is read and
    /// written by the parent's loops. Its fixed parts take 22 bytes plus the UTF-8 lengths of name
    /// and face, so name Bob with a 10-byte face makes 35 bytes.
    /// </summary>
    public uint uid;
    public string name;
    public int sex;
    public string face;
    public uint picture_id;
    public uint dan;
    public uint score;
    public int state;
    public int mutual;
    public Proto_MSG_FRIEND_INFO_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_INFO_count(uint uid, string name, int sex, string face, uint picture_id, uint dan, uint score, int state, int mutual){
        isConfirm = true;
        this.uid = uid;
        this.name = name;
        this.sex = sex;
        this.face = face;
        this.picture_id = picture_id;
        this.dan = dan;
        this.score = score;
        this.state = state;
        this.mutual = mutual;
    }

    
    /// <summary>
    /// Fields are read in the order writeBytes writes them; a change in the order of either method
    /// must be made in both.
    /// </summary>
    public Proto_MSG_FRIEND_INFO_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            // name has a one-byte length prefix, so its UTF-8 form is limited to 255 bytes, while
            // face uses a two-byte prefix and may reach 65535 bytes.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.sex = br.ReadByte();
            // The two-byte prefix is read first through ProtoStreamUtil.readUInt16Reverse, and
            // then exactly that many bytes are decoded as UTF-8.
            this.face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.picture_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.dan = ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            // state and mutual are single bytes, so they decode to 0 through 255.
            this.state = br.ReadByte();
            this.mutual = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        // Encoding.UTF8.GetBytes throws ArgumentNullException for a null string, so name and face
        // must be set before writing.
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        // The prefix counts bytes, not characters: two characters of three UTF-8 bytes each get a
        // prefix of 6.
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        bw.writeByte(System.Convert.ToByte(this.sex));
        byte[] face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face);
        // Convert.ToUInt16 throws OverflowException when face encodes to more than 65535 bytes,
        // after uid, name and sex are already in bw.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_loc1.Length), bw);
        bw.writeDatas(face_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.picture_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.dan, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        bw.writeByte(System.Convert.ToByte(this.state));
        bw.writeByte(System.Convert.ToByte(this.mutual));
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
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("state:");_sb.Append(this.state);_sb.Append(",");;
        _sb.Append("mutual:");_sb.Append(this.mutual);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_FRIEND_FOLLOW = 683
/// 
public class Proto_MSG_FRIEND_FOLLOW : ProtoDataClass{
    /// <summary>
    /// The whole payload is this four-byte uid, with no length or count around it.
    /// </summary>
    public uint uid;
    public Proto_MSG_FRIEND_FOLLOW(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_FOLLOW(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_FRIEND_FOLLOW(System.IO.BinaryReader br):
        base(br){
            // Reads the same four bytes that writeBytes emits through writeUInt32Reverse.
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 683;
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
/// 协议 MSG_FRIEND_AGREE = 684
/// 
public class Proto_MSG_FRIEND_AGREE : ProtoDataClass{
    /// <summary>
    /// The payload is empty: writeBytes adds no bytes and the reader constructor reads nothing
    /// beyond base(br).
    /// </summary>
    public Proto_MSG_FRIEND_AGREE(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_AGREE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 684;
    }

    
    /// <summary>
    /// Left empty on purpose, so only the message number distinguishes this message on the wire.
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
/// 协议 MSG_FRIEND_REFUSE = 685
/// 
public class Proto_MSG_FRIEND_REFUSE : ProtoDataClass{
    public Proto_MSG_FRIEND_REFUSE(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_REFUSE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 685;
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
/// 协议 MSG_FRIEND_FOLLOW_OK = 686
/// 
public class Proto_MSG_FRIEND_FOLLOW_OK : ProtoDataClass{
    /// <summary>
    /// Same four-byte uid layout as message 683, under a different message number.
    /// </summary>
    public uint uid;
    public Proto_MSG_FRIEND_FOLLOW_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_FOLLOW_OK(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_FRIEND_FOLLOW_OK(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 686;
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
/// 协议 MSG_FRIEND_AGREE_FRIEND_OK = 687
/// 
public class Proto_MSG_FRIEND_AGREE_FRIEND_OK : ProtoDataClass{
    /// <summary>
    /// No fields; the reader constructor and writeBytes both handle zero payload bytes.
    /// </summary>
    public Proto_MSG_FRIEND_AGREE_FRIEND_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_AGREE_FRIEND_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 687;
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
/// 协议 MSG_FRIEND_REFUSE_OK = 688
/// 
public class Proto_MSG_FRIEND_REFUSE_OK : ProtoDataClass{
    public Proto_MSG_FRIEND_REFUSE_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_REFUSE_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 688;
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
/// 协议 MSG_FRIEND_OFFLINE = 689
/// 
public class Proto_MSG_FRIEND_OFFLINE : ProtoDataClass{
    /// <summary>
    /// No fields; only getProtoID sets it apart from the other empty messages.
    /// </summary>
    public Proto_MSG_FRIEND_OFFLINE(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_OFFLINE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 689;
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
/// 协议 MSG_FRIEND_GET_APPLY_INFO = 690
/// 
public class Proto_MSG_FRIEND_GET_APPLY_INFO : ProtoDataClass{
    /// <summary>
    /// No fields to fill in before sending; writeBytes contributes nothing.
    /// </summary>
    public Proto_MSG_FRIEND_GET_APPLY_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_GET_APPLY_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 690;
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
/// 协议 MSG_FRIEND_APPLY_INFO = 691
/// 
public class Proto_MSG_FRIEND_APPLY_INFO : ProtoDataClass{
    /// <summary>
    /// Same one-byte count array layout as the list in 682, but with no header fields before the
    /// count byte.
    /// </summary>
    public Proto_MSG_FRIEND_APPLY_INFO_count[] count;
    public Proto_MSG_FRIEND_APPLY_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_APPLY_INFO(Proto_MSG_FRIEND_APPLY_INFO_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    /// <summary>
    /// A payload of a single zero byte decodes to an empty array.
    /// </summary>
    public Proto_MSG_FRIEND_APPLY_INFO(System.IO.BinaryReader br):
        base(br){
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_FRIEND_APPLY_INFO_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_FRIEND_APPLY_INFO_count(br);
        }

    }
    public override uint getProtoID() {
        return 691;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws OverflowException for more than 255 entries, and a null count
        // throws NullReferenceException.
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
/// 协议 MSG_FRIEND_APPLY_INFO_count = 691
/// 
public class Proto_MSG_FRIEND_APPLY_INFO_count : ProtoDataClass{
    /// <summary>
    /// Unlike the 682 record, this one has no sex byte and a third string, guild_name. Its fixed
    /// parts total 22 bytes plus the UTF-8 lengths of name, face and guild_name.
    /// </summary>
    public uint uid;
    public string name;
    public string face;
    public int lv;
    public uint power;
    public int viplv;
    public uint team_id;
    public string guild_name;
    public int online_state;
    public Proto_MSG_FRIEND_APPLY_INFO_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_APPLY_INFO_count(uint uid, string name, string face, int lv, uint power, int viplv, uint team_id, string guild_name, int online_state){
        isConfirm = true;
        this.uid = uid;
        this.name = name;
        this.face = face;
        this.lv = lv;
        this.power = power;
        this.viplv = viplv;
        this.team_id = team_id;
        this.guild_name = guild_name;
        this.online_state = online_state;
    }

    
    public Proto_MSG_FRIEND_APPLY_INFO_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            // lv takes four bytes and is cast from uint to int, while viplv two lines down is a
            // single byte limited to 0 through 255.
            this.lv = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.power = ProtoStreamUtil.readUInt32Reverse(br);
            this.viplv = br.ReadByte();
            this.team_id = ProtoStreamUtil.readUInt32Reverse(br);
            // guild_name uses a one-byte prefix like name, so it is limited to 255 UTF-8 bytes.
            this.guild_name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.online_state = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_loc1.Length), bw);
        bw.writeDatas(face_loc1);
        // The uint cast mirrors the int cast in the reader, so lv round-trips bit for bit in the
        // default unchecked context.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.lv, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.power, bw);
        bw.writeByte(System.Convert.ToByte(this.viplv));
        ProtoStreamUtil.writeUInt32Reverse(this.team_id, bw);
        // A null guild_name makes GetBytes throw after uid, name, face, lv, power, viplv and
        // team_id have already been written to bw.
        byte[] guild_name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.guild_name);
        bw.writeByte(System.Convert.ToByte(guild_name_loc1.Length));
        bw.writeDatas(guild_name_loc1);
        bw.writeByte(System.Convert.ToByte(this.online_state));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("face:");_sb.Append(this.face);_sb.Append(",");;
        _sb.Append("lv:");_sb.Append(this.lv);_sb.Append(",");;
        _sb.Append("power:");_sb.Append(this.power);_sb.Append(",");;
        _sb.Append("viplv:");_sb.Append(this.viplv);_sb.Append(",");;
        _sb.Append("team_id:");_sb.Append(this.team_id);_sb.Append(",");;
        _sb.Append("guild_name:");_sb.Append(this.guild_name);_sb.Append(",");;
        _sb.Append("online_state:");_sb.Append(this.online_state);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_FRIEND_FIND_FRIEND = 692
/// 
public class Proto_MSG_FRIEND_FIND_FRIEND : ProtoDataClass{
    /// <summary>
    /// The search text goes out as a one-byte length followed by its UTF-8 bytes, e.g. abc goes out
    /// as 3 followed by three bytes.
    /// </summary>
    public string name;
    public Proto_MSG_FRIEND_FIND_FRIEND(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_FIND_FRIEND(string name){
        isConfirm = true;
        this.name = name;
    }

    
    public Proto_MSG_FRIEND_FIND_FRIEND(System.IO.BinaryReader br):
        base(br){
            // The byte count comes first and then that many bytes are decoded, so the reader needs
            // the prefix written by writeBytes.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
    }
    public override uint getProtoID() {
        return 692;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        // Convert.ToByte throws OverflowException when name encodes to more than 255 bytes.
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
/// 协议 MSG_FRIEND_FIND_RESULT = 693
/// 
public class Proto_MSG_FRIEND_FIND_RESULT : ProtoDataClass{
    /// <summary>
    /// A one-byte count followed by entries, in the same layout as the array in 691.
    /// </summary>
    public Proto_MSG_FRIEND_FIND_RESULT_count[] count;
    public Proto_MSG_FRIEND_FIND_RESULT(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_FIND_RESULT(Proto_MSG_FRIEND_FIND_RESULT_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_FRIEND_FIND_RESULT(System.IO.BinaryReader br):
        base(br){
            // A count byte of 0 gives an empty array, which writeBytes and ToString handle without
            // a null check.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_FRIEND_FIND_RESULT_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_FRIEND_FIND_RESULT_count(br);
        }

    }
    public override uint getProtoID() {
        return 693;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // More than 255 entries makes Convert.ToByte throw before any entry is written.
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
/// 协议 MSG_FRIEND_FIND_RESULT_count = 693
/// 
public class Proto_MSG_FRIEND_FIND_RESULT_count : ProtoDataClass{
    /// <summary>
    /// Matches the 682 record through score but ends with a single is_follow byte instead of state
    /// and mutual. It is one byte shorter, 21 bytes plus the name and face lengths.
    /// </summary>
    public uint uid;
    public string name;
    public int sex;
    public string face;
    public uint picture_id;
    public uint dan;
    public uint score;
    public int is_follow;
    public Proto_MSG_FRIEND_FIND_RESULT_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_FIND_RESULT_count(uint uid, string name, int sex, string face, uint picture_id, uint dan, uint score, int is_follow){
        isConfirm = true;
        this.uid = uid;
        this.name = name;
        this.sex = sex;
        this.face = face;
        this.picture_id = picture_id;
        this.dan = dan;
        this.score = score;
        this.is_follow = is_follow;
    }

    
    public Proto_MSG_FRIEND_FIND_RESULT_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.sex = br.ReadByte();
            // face is read through a two-byte prefix, the same as in the 682 record.
            this.face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.picture_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.dan = ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            this.is_follow = br.ReadByte();
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        bw.writeByte(System.Convert.ToByte(this.sex));
        byte[] face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_loc1.Length), bw);
        bw.writeDatas(face_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.picture_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.dan, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        // is_follow must be 0 through 255, or Convert.ToByte throws OverflowException as the last
        // step of the entry.
        bw.writeByte(System.Convert.ToByte(this.is_follow));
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
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("is_follow:");_sb.Append(this.is_follow);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_FRIEND_ALREADY_FRIEND = 694
/// 
public class Proto_MSG_FRIEND_ALREADY_FRIEND : ProtoDataClass{
    /// <summary>
    /// No fields; both directions handle an empty payload.
    /// </summary>
    public Proto_MSG_FRIEND_ALREADY_FRIEND(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_ALREADY_FRIEND(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 694;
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
/// 协议 MSG_FRIEND_APPLY_FULL = 695
/// 
public class Proto_MSG_FRIEND_APPLY_FULL : ProtoDataClass{
    /// <summary>
    /// No fields; getProtoID is the only member whose value differs from the other empty messages.
    /// </summary>
    public Proto_MSG_FRIEND_APPLY_FULL(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_APPLY_FULL(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 695;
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
/// 协议 MSG_FRIEND_REMOVE_FRIEND = 696
/// 
public class Proto_MSG_FRIEND_REMOVE_FRIEND : ProtoDataClass{
    /// <summary>
    /// The four-byte uid is the entire payload.
    /// </summary>
    public uint uid;
    public Proto_MSG_FRIEND_REMOVE_FRIEND(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_REMOVE_FRIEND(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_FRIEND_REMOVE_FRIEND(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 696;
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
/// 协议 MSG_FRIEND_REMOVE_OK = 697
/// 
public class Proto_MSG_FRIEND_REMOVE_OK : ProtoDataClass{
    /// <summary>
    /// Same uid-only layout as message 696, under a different message number.
    /// </summary>
    public uint uid;
    public Proto_MSG_FRIEND_REMOVE_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_REMOVE_OK(uint uid){
        isConfirm = true;
        this.uid = uid;
    }

    
    public Proto_MSG_FRIEND_REMOVE_OK(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 697;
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
/// 协议 MSG_FRIEND_GET_PUSH = 698
/// 
public class Proto_MSG_FRIEND_GET_PUSH : ProtoDataClass{
    /// <summary>
    /// No fields; writeBytes contributes nothing and ToString always returns {}.
    /// </summary>
    public Proto_MSG_FRIEND_GET_PUSH(){
        isConfirm = true;
    }

    
    public Proto_MSG_FRIEND_GET_PUSH(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 698;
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

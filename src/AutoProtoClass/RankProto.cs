/*
 * Encodes and decodes the binary payloads of two ranking messages: 1252 carries a type byte and a
 * list of player entries, and 1264 carries a list of group entries with leader details. Each outer
 * class reads its fields from a BinaryReader after base(br) has run, and writes the same fields in
 * the same order to a MyBinaryArr in writeBytes. Every list element is handed to the entry class's
 * own reader and writer. The two sides must change together, since no field can be found without
 * decoding everything before it. ToString builds a brace-and-colon text form of the fields.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_RANK_INFO = 1252
/// 
public class Proto_MSG_RANK_INFO : ProtoDataClass{
    /// <summary>
    /// Travels as a single byte, so only 0 to 255 survive a round trip; outside that range
    /// Convert.ToByte in writeBytes throws OverflowException.
    /// </summary>
    public int type;
    /// <summary>
    /// Holds at most 255 entries because its length travels as one byte. The empty constructor
    /// leaves it null, so it must be assigned before writeBytes or ToString, which both read
    /// Length.
    /// </summary>
    public Proto_MSG_RANK_INFO_count[] count;
    public Proto_MSG_RANK_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_RANK_INFO(int type, Proto_MSG_RANK_INFO_count[] count){
        isConfirm = true;
        this.type = type;
        this.count = count;
    }

    
    /// <summary>
    /// Reads the type byte, then a one-byte entry count, then that many entries back to back from
    /// the same reader. A count of 0 yields an empty array rather than null.
    /// </summary>
    public Proto_MSG_RANK_INFO(System.IO.BinaryReader br):
        base(br){
            this.type = br.ReadByte();
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_RANK_INFO_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    // Each entry constructor moves the shared reader past its own variable-length
                    // strings, so entries can only be decoded in sequence, never by offset.
                    this.count[i_count_loc3] = new Proto_MSG_RANK_INFO_count(br);
        }

    }
    /// <summary>
    /// Only the outer message reports an id; the entry class does not override this and is only
    /// read and written inside this payload.
    /// </summary>
    public override uint getProtoID() {
        return 1252;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.type));
        // The reader sizes its array from this byte, so it must come before the entries. A list of
        // 256 or more throws OverflowException here, after the type byte has already gone into bw.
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
        _sb.Append("type:");_sb.Append(this.type);_sb.Append(",");;
        // Renders the list as [len:N, followed by the entries separated by commas, so two entries
        // give {type:3,count:[len:2,{...},{...}]} and an empty list gives count:[len:0,].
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
/// 协议 MSG_RANK_INFO_count = 1252
/// 
public class Proto_MSG_RANK_INFO_count : ProtoDataClass{
    public int rank;
    public uint uid;
    public int roleid;
    /// <summary>
    /// Its length prefix is one byte, so the limit is 255 UTF-8 bytes, not characters: a name of
    /// 100 three-byte characters encodes to 300 bytes and makes writeBytes throw OverflowException.
    /// </summary>
    public string name;
    /// <summary>
    /// face and desc use two-byte length prefixes, so each may reach 65535 UTF-8 bytes.
    /// </summary>
    public string face;
    /// <summary>
    /// One byte on the wire, with the same 0 to 255 limit as type in the outer message.
    /// </summary>
    public int sex;
    public int lv;
    public uint power;
    public uint value;
    public string desc;
    public uint dan;
    public uint picture_id;
    public Proto_MSG_RANK_INFO_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_RANK_INFO_count(int rank, uint uid, int roleid, string name, string face, int sex, int lv, uint power, uint value, string desc, uint dan, uint picture_id){
        isConfirm = true;
        this.rank = rank;
        this.uid = uid;
        this.roleid = roleid;
        this.name = name;
        this.face = face;
        this.sex = sex;
        this.lv = lv;
        this.power = power;
        this.value = value;
        this.desc = desc;
        this.dan = dan;
        this.picture_id = picture_id;
    }

    
    /// <summary>
    /// Reads the fields in a fixed order. Each 32-bit value goes through
    /// ProtoStreamUtil.readUInt32Reverse, with the signed ones cast to int, and each string is a
    /// length prefix followed by that many UTF-8 bytes. An entry with name "Ann" and empty face and
    /// desc takes 41 bytes: 12 for rank, uid and roleid, 1+3 for name, 2 for face, 1 for sex, 12
    /// for lv, power and value, 2 for desc and 8 for dan and picture_id.
    /// </summary>
    public Proto_MSG_RANK_INFO_count(System.IO.BinaryReader br):
        base(br){
            this.rank = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.roleid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // BinaryReader.ReadBytes returns fewer bytes than asked at end of stream instead of
            // throwing, so a truncated name decodes short and every later field reads from the
            // wrong position.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.sex = br.ReadByte();
            this.lv = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.power = ProtoStreamUtil.readUInt32Reverse(br);
            this.value = ProtoStreamUtil.readUInt32Reverse(br);
            this.desc = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.dan = ProtoStreamUtil.readUInt32Reverse(br);
            this.picture_id = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    /// <summary>
    /// Mirrors the stream constructor field for field. A change in order or prefix width on one
    /// side only makes the other side misread every field after it.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.rank, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.roleid, bw);
        // Strings must be non-null here, because Encoding.UTF8.GetBytes throws
        // ArgumentNullException on null and the empty constructor leaves name, face and desc null.
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        byte[] face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.face);
        // Convert.ToUInt16 throws OverflowException if face encodes to more than 65535 bytes; desc
        // below follows the same rule.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(face_loc1.Length), bw);
        bw.writeDatas(face_loc1);
        bw.writeByte(System.Convert.ToByte(this.sex));
        ProtoStreamUtil.writeUInt32Reverse((uint)this.lv, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.power, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.value, bw);
        byte[] desc_loc1 = System.Text.Encoding.UTF8.GetBytes(this.desc);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(desc_loc1.Length), bw);
        bw.writeDatas(desc_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.dan, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.picture_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        // StringBuilder.Append adds nothing for a null string, so an unset name prints as name:
        // followed directly by the comma.
        _sb.Append("rank:");_sb.Append(this.rank);_sb.Append(",");;
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("roleid:");_sb.Append(this.roleid);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("face:");_sb.Append(this.face);_sb.Append(",");;
        _sb.Append("sex:");_sb.Append(this.sex);_sb.Append(",");;
        _sb.Append("lv:");_sb.Append(this.lv);_sb.Append(",");;
        _sb.Append("power:");_sb.Append(this.power);_sb.Append(",");;
        _sb.Append("value:");_sb.Append(this.value);_sb.Append(",");;
        _sb.Append("desc:");_sb.Append(this.desc);_sb.Append(",");;
        _sb.Append("dan:");_sb.Append(this.dan);_sb.Append(",");;
        _sb.Append("picture_id:");_sb.Append(this.picture_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_RANK_MARINES_INFO = 1264
/// 
public class Proto_MSG_RANK_MARINES_INFO : ProtoDataClass{
    /// <summary>
    /// Holds at most 255 group entries for the same one-byte-count reason as in 1252. Only the
    /// field constructor sets it, so it must be assigned before writeBytes or ToString.
    /// </summary>
    public Proto_MSG_RANK_MARINES_INFO_count[] count;
    public Proto_MSG_RANK_MARINES_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_RANK_MARINES_INFO(Proto_MSG_RANK_MARINES_INFO_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    /// <summary>
    /// Unlike 1252, there is no leading type byte: the payload starts directly with the one-byte
    /// entry count, followed by that many entries.
    /// </summary>
    public Proto_MSG_RANK_MARINES_INFO(System.IO.BinaryReader br):
        base(br){
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_RANK_MARINES_INFO_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    this.count[i_count_loc3] = new Proto_MSG_RANK_MARINES_INFO_count(br);
        }

    }
    public override uint getProtoID() {
        return 1264;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Writing the count first lets the reader size its array. More than 255 groups throws
        // OverflowException before any bytes of this message are written.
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
/// 协议 MSG_RANK_MARINES_INFO_count = 1264
/// 
public class Proto_MSG_RANK_MARINES_INFO_count : ProtoDataClass{
    public int rank;
    public uint id;
    /// <summary>
    /// name and leader_name each have a one-byte length prefix, limiting them to 255 UTF-8 bytes,
    /// while leader_face has a two-byte prefix.
    /// </summary>
    public string name;
    public int icon;
    public uint score;
    public uint leader_id;
    public string leader_name;
    public string leader_face;
    public int leader_sex;
    public Proto_MSG_RANK_MARINES_INFO_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_RANK_MARINES_INFO_count(int rank, uint id, string name, int icon, uint score, uint leader_id, string leader_name, string leader_face, int leader_sex){
        isConfirm = true;
        this.rank = rank;
        this.id = id;
        this.name = name;
        this.icon = icon;
        this.score = score;
        this.leader_id = leader_id;
        this.leader_name = leader_name;
        this.leader_face = leader_face;
        this.leader_sex = leader_sex;
    }

    
    /// <summary>
    /// Reads rank, id, the byte-prefixed name, icon, score and leader_id, then the byte-prefixed
    /// leader_name, the two-byte-prefixed leader_face and a one-byte leader_sex. Numbers and
    /// strings interleave, so every field depends on all prefixes before it having been read
    /// correctly.
    /// </summary>
    public Proto_MSG_RANK_MARINES_INFO_count(System.IO.BinaryReader br):
        base(br){
            this.rank = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.id = ProtoStreamUtil.readUInt32Reverse(br);
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.icon = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            this.leader_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.leader_name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.leader_face = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.leader_sex = br.ReadByte();
    }

    
    /// <summary>
    /// Writes the same sequence as the stream constructor. All three strings must be non-null, and
    /// leader_sex must lie in 0 to 255 or Convert.ToByte throws.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.rank, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.id, bw);
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.icon, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.leader_id, bw);
        byte[] leader_name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.leader_name);
        bw.writeByte(System.Convert.ToByte(leader_name_loc1.Length));
        bw.writeDatas(leader_name_loc1);
        byte[] leader_face_loc1 = System.Text.Encoding.UTF8.GetBytes(this.leader_face);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(leader_face_loc1.Length), bw);
        bw.writeDatas(leader_face_loc1);
        bw.writeByte(System.Convert.ToByte(this.leader_sex));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("rank:");_sb.Append(this.rank);_sb.Append(",");;
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("icon:");_sb.Append(this.icon);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("leader_id:");_sb.Append(this.leader_id);_sb.Append(",");;
        _sb.Append("leader_name:");_sb.Append(this.leader_name);_sb.Append(",");;
        _sb.Append("leader_face:");_sb.Append(this.leader_face);_sb.Append(",");;
        // The last field has no trailing comma, so the closing brace follows directly.
        _sb.Append("leader_sex:");_sb.Append(this.leader_sex);
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

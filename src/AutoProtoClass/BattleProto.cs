/*
 * Defines the battle messages, IDs 1601 and 1702 to 1799, as ProtoDataClass subclasses that share
 * one pattern. A parameterless constructor and a value constructor set isConfirm to true. A
 * BinaryReader constructor passes the reader to the base constructor and then reads the payload
 * field by field. writeBytes emits the same fields in the same order and widths, and ToString
 * renders name:value pairs in braces. Widths are chosen per field, as one byte, 16 bits or 32 bits
 * through ProtoStreamUtil, so each reader constructor and its writeBytes must change together.
 * Many messages carry no fields, and Proto_MSG_BATTLE_STATIC nests a one-byte-counted array of
 * Proto_MSG_BATTLE_STATIC_count records.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_BATTLE_GO_TO_BATTLE = 1601
/// 
public class Proto_MSG_BATTLE_GO_TO_BATTLE : ProtoDataClass{
    /// <summary>
    /// map_id crosses the wire as 32 bits and battle_type as one byte, 5 bytes in total.
    /// </summary>
    public int map_id;
    public int battle_type;
    public Proto_MSG_BATTLE_GO_TO_BATTLE(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_GO_TO_BATTLE(int map_id, int battle_type){
        isConfirm = true;
        this.map_id = map_id;
        this.battle_type = battle_type;
    }

    
    public Proto_MSG_BATTLE_GO_TO_BATTLE(System.IO.BinaryReader br):
        base(br){
            this.map_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // ReadByte widens into int, so battle_type always comes back in 0 to 255.
            this.battle_type = br.ReadByte();
    }
    public override uint getProtoID() {
        return 1601;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.map_id, bw);
        // Convert.ToByte throws OverflowException when battle_type is negative or above 255;
        // map_id is already in bw by then.
        bw.writeByte(System.Convert.ToByte(this.battle_type));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("map_id:");_sb.Append(this.map_id);_sb.Append(",");;
        _sb.Append("battle_type:");_sb.Append(this.battle_type);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_ENTER = 1702
/// 
public class Proto_MSG_BATTLE_ENTER : ProtoDataClass{
    /// <summary>
    /// battle_run_time stays uint on both sides, so all 32 bits round-trip without a cast; the
    /// payload is 4 bytes.
    /// </summary>
    public uint battle_run_time;
    public Proto_MSG_BATTLE_ENTER(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_ENTER(uint battle_run_time){
        isConfirm = true;
        this.battle_run_time = battle_run_time;
    }

    
    public Proto_MSG_BATTLE_ENTER(System.IO.BinaryReader br):
        base(br){
            this.battle_run_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1702;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.battle_run_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("battle_run_time:");_sb.Append(this.battle_run_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_PLAYER_INFO = 1703
/// 
public class Proto_MSG_BATTLE_PLAYER_INFO : ProtoDataClass{
    /// <summary>
    /// oid is cast between int and uint around the 32-bit helpers; in an unchecked context a wire
    /// value of 4294967295 reads as -1 and writes back as the same bits.
    /// </summary>
    public int oid;
    public uint relive_time;
    public Proto_MSG_BATTLE_PLAYER_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PLAYER_INFO(int oid, uint relive_time){
        isConfirm = true;
        this.oid = oid;
        this.relive_time = relive_time;
    }

    
    public Proto_MSG_BATTLE_PLAYER_INFO(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // relive_time is read as uint with no cast, after oid, for an 8-byte payload.
            this.relive_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1703;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.relive_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("relive_time:");_sb.Append(this.relive_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_PLAYER_BASE_INFO = 1704
/// 
public class Proto_MSG_BATTLE_PLAYER_BASE_INFO : ProtoDataClass{
    public int oid;
    public uint uid;
    public string name;
    public int team_id;
    public int tank_id;
    public int tank_skin;
    public uint hp;
    public uint hp_max;
    public int lv;
    public int sex;
    public int is_ai;
    public Proto_MSG_BATTLE_PLAYER_BASE_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PLAYER_BASE_INFO(int oid, uint uid, string name, int team_id, int tank_id, int tank_skin, uint hp, uint hp_max, int lv, int sex, int is_ai){
        isConfirm = true;
        this.oid = oid;
        this.uid = uid;
        this.name = name;
        this.team_id = team_id;
        this.tank_id = tank_id;
        this.tank_skin = tank_skin;
        this.hp = hp;
        this.hp_max = hp_max;
        this.lv = lv;
        this.sex = sex;
        this.is_ai = is_ai;
    }

    
    /// <summary>
    /// Wire order is oid 4 bytes, uid 4, name length 1, name bytes, team_id 1, tank_id 2, tank_skin
    /// 2, hp 4, hp_max 4, lv 1, sex 1, is_ai 1. The message is therefore 25 bytes plus the encoded
    /// name; for the name "Tank" that is 29 bytes.
    /// </summary>
    public Proto_MSG_BATTLE_PLAYER_BASE_INFO(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            // The one-byte prefix is read first, then that many bytes are decoded as UTF-8.
            // BinaryReader.ReadBytes returns fewer bytes when the stream ends early, so a short
            // stream gives a shorter name rather than an exception at this step.
            this.name = System.Text.Encoding.UTF8.GetString(br.ReadBytes(br.ReadByte()));
            this.team_id = br.ReadByte();
            // These two fields use the 16-bit helper, so tank_id and tank_skin arrive in 0 to
            // 65535.
            this.tank_id = ProtoStreamUtil.readUInt16Reverse(br);
            this.tank_skin = ProtoStreamUtil.readUInt16Reverse(br);
            this.hp = ProtoStreamUtil.readUInt32Reverse(br);
            this.hp_max = ProtoStreamUtil.readUInt32Reverse(br);
            this.lv = br.ReadByte();
            this.sex = br.ReadByte();
            this.is_ai = br.ReadByte();
    }
    public override uint getProtoID() {
        return 1704;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        // The prefix counts UTF-8 bytes, not characters: a name of 100 CJK characters encodes to
        // 300 bytes, and Convert.ToByte on the next line throws OverflowException after oid and
        // uid are already written. A null name makes Encoding.UTF8.GetBytes throw
        // ArgumentNullException.
        byte[] name_loc1 = System.Text.Encoding.UTF8.GetBytes(this.name);
        bw.writeByte(System.Convert.ToByte(name_loc1.Length));
        bw.writeDatas(name_loc1);
        bw.writeByte(System.Convert.ToByte(this.team_id));
        // Convert.ToUInt16 throws OverflowException for a negative tank_id or tank_skin, or for
        // one above 65535.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.tank_id), bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.tank_skin), bw);
        ProtoStreamUtil.writeUInt32Reverse(this.hp, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.hp_max, bw);
        // lv, sex and is_ai each take one byte here, so each must lie in 0 to 255 or writing stops
        // with OverflowException partway.
        bw.writeByte(System.Convert.ToByte(this.lv));
        bw.writeByte(System.Convert.ToByte(this.sex));
        bw.writeByte(System.Convert.ToByte(this.is_ai));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        // A null name appends nothing, so the text shows name:, with no value.
        _sb.Append("name:");_sb.Append(this.name);_sb.Append(",");;
        _sb.Append("team_id:");_sb.Append(this.team_id);_sb.Append(",");;
        _sb.Append("tank_id:");_sb.Append(this.tank_id);_sb.Append(",");;
        _sb.Append("tank_skin:");_sb.Append(this.tank_skin);_sb.Append(",");;
        _sb.Append("hp:");_sb.Append(this.hp);_sb.Append(",");;
        _sb.Append("hp_max:");_sb.Append(this.hp_max);_sb.Append(",");;
        _sb.Append("lv:");_sb.Append(this.lv);_sb.Append(",");;
        _sb.Append("sex:");_sb.Append(this.sex);_sb.Append(",");;
        _sb.Append("is_ai:");_sb.Append(this.is_ai);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_PLAYER_POS = 1706
/// 
public class Proto_MSG_BATTLE_PLAYER_POS : ProtoDataClass{
    public int oid;
    public uint run_time;
    /// <summary>
    /// x and y are 16-bit on the wire while oid and run_time are 32-bit, so the payload is 12
    /// bytes.
    /// </summary>
    public int x;
    public int y;
    public Proto_MSG_BATTLE_PLAYER_POS(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PLAYER_POS(int oid, uint run_time, int x, int y){
        isConfirm = true;
        this.oid = oid;
        this.run_time = run_time;
        this.x = x;
        this.y = y;
    }

    
    public Proto_MSG_BATTLE_PLAYER_POS(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.run_time = ProtoStreamUtil.readUInt32Reverse(br);
            // The 16-bit results widen into int, so decoded coordinates are never negative.
            this.x = ProtoStreamUtil.readUInt16Reverse(br);
            this.y = ProtoStreamUtil.readUInt16Reverse(br);
    }
    public override uint getProtoID() {
        return 1706;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.run_time, bw);
        // A negative x or y makes Convert.ToUInt16 throw after oid and run_time are written.
        // Example: x = 65535 is written and reads back as 65535, while x = -1 throws.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.x), bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.y), bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("run_time:");_sb.Append(this.run_time);_sb.Append(",");;
        _sb.Append("x:");_sb.Append(this.x);_sb.Append(",");;
        _sb.Append("y:");_sb.Append(this.y);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_BORN_AREA = 1707
/// 
public class Proto_MSG_BATTLE_BORN_AREA : ProtoDataClass{
    public int id;
    public int team_id;
    public int x;
    public int y;
    public int w;
    public int h;
    /// <summary>
    /// open_time is the only 32-bit field of this message and stays uint on both sides.
    /// </summary>
    public uint open_time;
    public Proto_MSG_BATTLE_BORN_AREA(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_BORN_AREA(int id, int team_id, int x, int y, int w, int h, uint open_time){
        isConfirm = true;
        this.id = id;
        this.team_id = team_id;
        this.x = x;
        this.y = y;
        this.w = w;
        this.h = h;
        this.open_time = open_time;
    }

    
    public Proto_MSG_BATTLE_BORN_AREA(System.IO.BinaryReader br):
        base(br){
            // Layout is id 2 bytes, team_id 1, x 2, y 2, w 2, h 2, open_time 4, 15 bytes in all.
            // The id is 16 bits here, unlike the 32-bit id of Proto_MSG_BATTLE_DROP.
            this.id = ProtoStreamUtil.readUInt16Reverse(br);
            this.team_id = br.ReadByte();
            this.x = ProtoStreamUtil.readUInt16Reverse(br);
            this.y = ProtoStreamUtil.readUInt16Reverse(br);
            this.w = ProtoStreamUtil.readUInt16Reverse(br);
            this.h = ProtoStreamUtil.readUInt16Reverse(br);
            this.open_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1707;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Every field except open_time passes through Convert, so a single out-of-range value
        // aborts writing after the fields before it.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.id), bw);
        bw.writeByte(System.Convert.ToByte(this.team_id));
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.x), bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.y), bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.w), bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.h), bw);
        ProtoStreamUtil.writeUInt32Reverse(this.open_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("team_id:");_sb.Append(this.team_id);_sb.Append(",");;
        _sb.Append("x:");_sb.Append(this.x);_sb.Append(",");;
        _sb.Append("y:");_sb.Append(this.y);_sb.Append(",");;
        _sb.Append("w:");_sb.Append(this.w);_sb.Append(",");;
        _sb.Append("h:");_sb.Append(this.h);_sb.Append(",");;
        _sb.Append("open_time:");_sb.Append(this.open_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_CAPTURE_AREA = 1708
/// 
public class Proto_MSG_BATTLE_CAPTURE_AREA : ProtoDataClass{
    public int id;
    public int x;
    public int y;
    public int w;
    public int h;
    public Proto_MSG_BATTLE_CAPTURE_AREA(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_CAPTURE_AREA(int id, int x, int y, int w, int h){
        isConfirm = true;
        this.id = id;
        this.x = x;
        this.y = y;
        this.w = w;
        this.h = h;
    }

    
    public Proto_MSG_BATTLE_CAPTURE_AREA(System.IO.BinaryReader br):
        base(br){
            // Five 16-bit fields make 10 bytes, each decoded into 0 to 65535. The shape matches
            // Proto_MSG_BATTLE_BORN_AREA without team_id and open_time.
            this.id = ProtoStreamUtil.readUInt16Reverse(br);
            this.x = ProtoStreamUtil.readUInt16Reverse(br);
            this.y = ProtoStreamUtil.readUInt16Reverse(br);
            this.w = ProtoStreamUtil.readUInt16Reverse(br);
            this.h = ProtoStreamUtil.readUInt16Reverse(br);
    }
    public override uint getProtoID() {
        return 1708;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Any negative value or one above 65535 throws OverflowException; the fields before it
        // stay in bw.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.id), bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.x), bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.y), bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.w), bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.h), bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("x:");_sb.Append(this.x);_sb.Append(",");;
        _sb.Append("y:");_sb.Append(this.y);_sb.Append(",");;
        _sb.Append("w:");_sb.Append(this.w);_sb.Append(",");;
        _sb.Append("h:");_sb.Append(this.h);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_DROP = 1709
/// 
public class Proto_MSG_BATTLE_DROP : ProtoDataClass{
    public int id;
    public int config_id;
    public int x;
    public int y;
    public Proto_MSG_BATTLE_DROP(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_DROP(int id, int config_id, int x, int y){
        isConfirm = true;
        this.id = id;
        this.config_id = config_id;
        this.x = x;
        this.y = y;
    }

    
    public Proto_MSG_BATTLE_DROP(System.IO.BinaryReader br):
        base(br){
            // All four fields are 32 bits, 16 bytes in all. x and y here are full 32-bit signed
            // values, unlike the 16-bit coordinates of Proto_MSG_BATTLE_PLAYER_POS, so a negative
            // coordinate round-trips through the casts: -3 goes out as 4294967293 and reads back
            // as -3.
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.config_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.x = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.y = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1709;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.config_id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.x, bw);
        // No Convert call is used here, so no value of these int fields can make writeBytes throw.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.y, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("config_id:");_sb.Append(this.config_id);_sb.Append(",");;
        _sb.Append("x:");_sb.Append(this.x);_sb.Append(",");;
        _sb.Append("y:");_sb.Append(this.y);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_DEL_DROP = 1710
/// 
public class Proto_MSG_BATTLE_DEL_DROP : ProtoDataClass{
    /// <summary>
    /// Only isConfirm is set; this message has no payload fields.
    /// </summary>
    public Proto_MSG_BATTLE_DEL_DROP(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_DEL_DROP(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1710;
    }

    
    /// <summary>
    /// Nothing is written, and the reader constructor consumes nothing after the base constructor,
    /// so getProtoID alone tells this message apart.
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
/// 协议 MSG_BATTLE_DROP_FROM = 1711
/// 
public class Proto_MSG_BATTLE_DROP_FROM : ProtoDataClass{
    public Proto_MSG_BATTLE_DROP_FROM(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_DROP_FROM(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1711;
    }

    
    /// <summary>
    /// Field-less message: the payload is empty and ToString returns {}.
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
/// 协议 MSG_BATTLE_CUBE_HP = 1712
/// 
public class Proto_MSG_BATTLE_CUBE_HP : ProtoDataClass{
    public Proto_MSG_BATTLE_CUBE_HP(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_CUBE_HP(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1712;
    }

    
    /// <summary>
    /// No payload is written; the same holds for the reader side, which reads no bytes of its own.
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
/// 协议 MSG_BATTLE_PLAYER_GET_DROP = 1713
/// 
public class Proto_MSG_BATTLE_PLAYER_GET_DROP : ProtoDataClass{
    public int oid;
    public int id;
    public Proto_MSG_BATTLE_PLAYER_GET_DROP(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PLAYER_GET_DROP(int oid, int id){
        isConfirm = true;
        this.oid = oid;
        this.id = id;
    }

    
    /// <summary>
    /// oid then id, each 32 bits, 8 bytes; id has the same 32-bit width as the id in
    /// Proto_MSG_BATTLE_DROP.
    /// </summary>
    public Proto_MSG_BATTLE_PLAYER_GET_DROP(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1713;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("id:");_sb.Append(this.id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_MAP_POS = 1715
/// 
public class Proto_MSG_BATTLE_MAP_POS : ProtoDataClass{
    public Proto_MSG_BATTLE_MAP_POS(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_MAP_POS(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1715;
    }

    
    /// <summary>
    /// Empty payload; the reader is left exactly where the base constructor left it.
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
/// 协议 MSG_BATTLE_DMG = 1716
/// 
public class Proto_MSG_BATTLE_DMG : ProtoDataClass{
    public int oid;
    public int from_id;
    public int type;
    public Proto_MSG_BATTLE_DMG(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_DMG(int oid, int from_id, int type){
        isConfirm = true;
        this.oid = oid;
        this.from_id = from_id;
        this.type = type;
    }

    
    /// <summary>
    /// Layout is oid 4 bytes, from_id 4, type 1, 9 bytes in all; type decodes into 0 to 255.
    /// </summary>
    public Proto_MSG_BATTLE_DMG(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.from_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.type = br.ReadByte();
    }
    public override uint getProtoID() {
        return 1716;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.from_id, bw);
        // A type outside 0 to 255 throws OverflowException after both ids are written.
        bw.writeByte(System.Convert.ToByte(this.type));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("from_id:");_sb.Append(this.from_id);_sb.Append(",");;
        _sb.Append("type:");_sb.Append(this.type);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_DIE = 1718
/// 
public class Proto_MSG_BATTLE_DIE : ProtoDataClass{
    public int id;
    public int kill_id;
    public int kill_type;
    public Proto_MSG_BATTLE_DIE(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_DIE(int id, int kill_id, int kill_type){
        isConfirm = true;
        this.id = id;
        this.kill_id = kill_id;
        this.kill_type = kill_type;
    }

    
    /// <summary>
    /// Same 9-byte shape as Proto_MSG_BATTLE_DMG: two 32-bit ids, then kill_type as one byte in 0
    /// to 255.
    /// </summary>
    public Proto_MSG_BATTLE_DIE(System.IO.BinaryReader br):
        base(br){
            this.id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.kill_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.kill_type = br.ReadByte();
    }
    public override uint getProtoID() {
        return 1718;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.kill_id, bw);
        // kill_type outside 0 to 255 throws OverflowException after id and kill_id are already in
        // bw.
        bw.writeByte(System.Convert.ToByte(this.kill_type));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("kill_id:");_sb.Append(this.kill_id);_sb.Append(",");;
        _sb.Append("kill_type:");_sb.Append(this.kill_type);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_PLAYER_EXIT = 1720
/// 
public class Proto_MSG_BATTLE_PLAYER_EXIT : ProtoDataClass{
    public Proto_MSG_BATTLE_PLAYER_EXIT(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PLAYER_EXIT(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1720;
    }

    
    /// <summary>
    /// No fields, so this message carries only its ID from getProtoID and an empty payload.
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
/// 协议 MSG_BATTLE_UPDATE_ENERGY = 1722
/// 
public class Proto_MSG_BATTLE_UPDATE_ENERGY : ProtoDataClass{
    public int oid;
    public int energy;
    public Proto_MSG_BATTLE_UPDATE_ENERGY(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_UPDATE_ENERGY(int oid, int energy){
        isConfirm = true;
        this.oid = oid;
        this.energy = energy;
    }

    
    public Proto_MSG_BATTLE_UPDATE_ENERGY(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // energy travels as 32 bits and is cast back to int, so a negative energy survives the
            // round trip: -5 goes out as 4294967291 and reads back as -5.
            this.energy = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1722;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.energy, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("energy:");_sb.Append(this.energy);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_UPDATE_SHOOT_STATE = 1723
/// 
public class Proto_MSG_BATTLE_UPDATE_SHOOT_STATE : ProtoDataClass{
    public Proto_MSG_BATTLE_UPDATE_SHOOT_STATE(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_UPDATE_SHOOT_STATE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1723;
    }

    
    /// <summary>
    /// Empty payload; ToString always returns {}.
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
/// 协议 MSG_BATTLE_UPDATE_SPEED = 1724
/// 
public class Proto_MSG_BATTLE_UPDATE_SPEED : ProtoDataClass{
    public Proto_MSG_BATTLE_UPDATE_SPEED(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_UPDATE_SPEED(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1724;
    }

    
    /// <summary>
    /// No fields are written or read, so there is no layout to keep in step with a reader.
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
/// 协议 MSG_BATTLE_UPDATE_SIGHT = 1725
/// 
public class Proto_MSG_BATTLE_UPDATE_SIGHT : ProtoDataClass{
    public Proto_MSG_BATTLE_UPDATE_SIGHT(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_UPDATE_SIGHT(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1725;
    }

    
    /// <summary>
    /// Field-less: writeBytes leaves bw untouched.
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
/// 协议 MSG_BATTLE_MON_BASE = 1726
/// 
public class Proto_MSG_BATTLE_MON_BASE : ProtoDataClass{
    public Proto_MSG_BATTLE_MON_BASE(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_MON_BASE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1726;
    }

    
    /// <summary>
    /// Nothing to serialise; only the ID from getProtoID distinguishes this message.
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
/// 协议 MSG_BATTLE_SHOOT_DIR = 1728
/// 
public class Proto_MSG_BATTLE_SHOOT_DIR : ProtoDataClass{
    public Proto_MSG_BATTLE_SHOOT_DIR(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_SHOOT_DIR(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1728;
    }

    
    /// <summary>
    /// The payload is empty, so ToString yields {}.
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
/// 协议 MSG_BATTLE_SHOOT = 1729
/// 
public class Proto_MSG_BATTLE_SHOOT : ProtoDataClass{
    public int oid;
    public int dir;
    public Proto_MSG_BATTLE_SHOOT(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_SHOOT(int oid, int dir){
        isConfirm = true;
        this.oid = oid;
        this.dir = dir;
    }

    
    public Proto_MSG_BATTLE_SHOOT(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // dir is a full 32-bit value here, as in Proto_MSG_BATTLE_PLAYER_SKILL; the payload is
            // 8 bytes.
            this.dir = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1729;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.dir, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("dir:");_sb.Append(this.dir);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_BULLET_MOVE_DATA = 1730
/// 
public class Proto_MSG_BATTLE_BULLET_MOVE_DATA : ProtoDataClass{
    public Proto_MSG_BATTLE_BULLET_MOVE_DATA(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_BULLET_MOVE_DATA(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1730;
    }

    
    /// <summary>
    /// No fields; the reader constructor reads nothing beyond the base constructor.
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
/// 协议 MSG_BATTLE_BULLET_INFO = 1732
/// 
public class Proto_MSG_BATTLE_BULLET_INFO : ProtoDataClass{
    public Proto_MSG_BATTLE_BULLET_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_BULLET_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1732;
    }

    
    /// <summary>
    /// Empty payload; writeBytes writes nothing.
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
/// 协议 MSG_BATTLE_RAY_INFO = 1733
/// 
public class Proto_MSG_BATTLE_RAY_INFO : ProtoDataClass{
    public Proto_MSG_BATTLE_RAY_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_RAY_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1733;
    }

    
    /// <summary>
    /// Field-less message; ToString returns {}.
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
/// 协议 MSG_BATTLE_RELIVE = 1741
/// 
public class Proto_MSG_BATTLE_RELIVE : ProtoDataClass{
    public int oid;
    public Proto_MSG_BATTLE_RELIVE(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_RELIVE(int oid){
        isConfirm = true;
        this.oid = oid;
    }

    
    public Proto_MSG_BATTLE_RELIVE(System.IO.BinaryReader br):
        base(br){
            // A single 32-bit oid, 4 bytes.
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1741;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_PLAYER_HP = 1748
/// 
public class Proto_MSG_BATTLE_PLAYER_HP : ProtoDataClass{
    public int oid;
    public uint hp;
    public Proto_MSG_BATTLE_PLAYER_HP(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PLAYER_HP(int oid, uint hp){
        isConfirm = true;
        this.oid = oid;
        this.hp = hp;
    }

    
    public Proto_MSG_BATTLE_PLAYER_HP(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // hp is uint with the same 32-bit width as hp in Proto_MSG_BATTLE_PLAYER_BASE_INFO, so
            // a value read there can be carried here without narrowing; the payload is 8 bytes.
            this.hp = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1748;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.hp, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("hp:");_sb.Append(this.hp);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_CAPTURE_PROCESS = 1749
/// 
public class Proto_MSG_BATTLE_CAPTURE_PROCESS : ProtoDataClass{
    public int cap_team_id;
    public int team_id;
    public int process;
    public Proto_MSG_BATTLE_CAPTURE_PROCESS(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_CAPTURE_PROCESS(int cap_team_id, int team_id, int process){
        isConfirm = true;
        this.cap_team_id = cap_team_id;
        this.team_id = team_id;
        this.process = process;
    }

    
    public Proto_MSG_BATTLE_CAPTURE_PROCESS(System.IO.BinaryReader br):
        base(br){
            // Three single bytes, 3 bytes in all; each field decodes into 0 to 255.
            this.cap_team_id = br.ReadByte();
            this.team_id = br.ReadByte();
            this.process = br.ReadByte();
    }
    public override uint getProtoID() {
        return 1749;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Every field passes Convert.ToByte: process 100 is written as one byte and read back as
        // 100, while 300 throws OverflowException after the fields before it.
        bw.writeByte(System.Convert.ToByte(this.cap_team_id));
        bw.writeByte(System.Convert.ToByte(this.team_id));
        bw.writeByte(System.Convert.ToByte(this.process));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("cap_team_id:");_sb.Append(this.cap_team_id);_sb.Append(",");;
        _sb.Append("team_id:");_sb.Append(this.team_id);_sb.Append(",");;
        _sb.Append("process:");_sb.Append(this.process);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_TEAM_CAP_PROCESS = 1750
/// 
public class Proto_MSG_BATTLE_TEAM_CAP_PROCESS : ProtoDataClass{
    public int team_id;
    public int process;
    public Proto_MSG_BATTLE_TEAM_CAP_PROCESS(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_TEAM_CAP_PROCESS(int team_id, int process){
        isConfirm = true;
        this.team_id = team_id;
        this.process = process;
    }

    
    public Proto_MSG_BATTLE_TEAM_CAP_PROCESS(System.IO.BinaryReader br):
        base(br){
            // Two single bytes, 2 bytes in all; both values decode into 0 to 255.
            this.team_id = br.ReadByte();
            this.process = br.ReadByte();
    }
    public override uint getProtoID() {
        return 1750;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.team_id));
        // A team_id or process outside 0 to 255 throws OverflowException here.
        bw.writeByte(System.Convert.ToByte(this.process));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("team_id:");_sb.Append(this.team_id);_sb.Append(",");;
        _sb.Append("process:");_sb.Append(this.process);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_P_EMOTION = 1752
/// 
public class Proto_MSG_BATTLE_P_EMOTION : ProtoDataClass{
    public int oid;
    public int emotion_id;
    public Proto_MSG_BATTLE_P_EMOTION(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_P_EMOTION(int oid, int emotion_id){
        isConfirm = true;
        this.oid = oid;
        this.emotion_id = emotion_id;
    }

    
    public Proto_MSG_BATTLE_P_EMOTION(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // The explicit cast on a byte only widens it, so emotion_id is always in 0 to 255; the
            // payload is 5 bytes.
            this.emotion_id = (int)br.ReadByte();
    }
    public override uint getProtoID() {
        return 1752;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        // An emotion_id above 255 or below 0 throws OverflowException after oid is already
        // written.
        bw.writeByte(System.Convert.ToByte(this.emotion_id));
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("emotion_id:");_sb.Append(this.emotion_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_PLAYER_DELETE = 1766
/// 
public class Proto_MSG_BATTLE_PLAYER_DELETE : ProtoDataClass{
    public Proto_MSG_BATTLE_PLAYER_DELETE(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PLAYER_DELETE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1766;
    }

    
    /// <summary>
    /// Nothing to write; the message is an ID with an empty payload.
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
/// 协议 MSG_BATTLE_STATIC = 1767
/// 
public class Proto_MSG_BATTLE_STATIC : ProtoDataClass{
    /// <summary>
    /// The element count goes on the wire as one byte, so at most 255 records fit; it must be
    /// assigned before writeBytes or ToString, because the parameterless constructor leaves it
    /// null.
    /// </summary>
    public Proto_MSG_BATTLE_STATIC_count[] count;
    public Proto_MSG_BATTLE_STATIC(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_STATIC(Proto_MSG_BATTLE_STATIC_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_BATTLE_STATIC(System.IO.BinaryReader br):
        base(br){
            // A zero count gives an empty array. Each record is 48 bytes, so 10 records make 1 +
            // 10 × 48 = 481 bytes.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_BATTLE_STATIC_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    // Records share one reader and are read back to back; an error in one record
                    // shifts every record after it.
                    this.count[i_count_loc3] = new Proto_MSG_BATTLE_STATIC_count(br);
        }

    }
    public override uint getProtoID() {
        return 1767;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // With 256 or more records Convert.ToByte throws OverflowException before any record is
        // written.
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
        // Output shape: {count:[len:2,{id:…},{id:…}]}, with the length prefix before the records
        // and commas only between records.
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
/// 协议 MSG_BATTLE_STATIC_count = 1767
/// 
public class Proto_MSG_BATTLE_STATIC_count : ProtoDataClass{
    /// <summary>
    /// Every field of this record is 32 bits on the wire, 48 bytes per record, even team_id and
    /// tank_id, which use one byte and 16 bits in Proto_MSG_BATTLE_PLAYER_BASE_INFO.
    /// </summary>
    public uint id;
    public int team_id;
    public int tank_id;
    public uint score;
    public int kill;
    public int multi_kill;
    public int die;
    public int assist;
    public int kill_tower;
    public int assist_tower;
    public uint dmg;
    public uint inherit;
    /// <summary>
    /// This type defines no getProtoID of its own; in this file it is only built and written inside
    /// the loops of Proto_MSG_BATTLE_STATIC.
    /// </summary>
    public Proto_MSG_BATTLE_STATIC_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_STATIC_count(uint id, int team_id, int tank_id, uint score, int kill, int multi_kill, int die, int assist, int kill_tower, int assist_tower, uint dmg, uint inherit){
        isConfirm = true;
        this.id = id;
        this.team_id = team_id;
        this.tank_id = tank_id;
        this.score = score;
        this.kill = kill;
        this.multi_kill = multi_kill;
        this.die = die;
        this.assist = assist;
        this.kill_tower = kill_tower;
        this.assist_tower = assist_tower;
        this.dmg = dmg;
        this.inherit = inherit;
    }

    
    public Proto_MSG_BATTLE_STATIC_count(System.IO.BinaryReader br):
        base(br){
            this.id = ProtoStreamUtil.readUInt32Reverse(br);
            // The signed fields come back through int casts, so in an unchecked context a wire
            // value of 4294967295 reads as -1.
            this.team_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.tank_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
            this.kill = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.multi_kill = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.die = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.assist = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.kill_tower = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.assist_tower = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.dmg = ProtoStreamUtil.readUInt32Reverse(br);
            this.inherit = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    /// <summary>
    /// The order mirrors the reader constructor field for field; a field added to one side only
    /// shifts every later field and every following record.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.team_id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.tank_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.kill, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.multi_kill, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.die, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.assist, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.kill_tower, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.assist_tower, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.dmg, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.inherit, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("id:");_sb.Append(this.id);_sb.Append(",");;
        _sb.Append("team_id:");_sb.Append(this.team_id);_sb.Append(",");;
        _sb.Append("tank_id:");_sb.Append(this.tank_id);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);_sb.Append(",");;
        _sb.Append("kill:");_sb.Append(this.kill);_sb.Append(",");;
        _sb.Append("multi_kill:");_sb.Append(this.multi_kill);_sb.Append(",");;
        _sb.Append("die:");_sb.Append(this.die);_sb.Append(",");;
        _sb.Append("assist:");_sb.Append(this.assist);_sb.Append(",");;
        _sb.Append("kill_tower:");_sb.Append(this.kill_tower);_sb.Append(",");;
        _sb.Append("assist_tower:");_sb.Append(this.assist_tower);_sb.Append(",");;
        _sb.Append("dmg:");_sb.Append(this.dmg);_sb.Append(",");;
        _sb.Append("inherit:");_sb.Append(this.inherit);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_RESULT = 1768
/// 
public class Proto_MSG_BATTLE_RESULT : ProtoDataClass{
    public int winner_team_id;
    public uint best_player;
    public Proto_MSG_BATTLE_RESULT(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_RESULT(int winner_team_id, uint best_player){
        isConfirm = true;
        this.winner_team_id = winner_team_id;
        this.best_player = best_player;
    }

    
    public Proto_MSG_BATTLE_RESULT(System.IO.BinaryReader br):
        base(br){
            // winner_team_id is 32 bits here, though team_id uses one byte elsewhere; best_player
            // is uint. The payload is 8 bytes.
            this.winner_team_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.best_player = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1768;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.winner_team_id, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.best_player, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("winner_team_id:");_sb.Append(this.winner_team_id);_sb.Append(",");;
        _sb.Append("best_player:");_sb.Append(this.best_player);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_SCORE = 1770
/// 
public class Proto_MSG_BATTLE_SCORE : ProtoDataClass{
    public int oid;
    public uint score;
    public Proto_MSG_BATTLE_SCORE(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_SCORE(int oid, uint score){
        isConfirm = true;
        this.oid = oid;
        this.score = score;
    }

    
    public Proto_MSG_BATTLE_SCORE(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // score is uint, 32 bits, after a 32-bit oid, 8 bytes in all.
            this.score = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1770;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.score, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("score:");_sb.Append(this.score);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_UPDATE_EXP = 1771
/// 
public class Proto_MSG_BATTLE_UPDATE_EXP : ProtoDataClass{
    public int oid;
    public int exp;
    public Proto_MSG_BATTLE_UPDATE_EXP(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_UPDATE_EXP(int oid, int exp){
        isConfirm = true;
        this.oid = oid;
        this.exp = exp;
    }

    
    public Proto_MSG_BATTLE_UPDATE_EXP(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // exp is a signed 32-bit value carried through uint casts, so negative values
            // round-trip.
            this.exp = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1771;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.exp, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("exp:");_sb.Append(this.exp);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_UPDATE_LV = 1772
/// 
public class Proto_MSG_BATTLE_UPDATE_LV : ProtoDataClass{
    public int oid;
    public int lv;
    public Proto_MSG_BATTLE_UPDATE_LV(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_UPDATE_LV(int oid, int lv){
        isConfirm = true;
        this.oid = oid;
        this.lv = lv;
    }

    
    public Proto_MSG_BATTLE_UPDATE_LV(System.IO.BinaryReader br):
        base(br){
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            // lv is 32 bits here but one byte in Proto_MSG_BATTLE_PLAYER_BASE_INFO, so lv = 300 is
            // written fine here but would throw OverflowException there.
            this.lv = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1772;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.lv, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("lv:");_sb.Append(this.lv);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_CHANGE_GUN_OK = 1774
/// 
public class Proto_MSG_BATTLE_CHANGE_GUN_OK : ProtoDataClass{
    public Proto_MSG_BATTLE_CHANGE_GUN_OK(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_CHANGE_GUN_OK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1774;
    }

    
    /// <summary>
    /// Empty payload; ToString returns {}.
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
/// 协议 MSG_BATTLE_DESTROY_BULLET = 1777
/// 
public class Proto_MSG_BATTLE_DESTROY_BULLET : ProtoDataClass{
    public Proto_MSG_BATTLE_DESTROY_BULLET(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_DESTROY_BULLET(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1777;
    }

    
    /// <summary>
    /// Field-less: nothing is read after the base constructor and nothing is written.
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
/// 协议 MSG_BATTLE_RUN_TIME = 1781
/// 
public class Proto_MSG_BATTLE_RUN_TIME : ProtoDataClass{
    public uint run_time;
    public Proto_MSG_BATTLE_RUN_TIME(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_RUN_TIME(uint run_time){
        isConfirm = true;
        this.run_time = run_time;
    }

    
    public Proto_MSG_BATTLE_RUN_TIME(System.IO.BinaryReader br):
        base(br){
            // A 4-byte uint, the same width as battle_run_time in Proto_MSG_BATTLE_ENTER and
            // run_time in Proto_MSG_BATTLE_PLAYER_POS.
            this.run_time = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1781;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.run_time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("run_time:");_sb.Append(this.run_time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_KICK = 1782
/// 
public class Proto_MSG_BATTLE_KICK : ProtoDataClass{
    public Proto_MSG_BATTLE_KICK(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_KICK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1782;
    }

    
    /// <summary>
    /// No fields, so the message has no layout; getProtoID is its only content.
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
/// 协议 MSG_BATTLE_TEAM_SIGNAL = 1784
/// 
public class Proto_MSG_BATTLE_TEAM_SIGNAL : ProtoDataClass{
    public Proto_MSG_BATTLE_TEAM_SIGNAL(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_TEAM_SIGNAL(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1784;
    }

    
    /// <summary>
    /// Empty payload; writeBytes leaves bw as it was.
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
/// 协议 MSG_BATTLE_PLAYER_TALK = 1791
/// 
public class Proto_MSG_BATTLE_PLAYER_TALK : ProtoDataClass{
    public Proto_MSG_BATTLE_PLAYER_TALK(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PLAYER_TALK(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1791;
    }

    
    /// <summary>
    /// Field-less message; ToString always yields {}.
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
/// 协议 MSG_BATTLE_TALK_END = 1792
/// 
public class Proto_MSG_BATTLE_TALK_END : ProtoDataClass{
    public Proto_MSG_BATTLE_TALK_END(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_TALK_END(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1792;
    }

    
    /// <summary>
    /// No payload to read or write.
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
/// 协议 MSG_BATTLE_UPDATE_BUFF = 1793
/// 
public class Proto_MSG_BATTLE_UPDATE_BUFF : ProtoDataClass{
    public int oid;
    public int buff_id;
    public int time;
    public Proto_MSG_BATTLE_UPDATE_BUFF(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_UPDATE_BUFF(int oid, int buff_id, int time){
        isConfirm = true;
        this.oid = oid;
        this.buff_id = buff_id;
        this.time = time;
    }

    
    public Proto_MSG_BATTLE_UPDATE_BUFF(System.IO.BinaryReader br):
        base(br){
            // Three 32-bit fields, 12 bytes in all; time is a signed int carried through casts, so
            // negative values round-trip.
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.buff_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.time = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1793;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.buff_id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.time, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("buff_id:");_sb.Append(this.buff_id);_sb.Append(",");;
        _sb.Append("time:");_sb.Append(this.time);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_PROMOTION = 1794
/// 
public class Proto_MSG_BATTLE_PROMOTION : ProtoDataClass{
    public Proto_MSG_BATTLE_PROMOTION(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PROMOTION(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1794;
    }

    
    /// <summary>
    /// Nothing is written; the reader constructor adds no reads of its own.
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
/// 协议 MSG_BATTLE_PLAYER_SKILL = 1796
/// 
public class Proto_MSG_BATTLE_PLAYER_SKILL : ProtoDataClass{
    public int oid;
    public int skill_id;
    public int dir;
    public int x;
    public int y;
    public Proto_MSG_BATTLE_PLAYER_SKILL(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_PLAYER_SKILL(int oid, int skill_id, int dir, int x, int y){
        isConfirm = true;
        this.oid = oid;
        this.skill_id = skill_id;
        this.dir = dir;
        this.x = x;
        this.y = y;
    }

    
    public Proto_MSG_BATTLE_PLAYER_SKILL(System.IO.BinaryReader br):
        base(br){
            // Five 32-bit fields, 20 bytes in all. x and y are full 32-bit signed values here,
            // unlike the 16-bit coordinates of Proto_MSG_BATTLE_PLAYER_POS.
            this.oid = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.skill_id = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.dir = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.x = (int)ProtoStreamUtil.readUInt32Reverse(br);
            this.y = (int)ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 1796;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse((uint)this.oid, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.skill_id, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.dir, bw);
        ProtoStreamUtil.writeUInt32Reverse((uint)this.x, bw);
        // No Convert call appears here, so this writeBytes cannot throw OverflowException for any
        // field value.
        ProtoStreamUtil.writeUInt32Reverse((uint)this.y, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("oid:");_sb.Append(this.oid);_sb.Append(",");;
        _sb.Append("skill_id:");_sb.Append(this.skill_id);_sb.Append(",");;
        _sb.Append("dir:");_sb.Append(this.dir);_sb.Append(",");;
        _sb.Append("x:");_sb.Append(this.x);_sb.Append(",");;
        _sb.Append("y:");_sb.Append(this.y);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_BATTLE_EVENT = 1798
/// 
public class Proto_MSG_BATTLE_EVENT : ProtoDataClass{
    public Proto_MSG_BATTLE_EVENT(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_EVENT(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1798;
    }

    
    /// <summary>
    /// Empty payload; ToString returns {}.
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
/// 协议 MSG_BATTLE_TRIGGER_GUIDE = 1799
/// 
public class Proto_MSG_BATTLE_TRIGGER_GUIDE : ProtoDataClass{
    public Proto_MSG_BATTLE_TRIGGER_GUIDE(){
        isConfirm = true;
    }

    
    public Proto_MSG_BATTLE_TRIGGER_GUIDE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1799;
    }

    
    /// <summary>
    /// Field-less: only getProtoID tells this message apart, and both directions move no payload
    /// bytes.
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
}

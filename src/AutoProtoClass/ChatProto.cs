/*
 * Message classes for the chat channel, each turning its public fields into a byte body and back.
 * writeBytes passes fields to a MyBinaryArr in a fixed order, and the BinaryReader constructor
 * reads them back in that same order after base(br) has run. Strings go on the wire as UTF-8 bytes
 * after a 16-bit byte-length prefix, and voice blobs use the same prefix. Lists use a one-byte
 * element count and then the elements back to back. getProtoID returns the number that tells the
 * classes apart. ToString gives a one-line debug form.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_CHAT_TO_WORLD = 641
/// 
public class Proto_MSG_CHAT_TO_WORLD : ProtoDataClass{
    /// <summary>
    /// Sent as UTF-8 bytes after a 16-bit byte count, so the limit is 65535 bytes rather than 65535
    /// characters.
    /// </summary>
    public string content;
    /// <summary>
    /// Raw bytes that are never transcoded, with the same 16-bit length prefix as content;
    /// writeBytes and ToString both read voice.Length, so this must be non-null before either is
    /// called.
    /// </summary>
    public byte[] voice;
    /// <summary>
    /// Leaves content and voice null; both must be assigned before writeBytes, because encoding a
    /// null string or taking the length of a null array throws.
    /// </summary>
    public Proto_MSG_CHAT_TO_WORLD(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_TO_WORLD(string content, byte[] voice){
        isConfirm = true;
        this.content = content;
        this.voice = voice;
    }

    
    /// <summary>
    /// Reads in exactly the order writeBytes writes: a 16-bit length, that many content bytes, then
    /// a 16-bit length and that many voice bytes. If the stream ends early, BinaryReader.ReadBytes
    /// returns a shorter array instead of throwing, so a truncated body yields cut-off text or
    /// voice.
    /// </summary>
    public Proto_MSG_CHAT_TO_WORLD(System.IO.BinaryReader br):
        base(br){
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.voice = br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br));
    }
    /// <summary>
    /// Fixed message number for this class; the other classes here each return a different value.
    /// </summary>
    public override uint getProtoID() {
        return 641;
    }

    
    /// <summary>
    /// Body layout is 2 + contentBytes + 2 + voiceBytes. For content "hi" and a 10-byte voice: 2 +
    /// 2 + 2 + 10 = 16 bytes.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        // The length counts encoded bytes, not characters: "你好" is 2 characters but 6 UTF-8 bytes,
        // so the prefix is 6.
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        // Convert.ToUInt16 throws OverflowException for more than 65535 bytes, and nothing of this
        // field reaches bw when that happens.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.voice.Length), bw);
        bw.writeDatas(this.voice);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        // Prints only the voice length and not its bytes, for example {content:hi,voice:[len:10]}.
        _sb.Append("voice:");_sb.Append("[len:" + this.voice.Length + "]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_TO_BATTLE = 642
/// 
public class Proto_MSG_CHAT_TO_BATTLE : ProtoDataClass{
    /// <summary>
    /// Same fields and byte layout as the world message; only the ID differs.
    /// </summary>
    public string content;
    public byte[] voice;
    public Proto_MSG_CHAT_TO_BATTLE(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_TO_BATTLE(string content, byte[] voice){
        isConfirm = true;
        this.content = content;
        this.voice = voice;
    }

    
    public Proto_MSG_CHAT_TO_BATTLE(System.IO.BinaryReader br):
        base(br){
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.voice = br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br));
    }
    /// <summary>
    /// This ID is the only thing on the wire that separates this body from a 641 body, because the
    /// byte layouts are identical.
    /// </summary>
    public override uint getProtoID() {
        return 642;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.voice.Length), bw);
        bw.writeDatas(this.voice);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        _sb.Append("voice:");_sb.Append("[len:" + this.voice.Length + "]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_TO_OTHER = 643
/// 
public class Proto_MSG_CHAT_TO_OTHER : ProtoDataClass{
    /// <summary>
    /// Written first, as four bytes, ahead of the length-prefixed content.
    /// </summary>
    public uint target_id;
    public string content;
    public byte[] voice;
    public Proto_MSG_CHAT_TO_OTHER(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_TO_OTHER(uint target_id, string content, byte[] voice){
        isConfirm = true;
        this.target_id = target_id;
        this.content = content;
        this.voice = voice;
    }

    
    public Proto_MSG_CHAT_TO_OTHER(System.IO.BinaryReader br):
        base(br){
            // The extra 4-byte target_id shifts every later field, so the layout is 4 + 2 +
            // contentBytes + 2 + voiceBytes.
            this.target_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.voice = br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br));
    }
    public override uint getProtoID() {
        return 643;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.target_id, bw);
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        // If the content is too long and ToUInt16 throws here, target_id has already been passed
        // to bw, so bw may be left holding a partial body.
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.voice.Length), bw);
        bw.writeDatas(this.voice);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("target_id:");_sb.Append(this.target_id);_sb.Append(",");;
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        _sb.Append("voice:");_sb.Append("[len:" + this.voice.Length + "]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_TO_TEAM = 644
/// 
public class Proto_MSG_CHAT_TO_TEAM : ProtoDataClass{
    public string content;
    public byte[] voice;
    public Proto_MSG_CHAT_TO_TEAM(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_TO_TEAM(string content, byte[] voice){
        isConfirm = true;
        this.content = content;
        this.voice = voice;
    }

    
    public Proto_MSG_CHAT_TO_TEAM(System.IO.BinaryReader br):
        base(br){
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.voice = br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br));
    }
    public override uint getProtoID() {
        return 644;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.voice.Length), bw);
        bw.writeDatas(this.voice);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        _sb.Append("voice:");_sb.Append("[len:" + this.voice.Length + "]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_WORLD_MSG = 645
/// 
public class Proto_MSG_CHAT_WORLD_MSG : ProtoDataClass{
    /// <summary>
    /// Carried as a one-byte element count followed by each element's own bytes, so at most 255
    /// entries fit.
    /// </summary>
    public Proto_MSG_CHAT_WORLD_MSG_count[] count;
    public Proto_MSG_CHAT_WORLD_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_WORLD_MSG(Proto_MSG_CHAT_WORLD_MSG_count[] count){
        isConfirm = true;
        this.count = count;
    }

    
    public Proto_MSG_CHAT_WORLD_MSG(System.IO.BinaryReader br):
        base(br){
            // ReadByte gives 0 to 255. A zero count produces an empty array, and the loop reads
            // nothing more.
            int count_loc1 = br.ReadByte();
            this.count = new Proto_MSG_CHAT_WORLD_MSG_count[count_loc1];
        for(var i_count_loc3 = 0;i_count_loc3 < count_loc1;++i_count_loc3)
        {
                    // Each element consumes its bytes from the same reader in turn. There is no
                    // per-element length, so a misread element shifts every element after it.
                    this.count[i_count_loc3] = new Proto_MSG_CHAT_WORLD_MSG_count(br);
        }

    }
    public override uint getProtoID() {
        return 645;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        // Convert.ToByte throws OverflowException for 256 or more entries. Two entries with
        // content "hi" take 1 + 2 × (4 + 2 + 2 + 4) = 25 bytes.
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
        // The format opens with the length, then lists the elements separated by commas:
        // {count:[len:2,{...},{...}]}. An empty array prints {count:[len:0,]}.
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
/// 协议 MSG_CHAT_WORLD_MSG_count = 645
/// 
public class Proto_MSG_CHAT_WORLD_MSG_count : ProtoDataClass{
    /// <summary>
    /// List element with no getProtoID override of its own; the parent's loops write and read it.
    /// Its layout is a 4-byte uid, a length-prefixed UTF-8 content and a 4-byte voice_id.
    /// </summary>
    public uint uid;
    public string content;
    public uint voice_id;
    public Proto_MSG_CHAT_WORLD_MSG_count(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_WORLD_MSG_count(uint uid, string content, uint voice_id){
        isConfirm = true;
        this.uid = uid;
        this.content = content;
        this.voice_id = voice_id;
    }

    
    public Proto_MSG_CHAT_WORLD_MSG_count(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            // The voice is referred to by a 4-byte number here, not by embedded bytes as in the
            // outgoing chat classes.
            this.voice_id = ProtoStreamUtil.readUInt32Reverse(br);
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.voice_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        _sb.Append("voice_id:");_sb.Append(this.voice_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_BATTLE_MSG = 646
/// 
public class Proto_MSG_CHAT_BATTLE_MSG : ProtoDataClass{
    /// <summary>
    /// Same byte layout as the world-list element, but sent as a message of its own under ID 646.
    /// </summary>
    public uint uid;
    public string content;
    public uint voice_id;
    public Proto_MSG_CHAT_BATTLE_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_BATTLE_MSG(uint uid, string content, uint voice_id){
        isConfirm = true;
        this.uid = uid;
        this.content = content;
        this.voice_id = voice_id;
    }

    
    public Proto_MSG_CHAT_BATTLE_MSG(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.voice_id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 646;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.voice_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        _sb.Append("voice_id:");_sb.Append(this.voice_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_TEAM_MSG = 647
/// 
public class Proto_MSG_CHAT_TEAM_MSG : ProtoDataClass{
    /// <summary>
    /// Same layout as the battle message; only the ID returned below differs.
    /// </summary>
    public uint uid;
    public string content;
    public uint voice_id;
    public Proto_MSG_CHAT_TEAM_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_TEAM_MSG(uint uid, string content, uint voice_id){
        isConfirm = true;
        this.uid = uid;
        this.content = content;
        this.voice_id = voice_id;
    }

    
    public Proto_MSG_CHAT_TEAM_MSG(System.IO.BinaryReader br):
        base(br){
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.voice_id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 647;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.voice_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        _sb.Append("voice_id:");_sb.Append(this.voice_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_OTHER_MSG = 649
/// 
public class Proto_MSG_CHAT_OTHER_MSG : ProtoDataClass{
    /// <summary>
    /// Sent as a single byte, so only 0 to 255 round-trips.
    /// </summary>
    public int res;
    public uint uid;
    public uint target_id;
    public string content;
    public uint voice_id;
    public Proto_MSG_CHAT_OTHER_MSG(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_OTHER_MSG(int res, uint uid, uint target_id, string content, uint voice_id){
        isConfirm = true;
        this.res = res;
        this.uid = uid;
        this.target_id = target_id;
        this.content = content;
        this.voice_id = voice_id;
    }

    
    public Proto_MSG_CHAT_OTHER_MSG(System.IO.BinaryReader br):
        base(br){
            // ReadByte widens the byte to int, so a decoded res is never negative.
            this.res = br.ReadByte();
            this.uid = ProtoStreamUtil.readUInt32Reverse(br);
            this.target_id = ProtoStreamUtil.readUInt32Reverse(br);
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
            this.voice_id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 649;
    }

    
    /// <summary>
    /// Layout is 1 + 4 + 4 + 2 + contentBytes + 4. For content "hi" that is 17 bytes.
    /// Convert.ToByte throws for a res below 0 or above 255.
    /// </summary>
    public override void writeBytes(MyBinaryArr bw){
        bw.writeByte(System.Convert.ToByte(this.res));
        ProtoStreamUtil.writeUInt32Reverse(this.uid, bw);
        ProtoStreamUtil.writeUInt32Reverse(this.target_id, bw);
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
        ProtoStreamUtil.writeUInt32Reverse(this.voice_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("res:");_sb.Append(this.res);_sb.Append(",");;
        _sb.Append("uid:");_sb.Append(this.uid);_sb.Append(",");;
        _sb.Append("target_id:");_sb.Append(this.target_id);_sb.Append(",");;
        _sb.Append("content:");_sb.Append(this.content);_sb.Append(",");;
        _sb.Append("voice_id:");_sb.Append(this.voice_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_OTHER_OFFLINE = 650
/// 
public class Proto_MSG_CHAT_OTHER_OFFLINE : ProtoDataClass{
    /// <summary>
    /// Carries no fields: the body is empty in both directions, so the ID alone is the message.
    /// </summary>
    public Proto_MSG_CHAT_OTHER_OFFLINE(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_OTHER_OFFLINE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 650;
    }

    
    /// <summary>
    /// Writes nothing, which matches the reader constructor consuming no bytes.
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
/// 协议 MSG_CHAT_GM_CMD = 651
/// 
public class Proto_MSG_CHAT_GM_CMD : ProtoDataClass{
    /// <summary>
    /// Uses the same 16-bit-prefixed UTF-8 encoding as chat content, and has the same 65535-byte
    /// limit.
    /// </summary>
    public string cmd;
    public Proto_MSG_CHAT_GM_CMD(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_GM_CMD(string cmd){
        isConfirm = true;
        this.cmd = cmd;
    }

    
    public Proto_MSG_CHAT_GM_CMD(System.IO.BinaryReader br):
        base(br){
            this.cmd = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
    }
    public override uint getProtoID() {
        return 651;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] cmd_loc1 = System.Text.Encoding.UTF8.GetBytes(this.cmd);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(cmd_loc1.Length), bw);
        bw.writeDatas(cmd_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("cmd:");_sb.Append(this.cmd);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_SILENCE = 652
/// 
public class Proto_MSG_CHAT_SILENCE : ProtoDataClass{
    /// <summary>
    /// An unsigned 32-bit value passed through unchanged in four bytes.
    /// </summary>
    public uint endtime;
    public Proto_MSG_CHAT_SILENCE(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_SILENCE(uint endtime){
        isConfirm = true;
        this.endtime = endtime;
    }

    
    public Proto_MSG_CHAT_SILENCE(System.IO.BinaryReader br):
        base(br){
            this.endtime = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 652;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.endtime, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("endtime:");_sb.Append(this.endtime);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_GET_VOICE = 653
/// 
public class Proto_MSG_CHAT_GET_VOICE : ProtoDataClass{
    /// <summary>
    /// The body is just this 4-byte number.
    /// </summary>
    public uint voice_id;
    public Proto_MSG_CHAT_GET_VOICE(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_GET_VOICE(uint voice_id){
        isConfirm = true;
        this.voice_id = voice_id;
    }

    
    public Proto_MSG_CHAT_GET_VOICE(System.IO.BinaryReader br):
        base(br){
            this.voice_id = ProtoStreamUtil.readUInt32Reverse(br);
    }
    public override uint getProtoID() {
        return 653;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.voice_id, bw);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("voice_id:");_sb.Append(this.voice_id);
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_VOICE = 654
/// 
public class Proto_MSG_CHAT_VOICE : ProtoDataClass{
    public uint voice_id;
    /// <summary>
    /// Length-prefixed raw bytes; an empty array is written as just the two-byte zero length.
    /// </summary>
    public byte[] voice;
    public Proto_MSG_CHAT_VOICE(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_VOICE(uint voice_id, byte[] voice){
        isConfirm = true;
        this.voice_id = voice_id;
        this.voice = voice;
    }

    
    public Proto_MSG_CHAT_VOICE(System.IO.BinaryReader br):
        base(br){
            this.voice_id = ProtoStreamUtil.readUInt32Reverse(br);
            // voice_id comes before the voice length, so the reader must take these 4 bytes first.
            this.voice = br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br));
    }
    public override uint getProtoID() {
        return 654;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        ProtoStreamUtil.writeUInt32Reverse(this.voice_id, bw);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.voice.Length), bw);
        bw.writeDatas(this.voice);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("voice_id:");_sb.Append(this.voice_id);_sb.Append(",");;
        _sb.Append("voice:");_sb.Append("[len:" + this.voice.Length + "]");
        _sb.Append("}");
        return _sb.ToString();
    }
}

/// 
/// 协议 MSG_CHAT_NOTICE = 656
/// 
public class Proto_MSG_CHAT_NOTICE : ProtoDataClass{
    /// <summary>
    /// The only field, encoded as a 16-bit byte count followed by UTF-8 bytes.
    /// </summary>
    public string content;
    public Proto_MSG_CHAT_NOTICE(){
        isConfirm = true;
    }

    
    public Proto_MSG_CHAT_NOTICE(string content){
        isConfirm = true;
        this.content = content;
    }

    
    public Proto_MSG_CHAT_NOTICE(System.IO.BinaryReader br):
        base(br){
            this.content = System.Text.Encoding.UTF8.GetString(br.ReadBytes(ProtoStreamUtil.readUInt16Reverse(br)));
    }
    public override uint getProtoID() {
        return 656;
    }

    
    public override void writeBytes(MyBinaryArr bw){
        byte[] content_loc1 = System.Text.Encoding.UTF8.GetBytes(this.content);
        ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(content_loc1.Length), bw);
        bw.writeDatas(content_loc1);
    }
           


    // ToString
    public override string ToString(){
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("content:");_sb.Append(this.content);
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

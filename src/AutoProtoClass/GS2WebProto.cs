/*
 * Declares five messages without fields that differ only in the number getProtoID returns. The
 * reader constructors consume nothing beyond base(br), and writeBytes adds no bytes. ToString
 * always gives {}.
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 WEB_PLAYER_INFO = 2002
/// 
public class Proto_WEB_PLAYER_INFO : ProtoDataClass{
    /// <summary>
    /// Sets isConfirm in the same way as every other message here; the reader constructor leaves it
    /// to base(br).
    /// </summary>
    public Proto_WEB_PLAYER_INFO(){
        isConfirm = true;
    }

    
    /// <summary>
    /// Reads no payload, so the reader is positioned exactly where base(br) left it.
    /// </summary>
    public Proto_WEB_PLAYER_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2002;
    }

    
    /// <summary>
    /// The payload is empty, so only the message number separates these messages.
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
/// 协议 WEB_PLAYER_ONLINE_LIST_INFO = 2004
/// 
public class Proto_WEB_PLAYER_ONLINE_LIST_INFO : ProtoDataClass{
    public Proto_WEB_PLAYER_ONLINE_LIST_INFO(){
        isConfirm = true;
    }

    
    /// <summary>
    /// As in the other messages here, nothing is read after base(br).
    /// </summary>
    public Proto_WEB_PLAYER_ONLINE_LIST_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2004;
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
/// 协议 WEB_SRV_INFO = 2102
/// 
public class Proto_WEB_SRV_INFO : ProtoDataClass{
    public Proto_WEB_SRV_INFO(){
        isConfirm = true;
    }

    
    public Proto_WEB_SRV_INFO(System.IO.BinaryReader br):
        base(br){
    }
    /// <summary>
    /// The numbers here are not consecutive, so each one has to be kept exactly as it is.
    /// </summary>
    public override uint getProtoID() {
        return 2102;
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
/// 协议 WEB_SRV_REPLY_STATE = 2106
/// 
public class Proto_WEB_SRV_REPLY_STATE : ProtoDataClass{
    public Proto_WEB_SRV_REPLY_STATE(){
        isConfirm = true;
    }

    
    public Proto_WEB_SRV_REPLY_STATE(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2106;
    }

    
    /// <summary>
    /// Writes nothing, the same as the other messages in this group.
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
/// 协议 WEB_FIND_REPLY_UID = 2403
/// 
public class Proto_WEB_FIND_REPLY_UID : ProtoDataClass{
    public Proto_WEB_FIND_REPLY_UID(){
        isConfirm = true;
    }

    
    /// <summary>
    /// No fields, so a reader positioned at this message's payload is left unmoved beyond base(br).
    /// </summary>
    public Proto_WEB_FIND_REPLY_UID(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 2403;
    }

    
    public override void writeBytes(MyBinaryArr bw){
    }
           


    // ToString
    public override string ToString(){
        // With no fields, this always returns {}.
        StringBuilder _sb = new StringBuilder();        
        
        _sb.Append("{" );
        _sb.Append("}");
        return _sb.ToString();
    }
}
}

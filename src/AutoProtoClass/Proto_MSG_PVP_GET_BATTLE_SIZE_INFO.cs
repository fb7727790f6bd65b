/*
 * Field-less message with protocol id 2331...
 */
#pragma warning disable 1591, 1573
namespace AutoProtoClass{
using System.Text;

/// 
/// 协议 MSG_PVP_GET_BATTLE_SIZE_INFO = 1831
/// 
public class Proto_MSG_PVP_GET_BATTLE_SIZE_INFO : ProtoDataClass{
    public Proto_MSG_PVP_GET_BATTLE_SIZE_INFO(){
        isConfirm = true;
    }

    
    public Proto_MSG_PVP_GET_BATTLE_SIZE_INFO(System.IO.BinaryReader br):
        base(br){
    }
    public override uint getProtoID() {
        return 1831;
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

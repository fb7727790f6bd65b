/// <summary>
/// Layer name strings kept as constants; each must match a layer name defined in the project
/// exactly.
/// </summary>
public class LayerConstant
{
    public const string AIR = "air";
    public const string GROUND = "Ground";
    public const string ENEMY = "enemy";
    public const string UI1 = "UI1";
    public const string UI3D = "UI3D";
    public const string TEAM = "team";
    
}

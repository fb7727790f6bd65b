/// <summary>
/// SkinConfig.type values passed to the skin lookups.
/// </summary>
public class SkinType
{
    public const int Tail = 2;
}

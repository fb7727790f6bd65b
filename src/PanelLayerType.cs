/// <summary>
/// UISortManager layers by panel use.
/// </summary>
public class PanelLayerType
{
    public const int UI_TIP = UISortManager.LayerTip;
}

/// <summary>
/// UISortManager layers passed to UIManager.loadWindow.
/// </summary>
public class UILayers
{
    public const int iPhoneCommonUI = UISortManager.LayerUI;
}

/// <summary>
/// MesTip.type of the main screen's message tips.
/// </summary>
public enum MessageTipType
{
    SignTip = 1,
}

/// <summary>
/// Rows of the tips table (UIUtil.getLanguageTip) read by name.
/// </summary>
public class EMsgTable
{
    public const int chat_share_tip = 278;
}

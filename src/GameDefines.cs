public class GameDefines
{
    /// <summary>
    /// MainUI.LanguageType values: 0 Chinese, 1 English.
    /// </summary>
    public enum Language
    {
        CN = 0,
        EN = 1,
    }
}

/// <summary>
/// Fight entry part of the main screen. Only the Lua hotfix list (XluaConfig) names it; the main
/// screen's fight entry lives in MainUI, so it carries no members.
/// </summary>
public class MainFightEnterUI
{
}

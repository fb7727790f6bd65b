/*
 * Fills static caches of localized text lists from language tips when an instance is constructed.
 * Each cache except heroEquipAry is loaded only while still null, so later instances reuse it.
 * heroEquipAry is re-read on every call.
 */
using System.Collections.Generic;

public class DescUtil
{
	public static Dictionary<int, string> equipuiDic = null;

	public static string[] pvpDesc = null;

    public static string[] guildDesc = null;

    public static string[] chatDesc = null;

    public static string[] attrDesc = null;

	public static string[] heroEquipAry = null;

	public DescUtil()
	{
		equipUiDesc();
		pvpUiDesc();
        guildUIDesc();
        chatUIDesc();
        attrDescMethod();
		getDescList();
	}

	/// <summary>
	/// Skips the element at index 4, so keys stay contiguous: part 5 is stored under key 4, part 6
	/// under key 5, and so on.
	/// </summary>
	private void equipUiDesc()
	{
		if (equipuiDic == null)
		{
			equipuiDic = new Dictionary<int, string>();
			string[] parts = UIUtil.getLanguageTip(47).Split(',');
			int key = 0;
			for (int i = 0; i < parts.Length; i++)
			{
				if (i == 4)
				{
					continue;
				}
				equipuiDic.Add(key, parts[i]);
				key++;
			}
		}
	}

	private void pvpUiDesc()
	{
		if (pvpDesc == null)
		{
			pvpDesc = UIUtil.getLanguageTip(256).Split(',');
		}
	}

    private void guildUIDesc()
    {
        if (guildDesc == null)
        {
            guildDesc = UIUtil.getLanguageTip(277).Split(',');
        }
    }

    private void chatUIDesc()
    {
        if (chatDesc == null)
        {
            // Takes the array as returned instead of splitting a single string on commas.
            chatDesc = UIUtil.getLanguageTips(278);
        }
    }

    private void attrDescMethod()
    {
        if (attrDesc == null)
        {
            attrDesc = UIUtil.getLanguageTip(159).Split(',');
        }
    }

	/// <summary>
	/// Logs a warning only when the array exists but is empty.
	/// </summary>
	public static void getDescList()
	{
		heroEquipAry = UIUtil.getLanguageTips(228);
		if (heroEquipAry != null && heroEquipAry.Length < 1)
		{
			MyLog.LogWarning("anguagetips idx 230 is null");
		}
	}
}

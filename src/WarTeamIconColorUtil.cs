using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Decodes a team icon id into digits. Hundreds and above give the sprite, the tens digit gives the
/// background colour, and the units digit gives the logo colour. Example: 1234 gives sprite
/// pic_zhanduia12, background index 3 and logo index 4.
/// </summary>
public class WarTeamIconColorUtil
{
    public static List<Color> bgColorList;

    public static List<Color> logoColorList;

    public WarTeamIconColorUtil()
    {
    }

    /// <summary>
    /// 项目里 data表的 审批 logo  atlaspic 中 后两位代表 颜色
    /// 颜色： bgColorList 12 中  logoColorList 34
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Color getLogoColorById(int id)
    {
        // Only the units digit is used. Each colour list holds 6 entries, so the digit must be
        // 0–5.
        id = id % 10;
        return logoColorList[id];
    }

    /// <summary>
    /// 项目里 InstituteDataConfig 表的 logo  atlaspic 中 最后两位代表 颜色
    /// 颜色： bgColorList 12 中  logoColorList 34
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Color getBgColorById(int id)
    {
        // The tens digit is used, with the same 0–5 range as the logo colour.
        id = id / 10;
        id = id % 10;
        return bgColorList[id];
    }

    /// <summary>
    /// 项目里 InstituteDataConfig 表的 logo  atlaspic 中 最后两位代表 颜色
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string getLogoIconById(int id)
    {
        return string.Format("pic_zhanduia{0}", id / 100);
    }

    public static void setLogo(UISprite logon , UISprite bg , int iconID)
    {
        logon.spriteName = WarTeamIconColorUtil.getLogoIconById(iconID);
        logon.color = WarTeamIconColorUtil.getLogoColorById(iconID);
        bg.color = WarTeamIconColorUtil.getBgColorById(iconID);
    }

    static WarTeamIconColorUtil()
    {
        List<Color> color = new List<Color>();
        // Index order in both lists is the colour code stored in the icon id; reordering entries
        // changes every existing emblem.
        color.Add(new Color(0.96862745f,0.8745098f,0.11372549f));
        color.Add(new Color(0.96862745f, 0.6039216f, 0.33333334f));
        color.Add(new Color(0.94509804f, 0.49411765f, 0.6313726f));
        color.Add(new Color(0.3882353f, 0.9607843f, 0.34117648f));
        color.Add(new Color(0.47843137f, 0.50980395f, 0.9647059f));
        color.Add(new Color(0.34901962f, 0.8901961f, 0.96862745f));
        bgColorList = color;
        color = new List<Color>();
        color.Add(new Color(0.3764706f, 0.30980393f, 0.07058824f));
        color.Add(new Color(0.23529412f, 0.09411765f, 0.050980393f));
        color.Add(new Color(0.3764706f, 0.05882353f, 0.05490196f));
        color.Add(new Color(0.07058824f, 0.37254903f, 0.24705882f));
        color.Add(new Color(0.19607843f, 0.039215688f, 0.54509807f));
        color.Add(new Color(0.0627451f, 0.13333334f, 0.54901963f));
        logoColorList = color;
    }

}

/*
 * Parses a four-column '|'-separated line into a death effect's id, effect name, float duration
 * and sound name.
 */
using UnityEngine;

[System.Reflection.ObfuscationAttribute(Exclude = true)]
[System.Serializable]
public class DeathEffectConfig
{
    public int id;
    public string deathEffect;
    public float durationTime;
    public string deathSound;

    public static DeathEffectConfig instance(string str)
    {
        DeathEffectConfig conf = new DeathEffectConfig();
        string[] quickMsg2Str=str.Split('|');
        conf.id = DataUtil.strToInt(quickMsg2Str[0]);
        conf.deathEffect = DataUtil.strToStr(quickMsg2Str[1]);
        // Only durationTime is read as a float. A line with fewer than four fields throws
        // IndexOutOfRangeException.
        conf.durationTime = DataUtil.strToFloat(quickMsg2Str[2]);
        conf.deathSound = DataUtil.strToStr(quickMsg2Str[3]);
        return conf;
    }
}

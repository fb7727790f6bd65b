/*
 * Builds suit data from a suit config: copies id and name, resolves the 2-, 4- and 6-piece bonus
 * attribute configs from the first element of pt2, pt4 and pt6, and lists the member equipment
 * configs. A null config leaves every field at its default.
 */
using System.Collections.Generic;

public class TankEquipSuitData
{
    public int id;
    public string name;
    public TankEquipSuitConfig sConfig;
    public List<TankEquipConfig> equipConfigs;

    public TankEquipAttributeConfig suitPt2;
    public TankEquipAttributeConfig suitPt4;
    public TankEquipAttributeConfig suitPt6;

    public TankEquipSuitData() { }

    public TankEquipSuitData(TankEquipSuitConfig sConfig)
    {
        if (sConfig == null) return;
        this.sConfig = sConfig;
        id = sConfig.id;
        name = sConfig.name;
        suitPt2 = GameData.itn.cfg.getTankEquipAttributeConfigByidDic(sConfig.pt2[0]);
        suitPt4 = GameData.itn.cfg.getTankEquipAttributeConfigByidDic(sConfig.pt4[0]);
        suitPt6 = GameData.itn.cfg.getTankEquipAttributeConfigByidDic(sConfig.pt6[0]);
        equipConfigs = GameData.itn.cfg.getTankEquipSuitEquipsBySuitId(sConfig.id);   
    }
}

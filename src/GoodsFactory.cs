/// <summary>
/// 物品工厂类
/// </summary>
public class GoodsFactory
{
    public GoodsFactory()
    {

    }

    /// <summary>
    /// 创建物品对象
    /// </summary>
    /// <param name="flag">1 钻石    2 战车皮肤    8 宝箱    9 配件    10 坦克装备    11 金币</param>
    /// <param name="id">物品id</param>
    /// <param name="count">数量</param>
    public static Goods createGood(int flag,int id,int count=0)
    {
        // id, flag and count are always set, so flags with no matching case still return a Goods
        // with those three fields and null name, icon and config.
        Goods goods=new Goods();
        goods.id = id;
        goods.flag = flag;
        goods.count = count;

        switch (flag)
        {
            case 1:
                goods.iconName="pic_zuanshi";
                goods.name="钻石";
                goods.des="游戏货币，用于购买商城中的物品";
                // Diamonds and coins have no table entry, so a config with id -1 is built in
                // place, its type repeating the flag: 1 here, 11 for coins.
                goods.config = new ItemElementConfig
                {
                    id = -1,
                    type = 1,
                    iconName = "pic_zuanshi",
                    elementName = "钻石",
                    des = string.Empty,
                    messageGet = string.Empty,
                    typeDesc = "游戏货币",
                };
                break;

            case 2:
                // A missing skin config makes the whole call return null, so callers must handle
                // null for flags 2, 9 and 10.
                SkinConfig skinconfig = GameData.itn.cfg.getSkinConfigByid(id);
                if (skinconfig == null)
                {
                    return null;
                }
                goods.config = skinconfig;
                goods.iconName = skinconfig.iconName;
                goods.name = skinconfig.goodsName;
                goods.des = skinconfig.des;
                break;

            // Flags 3 through 7 keep only id, flag and count.
            case 3:
                break;

            case 4:
                break;

            case 5:
                break;

            case 6:
                break;

            case 7:
                break;

            case 8:
                // Box goods take icon, name and description from the box table entry for id;
                // getPath stays unset.
                BoxConfig boxConfig = GameData.itn.cfg.getBoxConfigByid(id);
                goods.config = boxConfig;
                goods.iconName = boxConfig.iconName;
                goods.name = boxConfig.elementName;
                goods.des = boxConfig.des;
                break;

            case 9:
                // Item elements are the only kind that fill getPath, copied from messageGet;
                // initElementData relies on config being an ItemElementConfig here.
                ItemElementConfig boxelementConfig = GameData.itn.cfg.getItemElementConfigByid(id);
                if (boxelementConfig == null)
                {
                    return null;
                }
                goods.config = boxelementConfig;
                goods.iconName = boxelementConfig.iconName;
                goods.getPath = boxelementConfig.messageGet;
                goods.des = boxelementConfig.des;
                goods.name = boxelementConfig.elementName;
                break;

            case 10:
                // Tank equipment takes its name from eName and its icon from icon; a missing entry
                // makes the call return null before the goods is handed out.
                TankEquipConfig skincfg = GameData.itn.cfg.getTankEquipConfigByidDic(id);
                goods.config = skincfg;
                if (skincfg == null)
                {
                    return null;
                }

                goods.name = skincfg.eName;
                goods.iconName = skincfg.icon;
                goods.config = skincfg;
                goods.des = skincfg.des;
                break;

            case 11:                                
                goods.iconName = "pic_jinbi";
                goods.name = "金币";
                goods.des = "游戏货币，主要用来升级坦克装备";
                goods.config = new ItemElementConfig()
                {
                    id = -1,
                    type = 11,
                    iconName = "pic_jinbi",
                    elementName = "金币",
                    des = string.Empty,
                    messageGet = string.Empty,
                    typeDesc = "游戏货币",
                };
                break;

            default:
                break;
        }

        return goods;

    }

}

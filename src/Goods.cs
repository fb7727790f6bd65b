/// <summary>
/// Holds one item's display fields, count and state as GoodsFactory.createGood sets them; config is
/// typed object because its concrete type depends on flag.
/// </summary>
public class Goods
{
    public const int GOOD_TYPE_SKIN = 2;
    public const int GOOD_TYPE_TITLE = 3;
    public const int GOOD_TYPE_HEAD = 4;
    public const int GOOD_TYPE_MECH_CRIT = 5;
    public const int GOOD_TYPE_ITEM = 9;
    public Goods() { }

    public string name { get; set; }
    public string des { get; set; }
    public string iconName { get; set; }
    public int id { get; set; }
    public int flag { get; set; }
    public string getPath { get; set; }
    public int count { get; set; }
    public object config{get;set;}

    public int curState { get; set; }
    public int residueTime { get; set; }
    public bool isForever { get; set; }
}

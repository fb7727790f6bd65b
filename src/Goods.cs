/// <summary>
/// Generic reward item; config holds a type-specific config object that callers cast by flag.
/// </summary>
public class Goods
{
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

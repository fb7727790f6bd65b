/// <summary>
/// Pairs one Goods with the count held of it.
/// </summary>
public class Element
{
    public Goods goods;
    public int count;
}

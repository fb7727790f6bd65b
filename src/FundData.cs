/// <summary>
/// Holds a fund type and its int array, stored as given under maskData.
/// </summary>
public class FundData
{
    public FundData(int type, int[] markCount)
    {
        this.type = type;
        maskData = markCount;
    }
    public int type { get; set; }
    public int[] maskData { get; set; }
}

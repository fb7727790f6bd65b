/*
 * Checks MyBinaryArr writes: an offset inside the data inserts there, one past the end appends, a
 * reverse write appends bytes backwards, and one ReadByte leaves nine counted.
 */
using Xunit;

public class MyBinaryArrTests
{
    [Fact]
    public void InsertsInsideAndAppendsOutside()
    {
        MyBinaryArr arr = new MyBinaryArr(4);
        arr.writeDatas(new byte[] { 1, 2, 3, 4, 5 });
        arr.writeDatas(new byte[] { 8, 9 }, 1);
        Assert.Equal(new byte[] { 1, 8, 9, 2, 3, 4, 5 }, arr.curData);
        arr.writeDatas(new byte[] { 7 }, 99);
        arr.writeDatasReverse(new byte[] { 1, 2 });
        Assert.Equal(new byte[] { 1, 8, 9, 2, 3, 4, 5, 7, 2, 1 }, arr.curData);
        Assert.Equal(1, arr.ReadByte());
        Assert.Equal(9, arr.dataCount());
    }
}

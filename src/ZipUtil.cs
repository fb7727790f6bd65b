using K4os.Compression.LZ4;

/// <summary>
/// LZ4 for the UDP packets. A compressed block carries its original length, so DecompressLZ4 needs
/// no size.
/// </summary>
public class ZipUtil
{
    /// <summary>
    /// The LZ4 package keeps no state, so there is nothing to set up.
    /// </summary>
    public static void initUtil()
    {
    }

    public static byte[] compressLZ4(byte[] data)
    {
        return LZ4Pickler.Pickle(data);
    }

    public static byte[] DecompressLZ4(byte[] data)
    {
        return LZ4Pickler.Unpickle(data);
    }
}

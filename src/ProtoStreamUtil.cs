/*
 * Readers take bytes one at a time from a BinaryReader, and writers put them into a MyBinaryArr,
 * most significant byte first. Each writer therefore produces exactly the bytes its matching
 * reader expects.
 */
using System.IO;

/// <summary>
/// Big-endian integers of the message fields: high byte first on the wire.
/// </summary>
public class ProtoStreamUtil
{
    public static ushort readUInt16Reverse(BinaryReader br)
    {
        int b0 = br.ReadByte();
        int b1 = br.ReadByte();
        return (ushort)((b0 << 8) | b1);
    }

    public static uint readUInt32Reverse(BinaryReader br)
    {
        uint b0 = br.ReadByte();
        uint b1 = br.ReadByte();
        uint b2 = br.ReadByte();
        uint b3 = br.ReadByte();
        // Bytes 01 02 03 04 give 0x01020304.
        return (b0 << 24) | (b1 << 16) | (b2 << 8) | b3;
    }

    public static void writeUInt16Reverse(ushort v, MyBinaryArr bw)
    {
        bw.writeByte((byte)(v >> 8));
        bw.writeByte((byte)v);
    }

    public static void writeUInt32Reverse(uint v, MyBinaryArr bw)
    {
        bw.writeByte((byte)(v >> 24));
        bw.writeByte((byte)(v >> 16));
        bw.writeByte((byte)(v >> 8));
        bw.writeByte((byte)v);
    }
}

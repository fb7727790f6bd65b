using System;

/// <summary>
/// A reliable datagram received ahead of its turn: its head type, the total length of the batch it
/// starts (0 for a continuation) and its payload.
/// </summary>
public class RecvMsgBuff
{
    public int headtype;
    public int waitlen;
    public byte[] data;

    /// <summary>
    /// Copies src from offset up to len, because the receive buffer is reused for the next
    /// datagram.
    /// </summary>
    public RecvMsgBuff(byte[] src, int len, int headType, int offset, int waitLen)
    {
        headtype = headType;
        waitlen = waitLen;
        data = new byte[len - offset];
        Buffer.BlockCopy(src, offset, data, 0, data.Length);
    }
}

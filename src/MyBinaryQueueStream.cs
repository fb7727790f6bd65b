/// <summary>
/// Receive stream of the udp client. MyUdpClient only creates it anew on every connect; the
/// reliable data is joined in its own MyBinaryArr.
/// </summary>
public class MyBinaryQueueStream
{
}

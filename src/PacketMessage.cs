/// <summary>
/// One packet for the message log's queue: Kind 1 is an order line with its detail message in
/// Text, 2 a connection status, 3 the header text.
/// </summary>
public sealed class PacketMessage
{
    public int Kind;
    public string[] Parts;
    public string Text;
}

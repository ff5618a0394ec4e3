/// <summary>
/// Has a single member, SEND, with the explicit value 103.
/// </summary>
public enum GIFT_TIME
{
    SEND = 103
}

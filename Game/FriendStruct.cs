/// <summary>
/// Two managed records: FrnData holds an id and three strings, FrnReceivceData an id and a time.
/// </summary>
public struct FrnData
{
    public int id;
    public string Name;
    public string Description;
    public string FinishTime;
}
public struct FrnReceivceData
{
    public int id;
    public string time;
}

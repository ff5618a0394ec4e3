public enum WarType
{
}

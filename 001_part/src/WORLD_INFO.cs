public class WORLD_INFO
{
}

/// <summary>
/// Lists target platforms: PLATFORM_SELF is 0, and the next three take 1, 2 and 3.
/// </summary>
public enum TARGET_PLATFORM
{
    PLATFORM_SELF = 0,
    PLATFORM_91,
    PLATFORM_360,
    PLATFORM_UC,
}

public enum DIECTION_TYPE
{
    /// <summary>
    /// LEFT = 0 and RIGHT = 1 implicitly.
    /// </summary>
    LEFT = 0,   //地图上面左方
    RIGHT,  // 地图上面右方
}

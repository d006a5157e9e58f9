/// <summary>
/// 设置数据
/// </summary>
public class Set
{
    public bool isFrist;
    public int RateNum;
    public bool Mute;
    public bool UseMirrors;
    /// <summary>
    /// Camera and control choices are stored as integers.
    /// </summary>
    public int CameraPoint;
    public int ControlType;
}

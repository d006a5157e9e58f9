/// <summary>
/// 音频名称（Resources/Audio 下的文件名）
/// </summary>
public class MusicName
{
    /// <summary>
    /// Each value is a clip name; SoundManager adds the Audio/ prefix and loads it from Resources.
    /// </summary>
    public const string click = "click";
    public const string coins = "coins";
    public const string Success = "Success";
    public const string Failed = "Failed";
    public const string Car_Horn2 = "Car_Horn2";
    public const string BGMName0 = "BGM0";
}

/// <summary>
/// 视图发给表现层的事件
/// </summary>
public enum ViewEvent
{
    /// <summary>
    /// Code that stores or casts these as numbers depends on member order, so new members are
    /// safest appended at the end.
    /// </summary>
    Back, Next, NextCar, PreCar, BuyCar, FreeCoins, FreeTickets,
    ColorRest, ShowColor, ChangeColor, ApplyColor, Upgrade, Bonus, Sign,
    Rate, Share, Rank, Level, Achievement, Set, Game1, Game2, Game3,
    MoreGame, Exit, Sound, Mirrors, CameraChange, ControlChange,
    LoadScene, SelectedMode, SelectedWay, SelectedScene, SelectedWeather, SelectedMap, UnLocked,
    Left, Right, Brake, Throttle, Full, Horn, Pause, Resume, Restart
}

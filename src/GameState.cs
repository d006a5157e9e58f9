/// <summary>
/// 菜单和比赛的状态
/// </summary>
public enum GameState
{
    HOME,
    CARSSELECT,
    PLAY,
    PAUSE
}

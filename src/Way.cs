/// <summary>
/// 车道方向：与玩家同向 / 对向
/// </summary>
public enum Way
{
    Forward,
    Reverse
}

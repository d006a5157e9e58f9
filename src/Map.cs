/// <summary>
/// 地图数据：模式、道路、场景、天气和生涯地图的目标
/// </summary>
public class Map
{
    /// <summary>
    /// The constructor below casts integers to these enums, so member order matters.
    /// </summary>
    public enum GameMode { CAREER, ENDLESS, TIME, FREE }
    public enum GameWay { One, Two, No }
    public enum GameType { Prop, Distance, Miss }

    public int Id;
    public bool Locked;
    public GameMode gameMode;
    public GameWay gameWay;
    public GameType gameType;
    public int yellowCard;
    public int greenCard;
    public int blueCard;
    public int missNum;
    //Distance 地图的目标距离（米）
    public float distance;
    public int passTime;
    public int award;
    public int sceneId;
    public int weather;
    public int aiNum;

    public Map()
    {
    }

    /// <summary>
    /// 生涯地图
    /// </summary>
    public Map(int id)
    {
        Id = id;
        Locked = true;
        gameMode = GameMode.CAREER;
        // Types cycle Prop, Distance, Miss with the id. Way switches between One and Two every
        // three ids; the constructor never produces No.
        gameType = (GameType)(id % 3);
        gameWay = (GameWay)(id / 3 % 2);
        // Example id 7: Distance type, One way, scene 1, weather 0, 1700 m, 67 s, award 1200, 9 AI
        // cars.
        sceneId = id / 6 % 4;
        weather = id / 2 % 3;
        // The targets grow in steps of integer division; for example yellow rises by one card
        // every 10 ids.
        yellowCard = 1 + id / 10;
        greenCard = 1 + id / 15;
        blueCard = 1 + id / 20;
        distance = 1000 + id * 100;
        missNum = 5 + id / 4;
        passTime = 60 + id;
        award = 500 + id * 100;
        aiNum = 8 + id / 5;
    }
}

/*
 * Sets up a race scene and drives its per-frame loop. Start spawns the selected car's prefab,
 * colours it, and wires it into GameMgr and InputSystem. It turns left-side spawners around on
 * two-way roads, resets GameMgr's race counters and targets, registers audio and mirrors with
 * SetManager, and sets up HUD, countdown and time pickups from the map. Update then converts speed
 * into distance, gear and HUD values, moves the spawn anchor with the car and checks career
 * targets.
 */
using UnityEngine;

/// <summary>
/// 比赛场景：开局布置和每帧的比赛循环
/// </summary>
public class GamePlay : MonoBehaviour
{
    public static GamePlay Instance;

    public CountDown countDown;
    public SpawnParent spawnParent;
    public SpawnTime spawnTime;
    //出生点和镜头
    public Transform carPos;
    public Transform cameraTran;
    public GameObject[] mirrors;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Map map = MapManager.Instance.currentMap;
        Car car = CarManager.Instance.currentCar;
        GameMgr mgr = GameMgr.Instance;

        // The prefab array is indexed by car id, matching GameData order.
        GameObject go = Instantiate(GameContext.gameContext.prefabs[car.id], carPos.position, carPos.rotation);
        // The chosen colour is written into the body material's _DiffuseColor property.
        go.GetComponent<PlayShare>().bodyMaterial.SetColor("_DiffuseColor", car.Color);
        LineCarControl lcc = go.GetComponent<LineCarControl>();
        // Starting nitro equals the car's Fuel stat.
        lcc.full = car.Fuel;
        mgr.lineCarControl = lcc;
        InputSystem.inputSystem.lineCarControl = lcc;
        spawnParent.play = go;
        //双向道路：左边两条车道对向行驶
        if (map.gameWay == Map.GameWay.Two)
        {
            foreach (SpawnCar spawn in spawnParent.GetComponentsInChildren<SpawnCar>())
            {
                // Spawners with negative local x, the left lanes, are flipped 180° so their
                // traffic drives toward the player.
                if (spawn.transform.localPosition.x < 0)
                {
                    spawn.way = Way.Reverse;
                    spawn.transform.localEulerAngles = new Vector3(0, 180, 0);
                }
            }
        }

        // These race fields live on GameMgr, so every race, including a restart, resets them here.
        mgr.start = true;
        mgr.over = false;
        mgr.useFull = false;
        mgr.currentSpeed = mgr.dis = mgr.highSpeed = 0;
        mgr.miss = mgr.yellow = mgr.green = mgr.blue = 0;
        mgr.aiNum = map.aiNum;
        bool career = map.gameMode == Map.GameMode.CAREER;
        bool prop = career && map.gameType == Map.GameType.Prop;
        // Colour targets apply only to career Prop maps; elsewhere they are 0, so they never
        // block.
        mgr.targetYellow = prop ? map.yellowCard : 0;
        mgr.targetGreen = prop ? map.greenCard : 0;
        mgr.targetBlue = prop ? map.blueCard : 0;

        // The true argument includes inactive children, so sources that are enabled later also
        // follow the mute setting.
        foreach (AudioSource source in go.GetComponentsInChildren<AudioSource>(true))
        {
            source.mute = SetManager.Instance.SoundMute;
            SetManager.Instance.audioList.Add(source);
        }
        SetManager.Instance.mirrorList.AddRange(mirrors);
        SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
        PauseViewPresenter.Instance.SetDefController();
        PauseViewPresenter.Instance.SetDefCamera(SetManager.Instance.CameraType);

        GameViewPresenter.Instance.ShowPanel();
        GameInfoViewPresenter.Instance.InitTargetYGB(mgr.targetYellow, mgr.targetGreen, mgr.targetBlue,
            career && map.gameType == Map.GameType.Miss ? map.missNum : 0);
        // Career and timed modes show a countdown from passTime and enable the time-pickup
        // spawner; the other modes show distance instead.
        bool timed = career || map.gameMode == Map.GameMode.TIME;
        GameInfoViewPresenter.Instance.ShowTimeOrDisantce(timed);
        GameInfoViewPresenter.Instance.UpdateTime(map.passTime);
        countDown.timed = timed;
        countDown.time = map.passTime;
        spawnTime.gameObject.SetActive(timed);
    }

    void Update()
    {
        GameMgr mgr = GameMgr.Instance;
        // Nothing advances while paused or after GameOver.
        if (!mgr.start || mgr.over)
            return;
        Map map = MapManager.Instance.currentMap;
        LineCarControl car = mgr.lineCarControl;
        mgr.currentSpeed = car.speed;
        // Speed is in km/h, so dividing by 3.6 gives metres per second; 72 km/h adds 20 m each
        // second.
        mgr.dis += car.speed / 3.6f * Time.deltaTime;
        mgr.highSpeed = Mathf.Max(mgr.highSpeed, car.speed);
        // Example: MaxSpeed 200 at 130 km/h gives 1 + 3 = gear 4. Nitro above MaxSpeed would give
        // 7, which the clamp limits to 6.
        int gear = Mathf.Clamp(1 + (int)(car.speed * 5 / CarManager.Instance.currentCar.MaxSpeed), 1, 6);
        GameInfoViewPresenter.Instance.UpdateInfo(car.speed, gear, mgr.dis);
        GameViewPresenter.Instance.UpdateFull(car.full);

        // The spawn anchor follows the car along z only, keeping spawn points centred on the road.
        spawnParent.transform.position = new Vector3(0, 0, car.transform.position.z);
        spawnParent.SpawnCar();
        if (map.gameMode != Map.GameMode.CAREER)
            return;
        // Prop pickups spawn only on career Prop maps. The Miss target is checked from ShowPass,
        // not here.
        if (map.gameType == Map.GameType.Prop)
        {
            spawnParent.SpawnProp();
        }
        if (map.gameType == Map.GameType.Distance)
        {
            GameInfoViewPresenter.Instance.UpdateImgDis(mgr.dis, map.distance);
            mgr.CheckPass();
        }
    }
}

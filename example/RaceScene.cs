// Scenes "Play0".."Play3", the race: what the race .unity files would hold, built by the host.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Managers that both scenes need. Each call makes a new object, so every scene build gets its own
/// SoundManager and UIAnimation.
/// </summary>
static class Common
{
    public static void Sound()
    {
        var go = new GameObject("SoundManager");
        // Built inactive so that both audio sources are assigned before the SoundManager's Awake
        // runs on activation.
        go.SetActive(false);
        var sound = go.AddComponent<SoundManager>();
        sound.musicAudioCSource = go.AddComponent<AudioSource>();
        sound.audioSource = go.AddComponent<AudioSource>();
        go.SetActive(true);
    }

    public static void Animation()
    {
        new GameObject("UIAnimation").AddComponent<UIAnimation>();
    }
}

/// <summary>
/// Builds a race scene in code. All four Play scenes use this same builder, so they start out
/// identical.
/// </summary>
static class RaceScene
{
    /// <summary>
    /// Lane x positions, 4 units apart. The road setting, the car and prop spawners and the start
    /// spot all read from this.
    /// </summary>
    public static readonly float[] Lanes = { -6, -2, 2, 6 };

    public static void Build()
    {
        Common.Sound();
        Common.Animation();
        new GameObject("PoolManager").AddComponent<PoolManager>();
        new GameObject("PoolW").AddComponent<PoolW>().prefabs = Assets.AICars;

        var road = new GameObject("RoadSetting");
        road.SetActive(false);
        var setting = road.AddComponent<RoadSetting>();
        setting.roadWay = Lanes;
        // Four road pieces at z 0, 100, 200 and 300 each carry a RoadTrigger child at local z 100,
        // their far end. The distance of 400 equals the four pieces laid end to end.
        setting.distance = 400;
        setting.roads = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            setting.roads[i] = Ui.Thing(road.transform, "Road" + i, new Vector3(0, 0, i * 100), null, false);
            Ui.Thing(setting.roads[i].transform, "RoadTrigger" + i, new Vector3(0, 0, 100)).AddComponent<TriggerNextRoad>();
        }
        road.SetActive(true);

        var play = new GameObject("GamePlay");
        // GamePlay stays inactive until its countdown, car spot, camera, mirror and spawners are
        // all set.
        play.SetActive(false);
        var gamePlay = play.AddComponent<GamePlay>();
        gamePlay.countDown = play.AddComponent<CountDown>();
        // The player starts in Lanes[2], at x 2 and z 0.
        gamePlay.carPos = Ui.Thing(null, "CarPos", new Vector3(Lanes[2], 0, 0), null, false).transform;
        var camera = Ui.Thing(null, "Main Camera", Vector3.zero, null, false);
        gamePlay.cameraTran = camera.transform;
        gamePlay.mirrors = new[] { Ui.Thing(camera.transform, "Mirror", Vector3.zero, null, false) };
        // Spawners returns the SpawnParent and hands back the SpawnTime through the out parameter,
        // so both fields are set in one call.
        gamePlay.spawnParent = Spawners(out gamePlay.spawnTime);
        play.SetActive(true);

        var input = new GameObject("InputSystem");
        input.SetActive(false);
        var canvas = Ui.Node(null, "Canvas").transform;
        // Game fills the InputSystem's three control groups while the InputSystem is still
        // inactive. It is switched on before the views.
        var views = new[] { Game(canvas, input.AddComponent<InputSystem>()), Info(canvas), Pause(canvas), Over(canvas) };
        input.SetActive(true);
        foreach (var v in views) v.SetActive(true);
    }

    static SpawnParent Spawners(out SpawnTime spawnTime)
    {
        var go = new GameObject("SpawnParent");
        go.SetActive(false);
        // One car spawner per lane, 200 ahead, at x -6, -2, 2 and 6.
        for (int i = 0; i < Lanes.Length; i++)
            Ui.Thing(go.transform, "SpawnCar" + i, new Vector3(Lanes[i], 0, 200)).AddComponent<SpawnCar>();
        // Two prop spawners sit 150 ahead in the middle lanes, at x -2 and 2. HideTrigger sits 30
        // behind the start.
        Ui.Thing(go.transform, "SpawnProp0", new Vector3(Lanes[1], 0, 150), null, false).AddComponent<SpawnProp>();
        Ui.Thing(go.transform, "SpawnProp1", new Vector3(Lanes[2], 0, 150), null, false).AddComponent<SpawnProp>();
        Ui.Thing(go.transform, "HideTrigger", new Vector3(0, 0, -30)).AddComponent<TriggerHideCar>();
        var time = Ui.Thing(go.transform, "SpawnTime", new Vector3(0, 0, 150), null, false);
        // SpawnTime is kept off while addTime is assigned and then switched back on.
        time.SetActive(false);
        spawnTime = time.AddComponent<SpawnTime>();
        Ui.Set(spawnTime, "addTime", Assets.AddTime);
        time.SetActive(true);
        // SpawnParent is added only after every spawner child exists, and only then is the group
        // switched on.
        var parent = go.AddComponent<SpawnParent>();
        go.SetActive(true);
        return parent;
    }

    static GameObject Game(Transform canvas, InputSystem input)
    {
        var view = Ui.View<GameView>(canvas, "GameView", out var p);
        foreach (var b in new[] { "btnPause", "btnFull", "btnHorn", "btnCamera" }) Ui.Button(p, b);
        Ui.Image(p, "imgFull");
        // WheelControl holds a SteeringWheel with throttle and brake, ArrowControl holds steer and
        // pedal buttons, and TiltControl holds the pedals only.
        input.wControll = Ui.Node(p, "WheelControl");
        input.steeringWheel = Ui.Image(input.wControll.transform, "SteeringWheel").gameObject.AddComponent<SteeringWheel>();
        Ui.Button(input.wControll.transform, "btnThrottleW"); Ui.Button(input.wControll.transform, "btnBrakeW");
        input.aControll = Ui.Node(p, "ArrowControl");
        foreach (var b in new[] { "btnSteerLeft", "btnSteerRight", "btnThrottleA", "btnBrakeA" }) Ui.Button(input.aControll.transform, b);
        input.gControll = Ui.Node(p, "TiltControl");
        Ui.Button(input.gControll.transform, "btnThrottleG"); Ui.Button(input.gControll.transform, "btnBrakeG");
        return view.gameObject;
    }

    static GameObject Info(Transform canvas)
    {
        var view = Ui.View<GameInfoView>(canvas, "GameInfoView", out var p, true);
        foreach (var t in new[] { "txtScore", "txtDis", "txtCurrentSpeed", "txtCurrentGear", "txtMiss", "txtovertakes", "txtHighSpeed" }) Ui.Text(p, t);
        foreach (var i in new[] { "imgProp", "imgDis", "imgHighSpeed", "imgSpeed", "imgIndic", "imgTimeBg" }) Ui.Image(p, i);
        Ui.Image(p, "imgGetProp");
        foreach (var c in new[] { "Yellow", "Green", "Blue" }) Ui.Text(Ui.Node(p, c).transform, "txt" + c);
        var time = Ui.Text(Ui.Image(p, "imgTime").transform, "txtTime");
        // The ChangeScale on txtTime is handed to the view disabled.
        view.changeScale = time.gameObject.AddComponent<ChangeScale>();
        view.changeScale.enabled = false;
        // The two +100 pass texts sit 300 units to the right and left of centre.
        Ui.Text(p, "txtPassScoreRight", "+100", false).transform.localPosition = new Vector3(300, 0, 0);
        Ui.Text(p, "txtPassScoreLeft", "+100", false).transform.localPosition = new Vector3(-300, 0, 0);
        return view.gameObject;
    }

    static GameObject Pause(Transform canvas)
    {
        var view = Ui.View<PauseView>(canvas, "PauseView", out var p);
        view.load = Ui.Node(view.transform, "Loading", false);
        view.On = Ui.Sprite("On");
        view.Off = Ui.Sprite("Off");
        var container = Ui.Image(p, "imgContainer").transform;
        foreach (var b in new[] { "btnResume", "btnMenu", "btnRestart", "btnShowSet", "btnGame1", "btnGame2", "btnLevel", "btnRank" }) Ui.Button(container, b);
        var set = Ui.Image(p, "imgSet", false).transform;
        foreach (var b in new[] { "btnSound", "btnMirrors", "btnClose" }) Ui.Button(set, b);
        // These are the same option lists as in the garage's SetView, so an option index means the
        // same thing in both scenes.
        view.dropCamera = Ui.Dropdown(set, "dropCamera", "Far", "Near", "Top", "Inside");
        view.dropControl = Ui.Dropdown(set, "dropControl", "Tilt", "Buttons", "Wheel");
        Ui.Button(Ui.Image(p, "imgQuit", false).transform, "btnNoQuit");
        Ui.Button(Ui.Image(p, "imgRestart", false).transform, "btnNoRestart");
        return view.gameObject;
    }

    static GameObject Over(Transform canvas)
    {
        var view = Ui.View<OverView>(canvas, "OverView", out var p);
        view.load = Ui.Node(view.transform, "Loading", false);
        Ui.Text(p, "txtTitle");
        Ui.Button(Ui.Image(p, "imgCrashed", false).transform, "btnCancel");
        Ui.Image(p, "imgBroken", false);
        var over = Ui.Image(p, "imgOver", false).transform;
        // Each row is an image, an optional value text and a coins text. imgAward and
        // imgTotalCoins have no value text, so only txtAwardc and txtCoins are made under them.
        var rows = new[] { ("imgDis", "txtDistance", "txtdisc"), ("imgMiss", "txtMiss", "txtmissc"),
            ("imgHighSpeed", "txtHighSpeed", "txthightspeedc"), ("imgAward", null, "txtAwardc"), ("imgTotalCoins", null, "txtCoins") };
        foreach (var (img, value, coins) in rows)
        {
            var row = Ui.Image(over, img).transform;
            if (value != null) Ui.Text(row, value);
            Ui.Text(row, coins);
        }
        foreach (var t in new[] { "txtScore", "txtCurrentLevel", "txtHighLevel", "txtLevel" }) Ui.Text(over, t);
        Ui.Image(over, "imgLevel");
        foreach (var b in new[] { "btnNext", "btnLevel", "btnMenu", "btnRestart", "btnRank", "btnRate", "btnShare", "btnFree", "btnGame1", "btnGame2" })
            Ui.Button(over, b);
        var rate = Ui.Image(p, "imgRate", false).transform;
        Ui.Button(rate, "btnClose"); Ui.Button(rate, "btnRate2");
        return view.gameObject;
    }
}

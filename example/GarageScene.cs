// Scene 0, the garage and menu: what the garage .unity file would hold, built by the host.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the garage scene's objects in code: the game context, the sound and animation managers,
/// and seven panels whose elements carry the names that the host's commands use.
/// </summary>
static class GarageScene
{
    public static void Build()
    {
        // The context is filled while inactive and then switched on, so its prefabs array is
        // already set when its Awake runs.
        var context = new GameObject("GameContext");
        context.SetActive(false);
        context.AddComponent<GameContext>().prefabs = Assets.Cars;
        context.SetActive(true);
        Common.Sound();
        Common.Animation();

        var canvas = Ui.Node(null, "Canvas").transform;
        // All seven panels are built and wired first and switched on together at the end, so none
        // starts up while another is still half built.
        var views = new[] { Menu(canvas), Cars(canvas), SetPanel(canvas), Share(canvas), Tip(canvas), Popularize(canvas), Map(canvas) };
        foreach (var v in views) v.SetActive(true);
    }

    static GameObject Menu(Transform canvas)
    {
        var view = Ui.View<MenuView>(canvas, "MenuView", out var p);
        // These menu buttons get no handlers here; the host reaches each one by name through its
        // click command.
        foreach (var b in new[] { "btnPlay", "btnMore", "btnExit", "btnRate", "btnShare", "btnRank", "btnLevel", "btnSet", "btnGetFree", "btnGame1", "btnGame2" })
            Ui.Button(p, b);
        return view.gameObject;
    }

    static GameObject Cars(Transform canvas)
    {
        var view = Ui.View<CarsView>(canvas, "CarsView", out var p);
        Ui.Set(view, "CarPos", Ui.Node(view.transform, "CarPos").transform);
        Ui.Text(p, "txtPlayerCoin"); Ui.Text(p, "txtPlayerTickets"); Ui.Text(p, "txtLevel"); Ui.Image(p, "imgLevel");
        foreach (var b in new[] { "btnBack", "btnNext", "btnNextCar", "btnPreCar", "btnGetFree", "btnGetFreeTickets", "btnShare", "btnRank",
                     "btnLevel", "btnSet", "btnBonus", "btnRate", "btnGame1", "btnGame2" })
            Ui.Button(p, b);
        // Each stat gets a txt and img pair, such as txtSpeed and imgSpeed. The upgrade box adds
        // suffixed copies such as txtSpeed2.
        foreach (var s in new[] { "Speed", "Brake", "Fuel", "Acc" }) { Ui.Text(p, "txt" + s); Ui.Image(p, "img" + s); }
        var locked = Ui.Node(p, "objLock");
        Ui.Text(locked.transform, "txtCarCoin"); Ui.Button(locked.transform, "btnBuyCar");
        Ui.Set(view, "objLock", locked);
        var bottom = Ui.Image(p, "imgbottomUnLocked").transform;
        Ui.Button(bottom, "btnColor"); Ui.Button(bottom, "btnUp");

        // For each stat the upgrade box holds six elements. For Speed these are txtSpeed2,
        // imgSpeed2, txtNextSpeed, txtSpeedLevel, txtSpeedUpCoins and btnUpSpeed.
        var up = Ui.Image(p, "imgUpContainer", false).transform;
        foreach (var s in new[] { "Speed", "Brake", "Fuel", "Acc" })
        {
            Ui.Text(up, "txt" + s + "2"); Ui.Image(up, "img" + s + "2"); Ui.Text(up, "txtNext" + s);
            Ui.Text(up, "txt" + s + "Level"); Ui.Text(up, "txt" + s + "UpCoins"); Ui.Button(up, "btnUp" + s);
        }

        var color = Ui.Image(p, "imgColor", false).transform;
        // The swatch colors follow button order: btnColor1 is red, btnColor5 is white and
        // btnColor10 is (0.5, 0.8, 1).
        var colors = new[] { Color.red, new Color(0.5f, 0, 0.5f), new Color(1, 0.4f, 0.7f), new Color(0, 0, 0.5f), Color.white,
            Color.green, new Color(0.5f, 0.3f, 0.1f), Color.yellow, Color.black, new Color(0.5f, 0.8f, 1) };
        for (int i = 0; i < 10; i++) Ui.Button(color, "btnColor" + (i + 1)).image.color = colors[i];
        Ui.Button(color, "btnColorClose"); Ui.Text(color, "txtSelectColor");
        Ui.Button(Ui.Image(color, "imgBuyColorContainer", false).transform, "btnApplyColor");

        var sign = Ui.Image(p, "imgSign", false).transform;
        for (int i = 0; i < 4; i++)
        {
            Ui.Button(sign, "btnSign" + i); Ui.Text(sign, "txtSign" + i); Ui.Image(sign, "imgGetSign" + i, false);
        }
        Ui.Button(sign, "btnSignClose");

        var bonusPanel = Ui.Image(p, "imgBonus", false).transform;
        Ui.Text(bonusPanel, "txtTickets");
        var bonus = view.gameObject.AddComponent<Bonus>();
        bonus.btnBack = Ui.Button(bonusPanel, "btnBonusBack");
        bonus.btnBonusStart = Ui.Button(bonusPanel, "btnBonusStart");
        Ui.Button(bonusPanel, "btnBonusClose");
        var wheel = Ui.Node(bonusPanel, "Wheel").transform;
        bonus.imgBonus = new Image[7];
        // Seven 100 by 100 awards sit in a row at x 0, 100, up to 600. The Check marker at x 300
        // therefore sits over Award3.
        for (int i = 0; i < 7; i++)
        {
            bonus.imgBonus[i] = Ui.Image(wheel, "Award" + i);
            bonus.imgBonus[i].rectTransform.sizeDelta = new Vector2(100, 100);
            bonus.imgBonus[i].rectTransform.localPosition = new Vector3(i * 100, 0, 0);
        }
        bonus.check = Ui.Image(bonusPanel, "Check");
        bonus.check.transform.localPosition = new Vector3(300, 0, 0);
        // ac falls from 3 at time 0 to 1 at time 1. ac2 rises from 0.5 to 1 at the midpoint and
        // falls back to 0.5.
        bonus.ac = new AnimationCurve(new Keyframe(0, 3), new Keyframe(1, 1));
        bonus.ac2 = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(0.5f, 1), new Keyframe(1, 0.5f));
        view.bonus = bonus;
        return view.gameObject;
    }

    static GameObject SetPanel(Transform canvas)
    {
        var view = Ui.View<SetView>(canvas, "SetView", out var p);
        var set = Ui.Image(p, "imgSet").transform;
        Ui.Button(set, "btnSound"); Ui.Text(set, "txtSound", "Sound");
        Ui.Button(set, "btnMirrors"); Ui.Text(set, "txtMirrors", "Mirrors");
        Ui.Button(set, "btnClose");
        view.On = Ui.Sprite("On");
        view.Off = Ui.Sprite("Off");
        // Option indices follow the listed order, so pick dropCamera 2 selects Top and pick
        // dropControl 0 selects Tilt.
        view.dropCamera = Ui.Dropdown(set, "dropCamera", "Far", "Near", "Top", "Inside");
        view.dropControl = Ui.Dropdown(set, "dropControl", "Tilt", "Buttons", "Wheel");
        return view.gameObject;
    }

    static GameObject Share(Transform canvas)
    {
        var view = Ui.View<ShareView>(canvas, "ShareView", out var p);
        Ui.Text(p, "txtTitle");
        foreach (var b in new[] { "btnGame1", "btnGame2", "btnClose", "btnYes", "btnNo" }) Ui.Button(p, b);
        return view.gameObject;
    }

    static GameObject Tip(Transform canvas)
    {
        var view = Ui.View<TipView>(canvas, "TipView", out var p);
        Ui.Text(p, "txtMessage");
        return view.gameObject;
    }

    static GameObject Popularize(Transform canvas)
    {
        var view = Ui.View<PopularizeView>(canvas, "PopularizeView", out var p);
        view.TGIcon = Ui.Image(p, "TGIcon");
        view.TGXc = Ui.Image(p, "TGXc");
        // icons, xcs and tgNane are parallel three-entry lists, so index 1 pairs icon1 and xc1
        // with the second title.
        view.icons = Ui.Sprites("icon0", "icon1", "icon2");
        view.xcs = Ui.Sprites("xc0", "xc1", "xc2");
        view.tgNane = new[] { "Moto Speed City Racing", "City Real Drift Racing", "Street Racing Car Traffic" };
        Ui.Text(p, "txtTgName"); Ui.Button(p, "btnGame3"); Ui.Button(p, "btnClose");
        return view.gameObject;
    }

    static GameObject Map(Transform canvas)
    {
        var view = Ui.View<MapView>(canvas, "MapView", out var p);
        view.locked = Ui.Sprite("locked"); view.ok = Ui.Sprite("ok"); view.currentMap = Ui.Sprite("current");
        // SceneName and WeatherName match sceneSprite and weatherSprite by index; for example,
        // index 2 is SNOW with scene2 and NIGHT with night.
        view.SceneName = new[] { "CITY", "DESERT", "SNOW", "HIGHWAY" };
        view.sceneSprite = Ui.Sprites("scene0", "scene1", "scene2", "scene3");
        view.WeatherName = new[] { "DAY", "DUSK", "NIGHT" };
        view.weatherSprite = Ui.Sprites("day", "dusk", "night");
        view.gameMode = Ui.Sprites("career", "endless", "time", "free");
        view.gametype = Ui.Sprites("oneway", "twoway");
        view.TypeName0 = "ONE WAY"; view.TypeName1 = "TWO WAY";
        // These are the map's drag bounds: imgX and imgY are 0, imgx is -2000 and imgy is -1000.
        // The same four numbers are also given to InputMapTran below.
        view.imgX = 0; view.imgx = -2000; view.imgY = 0; view.imgy = -1000;
        view.load = Ui.Node(view.transform, "Loading", false);
        view.carContatiner = Ui.Node(view.transform, "CarContainer");

        foreach (var b in new[] { "btnBack", "btnGetFree", "btnRank", "btnLevel", "btnNext", "btnPlay" }) Ui.Button(p, b);
        foreach (var t in new[] { "txtPlayerCoin", "txtPlayerTickets", "txtCurrentCarName", "txtLevel" }) Ui.Text(p, t);
        Ui.Image(p, "imgLevel");
        // Each of imgScene, imgWeather and imgType holds its matching text child, for example
        // txtScene inside imgScene.
        foreach (var i in new[] { "Scene", "Weather", "Type" }) Ui.Text(Ui.Image(p, "img" + i).transform, "txt" + i);

        var mode = Ui.Image(p, "imgSelectModePanel").transform;
        foreach (var b in new[] { "btnCAREER", "btnENDLESS", "btnTIMETRIAL", "btnFREERIDE", "btnOneWay", "btnTwoWay" }) Ui.Button(mode, b);
        Ui.Text(Ui.Button(mode, "btnOneWayLocked").transform, "txtOneWayLocked");
        Ui.Text(Ui.Button(mode, "btnTwoWayLocked").transform, "txtTwoWayLocked");
        Ui.Text(mode, "txtGameMode"); Ui.Text(mode, "txtHighestScore");
        Ui.Image(mode, "imgGameMode"); Ui.Image(mode, "imgModeSelect"); Ui.Image(mode, "imgWaySelect");

        var scene = Ui.Image(p, "imgSelectScenePanel", false).transform;
        // The scene buttons are btnSecne0 to btnSecne3. Each weather gets a plain button and a
        // Locked one, for example btnWeatherNight and btnWeatherNightLocked with
        // txtWeatherNightLocked.
        for (int i = 0; i < 4; i++) Ui.Button(scene, "btnSecne" + i);
        foreach (var w in new[] { "Day", "Dusk", "Night" })
        {
            Ui.Button(scene, "btnWeather" + w);
            Ui.Text(Ui.Button(scene, "btnWeather" + w + "Locked").transform, "txtWeather" + w + "Locked");
        }
        Ui.Image(scene, "imgSceneSelect"); Ui.Image(scene, "imgWeatherSelect");

        var maps = Ui.Image(p, "imgMaps", false);
        view.selectMapImgs = new Image[61];
        // There are 61 tiles named 0 to 60, in rows of ten, 200 apart across and 150 apart down.
        // Tile 23 sits at x 600, y -300 and tile 60 at x 0, y -900. Their digit-first names are
        // what make the readout list them.
        for (int i = 0; i < 61; i++)
        {
            view.selectMapImgs[i] = Ui.Image(maps.transform, i.ToString());
            view.selectMapImgs[i].transform.localPosition = new Vector3(i % 10 * 200, -(i / 10) * 150, 0);
        }
        Ui.Image(maps.transform, "imgcar"); Ui.Image(maps.transform, "imginfo");
        // The trigger on imgMaps receives the host's down and drag commands and passes them to the
        // view's Down and Drag.
        var trigger = maps.gameObject.AddComponent<EventTrigger>();
        Entry(trigger, EventTriggerType.PointerDown, view.Down);
        Entry(trigger, EventTriggerType.Drag, view.Drag);
        var inertia = maps.gameObject.AddComponent<InputMapTran>();
        inertia.speed = 1; inertia.imgX = view.imgX; inertia.imgx = view.imgx; inertia.imgY = view.imgY; inertia.imgy = view.imgy;

        var info = Ui.Image(maps.transform, "imgMapInfo", false).transform;
        Ui.Text(info, "txtMapID"); Ui.Text(info, "txtAward");
        var prop = Ui.Image(info, "imgGameTypeProp", false).transform;
        Ui.Text(prop, "txtYellowNum"); Ui.Text(prop, "txtGreenNum"); Ui.Text(prop, "txtBuleNum");
        Ui.Image(info, "imgGameTypeDistance", false);
        Ui.Text(Ui.Image(info, "imgGameTypeMiss", false).transform, "txtMiss");
        return view.gameObject;
    }

    /// <summary>
    /// Adds one trigger entry for the given event type whose callback is the given method.
    /// </summary>
    static void Entry(EventTrigger trigger, EventTriggerType type, UnityEngine.Events.UnityAction<BaseEventData> call)
    {
        var entry = new EventTrigger.Entry { eventID = type };
        entry.callback.AddListener(call);
        trigger.triggers.Add(entry);
    }
}

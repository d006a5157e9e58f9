/*
 * A map-selection menu that turns button clicks into ViewEvent messages carrying an int index, and
 * redraws its panels through public Show methods from values the caller passes in. Awake runs
 * base.Awake, adds a MapViewPresenter and caches UI elements looked up by name in ImgDict,
 * ButtonDict and TextDict; the Show methods and HandButton use these cached fields, so Awake must
 * run before them. The large map image is dragged by Down followed by Drag, which share nowPos and
 * lastPos and keep the image inside fixed bounds. The view keeps no selection state of its own: it
 * reports indices and displays what it is given.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MapView : ViewMono
{

    /// <summary>
    /// These names are compared with the clicked GameObject's name in HandButton's switch, so they
    /// must be const and must equal the object names in the scene hierarchy.
    /// </summary>
    public const string btnBack = "btnBack";
    public const string btnBack1 = "btnBack1";
    public const string btnGetFree = "btnGetFree";
    public const string btnGetFreeCoins = "btnGetFreeCoins";
    public const string btnPlay = "btnPlay";
    public const string btnNext = "btnNext";
    public const string btnCAREER = "btnCAREER";
    public const string btnENDLESS = "btnENDLESS";
    public const string btnTIMETRIAL = "btnTIMETRIAL";
    public const string btnFREERIDE = "btnFREERIDE";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnOneWayLocked = "btnOneWayLocked";
    public const string btnTwoWayLocked = "btnTwoWayLocked";
    public const string btnOneWay = "btnOneWay";
    public const string btnTwoWay = "btnTwoWay";
    public const string btnWeatherDay = "btnWeatherDay";
    public const string btnWeatherDusk = "btnWeatherDusk";
    public const string btnWeatherNight = "btnWeatherNight";
    public const string btnWeatherDayLocked = "btnWeatherDayLocked";
    public const string btnWeatherDuskLocked = "btnWeatherDuskLocked";
    public const string btnWeatherNightLocked = "btnWeatherNightLocked";
    public const string btnSecne0 = "btnSecne0";
    public const string btnSecne1 = "btnSecne1";
    public const string btnSecne2 = "btnSecne2";
    public const string btnSecne3 = "btnSecne3";

    /// <summary>
    /// Names used only as keys into ImgDict; a key with no matching entry throws
    /// KeyNotFoundException when used.
    /// </summary>
    private string imgScene = "imgScene";
    private string imgLevel = "imgLevel";
    private string imgSceneSelect = "imgSceneSelect";
    private string imgWeatherSelect = "imgWeatherSelect";
    private const string imginfo = "imginfo";
    private const string imgGameTypeProp = "imgGameTypeProp";
    private const string imgGameTypeDistance = "imgGameTypeDistance";
    private const string imgGameTypeMiss = "imgGameTypeMiss";
    private const string imgWeather = "imgWeather";
    private const string imgType = "imgType";
    private const string imgGameMode = "imgGameMode";
    private const string imgModeSelect = "imgModeSelect";
    private const string imgWaySelect = "imgWaySelect";

    /// <summary>
    /// Names used as keys into TextDict by the Show methods.
    /// </summary>
    private string txtYellowNum = "txtYellowNum";
    private string txtGreenNum = "txtGreenNum";
    private string txtBuleNum = "txtBuleNum";
    private string txtMiss = "txtMiss";
    private string txtAward = "txtAward";
    private string txtMapID = "txtMapID";
    private string txtWeather = "txtWeather";
    private string txtScene = "txtScene";
    private string txtType = "txtType";
    private string txtTwoWayLocked = "txtTwoWayLocked";
    private string txtOneWayLocked = "txtOneWayLocked";
    private string txtHighestScore = "txtHighestScore";
    private string txtGameMode = "txtGameMode";

    private string txtLevel = "txtLevel";
    private string txtWeatherDayLocked = "txtWeatherDayLocked";
    private string txtWeatherDuskLocked = "txtWeatherDuskLocked";
    private string txtWeatherNightLocked = "txtWeatherNightLocked";

    /// <summary>
    /// locked and ok are the two sprites UpdateShowImgLocked swaps onto a map icon.
    /// </summary>
    public Sprite locked, ok;
    /// <summary>
    /// SceneName and sceneSprite are indexed by scene id, and WeatherName and weatherSprite by
    /// weather index, in ShowMap and ShowSelectByScene; each array needs an entry for every id
    /// passed in, or an IndexOutOfRangeException follows.
    /// </summary>
    public string[] SceneName;
    public Sprite[] sceneSprite;
    public string[] WeatherName;
    public Sprite[] weatherSprite;
    public Sprite[] gameMode;
    /// <summary>
    /// gametype[0] pairs with TypeName0 for the one-way case and gametype[1] with TypeName1 for
    /// two-way.
    /// </summary>
    public Sprite[] gametype;
    public string TypeName0;
    public string TypeName1;
    /// <summary>
    /// Indexed by gameModeTextIndex in ShowSelectByMode, in the same order as the SelectedMode
    /// indices HandButton sends: 0 career, 1 endless, 2 time trial, 3 free ride; the gameMode
    /// sprite array needs at least four entries.
    /// </summary>
    private string[] GameModeName = { "CAREER", "ENDLESS", "TIME TRIAL", "FREE RIDE" };
    public Sprite currentMap;

    public GameObject load, carContatiner;
    /// <summary>
    /// imgX and imgx are the upper and lower limits for the map's local x in Drag; imgY and imgy
    /// are the same for y.
    /// </summary>
    public float imgX, imgx, imgY, imgy;
    [HideInInspector]
    public RectTransform imgMaps;
    /// <summary>
    /// The array index is the map Id: ShowMap and UpdateShowImgLocked index by it, and
    /// OnBtnSceneClick parses the image's GameObject name as that Id, so each name must be its
    /// index as an integer.
    /// </summary>
    public Image[] selectMapImgs;
    [HideInInspector]
    public Image imgcar;
    [HideInInspector]
    public Button btnPlayy, btnNextt;
    [HideInInspector]
    public Text txtPlayerCoin, txtPlayerTickets, txtCurrentCarName;
    [HideInInspector]
    public Image imgSelectScenePanel, imgSelectModePanel, imgMapInfo;
    /// <summary>
    /// Scale given to a map icon when it is shown unlocked.
    /// </summary>
    private Vector3 v = Vector3.one;
    /// <summary>
    /// Pointer positions shared by Down and Drag; lastPos holds the position from the previous
    /// event.
    /// </summary>
    private Vector3 nowPos, lastPos;
    protected override void Awake()
    {
        base.Awake();

        gameObject.AddComponent<MapViewPresenter>();
        imgMaps = ImgDict["imgMaps"].rectTransform; 
        // Each map icon gets OnBtnSceneClick as its click handler; the assignment replaces any
        // handler set before rather than adding to it.
        for (int i = 0; i < selectMapImgs.Length; i++)
        {
            EventTriggerListener trigger = EventTriggerListener.Get(selectMapImgs[i].gameObject);
            trigger.onClick = OnBtnSceneClick;
        }
        imgcar = ImgDict["imgcar"];
        btnPlayy = ButtonDict[btnPlay];
        txtPlayerCoin = TextDict["txtPlayerCoin"];

        btnNextt = ButtonDict[btnNext];
        txtCurrentCarName = TextDict["txtCurrentCarName"];
        imgSelectScenePanel = ImgDict["imgSelectScenePanel"];
        imgSelectModePanel = ImgDict["imgSelectModePanel"];
        imgMapInfo = ImgDict["imgMapInfo"];
        txtPlayerTickets = TextDict["txtPlayerTickets"];
    }

    /// <summary>
    /// The base class gets the click first; if it returns true, this method returns early and plays
    /// no click sound. Otherwise the button name picks the message, the click sound plays even for
    /// names with no case, and the result is always true.
    /// </summary>
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case btnPlay:
                OnSendMessage(ViewEvent.LoadScene, null);
                break;
            // The mode panel is checked first, so Back sends 0 whenever it is active, even if the
            // scene panel is too; 1 is sent for the scene panel or map. With none of them visible
            // nothing is sent, but the sound still plays. imgMaps uses activeSelf, which looks
            // only at its own flag and not at its parents.
            case btnBack:
                if (imgSelectModePanel.IsActive())
                {
                    OnSendMessage(ViewEvent.Back, 0);
                }
                else if (imgSelectScenePanel.IsActive() || imgMaps.gameObject.activeSelf)
                {
                    OnSendMessage(ViewEvent.Back, 1);
                }
                break;
            case btnGetFree:
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case btnCAREER:
                OnSendMessage(ViewEvent.SelectedMode, 0);
                break;
            case btnENDLESS:
                OnSendMessage(ViewEvent.SelectedMode, 1);
                break;
            case btnTIMETRIAL:
                OnSendMessage(ViewEvent.SelectedMode, 2);
                break;
            case btnFREERIDE:
                OnSendMessage(ViewEvent.SelectedMode, 3);
                break;
            case btnOneWay:
                OnSendMessage(ViewEvent.SelectedWay, 0);
                break;
            case btnTwoWay:
                OnSendMessage(ViewEvent.SelectedWay, 1);
                break;
            case btnSecne0:
                OnSendMessage(ViewEvent.SelectedScene, 0);
                break;
            case btnSecne1:
                OnSendMessage(ViewEvent.SelectedScene, 1);
                break;
            case btnSecne2:
                OnSendMessage(ViewEvent.SelectedScene, 2);
                break;
            case btnSecne3:
                OnSendMessage(ViewEvent.SelectedScene, 3);
                break;
            case btnWeatherDay:
                OnSendMessage(ViewEvent.SelectedWeather, 0);
                break;
            case btnWeatherDusk:
                OnSendMessage(ViewEvent.SelectedWeather,1);
                break;
            case btnWeatherNight:
                OnSendMessage(ViewEvent.SelectedWeather, 2);
                break;
            // One UnLocked index range covers both kinds of locked button: 0 one way, 1 two way, 2
            // day, 3 dusk, 4 night.
            case btnOneWayLocked:
                OnSendMessage(ViewEvent.UnLocked, 0);
                break;
            case btnTwoWayLocked:
                OnSendMessage(ViewEvent.UnLocked, 1);
                break;
            case btnWeatherDayLocked:
                OnSendMessage(ViewEvent.UnLocked, 2);
                break;
            case btnWeatherDuskLocked:
                OnSendMessage(ViewEvent.UnLocked, 3);
                break;
            case btnWeatherNightLocked:
                OnSendMessage(ViewEvent.UnLocked, 4);
                break;
            case btnNext:
                OnSendMessage(ViewEvent.Next, null);
                break;
            case btnRank:
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case btnLevel:
                OnSendMessage(ViewEvent.Level, null);
                break;
        }
        SoundManager.Instance.PlayAudio(MusicName.click);
        return true;
    }
    /// <summary>
    /// Fills the level bar with the share of experience earned; for example 30 of 120 gives a
    /// fillAmount of 0.25. The division is on floats, so a currentNeedExp of zero does not throw.
    /// </summary>
    public void ShowPlayerLevel(int level, float currentExp, float currentNeedExp)
    {
        TextDict[txtLevel].text = level.ToString();
        ImgDict[imgLevel].fillAmount = currentExp / currentNeedExp;
    }
    public void ShowMap(Map currentMap)
    {
        // Moves the info marker onto the selected map's icon; currentMap.Id must be a valid index
        // into selectMapImgs.
        ImgDict[imginfo].transform.position = selectMapImgs[currentMap.Id].transform.position;
        // All three game-type panels are hidden first and only the matching one is shown, so a
        // game type with no case leaves all three hidden.
        ImgDict[imgGameTypeProp].gameObject.SetActive(false);
        ImgDict[imgGameTypeDistance].gameObject.SetActive(false);
        ImgDict[imgGameTypeMiss].gameObject.SetActive(false);
        switch (currentMap.gameType)
        {
            case Map.GameType.Prop:
                ImgDict[imgGameTypeProp].gameObject.SetActive(true);
                TextDict[txtYellowNum].text = currentMap.yellowCard.ToString();
                TextDict[txtGreenNum].text = currentMap.greenCard.ToString();
                TextDict[txtBuleNum].text = currentMap.blueCard.ToString();

                break;
            case Map.GameType.Distance:
                ImgDict[imgGameTypeDistance].gameObject.SetActive(true);
                break;
            case Map.GameType.Miss:
                ImgDict[imgGameTypeMiss].gameObject.SetActive(true);
                // Rich-text color tags show the numbers in green; missNum 10 and passTime 60 read
                // "OverTake 10 Cars In 60 Seconds".
                TextDict[txtMiss].text = "OverTake <color=#28ff00ff>" + currentMap.missNum + "</color> Cars In <color=#28ff00ff>" + currentMap.passTime + "</color> Seconds";
                break;
        }
        // Id is zero-based and shown one-based, so Id 0 is displayed as "1".
        TextDict[txtMapID].text = (currentMap.Id + 1).ToString();
        TextDict[txtAward].text = currentMap.award.ToString();
        TextDict[txtScene].text = SceneName[currentMap.sceneId];
        ImgDict[imgScene].sprite = sceneSprite[currentMap.sceneId];
        ImgDict[imgScene].gameObject.SetActive(true);
        TextDict[txtWeather].text = WeatherName[currentMap.weather];
        ImgDict[imgWeather].sprite = weatherSprite[currentMap.weather];
        ImgDict[imgWeather].gameObject.SetActive(true);
        // A gameWay other than One or Two changes neither the text nor the sprite, but imgType is
        // still made visible below.
        switch (currentMap.gameWay)
        {
            case Map.GameWay.One:
                TextDict[txtType].text = TypeName0;
                ImgDict[imgType].sprite = gametype[0];
                break;
            case Map.GameWay.Two:
                TextDict[txtType].text = TypeName1;
                ImgDict[imgType].sprite = gametype[1];
                break;
        }
        ImgDict[imgType].gameObject.SetActive(true);
        imgcar.transform.position = selectMapImgs[currentMap.Id].transform.position;
    }

    /// <summary>
    /// Only unlocking resets the icon's scale to one; locking swaps the sprite and leaves the scale
    /// as it was.
    /// </summary>
    public void UpdateShowImgLocked(int id, bool Locked)
    {

        if (Locked)
        {
            selectMapImgs[id].sprite = locked;
        }
        else
        {
            selectMapImgs[id].sprite = ok;
            selectMapImgs[id].transform.localScale = v;
        }
    }

    public void OnBtnSceneClick(GameObject go)
    {
        // The icon's GameObject name is the map Id; int.Parse throws FormatException if the name
        // is not an integer.
        int id = int.Parse(go.name);
        OnSendMessage(ViewEvent.SelectedMap, id);
    }

    /// <summary>
    /// Moves the screen to the mode-selection step: it shows the mode panel, hides the car
    /// container, scene panel and map, and swaps Play for Next.
    /// </summary>
    public void ShowSelectByCar(string carName)
    {
        carContatiner.SetActive(false);

        txtCurrentCarName.text = carName;
        btnPlayy.gameObject.SetActive(false);
        btnNextt.gameObject.SetActive(true);
        imgSelectModePanel.gameObject.SetActive(true);
        imgSelectScenePanel.gameObject.SetActive(false);
        imgMaps.gameObject.SetActive(false);
        ImgDict[imgType].gameObject.SetActive(false);
    }

    public void ShowSelectByMode(bool onewayLocekd, bool twowayLocked, float score,
        int OneWaylevel, int TwoWayLevel, Map current)
    {
        // Starting value only: Next is usable when at least one way is unlocked, e.g. one way
        // locked and two way open gives true. Career later forces it to true, and GameWay.No
        // forces it to false outside career.
        btnNextt.interactable = (!onewayLocekd || !twowayLocked);

        // Highlights and info icons are hidden up front, so only the pieces for the current mode
        // and way are shown again below.
        ImgDict[imgWaySelect].gameObject.SetActive(false);
        ImgDict[imgScene].gameObject.SetActive(false);
        ImgDict[imgWeather].gameObject.SetActive(false);
        TextDict[txtHighestScore].gameObject.SetActive(false);
        // Starts at 0, so a mode with no case shows the career name and sprite.
        int gameModeTextIndex = 0;
        switch (current.gameMode)
        {
            case Map.GameMode.CAREER:
                ImgDict[imgModeSelect].transform.position = ButtonDict[btnCAREER].transform.position;
                ImgDict[imgWaySelect].gameObject.SetActive(false);
                ImgDict[imgType].gameObject.SetActive(false);
                ImgDict[imgScene].gameObject.SetActive(false);
                ImgDict[imgWeather].gameObject.SetActive(false);
                gameModeTextIndex = 0;
                btnNextt.interactable = true;
                break;
            case Map.GameMode.ENDLESS:
                ImgDict[imgModeSelect].transform.position = ButtonDict[btnENDLESS].transform.position;
                gameModeTextIndex = 1;
                TextDict[txtHighestScore].gameObject.SetActive(true);
                TextDict[txtHighestScore].text = ((int)score).ToString();

                break;
            case Map.GameMode.TIME:
                ImgDict[imgModeSelect].transform.position = ButtonDict[btnTIMETRIAL].transform.position;
                gameModeTextIndex = 2;
                TextDict[txtHighestScore].gameObject.SetActive(true);
                TextDict[txtHighestScore].text = ((int)score).ToString(); ;

                break;
            case Map.GameMode.FREE:
                ImgDict[imgModeSelect].transform.position = ButtonDict[btnFREERIDE].transform.position;
                gameModeTextIndex = 3;
                break;
        }
        switch (current.gameWay)
        {
            case Map.GameWay.One:
                if (!onewayLocekd)
                {
                    // In career the way highlight stays hidden, but it is still moved and the type
                    // text and icon are still shown.
                    if (current.gameMode != Map.GameMode.CAREER)
                    {
                        ImgDict[imgWaySelect].gameObject.SetActive(true);
                    }
                    ImgDict[imgWaySelect].transform.position = ButtonDict[btnOneWay].transform.position;
                    TextDict[txtType].text = TypeName0;
                    ImgDict[imgType].sprite = gametype[0];
                    ImgDict[imgType].gameObject.SetActive(true);
                }
                break;
            case Map.GameWay.Two:
                if (!twowayLocked)
                {
                    if (current.gameMode != Map.GameMode.CAREER)
                    {
                        ImgDict[imgWaySelect].gameObject.SetActive(true);
                    }
                    ImgDict[imgWaySelect].transform.position = ButtonDict[btnTwoWay].transform.position;
                    TextDict[txtType].text = TypeName1;
                    ImgDict[imgType].sprite = gametype[1];
                    ImgDict[imgType].gameObject.SetActive(true);
                }
                break;
            // With no way chosen, outside career the player cannot move on, and the type icon and
            // score are hidden.
            case Map.GameWay.No:
                if (current.gameMode != Map.GameMode.CAREER)
                {
                    btnNextt.interactable = false;
                }
                TextDict[txtHighestScore].gameObject.SetActive(false);
                ImgDict[imgType].gameObject.SetActive(false);
                break;
        }
        TextDict[txtGameMode].text = GameModeName[gameModeTextIndex];
        ImgDict[imgGameMode].sprite = gameMode[gameModeTextIndex];

        // Way buttons appear only for modes past career (index above 0); the locked overlays below
        // follow only the lock flags, not the mode.
        ButtonDict[btnOneWay].gameObject.SetActive(gameModeTextIndex > 0);
        ButtonDict[btnTwoWay].gameObject.SetActive(gameModeTextIndex > 0);

        ButtonDict[btnOneWayLocked].gameObject.SetActive(onewayLocekd);
        ButtonDict[btnTwoWayLocked].gameObject.SetActive(twowayLocked);

        // The lock labels show the level numbers passed in for each way.
        TextDict[txtOneWayLocked].text = OneWaylevel.ToString();
        TextDict[txtTwoWayLocked].text = TwoWayLevel.ToString();
    }

    /// <summary>
    /// Weather 0, 1 and 2 are day, dusk and night, matching the SelectedWeather indices HandButton
    /// sends; sceneid 0 to 3 matches btnSecne0 to btnSecne3.
    /// </summary>
    public void ShowSelectByScene(int sceneid, bool dayLocked, bool duskLocked, bool nightLocked,
         int dayLockedLevel, int duskLockedLevel, int nightLockedLevel, int weather)
    {
        TextDict[txtHighestScore].gameObject.SetActive(false);

        // Play is usable when any of the three weathers is unlocked.
        btnPlayy.interactable = (!dayLocked || !duskLocked || !nightLocked);

        // The highlight and weather icon are shown again only if the current weather is unlocked;
        // the sprite is still set further down, so for a locked weather the text changes while the
        // icon stays hidden.
        ImgDict[imgWeatherSelect].gameObject.SetActive(false);
        ImgDict[imgWeather].gameObject.SetActive(false);
        switch (weather)
        {
            case 0:
                if (!dayLocked)
                {
                    ImgDict[imgWeatherSelect].gameObject.SetActive(true);
                    ImgDict[imgWeatherSelect].transform.position = ButtonDict[btnWeatherDay].transform.position;
                    ImgDict[imgWeather].gameObject.SetActive(true);
                }
                break;
            case 1:
                if (!duskLocked)
                {
                    ImgDict[imgWeatherSelect].gameObject.SetActive(true);
                    ImgDict[imgWeatherSelect].transform.position = ButtonDict[btnWeatherDusk].transform.position;
                    ImgDict[imgWeather].gameObject.SetActive(true);
                }
                break;

            case 2:
                if (!nightLocked)
                {
                    ImgDict[imgWeatherSelect].gameObject.SetActive(true);
                    ImgDict[imgWeatherSelect].transform.position = ButtonDict[btnWeatherNight].transform.position;
                    ImgDict[imgWeather].gameObject.SetActive(true);
                }
                break;
        }
        // A scene id outside 0 to 3 leaves the highlight where it was, yet SceneName[sceneid]
        // below still indexes with it.
        switch (sceneid)
        {
            case 0:
                ImgDict[imgSceneSelect].transform.position = ButtonDict[btnSecne0].transform.position;
                break;
            case 1:
                ImgDict[imgSceneSelect].transform.position = ButtonDict[btnSecne1].transform.position;
                break;
            case 2:
                ImgDict[imgSceneSelect].transform.position = ButtonDict[btnSecne2].transform.position;
                break;
            case 3:
                ImgDict[imgSceneSelect].transform.position = ButtonDict[btnSecne3].transform.position;
                break;
        }
        TextDict[txtWeatherDayLocked].text = dayLockedLevel.ToString();
        TextDict[txtWeatherDuskLocked].text = duskLockedLevel.ToString();
        TextDict[txtWeatherNightLocked].text = nightLockedLevel.ToString();
        TextDict[txtScene].text = SceneName[sceneid];
        ImgDict[imgScene].sprite = sceneSprite[sceneid];
        ImgDict[imgScene].gameObject.SetActive(true);
        TextDict[txtWeather].text = WeatherName[weather];
        ImgDict[imgWeather].sprite = weatherSprite[weather];
        ButtonDict[btnWeatherDayLocked].gameObject.SetActive(dayLocked);
        ButtonDict[btnWeatherDuskLocked].gameObject.SetActive(duskLocked);
        ButtonDict[btnWeatherNightLocked].gameObject.SetActive(nightLocked);
    }
    public void Down(BaseEventData data)
    {
        // Both positions start at the press point, so the first Drag measures its movement from
        // there; the cast throws InvalidCastException if the event is not a PointerEventData.
        nowPos = ((PointerEventData)data).position;
        lastPos = ((PointerEventData)data).position;
    }
    /// <summary>
    /// Adds the pointer movement since the last event to the map's local position and clamps each
    /// axis. For example, with imgX 200, a local x of 180 and a move of +50, x becomes 230 and is
    /// clamped to 200. The movement is in screen pixels and is added unscaled.
    /// </summary>
    public void Drag(BaseEventData data)
    {
        nowPos = ((PointerEventData)data).position;
        float x = nowPos.x - lastPos.x;
        float y = nowPos.y - lastPos.y;
        Vector3 temp = imgMaps.localPosition;
        temp.x += x;
        temp.y += y;
        // z is forced to 0 so dragging never moves the map in depth.
        temp.z = 0;
        if (temp.x > imgX)
        {
            temp.x = imgX;
        }
        if (temp.x < imgx)
        {
            temp.x = imgx;
        }
        if (temp.y > imgY)
        {
            temp.y = imgY;
        }
        if (temp.y < imgy)
        {
            temp.y = imgy;
        }
        imgMaps.localPosition = temp;
        // lastPos is updated only after the move, so each Drag applies only the movement since the
        // previous event.
        lastPos = nowPos;
    }
}

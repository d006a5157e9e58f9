/*
 * Drives the map selection screen. It reads state from the PlayerManager, MapManager and
 * CarManager singletons and pushes it into the MapView. It turns view events into changes on
 * MapManager.Instance.currentMap. Choices on the mode and scene panels are written straight onto
 * currentMap and then redrawn through ShowSelectByMode or ShowSelectByScene, which also reset a
 * choice the player has not unlocked. Career play instead takes a map from mapList through
 * ShowCareerMap or SelectedMap. UnLockedMap buys unlocks, and starting a level ends in Load, which
 * opens the scene named after currentMap.sceneId.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapViewPresenter : ViewPresenterMono<MapViewPresenter, MapView>
{
    /// <summary>
    /// Refreshes the coin, ticket and level readouts from the current player each time the panel
    /// opens, after the base class has shown the view.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        ViewComponent.txtPlayerCoin.text = PlayerManager.Instance.player.Coins.ToString();
        ViewComponent.txtPlayerTickets.text = PlayerManager.Instance.player.Tickets.ToString();
        ViewComponent.ShowPlayerLevel(PlayerManager.Instance.player.CurLevel, PlayerManager.Instance.player.CurrentExp, PlayerManager.Instance.player.needExp);
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        // The cast in each case fixes the argument's type: an int for Back, SelectedMap,
        // SelectedScene, SelectedWeather and UnLocked, and the Map enums for SelectedMode and
        // SelectedWay. The click sound plays after the switch, so it follows every event,
        // including ones with no case here.
        switch (ve)
        {
            case ViewEvent.LoadScene:
                GameManager.LoadGame(Load);
                break;
            case ViewEvent.Back:
                // A zero argument leaves this screen for the car screen. Any other value redraws
                // the car and mode selection, and ShowSelectByMode swaps currentMap back to
                // MapManager.Instance.Temp if a career map was current.
                if ((int) o == 0)
                {
                    HidePanel();
                    CarsViewPresenter.Instance.ShowPanel();
                }
                else
                {
                    ShowSelectByCar();
                    ShowSelectByMode();
                }
                break;
            case ViewEvent.SelectedMap:
                SelectedMap((int) o);
                break;
            case ViewEvent.SelectedMode:
                // The new mode or way is stored on currentMap before the redraw, so
                // ShowSelectByMode sees it and can drop a way that is still locked for that mode.
                MapManager.Instance.currentMap.gameMode = (Map.GameMode) o;
                ShowSelectByMode();
                break;
            case ViewEvent.SelectedWay:
                MapManager.Instance.currentMap.gameWay = (Map.GameWay) o;
                ShowSelectByMode();
                break;
            case ViewEvent.SelectedScene:
                // Scene and weather are written first so that ShowSelectByScene reads the new
                // values when it picks the lock flags and unlock levels.
                MapManager.Instance.currentMap.sceneId = (int) o;
                ShowSelectByScene();
                break;
            case ViewEvent.SelectedWeather:
                MapManager.Instance.currentMap.weather = (int) o;
                ShowSelectByScene();
                break;
            case ViewEvent.UnLocked:
                UnLockedMap((int) o);
                break;
            case ViewEvent.Next:
                // Career mode shows the map strip and map info and jumps to the furthest unlocked
                // map. Every other mode shows the scene and weather panel instead. In both cases
                // the mode panel is hidden and the Next button gives way to Play, which moves the
                // screen from mode choice to the final choice.
                if (MapManager.Instance.currentMap.gameMode == Map.GameMode.CAREER)
                {
                    ViewComponent.imgMaps.gameObject.SetActive(true);
                    ViewComponent.imgMapInfo.gameObject.SetActive(true);
                    ViewComponent.imgSelectModePanel.gameObject.SetActive(false);
                    ViewComponent.imgSelectScenePanel.gameObject.SetActive(false);
                    ShowCareerMap();
                }
                else
                {
                    ViewComponent.imgMaps.gameObject.SetActive(false);
                    ViewComponent.imgMapInfo.gameObject.SetActive(false);
                    ViewComponent.imgSelectModePanel.gameObject.SetActive(false);
                    ViewComponent.imgSelectScenePanel.gameObject.SetActive(true);
                    ShowSelectByScene();
                }

                ViewComponent.btnNextt.gameObject.SetActive(false);
                ViewComponent.btnPlayy.gameObject.SetActive(true);
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.MapLevel, 1);
                break;
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.MapLevel);
                break;
            case ViewEvent.FreeCoins:
                GameMgr.Instance.isGetCoins = true;
                GameManager.GetFreeCoint();
                break;
        }
        SoundManager.Instance.PlayAudio(MusicName.click);
    }

    private void SelectedMap(int i)
    {
        // i indexes mapList directly, so it must be in range. The Play button is enabled only when
        // the chosen map is unlocked, so a locked map cannot be started from here.
        MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
        ViewComponent.btnPlayy.interactable = !MapManager.Instance.mapList[i].Locked;
        ViewComponent.ShowMap(MapManager.Instance.currentMap);
    }

    public void ShowSelectByCar()
    {
        ViewComponent.ShowSelectByCar(CarManager.Instance.currentCar.name);
    }

    public void ShowSelectByMode()
    {
        // Mode selection works on the shared Temp map. When another map, such as a career map from
        // mapList, is current, Temp becomes current and its mode is reset to CAREER before the
        // panel is drawn.
        if (MapManager.Instance.currentMap != MapManager.Instance.Temp)
        {
            MapManager.Instance.currentMap = MapManager.Instance.Temp;
            MapManager.Instance.currentMap.gameMode = Map.GameMode.CAREER;
        }

        // score stays 0 unless the way is One or Two, so a way of No shows no best score.
        float score = 0f;
        switch (MapManager.Instance.currentMap.gameMode)
        {
            case Map.GameMode.CAREER:
                ViewComponent.ShowSelectByMode(false, false, 0, 0, 0, MapManager.Instance.currentMap);
                break;
            case Map.GameMode.ENDLESS:
                // A way that is still locked is reset to No, but its score is read anyway. For
                // example, gameWay One with EndlessOneWayLocked true ends with gameWay No and
                // score set to EndLessOneScore.
                if (MapManager.Instance.currentMap.gameWay == Map.GameWay.One)
                {
                    if (PlayerManager.Instance.player.EndlessOneWayLocked)
                    {
                        MapManager.Instance.currentMap.gameWay = Map.GameWay.No;
                    }

                    score = PlayerManager.Instance.player.EndLessOneScore;
                }
                else if (MapManager.Instance.currentMap.gameWay == Map.GameWay.Two)
                {
                    if (PlayerManager.Instance.player.EndlessTwoWayLocked)
                    {
                        MapManager.Instance.currentMap.gameWay = Map.GameWay.No;
                    }

                    score = PlayerManager.Instance.player.EndLessTwoScore;
                }

                // The view gets both lock flags for this mode, the score found above, the two
                // GameData unlock levels for the ways, and currentMap.
                ViewComponent.ShowSelectByMode(PlayerManager.Instance.player.EndlessOneWayLocked,
                    PlayerManager.Instance.player.EndlessTwoWayLocked, score, GameData.endlessOneWayLockedLevel,
                    GameData.endlessTwoWayLockedLevel, MapManager.Instance.currentMap);
                break;
            case Map.GameMode.TIME:
                if (MapManager.Instance.currentMap.gameWay == Map.GameWay.One)
                {
                    if (PlayerManager.Instance.player.TimeOneWayLocked)
                    {
                        MapManager.Instance.currentMap.gameWay = Map.GameWay.No;
                    }

                    score = PlayerManager.Instance.player.TimeOneScore;
                }
                else if (MapManager.Instance.currentMap.gameWay == Map.GameWay.Two)
                {
                    if (PlayerManager.Instance.player.TimeTwoWayLocked)
                    {
                        MapManager.Instance.currentMap.gameWay = Map.GameWay.No;
                    }

                    score = PlayerManager.Instance.player.TimeTwoScore;
                }

                ViewComponent.ShowSelectByMode(PlayerManager.Instance.player.TimeOneWayLocked,
                    PlayerManager.Instance.player.TimeTwoWayLocked, score, GameData.timeOneWayLockedLevel,
                    GameData.timeTwoWayLockedLevel, MapManager.Instance.currentMap);
                break;
            // Free mode keeps no best score, so 0 is passed in its place.
            case Map.GameMode.FREE:
                if (MapManager.Instance.currentMap.gameWay == Map.GameWay.One)
                {
                    if (PlayerManager.Instance.player.FreeOneWayLocked)
                    {
                        MapManager.Instance.currentMap.gameWay = Map.GameWay.No;
                    }
                }
                else if (MapManager.Instance.currentMap.gameWay == Map.GameWay.Two)
                {
                    if (PlayerManager.Instance.player.FreeTwoWayLocked)
                    {
                        MapManager.Instance.currentMap.gameWay = Map.GameWay.No;
                    }
                }

                ViewComponent.ShowSelectByMode(PlayerManager.Instance.player.FreeOneWayLocked,
                    PlayerManager.Instance.player.FreeTwoWayLocked, 0, GameData.freeOneWayLockedLevel,
                    GameData.freeTwoWayLockedLevel, MapManager.Instance.currentMap);
                break;
        }
    }

    public void ShowSelectByScene()
    {
        // Each of the four scenes has its own day, dusk and night lock flags and GameData levels.
        // A sceneId outside 0 to 3 matches no case and leaves the panel as it was.
        switch (MapManager.Instance.currentMap.sceneId)
        {
            case 0:
                ViewComponent.ShowSelectByScene(0, PlayerManager.Instance.player.Scene0DayLocked,
                    PlayerManager.Instance.player.Scene0DuskLocked, PlayerManager.Instance.player.Scene0NightLocked,
                    GameData.scene0dayLockedLevel, GameData.scene0duskLockedLevel, GameData.scene0nightLockedLevel,
                    MapManager.Instance.currentMap.weather);
                break;
            case 1:
                ViewComponent.ShowSelectByScene(1, PlayerManager.Instance.player.Scene1DayLocked,
                    PlayerManager.Instance.player.Scene1DuskLocked, PlayerManager.Instance.player.Scene1NightLocked,
                    GameData.scene1dayLockedLevel, GameData.scene1duskLockedLevel, GameData.scene1nightLockedLevel,
                    MapManager.Instance.currentMap.weather);
                break;
            case 2:
                ViewComponent.ShowSelectByScene(2, PlayerManager.Instance.player.Scene2DayLocked,
                    PlayerManager.Instance.player.Scene2DuskLocked, PlayerManager.Instance.player.Scene2NightLocked,
                    GameData.scene2dayLockedLevel, GameData.scene2duskLockedLevel, GameData.scene2nightLockedLevel,
                    MapManager.Instance.currentMap.weather);
                break;
            case 3:
                ViewComponent.ShowSelectByScene(3, PlayerManager.Instance.player.Scene3DayLocked,
                    PlayerManager.Instance.player.Scene3DuskLocked, PlayerManager.Instance.player.Scene3NightLocked,
                    GameData.scene3dayLockedLevel, GameData.scene3duskLockedLevel, GameData.scene3nightLockedLevel,
                    MapManager.Instance.currentMap.weather);
                break;
        }
    }

    public void ShowCareerMap()
    {
        // lastUnlocked ends as the highest index whose map is unlocked, not the end of an unbroken
        // run. With Locked flags false, false, true, false, true it ends at 3. With every map
        // locked it stays 0, and mapList must hold at least one map for the lookup after the loop.
        int lastUnlocked = 0;
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            // The loop visits the whole list because it refreshes every map's lock image, not only
            // the one it ends on.
            ViewComponent.UpdateShowImgLocked(i, MapManager.Instance.mapList[i].Locked);
            if (!MapManager.Instance.mapList[i].Locked)
            {
                lastUnlocked = i;
            }
        }

        MapManager.Instance.currentMap = MapManager.Instance.mapList[lastUnlocked];
        ViewComponent.ShowMap(MapManager.Instance.currentMap);
        // selectMapImgs is read with a mapList index, so it needs at least as many entries. The
        // car marker moves onto that map's image, which gets the currentMap sprite and a 1.5
        // scale.
        ViewComponent.imgcar.transform.position = ViewComponent.selectMapImgs[lastUnlocked].transform.position;
        ViewComponent.selectMapImgs[lastUnlocked].sprite = ViewComponent.currentMap;
        ViewComponent.selectMapImgs[lastUnlocked].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }

    public void UpdateCoins()
    {
        ViewComponent.txtPlayerCoin.text = PlayerManager.Instance.player.Coins.ToString();
    }

    public void UpdateTickets()
    {
        ViewComponent.txtPlayerTickets.text = PlayerManager.Instance.player.Tickets.ToString();
    }

    public void UnLockedMap(int lockedid)
    {
        // The 5000-coin price is checked through PlayerManager.GetCoins before anything is
        // unlocked. When GetCoins returns false, only the tip appears and no lock flag or
        // selection changes.
        if (!PlayerManager.Instance.GetCoins(5000))
        {
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Coins");
            return;
        }

        // The coin readout is refreshed right after the successful GetCoins call, so it matches
        // the player's Coins.
        UpdateCoins();
        // lockedid 0 and 1 unlock way One or Two for the current mode. Values 2, 3 and 4 unlock
        // day, dusk or night for the current scene. Each case then selects what it unlocked and
        // redraws the matching panel. For example, lockedid 3 on sceneId 1 clears
        // Scene1DuskLocked, sets weather to 1 and calls ShowSelectByScene.
        switch (lockedid)
        {
            case 0:
                if (MapManager.Instance.currentMap.gameMode == Map.GameMode.ENDLESS)
                {
                    PlayerManager.Instance.player.EndlessOneWayLocked = false;
                }
                else if (MapManager.Instance.currentMap.gameMode == Map.GameMode.TIME)
                {
                    PlayerManager.Instance.player.TimeOneWayLocked = false;
                }
                else if (MapManager.Instance.currentMap.gameMode == Map.GameMode.FREE)
                {
                    PlayerManager.Instance.player.FreeOneWayLocked = false;
                }

                MapManager.Instance.currentMap.gameWay = Map.GameWay.One;
                ShowSelectByMode();
                break;
            case 1:
                if (MapManager.Instance.currentMap.gameMode == Map.GameMode.ENDLESS)
                {
                    PlayerManager.Instance.player.EndlessTwoWayLocked = false;
                }
                else if (MapManager.Instance.currentMap.gameMode == Map.GameMode.TIME)
                {
                    PlayerManager.Instance.player.TimeTwoWayLocked = false;
                }
                else if (MapManager.Instance.currentMap.gameMode == Map.GameMode.FREE)
                {
                    PlayerManager.Instance.player.FreeTwoWayLocked = false;
                }

                MapManager.Instance.currentMap.gameWay = Map.GameWay.Two;
                ShowSelectByMode();
                break;
            case 2:
                if (MapManager.Instance.currentMap.sceneId == 0)
                {
                    PlayerManager.Instance.player.Scene0DayLocked = false;
                }
                else if (MapManager.Instance.currentMap.sceneId == 1)
                {
                    PlayerManager.Instance.player.Scene1DayLocked = false;
                }
                else if (MapManager.Instance.currentMap.sceneId == 2)
                {
                    PlayerManager.Instance.player.Scene2DayLocked = false;
                }
                else if (MapManager.Instance.currentMap.sceneId == 3)
                {
                    PlayerManager.Instance.player.Scene3DayLocked = false;
                }

                // Weather numbers follow the lockedid order: 0 for day, 1 for dusk, 2 for night.
                // These are the same values SelectedWeather stores.
                MapManager.Instance.currentMap.weather = 0;
                ShowSelectByScene();
                break;
            case 3:
                if (MapManager.Instance.currentMap.sceneId == 0)
                {
                    PlayerManager.Instance.player.Scene0DuskLocked = false;
                }
                else if (MapManager.Instance.currentMap.sceneId == 1)
                {
                    PlayerManager.Instance.player.Scene1DuskLocked = false;
                }
                else if (MapManager.Instance.currentMap.sceneId == 2)
                {
                    PlayerManager.Instance.player.Scene2DuskLocked = false;
                }
                else if (MapManager.Instance.currentMap.sceneId == 3)
                {
                    PlayerManager.Instance.player.Scene3DuskLocked = false;
                }

                MapManager.Instance.currentMap.weather = 1;
                ShowSelectByScene();
                break;
            case 4:
                if (MapManager.Instance.currentMap.sceneId == 0)
                {
                    PlayerManager.Instance.player.Scene0NightLocked = false;
                }
                else if (MapManager.Instance.currentMap.sceneId == 1)
                {
                    PlayerManager.Instance.player.Scene1NightLocked = false;
                }
                else if (MapManager.Instance.currentMap.sceneId == 2)
                {
                    PlayerManager.Instance.player.Scene2NightLocked = false;
                }
                else if (MapManager.Instance.currentMap.sceneId == 3)
                {
                    PlayerManager.Instance.player.Scene3NightLocked = false;
                }

                MapManager.Instance.currentMap.weather = 2;
                ShowSelectByScene();
                break;
        }

        TipViewPresenter.Instance.UpdateTipMessage("Unlocked Succeed");
    }


    private void Load()
    {
        // The loading object is turned on before the load call. The scene name is built from the
        // scene id, so sceneId 2 loads the scene named Play2.
        ViewComponent.load.SetActive(true);
        SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.sceneId);
    }
}

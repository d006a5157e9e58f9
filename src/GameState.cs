public enum GameState
{
    HOME,
    CARSSELECT,
    PLAY,
    PAUSE
}

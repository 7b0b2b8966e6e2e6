/// <summary>
/// Where play stands; GamePlay.GameStatus holds it.
/// </summary>
public enum GameState
{
    Running,
    Tutorial,
    Win,
    GameOver,
    WaitAfterClose
}

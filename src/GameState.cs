/// <summary>
/// Phases of a run; PlayerController moves the player and takes hits only in Playing.
/// </summary>
public enum GameState
{
    Prepare,
    Playing,
    Revive,
    GameOver
}

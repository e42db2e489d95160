/*
 * Drives a fixed session against the built scene and prints each state change with the shared
 * score and coin counts. Play starts, the player steers left and then right, and the run waits for
 * the revive offer. It then continues, waits for game over, restarts, pauses and quits. Returns 0
 * when every awaited state arrives in time, and 1 at the first one that does not.
 */
using System;
using UnityEngine;

/// <summary>
/// A short scripted session: the engine's frames run, and the buttons are pressed as the scene's
/// buttons call them. Each change of state is printed with the score and the coins.
/// </summary>
public static class Program
{
    public static int Main()
    {
        GameManager.GameStateChanged += state => Console.WriteLine(state + ": score " + DranoVel.ScoreManager.Instance.Score + ", coins " + DranoVel.CoinManager.Instance.Coins);
        GameScene.Load();
        Engine.Run(1);
        GameManager.Instance.PlayingGame();
        // x = 100 is left of the 540 midpoint, so the player turns counter-clockwise; x = 980
        // below turns it the other way.
        Input.Hold(new Vector2(100, 960));
        Engine.Run(0.3f);
        Console.WriteLine("steered left, flying " + PlayerController.Instance.FlyingDirection);
        Input.Hold(new Vector2(980, 960));
        Engine.Run(0.6f);
        Console.WriteLine("steered right, flying " + PlayerController.Instance.FlyingDirection);
        // With the touch released, the player flies straight until a missile reaches it.
        Input.Release();
        if (!Phase("the first hit", GameState.Revive, 120))
        {
            return 1;
        }
        Engine.Run(2);
        GameManager.Instance.SetContinueGame();
        if (!Phase("the second hit", GameState.GameOver, 120))
        {
            return 1;
        }
        UIManager.Instance.RestartBtn(0);
        if (!Phase("the restart", GameState.Playing, 1))
        {
            return 1;
        }
        Engine.Run(3);
        GameManager.Instance.PauseGame();
        Console.WriteLine("paused at score " + DranoVel.ScoreManager.Instance.Score);
        Engine.Run(1);
        GameManager.Instance.QuitGame();
        Engine.Run(1);
        Console.WriteLine("quit");
        return 0;
    }

    private static bool Phase(string name, GameState state, float seconds)
    {
        // The condition is checked before each of at most seconds × 60 frames and once more after
        // the last; the null test covers a moment with no manager.
        if (Engine.RunUntil(() => GameManager.Instance != null && GameManager.Instance.GameState == state, seconds))
        {
            return true;
        }
        Console.WriteLine("no " + state + " within " + seconds + " s of " + name);
        return false;
    }
}

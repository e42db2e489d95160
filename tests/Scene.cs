/*
 * Loads the scene afresh and uses reflection to read and write the private fields of its objects.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene as a new run of the game, and reads the scene's private state.
/// </summary>
static class Scene
{
    public static GameManager Game => GameManager.Instance;
    public static int Score => DranoVel.ScoreManager.Instance.Score;
    public static GameObject Player => PlayerController.Instance.Player;

    public static void Load()
    {
        // This is reset on every Load so that each test starts a new run, not a restart.
        GameManager.isRestart = false;
        Input.Release();
        GameScene.Load();
        Engine.Step();
    }

    public static T Get<T>(object target, string field) => (T)Field(target, field).GetValue(target);
    public static void Set(object target, string field, object value) => Field(target, field).SetValue(target, value);
    /// <summary>
    /// Only non-public instance fields declared on the runtime type are found. A wrong name gives a
    /// null FieldInfo, and Get or Set then throws NullReferenceException.
    /// </summary>
    private static FieldInfo Field(object target, string field) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);

    public static T[] Active<T>() where T : Object => Object.FindObjectsOfType<T>();

    /// <summary>A missile flies into the player.</summary>
    public static void Hit()
    {
        Game.SpawnMissiles();
        // The first missile found is placed on the player. If the limit stops the spawn, an
        // already active missile is moved instead.
        Active<MissileController>()[0].transform.position = Player.transform.position;
        Engine.Step();
    }

    public static Vector3 Viewport(Component component) => Camera.main.WorldToViewportPoint(component.transform.position);
}

/*
 * Builds the playing scene in code. Load registers Build as scene "Game", clears the quit flag and
 * time scale that an earlier run may have left, asks for scene 0 and takes one engine step. The
 * load and Build both run at the end of that step. Behaviours that Build puts in the scene get
 * Awake and OnEnable only on the following step. Objects made with Engine.Prefab stay outside the
 * scene as templates for Instantiate. Set and Item are Build's helpers for private serialized
 * fields and pickup prefabs.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the game's scene, "Game" at index 0, out of the game's own classes and prefabs, with the
/// serialized fields set as the scene file would set them; it stands in for that file.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Starts the game as the engine's player does: registers the scene, loads it and runs its first frame.
    /// </summary>
    public static void Load()
    {
        // AddScene keeps the first builder registered under a name, so a second Load reuses it.
        // Registered first, "Game" is index 0, the index loaded below.
        Engine.AddScene("Game", Build);
        // Application.Quit sets quit, and while it is set RunUntil runs no frames; a time scale of
        // 0 would leave the scene frozen.
        Engine.quit = false;
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
        Engine.Step();
    }

    private static void Build()
    {
        // PlayerController splits touches at half this width, 540, into left and right turns.
        Screen.width = 1080;
        Screen.height = 1920;
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>().orthographicSize = 10;
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject player = new GameObject("Player") { tag = "Player" };
        PlayerController playerController = player.AddComponent<PlayerController>();
        playerController.Player = player;
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<AudioSource>();
        // The default radius of 0.5 plus a missile's 0.3 makes a hit whenever their centres come
        // within 0.8 units.
        player.AddComponent<Collider2D>();

        GameObject audio = new GameObject("AudioManager");
        AudioManager audioManager = audio.AddComponent<AudioManager>();
        AudioSource music = audio.AddComponent<AudioSource>();
        music.clip = new AudioClip("music");
        Set(audioManager, "musicSource", music);
        Set(audioManager, "effectsSource", audio.AddComponent<AudioSource>());
        Set(audioManager, "coinClip", new AudioClip("coin"));
        Set(audioManager, "protectorClip", new AudioClip("protector"));
        Set(audioManager, "gameOverClip", new AudioClip("game over"));
        new GameObject("UIManager").AddComponent<UIManager>();
        new GameObject("AdsManager").AddComponent<AdsManager>();

        GameObject[] missiles = new GameObject[3];
        for (int i = 0; i < missiles.Length; i++)
        {
            missiles[i] = Engine.Prefab("Missile " + i);
            // "Finish" is the tag PlayerController counts as a missile hit.
            missiles[i].tag = "Finish";
            missiles[i].AddComponent<Rigidbody2D>();
            missiles[i].AddComponent<Collider2D>().radius = 0.3f;
            missiles[i].AddComponent<AudioSource>();
            missiles[i].AddComponent<SpriteRenderer>();
            // Each missile's difficultyIndex is its place in the array: 0, 1 and 2.
            missiles[i].AddComponent<MissileController>().difficultyIndex = i;
        }
        GameObject explosion = Engine.Prefab("Missile Explosion");
        explosion.AddComponent<ParticleSystem>().main.startLifetimeMultiplier = 1;
        explosion.AddComponent<ParticleController>();
        GameObject firstCloud = new GameObject("Cloud");
        firstCloud.transform.position = new Vector3(-4, 6, 0);
        GameObject secondCloud = new GameObject("Cloud");
        secondCloud.transform.position = new Vector3(5, -3, 0);

        GameObject managers = new GameObject("GameManager");
        GameManager gameManager = managers.AddComponent<GameManager>();
        managers.AddComponent<ServicesManager>();
        Set(gameManager, "backgroundColors", new[] { new Color(0.5f, 0.8f, 1), new Color(1, 0.7f, 0.5f), new Color(0.2f, 0.2f, 0.4f) });
        Set(gameManager, "missileExplosionPrefab", explosion);
        Set(gameManager, "coinPrefab", Item("Coin", ItemType.Coin));
        Set(gameManager, "shieldPrefab", Item("Shield", ItemType.Shield));
        Set(gameManager, "missiles", missiles);
        Set(gameManager, "firstClouds", new List<GameObject> { firstCloud, secondCloud });
        Set(gameManager, "cloudPrefabs", new[] { Engine.Prefab("Cloud A"), Engine.Prefab("Cloud B") });
        Set(gameManager, "coinFrequency", 0.5f);
        Set(gameManager, "shieldFrequency", 0.5f);
        // These members are public, so they are assigned directly rather than through Set.
        gameManager.StarParticles = Engine.Prefab("Star Particles").AddComponent<ParticleSystem>();
        gameManager.Player = playerController;
        gameManager.MissileIndicator = Engine.Prefab("Missile Indicator");
        gameManager.StarIndicator = Engine.Prefab("Star Indicator");
        gameManager.SheildIndicator = Engine.Prefab("Shield Indicator");
    }

    /// <summary>
    /// ItemController's itemType is what PlayerController reads on contact, and the default radius
    /// of 0.5 makes contact with the player within 1 unit.
    /// </summary>
    private static GameObject Item(string name, ItemType type)
    {
        GameObject item = Engine.Prefab(name);
        item.AddComponent<ItemController>().itemType = type;
        item.AddComponent<Collider2D>();
        return item;
    }

    private static void Set(object target, string field, object value)
    {
        // If a name matches no non-public instance field, GetField returns null and the call
        // throws NullReferenceException instead of skipping the field.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}

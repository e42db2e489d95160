/*
 * Drives the loaded scene through GameManager's public calls and the Scene helpers, then checks
 * state, score, sound and which objects are active. Most tests first set private fields such as
 * maxActiveMissile, coinFrequency or shieldFrequency through reflection, so that only the objects
 * under test appear. They then move the scene on with Engine.Run or Engine.Step and assert on the
 * result. Active finds objects by type, so counts of missiles or items hold only while other
 * spawning is switched off. GameManager, ScoreManager and PlayerController are read through their
 * static Instance properties, and Scene turns off parallel runs, so the tests run one at a time
 * over these shared objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>
/// A test for each thing the game does, each from the example's scene with the buttons pressed as the scene's buttons call them.
/// </summary>
public class GameplayTests
{
    [Fact]
    public void StartLoadsIntoPrepareAndStartsTheMusicHalfASecondLater()
    {
        Load();
        Assert.Equal(GameState.Prepare, Game.GameState);
        Assert.Equal(0, Score);
        Assert.False(Player.activeSelf);
        // The test reads the private musicSource field through reflection and does not go through
        // the public sound calls.
        AudioSource music = Get<AudioSource>(AudioManager.Instance, "musicSource");
        // The music check brackets the delay: the music is off after 0.4 s and on after 0.6 s in
        // total, so any start time between the two passes.
        Engine.Run(0.4f);
        Assert.False(music.isPlaying);
        Engine.Run(0.2f);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void PlayShowsThePlayerAndCountsOnePointASecond()
    {
        Load();
        // A limit of zero keeps every missile away, so nothing can end the run before the score is
        // read.
        Set(Game, "maxActiveMissile", 0);
        Game.PlayingGame();
        Assert.True(Player.activeSelf && Player.GetComponent<SpriteRenderer>().enabled);
        // The extra 0.05 s makes sure the third one-second tick has passed; 3 points after 3.05 s
        // is one point a second.
        Engine.Run(3.05f);
        Assert.Equal(3, Score);
    }

    [Fact]
    public void MissilesSpawnOffScreenAtTheCornersUpToTheMaximumAndHome()
    {
        Load();
        Game.PlayingGame();
        // Seven spawn calls against a limit of five: the test expects the default maxActiveMissile
        // to stop the last two, leaving exactly five active.
        for (int i = 0; i < 7; i++)
        {
            Game.SpawnMissiles();
        }
        MissileController[] missiles = Active<MissileController>();
        Assert.Equal(5, missiles.Length);
        foreach (MissileController missile in missiles)
        {
            Vector3 point = Viewport(missile);
            // |x - 0.5| > 0.55 puts x below -0.05 or above 1.05 in viewport units. The same holds
            // for y, so each missile lies outside the screen on both axes, beyond a corner.
            Assert.True(System.Math.Abs(point.x - 0.5f) > 0.55f && System.Math.Abs(point.y - 0.5f) > 0.55f);
        }
        // All but the first missile are switched off, so only one missile can approach and hit the
        // player, and the distance check and the collision are unambiguous.
        foreach (MissileController missile in missiles.Skip(1))
        {
            missile.gameObject.SetActive(false);
        }
        float distance = Vector2.Distance(missiles[0].transform.position, Player.transform.position);
        Engine.Run(0.3f);
        Assert.True(Vector2.Distance(missiles[0].transform.position, Player.transform.position) < distance);
        // Putting the missile on the player and stepping once must count as a hit: the missile
        // goes, the game-over sound plays and the state becomes Revive.
        missiles[0].transform.position = Player.transform.position;
        Engine.Step();
        Assert.False(missiles[0].gameObject.activeSelf);
        Assert.Equal("game over", Get<AudioSource>(AudioManager.Instance, "effectsSource").lastPlayed.name);
        Assert.Equal(GameState.Revive, Game.GameState);
    }

    [Fact]
    public void MissilesTouchingEachOtherExplodeAndTheExplosionGoesBackToItsPool()
    {
        Load();
        Game.PlayingGame();
        // A limit of 2 followed by two spawns gives exactly two missiles. The limit then drops to
        // 0, so the step after the collision spawns no replacements.
        Set(Game, "maxActiveMissile", 2);
        Game.SpawnMissiles();
        Game.SpawnMissiles();
        MissileController[] missiles = Active<MissileController>();
        missiles[1].transform.position = missiles[0].transform.position;
        Set(Game, "maxActiveMissile", 0);
        Engine.Step();
        Assert.DoesNotContain(missiles, missile => missile.gameObject.activeSelf);
        // listMissileExplosion is the private explosion pool; two collided missiles must leave
        // exactly two explosions in it.
        List<GameObject> explosions = Get<List<GameObject>>(Game, "listMissileExplosion");
        Assert.Equal(2, explosions.Count);
        Assert.True(explosions[0].GetComponent<ParticleSystem>().isPlaying && explosions[0].activeSelf);
        // After 1.1 s both explosions must be inactive again, that is, handed back to the pool.
        Engine.Run(1.1f);
        Assert.DoesNotContain(explosions, explosion => explosion.activeSelf);
        Set(Game, "maxActiveMissile", 1);
        // A hit with a limit of 1 makes one more explosion. The pool still holding two with one
        // active shows that an inactive entry was reused and no third was created.
        Hit();
        Assert.Equal(2, explosions.Count);
        Assert.Single(explosions, explosion => explosion.activeSelf);
    }

    [Fact]
    public void ItemsAppearNearThePlayerAtMostFiveOfEachAndGoAway()
    {
        Load();
        Set(Game, "maxActiveMissile", 0);
        Game.PlayingGame();
        // The held touch keeps the player steering for the whole loop; in the steering test, x =
        // 100 turns it left.
        Input.Hold(new Vector2(100, 960));
        int mostCoins = 0;
        // Over 3600 frames, each frame must show at most five shields and every item within 20
        // units of the player, and the coin count must reach exactly five at some point.
        for (int frame = 0; frame < 3600; frame++)
        {
            Engine.Step();
            ItemController[] items = Active<ItemController>();
            mostCoins = System.Math.Max(mostCoins, items.Count(item => item.itemType == ItemType.Coin));
            Assert.True(items.Count(item => item.itemType == ItemType.Shield) <= 5);
            Assert.All(items, item => Assert.True(Vector2.Distance(item.transform.position, Player.transform.position) < 20));
        }
        Assert.Equal(5, mostCoins);
        Input.Release();
        ItemController coin = Active<ItemController>().First(item => item.itemType == ItemType.Coin);
        ItemController far = Active<ItemController>().Last(item => item.itemType == ItemType.Coin);
        // The far coin is moved 25 units away, past the 20-unit radius checked above, and is
        // expected to vanish on the next step. The near coin is put on the player to be collected.
        far.transform.position = Player.transform.position + new Vector3(25, 0, 0);
        int coins = DranoVel.CoinManager.Instance.Coins;
        coin.transform.position = Player.transform.position;
        Engine.Step();
        // One step collects the near coin: it adds exactly one to CoinManager, leaves a single
        // particle system playing and plays the coin sound.
        Assert.False(coin.gameObject.activeSelf || far.gameObject.activeSelf);
        Assert.Equal(coins + 1, DranoVel.CoinManager.Instance.Coins);
        Assert.Single(Active<ParticleSystem>());
        Assert.Equal("coin", Get<AudioSource>(AudioManager.Instance, "effectsSource").lastPlayed.name);
        // Revive must clear every item by the next step.
        Game.Revive();
        Engine.Step();
        Assert.Empty(Active<ItemController>());
    }

    [Fact]
    public void AShieldMakesTheNextMissileHarmless()
    {
        Load();
        Set(Game, "maxActiveMissile", 1);
        // A coin frequency of 1 makes a coin appear as soon as play starts, which the Single call
        // below relies on.
        Set(Game, "coinFrequency", 1f);
        Game.PlayingGame();
        ItemController coin = Active<ItemController>().Single();
        Game.SpawnMissiles();
        MissileController missile = Active<MissileController>().Single();
        // A missile placed on a coin must leave both active, because missiles and items do not
        // collide.
        missile.transform.position = coin.transform.position;
        Engine.Step();
        Assert.True(missile.gameObject.activeSelf && coin.gameObject.activeSelf);
        Set(Game, "maxActiveMissile", 0);
        missile.gameObject.SetActive(false);
        // With coins off and shields at 1, the only item the next 1.5 s can spawn is a shield.
        Set(Game, "coinFrequency", 0f);
        Set(Game, "shieldFrequency", 1f);
        Engine.Run(1.5f);
        ItemController shield = Active<ItemController>().Single(item => item.itemType == ItemType.Shield);
        shield.transform.position = Player.transform.position;
        Engine.Step();
        Assert.False(shield.gameObject.activeSelf);
        Set(Game, "maxActiveMissile", 1);
        // The first hit after picking up the shield keeps the game Playing and the second reaches
        // Revive, so one shield absorbs exactly one hit.
        Hit();
        Assert.Equal(GameState.Playing, Game.GameState);
        Hit();
        Assert.Equal(GameState.Revive, Game.GameState);
    }

    [Fact]
    public void IndicatorsStayInsideTheScreenPointingAtTheirObjectsAndHideInView()
    {
        Load();
        Set(Game, "maxActiveMissile", 1);
        Set(Game, "coinFrequency", 1f);
        Game.PlayingGame();
        Game.SpawnMissiles();
        MissileController missile = Active<MissileController>().Single();
        ItemController coin = Active<ItemController>().Single();
        // (-12, 14) from the player is off-screen, and the missile spawns off-screen, so both
        // objects need an indicator clamped inside the viewport.
        coin.transform.position = Player.transform.position + new Vector3(-12, 14, 0);
        Engine.Step();
        foreach (GameObject indicator in new[] { missile.Indicator, coin.Indicator })
        {
            Assert.True(indicator.activeSelf);
            Vector3 point = Viewport(indicator.transform);
            Assert.InRange(point.x, 0f, 1f);
            Assert.InRange(point.y, 0f, 1f);
        }
        // Rotating the x axis by the indicator's rotation gives the direction it points; this must
        // match, within 0.001, the unit vector from the indicator to the coin.
        Vector3 pointing = coin.Indicator.transform.rotation * new Vector3(1, 0, 0);
        Vector2 toCoin = ((Vector2)(coin.transform.position - coin.Indicator.transform.position)).normalized;
        Assert.True(Vector2.Distance(pointing, toCoin) < 0.001f);
        // Within (plus or minus 2, 2) of the player both objects are on-screen, so both indicators
        // must hide.
        coin.transform.position = Player.transform.position + new Vector3(2, 2, 0);
        missile.transform.position = Player.transform.position + new Vector3(-2, 2, 0);
        // The indicator is kept in a local because the missile is switched off next. Afterwards
        // the indicator must compare equal to null, which Unity's overloaded == reports for a
        // destroyed object.
        GameObject missileIndicator = missile.Indicator;
        Engine.Step();
        Assert.False(coin.Indicator.activeSelf || missileIndicator.activeSelf);
        missile.gameObject.SetActive(false);
        Engine.Step();
        Assert.True(missileIndicator == null);
    }

    [Fact]
    public void CloudsArePlacedAheadWhileFewerThanTheMaximumAndTheSkyChangesColour()
    {
        Load();
        Set(Game, "maxActiveMissile", 0);
        Color sky = Camera.main.backgroundColor;
        Game.PlayingGame();
        List<GameObject> clouds = Get<List<GameObject>>(Game, "listClouds");
        // At start the last cloud in the private list sits at (0, 15).
        Assert.Equal(new Vector2(0, 15), (Vector2)clouds.Last().transform.position);
        // After 10 s exactly five clouds must be active, and the background colour must have moved
        // away from its starting value.
        Engine.Run(10);
        Assert.Equal(5, clouds.Count(cloud => cloud.activeInHierarchy));
        Assert.NotEqual(sky, Camera.main.backgroundColor);
    }

    [Fact]
    public void TheTouchSteersThePlayerAndTheCameraFollows()
    {
        Load();
        Set(Game, "maxActiveMissile", 0);
        Game.PlayingGame();
        // A touch at x = 100 must turn the flying direction negative within 0.25 s, and one at x =
        // 1000 positive within 0.5 s.
        Input.Hold(new Vector2(100, 960));
        Engine.Run(0.25f);
        Assert.True(PlayerController.Instance.FlyingDirection.x < 0);
        Input.Hold(new Vector2(1000, 960));
        Engine.Run(0.5f);
        Assert.True(PlayerController.Instance.FlyingDirection.x > 0);
        Input.Release();
        // The camera must match the player's x and y exactly, with z fixed at -10.
        Vector3 camera = Camera.main.transform.position;
        Assert.Equal(new Vector3(Player.transform.position.x, Player.transform.position.y, -10), camera);
    }

    [Fact]
    public void PauseStopsTimeAndSpawningOnlyFromNormalSpeedAndResumeGoesOn()
    {
        Load();
        Set(Game, "maxActiveMissile", 0);
        Set(Game, "coinFrequency", 1f);
        Game.PlayingGame();
        Engine.Run(1.05f);
        Game.PauseGame();
        // The second PauseGame call must not toggle back: the time scale stays 0.
        Game.PauseGame();
        Assert.Equal(0, Time.timeScale);
        int items = Active<ItemController>().Length;
        Vector3 position = Player.transform.position;
        // Over 3 s of paused time the score stays at the 1 point from the earlier 1.05 s, no items
        // spawn and the player does not move.
        Engine.Run(3);
        Assert.Equal(1, Score);
        Assert.Equal(items, Active<ItemController>().Length);
        Assert.Equal(position, Player.transform.position);
        Game.ResumeGame();
        Engine.Run(1.05f);
        Assert.Equal(2, Score);
        // At a time scale of 0.5, PauseGame must leave it unchanged.
        Time.timeScale = 0.5f;
        Game.PauseGame();
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void PauseThenRestartClearsWhatWasSpawnedAndPlaysOnFromZero()
    {
        Load();
        Set(Game, "coinFrequency", 1f);
        Game.PlayingGame();
        Engine.Run(1.05f);
        Game.SpawnMissiles();
        // Every missile, item and cloud is collected before the restart; after one step each must
        // compare equal to null, that is, destroyed.
        GameObject[] spawned = Active<MissileController>().Select(missile => missile.gameObject)
            .Concat(Active<ItemController>().Select(item => item.gameObject))
            .Concat(Get<List<GameObject>>(Game, "listClouds")).ToArray();
        Game.PauseGame();
        Game.PauseToRestart();
        Engine.Step();
        Assert.All(spawned, obj => Assert.True(obj == null));
        Assert.Equal(0, Score);
        Assert.Equal(GameState.Playing, Game.GameState);
        // The score restarts from 0 and counts one point per second again.
        Engine.Run(1.05f);
        Assert.Equal(1, Score);
    }

    [Fact]
    public void PauseThenHomeLoadsTheSceneAgainIntoPrepare()
    {
        Load();
        Game.PlayingGame();
        // The old reference must become null after the reload while Instance points at the new
        // GameManager; the time scale must return to 1 even though the game was paused.
        GameManager old = Game;
        Game.PauseGame();
        Game.PauseToHome();
        Engine.Run(0.05f);
        Assert.True(old == null && Game != null);
        Assert.Equal(GameState.Prepare, Game.GameState);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Player.activeSelf);
    }

    [Fact]
    public void OneReviveARun()
    {
        Load();
        Game.PlayingGame();
        Game.SpawnMissiles();
        MissileController missile = Active<MissileController>().Single();
        Engine.Step();
        Game.DeactivatePlayerEffects();
        Engine.Step();
        Game.ActivatePlayerEffect();
        missile.transform.position = Player.transform.position;
        Engine.Step();
        Assert.Equal(GameState.Revive, Game.GameState);
        // One more step in Revive must leave no missile active.
        Engine.Step();
        Assert.Empty(Active<MissileController>());
        Game.SetContinueGame();
        Assert.True(Game.IsRevived);
        Assert.Equal(GameState.Playing, Game.GameState);
        Game.SpawnMissiles();
        // SpawnMissiles brings the same pooled missile back, and the next step must move it.
        Vector3 reused = missile.transform.position;
        Engine.Step();
        Assert.NotEqual(reused, missile.transform.position);
        // A second hit in the same run goes straight to GameOver because the revive has been used.
        Hit();
        Assert.Equal(GameState.GameOver, Game.GameState);
        // RestartBtn starts a new run: IsRevived clears, and the next hit gives Revive again.
        UIManager.Instance.RestartBtn(0);
        Engine.Run(0.05f);
        Assert.False(Game.IsRevived);
        Hit();
        Assert.Equal(GameState.Revive, Game.GameState);
    }

    [Fact]
    public void GameOverPostsTheScoreThenRestartPlaysAtOnceAndHomeClears()
    {
        Load();
        Set(Game, "maxActiveMissile", 0);
        Set(Game, "shieldFrequency", 0f);
        Game.PlayingGame();
        // 2.05 s gives 2 points, and a further 1.05 s after continuing gives 3. That score must be
        // the last pair reported to the leaderboard, as a long.
        Engine.Run(2.05f);
        Game.Revive();
        Game.SetContinueGame();
        Engine.Run(1.05f);
        Set(Game, "maxActiveMissile", 1);
        Hit();
        Assert.Equal(GameState.GameOver, Game.GameState);
        Assert.Equal(("YOUR_LEADERBOARD_ID", 3L), Social.reported.Last());
        UIManager.Instance.RestartBtn(0);
        Engine.Run(0.05f);
        Assert.Equal(GameState.Playing, Game.GameState);
        GameObject cloud = Get<List<GameObject>>(Game, "listClouds").Last();
        // Going home from GameOver must return to Prepare, destroy the clouds, hide the player and
        // reset the score to 0.
        Game.GameOver();
        Game.GameOverToHome();
        Engine.Step();
        Assert.Equal(GameState.Prepare, Game.GameState);
        Assert.True(cloud == null);
        Assert.False(Player.activeSelf);
        Assert.Equal(0, Score);
    }

    [Fact]
    public void LoadSceneLoadsThatSceneAfterTheDelay()
    {
        Load();
        GameManager old = Game;
        // With a delay of 1, the same GameManager is still there at 0.95 s and has been replaced
        // by 1.05 s.
        Game.LoadScene("Game", 1);
        Engine.Run(0.95f);
        Assert.True(old == Game);
        Engine.Run(0.1f);
        Assert.True(old == null && Game != null);
    }

    [Fact]
    public void LoadedScreenshotTakesTheSizeOfTheSavedPicture()
    {
        Load();
        byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 1, 64, 0, 0, 0, 240, 8, 6, 0, 0, 0 };
        // The bytes go to ShareManager's ScreenshotPath, and LoadedScrenshot must give a texture
        // 320 wide and 240 high.
        System.IO.File.WriteAllBytes(DranoVel.ShareManager.Instance.ScreenshotPath, png);
        Texture texture = Game.LoadedScrenshot();
        Assert.Equal((320, 240), (texture.width, texture.height));
    }

    [Fact]
    public void LinksOpenTheirAddressesAndQuitEndsTheGame()
    {
        Load();
        Game.RateGame();
        // Only part of each address is checked.
        Assert.Contains("details?id=", Application.lastOpenedURL);
        Game.MoreGames();
        Assert.Contains("developer?id=", Application.lastOpenedURL);
        Game.PrivacyPolicy();
        Assert.EndsWith("/privacy-policy/", Application.lastOpenedURL);
        Set(Game, "maxActiveMissile", 0);
        Game.PlayingGame();
        // After QuitGame, 2 s of running must add no points.
        Game.QuitGame();
        Engine.Run(2);
        Assert.Equal(0, Score);
    }

    [Fact]
    public void GameStateChangedIsRaisedOnceForEachRealChange()
    {
        var changes = new List<GameState>();
        System.Action<GameState> record = changes.Add;
        GameManager.GameStateChanged += record;
        Load();
        // Load followed by PrepareGame must give a single Prepare, and the two Revive calls a
        // single Revive.
        Game.PrepareGame();
        Game.PlayingGame();
        Game.Revive();
        Game.Revive();
        Game.SetContinueGame();
        Game.GameOver();
        Game.GameOverToHome();
        // The event is static, so the handler is removed here; otherwise it would go on recording
        // in later tests.
        GameManager.GameStateChanged -= record;
        Assert.Equal(new[] { GameState.Prepare, GameState.Playing, GameState.Revive, GameState.Playing, GameState.GameOver, GameState.Prepare }, changes);
    }
}

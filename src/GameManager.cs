/*
 * Runs the game as a singleton: it holds the current GameState, raises GameStateChanged whenever
 * the state really changes, and while the state is Playing drives coroutines that spawn missiles,
 * coins, shields and clouds, add score each second and cycle the camera background colour.
 * Missiles, coins, shields, clouds and explosions come from per-kind pools, lists searched for an
 * inactive entry before a new instance is made. Other scripts reach it through Instance to request
 * explosions, star particles and indicators and to read the state. Start calls PrepareGame, which
 * goes on to PlayingGame only when isRestart is set; GameOver sets it. The restart, home and
 * continue paths stop all coroutines before starting play again or resetting.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// instantiate and spawn gameplay objecs
/// </summary>

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Initialised with an empty delegate so the setter can invoke it without a null check even
    /// when nobody has subscribed.
    /// </summary>
    public static event System.Action<GameState> GameStateChanged = delegate { };
    public static GameManager Instance{get;private set;}
    public GameState GameState { 
        get { return gameState;}
        private set 
        {
            // Only a real change raises GameStateChanged; assigning the state it already holds is
            // silent.
            if(value != gameState)
            {
                gameState = value;
                GameStateChanged(gameState);
            }
        }
    }
    /// <summary>
    /// Set by SetContinueGame and cleared by PrepareGame; other classes can only read it.
    /// </summary>
    public bool IsRevived { get;private set; }

    #region static variable
    /// <summary>
    /// Starts at GameOver so that the first Prepare assigned by PrepareGame counts as a change and
    /// fires GameStateChanged.
    /// </summary>
    private GameState gameState = GameState.GameOver;
    /// <summary>
    /// Static, so it survives this object being replaced. GameOver sets it to true, the home and
    /// restart paths set it to false, and PrepareGame reads it to decide whether play starts at
    /// once.
    /// </summary>
    public static bool isRestart = false;
    #endregion

    #region References
    /// <summary>
    /// Stepped through in order by LerpBackgroundColor, wrapping from the last entry to the first;
    /// it needs at least one entry for indexing to work.
    /// </summary>
    [SerializeField]private Color[] backgroundColors;

    [Header("Gameplay References")]
    [SerializeField] private GameObject missileExplosionPrefab;
    [SerializeField] private GameObject coinPrefab;
    [SerializeField] private GameObject shieldPrefab;
    /// <summary>
    /// Missile prefabs. SpawnMissiles picks a difficulty below a score-based limit, and GetMissile
    /// instantiates the first prefab whose MissileController.difficultyIndex matches it.
    /// </summary>
    [SerializeField] private GameObject[] missiles;
    /// <summary>
    /// Clouds already placed in the scene. PrepareGame adds them to listClouds so they count toward
    /// maxActiveClouds and can be reused by GetCloud.
    /// </summary>
    [SerializeField] private List<GameObject> firstClouds;
    [SerializeField] private GameObject[] cloudPrefabs;
    /// <summary>
    /// Index of the next entry in cloudPrefabs to instantiate; it advances after each new cloud and
    /// wraps to zero.
    /// </summary>
    private int cloudIndex;
    public ParticleSystem StarParticles;

    public PlayerController Player;

    public GameObject MissileIndicator;
    public GameObject StarIndicator;
    public GameObject SheildIndicator;

    public AdsManager AdsMgr;
    public ServicesManager ServicesMgr;

    #endregion

    #region vars for control
    [Header("Gameplay Config")]
    [SerializeField] private int maxActiveMissile = 5;
    [SerializeField] private int maxActiveCoins = 5;
    [SerializeField] private int maxActiveShields = 5;
    [SerializeField] private int maxActiveClouds = 5;
    /// <summary>
    /// Chance per SpamItems tick, compared against Random.value, that a coin is attempted.
    /// </summary>
    [SerializeField][Range(0f,0.6f)]private float coinFrequency = 0.6f;
    /// <summary>
    /// Rolled only when the coin roll fails, so the real per-tick shield chance is (1 -
    /// coinFrequency) * shieldFrequency, for example 0.4 * 0.6 = 0.24 with the defaults.
    /// </summary>
    [SerializeField] [Range(0f, 0.6f)] private float shieldFrequency = 0.6f;
    /// <summary>
    /// Seconds spent blending from one background colour to the next.
    /// </summary>
    [SerializeField] private float colorLerpTime = 20;
    [SerializeField] private float minSpamMissileDelay = 0.5f;
    [SerializeField] private float maxSpamMissileDelay = 2f;
    /// <summary>
    /// Score step that unlocks one more missile difficulty; see SpawnMissiles.
    /// </summary>
    [SerializeField] private int timeToAddMissiles = 30;
    public float reviveCountDownTime = 4f;
    #endregion

    /// <summary>
    /// Pools of spawned objects; an entry counts as free when it is inactive in the hierarchy.
    /// </summary>
    private List<MissileController> listMissilesControl= new List<MissileController>();
    private List<GameObject> listMissileExplosion = new List<GameObject>();
    private List<GameObject> listCoin = new List<GameObject>();
    private List<GameObject> listShield = new List<GameObject>();
    private List<GameObject> listClouds = new List<GameObject>();


    #region init and setup
    private void Awake()
    {
        //singleton
        if(Instance == null)
        {
            Instance = this;
        }else
        {
            // When a second GameManager wakes, the older one's GameObject is destroyed at once and
            // the new one takes over, so the newest instance always wins.
            DestroyImmediate(Instance.gameObject);
            Instance = this;
        }
    }

    private void OnDestroy()
    {
        // The check keeps a manager that is being destroyed from clearing Instance after another
        // manager has taken it.
        if (Instance == this)
        {
            Instance = null;
        }
    }
    private void Start()
    {

        // AdsMgr is searched for anywhere in the scene, while ServicesMgr must sit on this same
        // GameObject; GameOver uses ServicesMgr as found here.
        AdsMgr = FindObjectOfType(typeof(AdsManager)) as AdsManager;
        ServicesMgr = GetComponent<ServicesManager>();

        Application.targetFrameRate = 60;
        // Score is reset before PrepareGame, so a run that starts at once because isRestart is set
        // begins from zero.
        DranoVel.ScoreManager.Instance.Reset();
        PrepareGame();

        StartBackgroundMusic(0.5f);
    }
    /// <summary>
    /// pause the game 
    /// </summary>
    public void PauseGame()
    {
        // Only a running game, with timeScale exactly 1, is paused; MissileController.Update mutes
        // missiles while timeScale is 0.
        if(Time.timeScale == 1)
        {
            Time.timeScale = 0;
        }
    }
    public void PauseToHome()
    {
        GameManager.isRestart = false;
        // Clearing isRestart first means any later PrepareGame stops at Prepare instead of
        // starting play.
        UIManager.Instance.RestartBtn(0);
    }
    public void ResumeGame()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// restart game when the pause button is clicked
    /// </summary>
    public void PauseToRestart()
    {
        // Time must be resumed first, because the loops started by PlayingGame wait with
        // WaitForSeconds, which does not advance while timeScale is 0.
        ResumeGame();
        DranoVel.ScoreManager.Instance.Reset();
        GameManager.isRestart = false;
        // Stopping every coroutine before PlayingGame keeps a second copy of each spawn and score
        // loop from running beside the old one.
        StopAllCoroutines();
        PlayerController.Instance.PlayerPrepare();
        // Every pooled object is destroyed, the scene clouds already in listClouds included, and
        // the lists are emptied afterwards so the pools refill with fresh instances.
        for (int i = 0; i < listClouds.Count; i++)
        {
            Destroy(listClouds[i].gameObject);
        }
        for (int i = 0; i < listShield.Count; i++)
        {
            Destroy(listShield[i].gameObject);
        }
        for (int i = 0; i < listCoin.Count; i++)
        {
            Destroy(listCoin[i].gameObject);
        }
        for (int i = 0; i < listMissileExplosion.Count; i++)
        {
            Destroy(listMissileExplosion[i].gameObject);
        }
        for (int i = 0; i < listMissilesControl.Count; i++)
        {
            Destroy(listMissilesControl[i].gameObject);
        }
        foreach (GameObject cloud in firstClouds)
        {
            listClouds.Add(cloud);
        }

        listClouds.Clear();
        listShield.Clear();
        listCoin.Clear();
        listMissileExplosion.Clear();
        listMissilesControl.Clear();

        // Restarts the loops on the emptied pools. If the state was still Playing during the
        // pause, no GameStateChanged event is raised.
        PlayingGame();
    }
    public void GameOverToHome()
    {
        ResumeGame();
        // Assigning through the property fires GameStateChanged for Prepare before the teardown;
        // the loops themselves are ended by StopAllCoroutines below.
        GameState = GameState.Prepare;
        gameState = GameState.Prepare;
        DranoVel.ScoreManager.Instance.Reset();
        GameManager.isRestart = false;
        StopAllCoroutines();
        PlayerController.Instance.PlayerPrepare();
        for (int i = 0; i < listClouds.Count; i++)
        {
            Destroy(listClouds[i].gameObject);
        }
        for (int i = 0; i < listShield.Count; i++)
        {
            Destroy(listShield[i].gameObject);
        }
        for (int i = 0; i < listCoin.Count; i++)
        {
            Destroy(listCoin[i].gameObject);
        }
        for (int i = 0; i < listMissileExplosion.Count; i++)
        {
            Destroy(listMissileExplosion[i].gameObject);
        }
        for (int i = 0; i < listMissilesControl.Count; i++)
        {
            Destroy(listMissilesControl[i].gameObject);
        }
        foreach (GameObject cloud in firstClouds)
        {
            listClouds.Add(cloud);
        }

        listClouds.Clear();
        listShield.Clear();
        listCoin.Clear();
        listMissileExplosion.Clear();
        listMissilesControl.Clear();
        // Unlike PauseToRestart, play is left stopped and the player hidden until PlayingGame is
        // called again.
        DeactivatePlayerEffects();
    }
    public void PrepareGame()
    {
        // On the call from Start the state changes from its initial GameOver, so listeners hear
        // Prepare.
        GameState = GameState.Prepare;
        gameState = GameState.Prepare;
        IsRevived = false;
        DeactivatePlayerEffects();
        // Puts the scene clouds into the cloud pool so CreateClouds counts them and GetCloud can
        // reuse them once they go inactive.
        foreach (GameObject cloud in firstClouds)
        {
            listClouds.Add(cloud);
        }
        // After a game over isRestart is true, so play begins at once instead of waiting at
        // Prepare.
        if(GameManager.isRestart)
        {
            PlayingGame();
        }
    }
    public void PlayingGame()
    {
        // Player effects are switched on before the state changes, so GameStateChanged listeners
        // already see the player active.
        ActivatePlayerEffect();
        GameState = GameState.Playing;
        gameState = GameState.Playing;

        // The spawn, score and cloud loops each run only while the state is Playing.
        StartCoroutine(SpamMissiles());
        StartCoroutine(SpamItems());
        StartCoroutine(CountScore());
        StartCoroutine(LerpBackgroundColor());
        StartCoroutine(CreateClouds());
    }
    public void Revive()
    {
        // In Revive, active items switch themselves off and missiles explode, so the field is
        // empty when SetContinueGame resumes play.
        GameState = GameState.Revive;
        gameState = GameState.Revive;
        StopBackgroundMusic(0.5f);
    }
    public void GameOver()
    {
        // Leaving Playing ends the spawn, score and cloud loops at their next check, and GameOver
        // also ends the colour loop.
        GameState = GameState.GameOver;
        gameState = GameState.GameOver;
        Debug.Log("Score :" + DranoVel.ScoreManager.Instance.Score);

        ServicesMgr.PostScoreToLeaderboard("YOUR_LEADERBOARD_ID", DranoVel.ScoreManager.Instance.Score);
        StopBackgroundMusic(0.5f);
        // Makes the next PrepareGame start play immediately.
        GameManager.isRestart = true;
    }
    public void DeactivatePlayerEffects()
    {
        // Two player references are used: the object from PlayerController.Instance.Player is
        // deactivated, while the Player field keeps its GameObject but loses rendering and sound.
        PlayerController.Instance.Player.SetActive(false);
        Player.GetComponent<SpriteRenderer>().enabled = false;
        Player.GetComponent<AudioSource>().enabled = false;
    }
    public void ActivatePlayerEffect()
    {
        PlayerController.Instance.Player.SetActive(true);
        Player.GetComponent<SpriteRenderer>().enabled = true;
        Player.GetComponent<AudioSource>().enabled = true;
    }
    #endregion

    #region functions

   
    #region SceneLoading
    /// <summary>
    /// loading scene when the clook play
    /// </summary>
    public void LoadScene(string sceneName, float delay)
    {
        // The coroutine runs on this manager, so a StopAllCoroutines from the restart, home or
        // continue paths also cancels a pending load.
        StartCoroutine(LoadingScene(sceneName, delay));
    }
    IEnumerator LoadingScene(string sceneName, float delay)
    {
        // WaitForSeconds uses scaled time, so the delay does not pass while the game is paused.
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(sceneName);

    }
    #endregion

    #region background music 
    private void StartBackgroundMusic(float delay)
    {
        StartCoroutine(PlayBackgroundMusic(delay));
    }
    private IEnumerator PlayBackgroundMusic(float delay)
    {
        yield return new WaitForSeconds(delay);
        AudioManager.Instance.PlayBgMusic();
    }
    private void StopBackgroundMusic(float delay)
    {
        StartCoroutine(PauseBackgroundMusic(delay));
    }
    IEnumerator PauseBackgroundMusic(float delay)
    {
        yield return new WaitForSeconds(delay);

    }
    #endregion

    #region spawn missiles , coins and shilds
    private IEnumerator SpamMissiles()
    {
        while(gameState == GameState.Playing)
        {
            // The wait comes before the spawn, so the first missile appears between
            // minSpamMissileDelay and maxSpamMissileDelay seconds after play starts.
            yield return new WaitForSeconds(Random.Range(minSpamMissileDelay,maxSpamMissileDelay));
            SpawnMissiles();
        }
    }
    public void SpawnMissiles()
    {
        // FindObjectsOfType skips inactive objects, so pooled missiles that are switched off do
        // not count toward maxActiveMissile.
        MissileController[] missileControllers = FindObjectsOfType<MissileController>();

        if(missileControllers.Length < maxActiveMissile)
        {
            var positions = ListPosition();
            // One of the four off-screen corners from ListPosition, chosen uniformly.
            Vector2 spawnPos = positions[Random.Range(0,positions.Count)];
            // The limit grows by one every timeToAddMissiles points: with the default 30, a score
            // of 0 to 29 gives 1, 30 to 59 gives 2, and so on, capped at the number of missile
            // prefabs.
            int difficultyIndex = Mathf.FloorToInt(DranoVel.ScoreManager.Instance.Score/timeToAddMissiles) + 1;
            if (difficultyIndex > missiles.Length) difficultyIndex = missiles.Length;
            // Integer Random.Range excludes its upper bound, so the difficulty is 0 to
            // difficultyIndex - 1; a score of 45 gives a limit of 2 and picks 0 or 1.
            GameObject missile = GetMissile(Random.Range(0, difficultyIndex));
            missile.transform.position = spawnPos;
        }
    }
    public GameObject SpawnMissileIndicator()
    {
        // Each call makes a new indicator; the item or missile that owns it destroys it in
        // OnDisable.
        return Instantiate(MissileIndicator);
    }
    public GameObject SpawnStarIndicator()
    {
        return Instantiate(StarIndicator);
    }
    public GameObject SpawnShieldIndicator()
    {
        return Instantiate(SheildIndicator);
    }
    private List<Vector2> ListPosition()
    {
        // Viewport coordinates of -0.1 and 1.1 lie 10% beyond each edge, so these are the four
        // corners just outside the camera view.
        return new List<Vector2>{
            Camera.main.ViewportToWorldPoint(new Vector2(-0.1f,-0.1f)),
            Camera.main.ViewportToWorldPoint(new Vector2(-0.1f,1.1f)),
            Camera.main.ViewportToWorldPoint(new Vector2(1.1f,-0.1f)),
            Camera.main.ViewportToWorldPoint(new Vector2(1.1f,1.1f))
        };
    }
    private IEnumerator SpamItems()
    {
        // Reseeds Unity's shared random state from the current millisecond, 0 to 999, which
        // affects every other Random call as well.
        Random.InitState(System.DateTime.Now.Millisecond);
        while(gameState == GameState.Playing)
        {
            // Active items are counted once per tick; the coin and shield checks share this
            // snapshot.
            ItemController[] items = FindObjectsOfType<ItemController>();
            if(Random.value <= coinFrequency)
            {
                int coinsCount = 0;
                foreach (ItemController item in items)
                {
                    if (item.itemType == ItemType.Coin)
                    {
                        coinsCount++;
                    }
                }
                if(coinsCount < maxActiveCoins)
                {
                    GameObject coin = GetCoin();
                    coin.transform.position = Player.GenerateInRandomPos();
                }
               
            }else if(Random.value <= shieldFrequency)
            {
                int shieldsCount = 0;
                foreach (ItemController item in items)
                {
                    if (item.itemType == ItemType.Shield)
                    {
                        shieldsCount++;
                    }
                }
                if (shieldsCount < maxActiveShields)
                {
                    GameObject shield = GetShield();
                    shield.transform.position = PlayerController.Instance.GenerateInRandomPos();
                }
            }

            // At most one coin or shield per 1.5 seconds of scaled time.
            yield return new WaitForSeconds(1.5f);
        }
    }
    #endregion

    #region score count and background controller and spawn clouds
    private IEnumerator CountScore()
    {
        // One point per second survived. The point is added after the wait even if the state left
        // Playing during it.
        while(gameState == GameState.Playing)
        {
            yield return new WaitForSeconds(1f);
            DranoVel.ScoreManager.Instance.AddScore(1);
        }
    }
    private IEnumerator LerpBackgroundColor()
    {
        Random.InitState(System.DateTime.Now.Millisecond);
        // Starts from a random colour and then steps forward through the array.
        int index = Random.Range(0, backgroundColors.Length);
        // Unlike the other loops this one keeps running through Prepare and Revive, and stops on
        // GameOver or when SetContinueGame stops all loops.
        while(gameState != GameState.GameOver)
        {
            Color startColor = backgroundColors[index];
            // Wraps from the last colour to the first; with 3 colours, starting at index 1 gives
            // the blends 1 to 2, 2 to 0, 0 to 1.
            if(index == backgroundColors.Length - 1)
            {
                index = 0;
            }else
            {
                index ++;
            }
            Color endcolor = backgroundColors[index];
            float time = 0;
            // Blends over colorLerpTime seconds of scaled time; factor rises from near 0 to at
            // least 1, and Color.Lerp clamps anything above 1. The state is checked only between
            // blends, so a GameOver is noticed once the current blend ends.
            while(time < colorLerpTime)
            {
                time += Time.deltaTime;
                float factor = time/ colorLerpTime;
                Camera.main.backgroundColor = Color.Lerp(startColor, endcolor, factor);
                yield return null;
            }
        }
    }
    private IEnumerator CreateClouds()
    {
       
        while(gameState == GameState.Playing)
        {
            // Only clouds in listClouds are counted, so the scene clouds count only after
            // PrepareGame has added them.
            if(GetActiveCloudsNumber() < maxActiveClouds)
            {
                Vector2 direction = PlayerController.Instance.FlyingDirection;
                // New clouds appear 15 units ahead of the player along its flying direction; a
                // zero direction normalizes to zero and places the cloud on the player.
                Vector2 pos = (Vector2)PlayerController.Instance.transform.position + direction.normalized * 15;
                GameObject cloud = GetCloud();
                // GetCloud hands out clouds inactive, so they are activated here.
                cloud.SetActive(true);
                cloud.transform.position = pos;
            }
            yield return new WaitForSeconds(1f);
        }
    }
    private int GetActiveCloudsNumber()
    {
        int activeClouds = 0;
        foreach (GameObject cloud in listClouds)
        {
            if(cloud.activeInHierarchy)
            {
                activeClouds ++;
            }
        }
        return activeClouds;
    }
    #endregion

    #region objects pooling
    /// <summary>
    /// Reuses an inactive missile of the requested difficulty before instantiating one; new
    /// instances join the pool.
    /// </summary>
    private GameObject GetMissile(int difficultyIndex)
    {
        foreach (var Missile in listMissilesControl)
        {
            if (!Missile.gameObject.activeInHierarchy &&  Missile.difficultyIndex == difficultyIndex)
            {
                Missile.gameObject.SetActive(true);
                return Missile.gameObject;
            }
        }
       
        // Only the first prefab with a matching difficultyIndex is ever instantiated for that
        // difficulty.
        foreach(var missile in missiles)
        {
            MissileController controller = missile.GetComponent<MissileController>();
            if (controller.difficultyIndex == difficultyIndex)
            {
                MissileController mc = Instantiate(missile, Vector2.zero, Quaternion.identity).GetComponent<MissileController>();
                listMissilesControl.Add(mc);
                return mc.gameObject;
            }
        }
        // Reached when no prefab carries this difficultyIndex; the caller gets null.
        Debug.Log("ERRRRRRORRRRRRRR");
        return null;
    }
    private GameObject GetMissileExplosion()
    {
        foreach (var effect in listMissileExplosion)
        {
            if (!effect.activeInHierarchy)
            {
                effect.SetActive(true);
                return effect;
            }
        }
        // New explosions start at the origin; PlayMissileExplosion moves them into place.
        GameObject obj = Instantiate(missileExplosionPrefab);
        obj.transform.position = Vector2.zero;
        listMissileExplosion.Add(obj);
        return obj;
    }
    private GameObject GetCoin()
    {
        foreach (var coin in listCoin)
        {
            if (!coin.activeInHierarchy)
            {
                coin.SetActive(true);
                return coin;
            }
        }
        GameObject obj = Instantiate(coinPrefab, Vector2.zero, Quaternion.identity);
        listCoin.Add(obj);
        return obj;
    }
    private GameObject GetShield()
    {
        foreach (var shield in listShield)
        {
            if (!shield.activeInHierarchy)
            {
                shield.SetActive(true);
                return shield;
            }
        }
        GameObject obj = Instantiate(shieldPrefab, Vector2.zero, Quaternion.identity);
        listShield.Add(obj);
        return obj;
    }
    private GameObject GetCloud()
    {
        foreach (var cloud in listClouds)
        {
            if (!cloud.activeInHierarchy)
            {
                return cloud;
            }
        }
        // Cycles through cloudPrefabs in order: with 3 prefabs, new clouds come from index 0, 1,
        // 2, 0 and so on.
        if(cloudIndex >= cloudPrefabs.Length)
        {
            cloudIndex = 0;
        }
        GameObject obj = Instantiate(cloudPrefabs[cloudIndex]);
        listClouds.Add(obj);
        // New clouds are returned inactive, the same as reused ones, and CreateClouds activates
        // them.
        obj.SetActive(false);
        cloudIndex ++;
        return obj;
    }
    public void PlayStarParticle(Vector2 Pos)
    {
        // Star particles are not pooled; each is destroyed one second after it is created.
        ParticleSystem particle= Instantiate(StarParticles);
        particle.transform.position = Pos;
        Destroy(particle.gameObject,1f);
    }
    public void PlayMissileExplosion(Vector2 pos)
    {
        GameObject obj = GetMissileExplosion();
        obj.transform.position = pos;
        // ParticleController deactivates the explosion after its particle lifetime, which returns
        // it to the pool.
        obj.GetComponent<ParticleController>().StartExplosion();
    }
    #endregion


    #region share gameplay screenshot
    public Texture LoadedScrenshot()
    {
        // Reads the screenshot saved at ShareManager's path; ReadAllBytes throws if the file is
        // missing. LoadImage replaces the initial screen-sized dimensions with those of the
        // decoded image.
        byte[] bytes = System.IO.File.ReadAllBytes(DranoVel.ShareManager.Instance.ScreenshotPath);
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
        texture.LoadImage(bytes);
        return texture;
    }
    #endregion

    /// <summary>
    /// When the user selectes the coins or the movie for revivation
    /// </summary>
    /// 
    public void SetContinueGame()
    {
        // IsRevived stays true until PrepareGame resets it. The loops still running from before
        // the revive are stopped, so PlayingGame does not start a second of each.
        IsRevived = true;
        StopAllCoroutines();
        PlayingGame();
    }
    #region few methods when the clck is pressed on UI interfaces
    public void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.missilegame");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("http://studio.example/privacy-policy/");
    }
    #endregion
    #endregion
}

/*
 * Steers a pooled homing missile toward the player. Each physics step it turns by the cross
 * product of its heading and the direction to the player, moves forward at a speed rolled on
 * enable, fades its sound with distance and keeps an off-screen indicator. It explodes through
 * GameManager and switches itself off on touching anything tagged Player, Finish or Respawn, or on
 * the first physics step in any state other than Playing. Each enable rerolls the speeds and
 * spawns a new indicator, and each disable destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissileController : MonoBehaviour
{
    [Header("The greater value, the stronger missile.")]
    public int difficultyIndex;
    [Header("This field must be greater than the player!!!")]
    [SerializeField] private float minMovingSpeed = 15;
    [SerializeField] private float maxMovingSpeed = 12;
    [Header("This field must be smaller than the player!!!")]
    [SerializeField] private float minRotatingSpeed = 20;
    [SerializeField] private float maxRotatingSpeed = 30;
    private Rigidbody2D rigid;
    private Transform player;
    private float movingSpeed;
    private float rotatingSpeed;
    private float dist;
    AudioSource Source;
    SpriteRenderer Rend;
    /// <summary>
    /// Tags that make the missile explode on contact; filled in Start.
    /// </summary>
    private List<string> contactList = new List<string>();

    public GameObject Indicator;

    private void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        Source = GetComponent<AudioSource>();
        Rend = GetComponent<SpriteRenderer>();
        // Without a PlayerController in the scene, player stays null and FixedUpdate freezes the
        // missile.
        if(FindObjectOfType<PlayerController>() != null)
        {
            player = FindObjectOfType<PlayerController>().transform;
        }
        contactList.Add("Player");
        contactList.Add("Finish");
        contactList.Add("Respawn");
    }

    private void OnEnable()
    {
        // Rerolled on every reuse from the pool, so recycled missiles vary in speed and turning.
        movingSpeed = Random.Range(minMovingSpeed, maxMovingSpeed);
        rotatingSpeed = Random.Range(minRotatingSpeed, maxRotatingSpeed);
        // Clears the FreezeAll that FixedUpdate sets when the player was missing or inactive.
        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

        PlaceIndicator();
    }

    public void Update()
    {
       if(Time.timeScale == 0)
        {
            // While paused the volume is zeroed; SetAudioVolume sets it again once physics steps
            // resume with an active player.
            GetComponent<AudioSource>().volume = 0;
        }
    }
    private void FixedUpdate()
    {

            if (player != null)
            {
                if(player.gameObject.activeInHierarchy)
                {
                    SetAudioVolume();
                    CheckCameraVisibility();
                    Vector2 direction = (Vector2)player.position - rigid.position;
                    // For a nose pointing up and a target to its right, z is positive, and the
                    // negation gives a clockwise spin toward the target; z nears zero when aimed
                    // straight at it. It grows with distance and is scaled by 7 and rotatingSpeed.
                    float rotateAmount = Vector3.Cross(direction, transform.up).z * 7f;
                    rigid.angularVelocity = -rotateAmount * rotatingSpeed;
                }
                else
                {
                    rigid.constraints = RigidbodyConstraints2D.FreezeAll;
                }
            }
            else
            {
                rigid.constraints = RigidbodyConstraints2D.FreezeAll;
            }
                // Velocity is set even when frozen; FreezeAll keeps the body in place.
                rigid.velocity = transform.up * movingSpeed;
            // Revive and GameOver blow up every active missile on its next physics step, clearing
            // the field.
            if (GameManager.Instance.GameState != GameState.Playing)
            {
                GameManager.Instance.PlayMissileExplosion(transform.position);
                this.gameObject.SetActive(false);
            }
       
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Any listed tag triggers the explosion, but the game-over sound plays only while Playing.
        if(contactList.Contains(collision.tag))
        {
            if(GameManager.Instance.GameState == GameState.Playing)
            {
                AudioManager.Instance.PlayGameOver();
            }
            GameManager.Instance.PlayMissileExplosion(transform.position);
            this.gameObject.SetActive(false);
        }
    }
    public void SetAudioVolume()
    {
        dist = Vector2.Distance(transform.position, GameManager.Instance.Player.transform.position);
        // Volume falls off as 10 / (7 * dist): about 0.71 at 2 units and 0.14 at 10 units, then 0
        // beyond 10. Below about 1.43 units the value would exceed 1.
        float currentVol = 10 / (dist * 7);
        
            if (dist > 10)
            {
                currentVol = 0;
            }
       
        Source.volume = currentVol;
    }

    public void CheckCameraVisibility()
    {
        Vector3 screenPoint = Camera.main.WorldToViewportPoint(transform.position);
        if (screenPoint.x > 1 || screenPoint.x <0 || screenPoint.y > 1 || screenPoint.y < 0)
        {
            ActivateIndicator(true);
        }
        else
        {
            ActivateIndicator(false);
        }
        MoveIndicator();
    }
    public void PlaceIndicator()
    {
        Indicator = GameManager.Instance.SpawnMissileIndicator();
        Indicator.transform.position = transform.position;
    }
    private void MoveIndicator()
    {
        if (Indicator)
        {
            Vector3 position = Camera.main.WorldToViewportPoint(transform.position);
            float posX = position.x;
            float posY = position.y;
            // Clamps to 5% from the sides and 2% from top and bottom, slightly wider than the item
            // indicators.
            if (posX < 0)
            {
                posX = 0.05f;
            }
            else if (posX > 1)
            {
                posX = 0.95f;
            }
            if (posY < 0)
            {
                posY = 0.02f;
            }
            else if (posY > 1)
            {
                posY = 0.98f;
            }
            position = new Vector3(posX, posY, position.z);
            Vector3 screenPos = Camera.main.ViewportToWorldPoint(position);
            Indicator.transform.position = screenPos;

            Vector2 direction = transform.position - Indicator.transform.position;
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            Indicator.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }
    public void ActivateIndicator(bool status)
    {
        Indicator.SetActive(status);
    }
    private void OnDisable()
    {
        if (Indicator)
        {
            Destroy(Indicator);
        }
    }
}

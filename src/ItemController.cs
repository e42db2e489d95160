/*
 * Drives a coin or shield pickup. On enable it gets an indicator from GameManager, and on each
 * Playing frame it shows the indicator only while the item is off-camera, pinned to the screen
 * border and pointing at the item. The item switches itself off when it gets 20 units from the
 * player, when the state turns to Revive, or when the player touches it. A coin waits for the end
 * of the frame, plays star particles and adds one coin before switching off. Disabling destroys
 * the indicator, so each reuse from GameManager's pool creates a fresh one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemController : MonoBehaviour
{
    public ItemType itemType;
    public GameObject Indicator;

   
    private void OnEnable()
    {
        PlaceIndicator();
    }
    void Start()
    {
      
    }


    private void Update()
    {
        if(GameManager.Instance.GameState == GameState.Playing)
        {
            CheckCameraVisibility();
            float distance = Vector2.Distance(transform.position, PlayerController.Instance.transform.position);
            // Far-away items return to the pool instead of piling up behind the player.
            if (distance >= 20f)
            {
                gameObject.SetActive(false);
            }
        }else if(GameManager.Instance.GameState == GameState.Revive)
        {
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            if (itemType == ItemType.Coin)
            {
               AudioManager.Instance.PlayCoinClip();
                // A coin is collected through a coroutine; a shield switches off at once.
                StartCoroutine(CollectCoin());
               
            }
            else
            {
                AudioManager.Instance.PlayProtectorClip();
                gameObject.SetActive(false);
            }
        }
    }

    private IEnumerator CollectCoin()
    {
        yield return new WaitForEndOfFrame();

        GameManager.Instance.PlayStarParticle(transform.position);

        DranoVel.CoinManager.Instance.AddCoins(1);

        gameObject.SetActive(false);
    }
    public void PlaceIndicator()
    {
        if (itemType == ItemType.Coin)
        {
            Indicator = GameManager.Instance.SpawnStarIndicator();
        }
        else if (itemType == ItemType.Shield)
        {
            Indicator = GameManager.Instance.SpawnShieldIndicator();
        }
        // Starts at the item's position; CheckCameraVisibility moves it to the screen edge on the
        // next Playing frame.
        Indicator.transform.position = transform.position;
    }
    public void CheckCameraVisibility()
    {
        Vector3 screenPoint = Camera.main.WorldToViewportPoint(transform.position);
        // Viewport coordinates outside 0 to 1 mean the item is off-camera.
        if (screenPoint.x > 1 || screenPoint.x < 0 || screenPoint.y > 1 || screenPoint.y < 0)
        {
            ActivateIndicator(true);
        }
        else
        {
            ActivateIndicator(false);
        }
        MoveIndicator();
    }
    private void MoveIndicator()
    {
        if (Indicator)
        {
            Vector3 position = Camera.main.WorldToViewportPoint(transform.position);
            float posX = position.x;
            float posY = position.y;
            // Clamps to fixed positions just inside the viewport, 4% from the sides and 2% from
            // top and bottom, so the indicator sits visibly at the edge nearest the item.
            if (posX < 0)
            {
                posX = 0.04f;
            }
            else if (posX > 1)
            {
                posX = 0.96f;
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
            Vector3 screenPos =  Camera.main.ViewportToWorldPoint(position);
            Indicator.transform.position = screenPos;

            // Rotates the indicator so its x-axis points from the border toward the item.
            Vector2 direction = transform.position - Indicator.transform.position;
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            Indicator.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }
    public void ActivateIndicator(bool status)
    {
        if (Indicator)
        {
            Indicator.SetActive(status);
        }
    }
    private void OnDisable()
    {
        if(Indicator)
        {
            // Destroying rather than hiding means PlaceIndicator makes a new indicator on the next
            // OnEnable.
            Destroy(Indicator);
        }
    }
}

/*
 * Flies the player forward while the game is Playing, turns it while the screen is held and keeps
 * the camera centred on it. Its trigger handler arms a shield when it touches a Shield pickup. A
 * missile hit then only removes the shield. Without a shield, the first hit asks GameManager for a
 * revive, and once IsRevived is set a hit ends the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance { get; private set; }
    public GameObject Player;
    /// <summary>
    /// movingSpeed is in units a second, so at 60 frames a second the player moves 1/6 unit a
    /// frame.
    /// </summary>
    [Header("Slower than the missiles, and turning faster.")]
    [SerializeField] private float movingSpeed = 10;
    /// <summary>
    /// Degrees a second: about 3.3 degrees a frame at 60 frames a second.
    /// </summary>
    [SerializeField] private float rotatingSpeed = 200;
    private bool hasShield;

    public Vector2 FlyingDirection
    {
        get { return transform.up; }
    }

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (GameManager.Instance.GameState != GameState.Playing)
        {
            return;
        }
        if (Input.GetMouseButton(0))
        {
            // A touch on the left half turns left, on the right half right.
            float turn = Input.mousePosition.x < Screen.width / 2f ? rotatingSpeed : -rotatingSpeed;
            // Multiplying on the left turns about the world z axis, and a positive angle is
            // counter-clockwise, so a touch on the left half turns left.
            transform.rotation = Quaternion.AngleAxis(turn * Time.deltaTime, Vector3.forward) * transform.rotation;
        }
        transform.position += transform.up * movingSpeed * Time.deltaTime;
        Transform cameraTransform = Camera.main.transform;
        cameraTransform.position = new Vector3(transform.position.x, transform.position.y, cameraTransform.position.z);
    }

    /// <summary>
    /// A point in a random direction from the player, nearer than the 20 units at which items go away.
    /// </summary>
    public Vector2 GenerateInRandomPos()
    {
        Vector2 direction = Quaternion.AngleAxis(Random.Range(0f, 360f), Vector3.forward) * Vector3.up;
        // For example, an angle of 90° and a distance of 10 put the point 10 units to the player's
        // left.
        return (Vector2)transform.position + direction * Random.Range(5f, 15f);
    }

    public void PlayerPrepare()
    {
        transform.position = Vector2.zero;
        transform.rotation = Quaternion.identity;
        hasShield = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        ItemController item = collision.GetComponent<ItemController>();
        if (item != null && item.itemType == ItemType.Shield)
        {
            // The shield is a flag, not a count, so a second pickup before a hit gives no extra
            // protection.
            hasShield = true;
        }
        else if (collision.CompareTag("Finish") && GameManager.Instance.GameState == GameState.Playing)
        {
            // Hits outside Playing, such as during a revive offer, are ignored.
            if (hasShield)
            {
                hasShield = false;
            }
            else if (GameManager.Instance.IsRevived)
            {
                GameManager.Instance.GameOver();
            }
            else
            {
                GameManager.Instance.Revive();
            }
        }
    }
}

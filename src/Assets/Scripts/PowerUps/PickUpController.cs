/*
 * Each frame, checks a 1x1 box at its own position for a collider on the Hero layer. On a hit, it
 * applies its power-up to that object's PlayerController, plays the pickup sound on that object's
 * AudioSource, and destroys itself.
 */
using UnityEngine;

public class PickUpController : MonoBehaviour
{
    public PowerUpController powerUp;
    public AudioClip pickUpSound;

    public void Start()
    {
    }

    public void Update()
    {
        Collider2D pickup = Physics2D.OverlapBox(transform.position, new Vector2(1, 1), 0.0f, LayerMask.GetMask("Hero"));
        if(pickup)
        {
            PlayerController player = pickup.GetComponent<PlayerController>();
            powerUp.OnPickup(player);
            pickup.GetComponent<AudioSource>().PlayOneShot(pickUpSound);
            Destroy(this.gameObject);
        }
    }
}

/*
 * Moves the projectile each frame through its IMovementController and checks a square of side
 * hitRadius for colliders on mask.
 */
using UnityEngine;

public class ProjectileController : MonoBehaviour {

    public LayerMask mask;
    public float hitRadius = 1;  
    
    private IDamageController damageModel;
    private IMovementController movementController;

    void Start()
    {        
        damageModel = GetComponent<IDamageController>();
        movementController = GetComponent<IMovementController>();
    }

    void Update()
    {
        movementController.MovementInput(Vector2.one);

        var col = Physics2D.OverlapBox(transform.position, new Vector2(hitRadius, hitRadius), 0, mask);
        // On the first overlap found, hands damage to the IDamageController and destroys itself.
        // Otherwise the projectile is destroyed once the absolute value of its y reaches 95.
        if (col)
        {
            damageModel.DoDamage(this, col.transform);
            Destroy(gameObject);          
        } else if (Mathf.Abs(transform.position.y) >= 95)
        {
            Destroy(gameObject);
        }

    }    
}

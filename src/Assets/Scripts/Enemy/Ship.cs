/*
 * Asset holding an enemy's activation and deactivation positions and its collision damage.
 */
using UnityEngine;

[CreateAssetMenu(menuName="EnemyStats")]

public class Ship : ScriptableObject 
{
    [Header("Positions")]
    public int activationPostion;
    public int deactivationPosition;
    [Header("Collisions")]
    public float collisionDamage;
}

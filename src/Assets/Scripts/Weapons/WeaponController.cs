/*
 * Fires projectiles from fire points chosen by a fire mode and runs a small state machine. In None
 * or Fire it shoots at once, Cooldown waits, OutOfAmmo reloads on the next trigger, and Disabled
 * ignores input. Two Counters drive it: coolDown counts rateOfFire seconds down by frame time and
 * sets the state to Fire at zero, and ammo counts shots down and switches to OutOfAmmo at zero. As
 * an IEquipable, Use fires, and OnEquip makes running out of ammo unequip it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using StardustHyperdrive.Controllers;
using StardustHyperdrive.PowerUps.Equipment;

public class WeaponController : MonoBehaviour, IEquipable
{
    public UnityEvent OnOutOfAmmo = new UnityEvent();
    
    public WeaponState state;
    public Weapon weaponStats;
    public WeaponTelegraphController weaponTelegraph;
    public string weaponTelegraphAnimationOverride;
    public FireModeController fireMode;
    public List<FirePointController> lasers;
    public GameObject projectlie;
    public bool useThisTransformAsProjectileOrigin;

    private Counter coolDown;
    private Counter ammo;
    
    private AudioSource audioSource;

    public void Awake()
    {
        audioSource = GetComponentInParent<AudioSource>();
        
        // Both counters floor at 0 and have no upper bound, so their onMin listeners run on
        // reaching zero.
        coolDown = new Counter(weaponStats.rateOfFire, 1f, 0, null);
        coolDown.onMin.AddListener(OnCoolDownZero);
        ammo = new Counter(weaponStats.ammoCount, 1f, 0, null);
        ammo.onMin.AddListener(OnAmmoZero);

        state = WeaponState.None;        
    }

    public void FireWeapon()
    {
        switch( state )
        {
            case WeaponState.None:
                state = WeaponState.Fire;
                SelectLasersAndFire();
                break;
            case WeaponState.Fire:
                SelectLasersAndFire();
                break;
            // A press while out of ammo only refills and returns to None, firing nothing until the
            // next press. Presses in Cooldown or Disabled match no case and are ignored.
            case WeaponState.OutOfAmmo:
                // reload
                ammo.Reset();
                state = WeaponState.None;
                break;
        }
    }

    private void SelectLasersAndFire()
    {

        var selectedTransforms = fireMode.FireModeTransforms(ref lasers);

        foreach( var point in selectedTransforms )
        {
            // The fire sound plays once per selected point.
            audioSource.PlayOneShot(weaponStats.fireSound);

                    
            point.PlayFireAnimation();
            InstantiateProjectile(point.transform);
        }

        // Cooldown is set before the ammo decrement, so a shot that empties the ammo leaves the
        // state at OutOfAmmo. With ammoCount 3, the third shot brings ammo to 0 and OnAmmoZero
        // runs.
        state = WeaponState.Cooldown;     
        if(!weaponStats.infiniteAmmo){
            ammo--;
        }

    }

    private void InstantiateProjectile(Transform point)
    {
        var proj = Instantiate( projectlie, point.position, point.rotation );
        proj.GetComponent<IMovementController>().ApplyOriginTransform(useThisTransformAsProjectileOrigin ? transform : point);
    }

    public bool CheckAmmo(int checkAmount)
    {
        // Strictly greater, so with 2 left, CheckAmmo(2) is false.
        return ammo.CurrentValue  > checkAmount;
    }

    public void PlayTelegraph() {
        // An empty override becomes null, so the telegraph uses its own default trigger.
        weaponTelegraph.DoTelegraph(weaponTelegraphAnimationOverride != string.Empty ? weaponTelegraphAnimationOverride : null);
    }

    void Update() {
        if( state == WeaponState.Cooldown ) {
            coolDown.Decrement(Time.deltaTime);
        }
    }

    void OnGamePause() {
        state = WeaponState.Disabled;
    }

    void OnGameUnpause() {
        state = WeaponState.None;
    }

    void OnCoolDownZero()
    {        
        // Reached after rateOfFire seconds of Update decrements. With rateOfFire 0.5, held fire
        // gives about two volleys per second.
        state = WeaponState.Fire;
        coolDown.Reset();
    }

    void OnAmmoZero()
    {
        state = WeaponState.OutOfAmmo;
        if(OnOutOfAmmo == null)
            return;
        OnOutOfAmmo.Invoke();
    }

    public int GetUsageRemaining()
    {
        return (int)ammo.CurrentValue;
    }

    public void Use()
    {
        FireWeapon();
    }

    public void OnEquip(EquipmentController ec)
    {
        OnOutOfAmmo.AddListener(ec.Unequip);
    }

    public void OnUnequip()
    {
    }

}

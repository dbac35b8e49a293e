/*
 * Fires the charge trigger on its Animator, if one is assigned.
 */
using UnityEngine;

public class FirePointController : MonoBehaviour
{
    public Animator anim;

    public void PlayFireAnimation()
    {
        if( anim != null ) { 
            anim.SetTrigger( "charge" );
        }
    }
}

using UnityEngine;

public class MessagePortraitController : MonoBehaviour {

    public bool glitched;

    private Animator portraitAnim;
	// Use this for initialization
	public void Start () {

        portraitAnim = GetComponent<Animator>();
        glitched = false;

	}
	
	// Update is called once per frame
	public void  Update () {

        if (glitched)
        {
            portraitAnim.SetBool("glitched", true);
        } else
        {
            portraitAnim.SetBool("glitched", false);
        }
		
	}
}

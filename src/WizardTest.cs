/*
 * Toggles the attached sprite animator between two clips each time Space is pressed.
 */
using UnityEngine;

public class WizardTest : MonoBehaviour {

	private tk2dSpriteAnimator animator;
	private tk2dSpriteAnimationClip idle;
	private tk2dSpriteAnimationClip dance;
    // Use this for initialization
    void Start () 
    {
		animator = GetComponent<tk2dSpriteAnimator>();
		
    }
    
    // Update is called once per frame
    void Update ()
    {
	    if (Input.GetKeyDown(KeyCode.Space))
        {
			HandleclickPlay();
        }
    }

	void HandleclickPlay()
    {
		// While the Th clip is playing, Space switches to TI; in any other state, including
		// nothing playing, it starts Th.
		if (animator.IsPlaying(Text.StringTable.Th()))
        {			
			animator.Play(Text.StringTable.TI());
        }
        else
        {
			animator.Play(Text.StringTable.Th());
        }
    }
}

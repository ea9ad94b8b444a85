/*
 * Toggles the help panel. Each call plays the parent's show or hide animation and the matching
 * sound when sound is on, then flips HelpShowed, which starts false so the first call shows help.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour {

	public AudioClip ShowHelp;
	public AudioClip HideHelp;

	bool HelpShowed;
	
	public void SwitchHelpView() {


		
		if (HelpShowed) {
			transform.parent.animation.Play ("HideHelp");
			

			
			if (Sound.IsEnabled()) 
			audio.PlayOneShot(HideHelp);
			
			HelpShowed = false;
			
			
		}
		
		else {
			
			transform.parent.animation.Play ("ShowHelp");


			if (Sound.IsEnabled()) 
			audio.PlayOneShot(ShowHelp);


			HelpShowed = true;
			

			
		}
		
	}

}

/*
 * Runs the sound toggle button. Start plays the disable animation when sound is off, so the button
 * matches the setting. Each press plays the opposite animation and flips the Sound setting.
 */
using UnityEngine;
using System.Collections;

public class SoundButton : MonoBehaviour {

	public GameObject Canvas;

	public void Start() {
		
		if (!Sound.IsEnabled())
		{
			Debug.Log ("ВОРК");
			Canvas.animation.Play ("SoundButtonDisable");
		}

	}

	public void PushButton () {

		StartCoroutine(PushPlayButton());

	}

	public IEnumerator PushPlayButton () {

		// The animation is chosen from the setting before it flips.
		if (Sound.IsEnabled()) { 
			Debug.Log ("ВОРК2");
			Canvas.animation.Play ("SoundButtonDisable"); 
			Sound.Disable();
		}
		else 

		{ 
			Debug.Log ("ВОРК3");
			Canvas.animation.Play ("SoundButtonEnable"); 
			Sound.Enable();
		}


		yield return new WaitForSeconds (0.33F);

	}
	
}

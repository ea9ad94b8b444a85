/*
 * Plays the level select show animation each time the object is enabled.
 */
using UnityEngine;

public class SelectLevelShowAnimation : MonoBehaviour {



	void OnEnable () {
		animation.Play ("ShowLevelSelect");
	}

}

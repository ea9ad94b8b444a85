using UnityEngine;

public class Splash : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Invoke ("LoadMainMenu", 2);
	}

	private void LoadMainMenu() {

		Application.LoadLevel("MainMenu");

	}
	
}

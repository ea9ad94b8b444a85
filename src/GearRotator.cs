using UnityEngine;

public class GearRotator : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	
		transform.Rotate (0f, 0f, -0.5f);

	}
}

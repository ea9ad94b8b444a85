/*
 * A component with no behaviour: its only method has an empty body.
 */
using UnityEngine;

public class LevelBuildLevelName : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Runs the confirm dialog for deleting an own level. It either closes itself, or deletes the
 * chosen file and reloads the own-levels list.
 */
using UnityEngine;
using System.IO;

public class SelectLevelDeleteLevel : MonoBehaviour {

	public GameObject Scripts;

	public void CloseMessage() {
		gameObject.SetActive (false);
	}


	public void DeleteLevel()
		{

		string[] LevelNames = Directory.GetFiles(Application.persistentDataPath + "/");

		// LevelForDelete is the button's index in the folder listing, so it must match the order
		// used when the list was built.
		File.Delete (LevelNames[StaticParams.LevelForDelete]);



		Scripts.GetComponent<SelectLevelNavigation>().OpenOurLevels();
	
		}
}

/*
 * Writes the time since the level loaded into this object's Text every frame, as minutes and
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTime : MonoBehaviour 
{
	# region служебные функции

	private void ShowTime()
	{
		float hours = Mathf.Floor(Time.timeSinceLevelLoad / 3600);
		// Splits the elapsed seconds into parts: 3725 s gives hours 1, minutes 2 and seconds 5,
		// and only the minutes and seconds are shown.
		float minutes = (Mathf.Floor(Time.timeSinceLevelLoad / 60)) - ( hours * 60);
		float seconds = Mathf.Floor(Time.timeSinceLevelLoad) - ( minutes * 60) - ( hours * 3600);
		
		//выводим время на экран
		gameObject.GetComponent<Text>().text = minutes.ToString("00") + ":" + seconds.ToString("00");
	}

	# endregion

	# region обработка событий

	void Update ()
	{
		ShowTime ();
	}

	# endregion
}

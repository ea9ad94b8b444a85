using UnityEngine;
using UnityEngine.UI;

public class GameTime : MonoBehaviour 
{
	# region служебные функции

	private void ShowTime()
	{
		float minutes = Mathf.Floor(Time.timeSinceLevelLoad / 3600);
		float seconds = (Mathf.Floor(Time.timeSinceLevelLoad / 60)) - ( minutes * 60);
		float frac = Mathf.Floor(Time.timeSinceLevelLoad) - ( seconds * 60) - ( minutes * 3600);
		
		//выводим время на экран
		gameObject.GetComponent<Text>().text = seconds.ToString("00") + ":" + frac.ToString("00");
	}

	# endregion

	# region обработка событий

	void Update ()
	{
		ShowTime ();
	}

	# endregion
}

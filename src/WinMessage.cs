/*
 * Sets up the level-complete dialog each time it is activated. It plays a win sound if sound is
 * on, copies the elapsed-time text into the dialog, shows it, and records progress for the current
 * pack in PlayerPrefs. The message and the Next Level button depend on StaticParams: levels below
 * 100 get one of five random congratulations, level 100 ends the pack, and own levels cannot
 * advance. The buttons then reload scenes; GoToNextLevel raises the shared level number before
 * reloading the same scene.
 */
using UnityEngine;

public class WinMessage : MonoBehaviour {

	public GameObject WinText;			//UI Text для вывода сообщения о завершении уровней
	public GameObject NextLevel;		//Кнопка перехода к следующему уровню (кнопка отключается, если был пройден последний уровень пакета или для уровней другого типа)
	public GameObject GameTimeText;		//UI Text для вывода времени, которое затрачено на прохождение уровня
	public GameObject MessageTimeText;	//UI Text для вывода сообщения о затраченном времени
	public AudioClip LevelWinSound;		//AudioClip при выведения окна о завершении уровня

	void OnEnable()
	{
		//проиграть выбранный AudioClip, если звук не выключен
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot (LevelWinSound);
		}

		//сообщение о прохождении уровня
		MessageTimeText.GetComponent<UnityEngine.UI.Text>().text = GameTimeText.GetComponent<UnityEngine.UI.Text>().text;

		//активировать кнопку перехода к следующему уровню
		NextLevel.GetComponent<UnityEngine.UI.Button>().interactable = true;

		//проигрывание анимации появления окна
		animation.Play("ShowWinMessage");

		//сохранение номера последнего пройденного уровня
		string key = "CompletedLevelNumber" + StaticParams.SelectedPack;
		// The key is per pack, so pack 2 uses CompletedLevelNumber2. A missing key reads as 0, so
		// the first completed level is always saved, and after that only a higher level number
		// overwrites it.
		if (PlayerPrefs.GetInt(key) < StaticParams.LevelNumber)
		{
			PlayerPrefs.SetInt(key, StaticParams.LevelNumber);
		}

		//случайное сообщение при прохождении обычных уровней
		if (StaticParams.LevelNumber < 100)
		{
			// Integer Random.Range excludes its upper bound, so the key is puzzlesolved0 through
			// puzzlesolved4.
			WinText.GetComponent<UnityEngine.UI.Text>().text = Localisation.GetString("puzzlesolved" + Random.Range(0,5));
		}

		//сообщение о завершении паьезлов из выбранного пакета и отключение кнопки перехода к сдеующему уровню
		if (StaticParams.LevelNumber == 100)
		{
			WinText.GetComponent<UnityEngine.UI.Text>().text = Localisation.GetString("packcomplete");
			// The button was enabled earlier in this method, so each later check can switch it
			// back off.
			NextLevel.GetComponent<UnityEngine.UI.Button>().interactable = false;
		}

		//для уровней этого типа отключить переход к следующему уровню
		if (StaticParams.CurrentLevelType == LevelType.OwnLevel)
		{
			NextLevel.GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
	}

	//метод, вызывающийся при нажатии кнопки GoToMainMenu
	public void GoToMainMenu ()
	{
		Application.LoadLevel("SelectLevel");
	}

	//метод, вызывающийся при нажатии кнопки ReloadLevel
	public void ReloadLevel ()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	//метод, вызывающийся при нажатии кнопки GoToNextLevel
	public void GoToNextLevel ()
	{
		// StaticParams is static, so the incremented number survives the scene reload below.
		StaticParams.LevelNumber ++;
		Application.LoadLevel(Application.loadedLevel);
	}
}

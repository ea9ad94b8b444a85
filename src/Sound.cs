/*
 * Keeps the sound on/off setting in a static field that mirrors the PlayerPrefs key SoundEnabled.
 * The field starts as Undefine and is loaded on the first IsEnabled call. Enable and Disable write
 * both the key and the field.
 */
using UnityEngine;

public class Sound : MonoBehaviour {
	public enum SoundState {Disabled = 0, Enabled = 1, Undefine = 2};
	static private SoundState State = SoundState.Undefine;	//first undefine, because PlayerPrefs not initialized

	//включение звука
	static public void Enable()
	{
		PlayerPrefs.SetInt("SoundEnabled", 1);
		State = SoundState.Enabled;
	}

	//отключение звука
	static public void Disable()
	{
		PlayerPrefs.SetInt ("SoundEnabled", 0);
		State = SoundState.Disabled;
	}

	//проверка, включен ли звук
	static public bool IsEnabled()
	{
		bool IsEnabled = false;

		//звук не инициализирован
		if (State == SoundState.Undefine)
		{
			// After this call State is always Enabled or Disabled, so later calls skip
			// PlayerPrefs.
			LoadSoundSetting ();
		}

		//звук включен
		if (State == SoundState.Enabled)
		{
			IsEnabled = true;
		}

		//звук выключен
		if (State == SoundState.Disabled)
		{
			IsEnabled = false;
		}
		
		return IsEnabled;
	}

	//загрузка состояния звука из PlayerPrefs
	static private void LoadSoundSetting()
	{
		//проверка, был ли ранее сохранен соответствующий ключ
		if(!PlayerPrefs.HasKey("SoundEnabled"))
		{
			// When no setting has been saved, sound defaults to on, and that default is stored.
			PlayerPrefs.SetInt("SoundEnabled", 1);
			State = SoundState.Enabled;
		}
		//если ключ есть, то в нем лежит информация о состоянии настроек звука
		else
		{
			//если значение ключа равно 1, то звук включен, иначе - выключен
			if (PlayerPrefs.GetInt("SoundEnabled") == 1)
			{
				State = SoundState.Enabled;
			}
			else
			{
				// Any stored value other than 1, such as 0, means sound is off.
				State = SoundState.Disabled;
			}
		}
	}
}

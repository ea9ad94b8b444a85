/*
 * Drives a yes/no dialog that plays its show animation when enabled and its hide animation when
 * Escape is pressed. Each button plays a sound if sound is on, waits half a second, then carries
 * out its configured action: hide the dialog, quit, load the scene stored in PreviousScene, or
 * store the current scene there and load a named scene. Hiding plays the hide animation and
 * deactivates the object 0.2 seconds later through Invoke, so the animation has time to finish
 * first.
 */
using UnityEngine;
using System.Collections;

public class ExitMessage : MonoBehaviour {

	public ButtonActions YesAction;               //что нужно сделать при выборе пункта Да
	public ButtonActions NoAction;                //что нужно сделать при выборе пункта Нет
	public string YesDestinationScene;            //сцена, которую необходимо полчить при выборе пункта Да, если YesAction=OpenScene
	public string NoDestinationScene;             //сцена, которую необходимо полчить при выборе пункта Нет, если NoAction=OpenScene
	public AudioClip BackButton;                  //AudioClip при нажатии кнопок Нет и Назад на клавиатуре
	public AudioClip OpenAnyLevel;                //AudioClip при выходе из игрового уровня по кнопке Да	

	public enum ButtonActions {
		CloseMessage = 0,			//просто закрыть данное окно
		OpenScene = 1,				//открыть сцену, заданную в YesDestinationScene или NoDestinationScene
		GoToPreviousScene = 2,		//перейти на предыдущую сцену, которая хранится в PreviousScene
		ExitFromApplication = 3,	//выход
	}

	//сохранение ID предыдущей загруженной сцены
	private static string PreviousScene;

	/// <summary>
	/// Runs each time the object is activated, so opening the dialog again after CloseMessage
	/// replays the show animation.
	/// </summary>
	void OnEnable()
	{
		animation.Play ("ShowExitMessage");
	}


	void Update()
	{
		//если нажата клавиша Back, то закрыть данное окно
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Checked every frame while the dialog is active; once CloseMessage deactivates the
			// object, Update stops until it is enabled again.
			animation.Play ("HideExitMessage");

			//выход окна после отыгрывания анимации
			Invoke("CloseMessage", 0.2f);
		}
		
	}

	//метод, вызывающийся при нажатии кнопки Да
	public void ClickYes()
	{
		StartCoroutine(ClickYesCoroutine ());

	}

	IEnumerator ClickYesCoroutine ()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot (OpenAnyLevel);
		}

		// The half-second wait lets the click sound play before a scene load or quit cuts it off.
		yield return new WaitForSeconds (0.5f);

		// These are separate checks, but YesAction holds one value, so at most one branch runs.
		if (YesAction == ButtonActions.CloseMessage)
		{
			animation.Play ("HideExitMessage");
			Invoke ("CloseMessage", 0.2f);
		}	
		
		if (YesAction == ButtonActions.ExitFromApplication)
		{
			Application.Quit ();
		}
		
		if (YesAction == ButtonActions.GoToPreviousScene)
		{
			// PreviousScene is static, so every ExitMessage instance reads the same scene name.
			Application.LoadLevel (PreviousScene);
					}
		
		if (YesAction == ButtonActions.OpenScene)
		{
			PreviousScene = Application.loadedLevelName;
			Application.LoadLevel (YesDestinationScene);
		}
	}

	//метод, вызывающийся при нажатии кнопки Нет
	public void ClickNo()
	{
		StartCoroutine(ClickNoCoroutine ());
		
	}
	
	/// <summary>
	/// Same steps as ClickYesCoroutine, but with the BackButton sound, NoAction and
	/// NoDestinationScene.
	/// </summary>
	IEnumerator ClickNoCoroutine ()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot (BackButton);
		}

		yield return new WaitForSeconds (0.5f);
		
		if (NoAction == ButtonActions.CloseMessage)
		{
			animation.Play ("HideExitMessage");
			Invoke ("CloseMessage", 0.2f);
		}	
		
		if (NoAction == ButtonActions.ExitFromApplication)
		{
			Application.Quit ();
		}
		
		if (NoAction == ButtonActions.GoToPreviousScene)
		{
			Application.LoadLevel (PreviousScene);
		}
		
		if (NoAction == ButtonActions.OpenScene)
		{
			PreviousScene = Application.loadedLevelName;
			Application.LoadLevel (NoDestinationScene);
		}
	}



	//закрытие текущего окна
	private void CloseMessage ()
	{
		// Deactivating the object means the next activation fires OnEnable and the show animation
		// again.
		gameObject.SetActive (false);
	}
}

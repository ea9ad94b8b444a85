/*
 * While the input field has focus, copies its text into this object's Text every frame, cut to 10
 * characters. When the field is empty, it shows the localised "levelname" string instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNameOnTop : MonoBehaviour {

	public GameObject TextInField;
	public GameObject InputField;

	void Update () {
		if (InputField.GetComponent<InputField>().isFocused)
		{
			// The length is read from TextInField, but the cut text is written back into the input
			// field itself.
			if (TextInField.GetComponent<Text>().text.Length > 10)
			{
				InputField.GetComponent<InputField>().text = TextInField.GetComponent<Text>().text.Substring(0,10);
			}
			gameObject.GetComponent<Text>().text = InputField.GetComponent<InputField>().text;
			if (InputField.GetComponent<InputField>().text == string.Empty)
			{
				gameObject.GetComponent<Text>().text = Localisation.GetString ("levelname");
			}
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

public class OurGameLink : MonoBehaviour {

	public Sprite[] IconSprites;

	public string[] LinksIOS;
	public string[] LinksAndroid;

	int SelectedGame;
	
	void OnEnable() {
		SelectedGame = Random.Range(0, IconSprites.Length);
		transform.GetComponent<Image>().sprite = IconSprites[SelectedGame];
	}

	public void OpenLink() {
		#if UNITY_ANDROID		
		Application.OpenURL(LinksAndroid[SelectedGame]);
		#endif
		#if UNITY_IPHONE
		Application.OpenURL(LinksIOS[SelectedGame]);
		#endif
	}

}

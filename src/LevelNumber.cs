using UnityEngine;

public class LevelNumber : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
		gameObject.GetComponent<UnityEngine.UI.Text>().text = StaticParams.LevelNumber.ToString();		

	}
	
	
}

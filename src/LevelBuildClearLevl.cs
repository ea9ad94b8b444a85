/*
 * Destroys every object parented under FiguresOnField, which removes all placed figures in the
 * builder.
 */
using UnityEngine;

public class LevelBuildClearLevl : MonoBehaviour 
{
	public GameObject FiguresOnField;

	public void ClearLevel (  )
	{
		foreach (Transform child in FiguresOnField.transform)
		{
			Destroy(child.gameObject);
		}
	}
}

/*
 * Serializable pairing of a language with the font a UI text uses for it.
 */
using UnityEngine;


[System.Serializable]
public class AdditionalSettingForUIText {
	public Languages Language;				//для какого языка	
	public Font FontFile;
}

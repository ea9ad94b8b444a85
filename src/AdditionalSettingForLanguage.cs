/*
 * Serializable pairing of a language with the font and font size used for it.
 */
using UnityEngine;


[System.Serializable]
public class AdditionalSettingForLanguage {
	public Languages Language;				//для какого языка	
	public int FontSize;					//кегль шрифта
	public Font FontFile;					//шрифт, за ранее положенный на сцену
}

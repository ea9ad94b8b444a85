/*
 * Part of the Unity player stand-in: the SelectLevel scene and its level-button prefab.
 */
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes {

	static void SelectLevel() {
		MainCamera(Vector3.zero, 10);
		var canvas = Ui("Canvas", null, typeof(Animation), typeof(SelectLevelShowAnimation));
		var navigation = Go("Scripts", null, typeof(SelectLevelNavigation), typeof(AudioSource)).GetComponent<SelectLevelNavigation>();
		navigation.BackButton = Clip("BackButton");
		navigation.Canvas = canvas;

		var list = Go("LevelList", null, typeof(LoadLevelList)).GetComponent<LoadLevelList>();
		list.PackNumber = Ui("PackNumber", canvas, typeof(Text));
		list.OurLevelGear = Ui("OurLevelGear", canvas, typeof(Image), typeof(GearRotator));
		list.OurLevelGear.SetActive(false);
		list.ScrollingContent = Ui("ScrollingContent", canvas, typeof(ScrollingContent));
		list.ButtonsContainer = Ui("ButtonsContainer", list.ScrollingContent);
		list.ButtonHeight = 140;
		list.Pack1EnabledLevel = new Color(0.3f, 0.8f, 0.3f);
		list.Pack1DisabledLevel = new Color(0.2f, 0.4f, 0.2f);
		list.Pack1CompletedLevel = new Color(0.1f, 0.6f, 0.1f);
		list.Pack2EnabledLevel = new Color(0.3f, 0.5f, 0.9f);
		list.Pack2DisabledLevel = new Color(0.2f, 0.3f, 0.5f);
		list.Pack2CompletedLevel = new Color(0.1f, 0.3f, 0.8f);
		list.Pack3EnabledLevel = new Color(0.9f, 0.4f, 0.3f);
		list.Pack3DisabledLevel = new Color(0.5f, 0.2f, 0.2f);
		list.Pack3CompletedLevel = new Color(0.8f, 0.2f, 0.1f);
		list.OwnPackEnabledLevel = new Color(0.9f, 0.8f, 0.2f);

		list.ButtonPrefab = Asset(Ui("LevelButton", null));
		var select = Ui("Button", list.ButtonPrefab, typeof(Image), typeof(SelectlevelButton), typeof(AudioSource)).GetComponent<SelectlevelButton>();
		On(select.gameObject, select, "OpenGame");
		select.OpenAnyLevel = Clip("OpenAnyLevel");
		select.CheckIcon = Ui("CheckIcon", select.gameObject, typeof(Image));
		select.CheckIcon.SetActive(false);
		select.ButtonText = Ui("Text", select.gameObject, typeof(Text));
		select.DeleteButton = Btn("DeleteButton", select.gameObject, select, "DeleteLevel").gameObject;
		select.DeleteButton.SetActive(false);

		for (int pack = 1; pack <= 3; pack++) Btn("Pack" + pack, canvas, navigation, "OpenPack" + pack);
		Btn("OwnLevels", canvas, navigation, "OpenOurLevels");
		Btn("Back", canvas, navigation, "BackButtpn");

		navigation.DeleteMessage = Ui("DeleteMessage", canvas, typeof(SelectLevelDeleteLevel));
		var delete = navigation.DeleteMessage.GetComponent<SelectLevelDeleteLevel>();
		delete.Scripts = navigation.gameObject;
		Btn("Yes", delete.gameObject, delete, "DeleteLevel");
		Btn("Close", delete.gameObject, delete, "CloseMessage");
		delete.gameObject.SetActive(false);
	}
}

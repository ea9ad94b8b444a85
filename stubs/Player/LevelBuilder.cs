/*
 * Part of the Unity player stand-in: the LevelBuilder scene, with one copy of every figure of the
 * Game scene on a panel that scrolls sideways.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes {

	static void LevelBuilder() {
		MainCamera(new Vector3(4.5f, 0.5f, -10), 10);
		var container = Go("GameFieldContainer");
		var field = Go("GameField", container, typeof(LevelBuildField)).GetComponent<LevelBuildField>();
		field.GameField = field.gameObject;
		field.GroundBlock = Ground(false);
		field.GroundBlockClosed = Ground(true);
		var onField = Go("FiguresOnField");
		var sound = Go("FiguresSound", null, typeof(LevelBuilderFiguresSound), typeof(AudioSource)).GetComponent<LevelBuilderFiguresSound>();
		sound.PlaceFigure = Clip("PlaceFigure");
		sound.RemoveFigure = Clip("RemoveFigure");
		sound.HoldFigure = Clip("HoldFigure");
		sound.WrongPlace = Clip("WrongPlace");

		var panel = Go("FiguresPanel", null, typeof(BoxCollider), typeof(LevelBuildFiguresPanel)).GetComponent<LevelBuildFiguresPanel>();
		panel.camera = Camera.main;
		panel.LeftPanelPosition = panel.transform.position = new Vector3(0, -5, -8);
		panel.RightPanelPosition = new Vector3(10 - 2.5f * Shapes.Length, -5, -8);
		var box = panel.GetComponent<BoxCollider>();
		box.center = new Vector3(1.25f * Shapes.Length, -1);
		box.size = new Vector3(2.5f * Shapes.Length + 20, 4, 1);
		for (int i = 0; i < Shapes.Length; i++) {
			var figure = Figure(i, typeof(LevelBuildFigureControl));
			var control = figure.GetComponent<LevelBuildFigureControl>();
			control.Figure = figure.transform.FindChild("Figure").gameObject;
			control.Ground = Go("Ground", figure, typeof(Image));
			control.FigureContainer = panel.gameObject;
			control.FiguresOnField = onField;
			figure.transform.SetParent(panel.transform, false);
			figure.transform.localPosition = new Vector3(2.5f * i, -1, 2);
			figure.transform.localScale = Vector3.one * 0.5f;
		}

		var canvas = Ui("Canvas", null);
		var scripts = Go("Scripts", null, typeof(LevelBuildNavigation), typeof(AudioSource), typeof(LevelBuildClearLevl), typeof(LevelBuildSaveLevel), typeof(LevelBuildLevelCountChecker), typeof(LevelBuildLevelName));
		var navigation = scripts.GetComponent<LevelBuildNavigation>();
		navigation.BackButton = Clip("BackButton");
		navigation.OkButton = Clip("OkButton");
		navigation.ClearLevel = Clip("ClearLevel");
		var clear = scripts.GetComponent<LevelBuildClearLevl>();
		clear.FiguresOnField = onField;
		Btn("Clear", canvas, clear, "ClearLevel", field, "ClearGameFieldFillMatrix", navigation, "TapClearLevelButton");
		Btn("Back", canvas, navigation, "GoBack");

		var input = Ui("LevelNameInput", canvas, typeof(InputField)).GetComponent<InputField>();
		input.textComponent = Ui("Text", input.gameObject, typeof(Text)).GetComponent<Text>();
		var top = Ui("LevelNameOnTop", canvas, typeof(Text), typeof(LevelNameOnTop)).GetComponent<LevelNameOnTop>();
		top.InputField = input.gameObject;
		top.TextInField = input.textComponent.gameObject;

		var save = scripts.GetComponent<LevelBuildSaveLevel>();
		save.LevelNameObject = top.TextInField;
		save.LevelBuildField = field.gameObject;
		save.FiguresOnField = onField;
		save.FiguresOnFieldNames = new List<string>();
		save.MessageToManyLevel = Message("MessageToManyLevel", canvas, navigation, "There are too many levels");
		save.MessageFieldClear = Message("MessageFieldClear", canvas, navigation, "The field is empty");
		save.MessageLevelExist = Message("MessageLevelExist", canvas, navigation, "A level of this name exists");
		save.MessageLevelNameIsClear = Message("MessageLevelNameIsClear", canvas, navigation, "The level has no name");
		save.MessageLevelSaved = Message("MessageLevelSaved", canvas, navigation, "The level is saved");
		Btn("Save", canvas, navigation, "TapOkButton", save, "SaveLevel");

		var checker = scripts.GetComponent<LevelBuildLevelCountChecker>();
		checker.ToManyLevelMessage = Ui("ToManyLevelMessage", canvas, typeof(Text));
		checker.ToManyLevelMessage.GetComponent<Text>().text = "There is no room for more levels";
		Btn("MainMenu", checker.ToManyLevelMessage, checker, "GoToMainMenu");
		checker.ToManyLevelMessage.SetActive(false);
	}

	/// <summary>A hidden message that plays its sound when shown; its OK button closes it.</summary>
	static GameObject Message(string name, GameObject parent, LevelBuildNavigation navigation, string text) {
		var message = Ui(name, parent, typeof(Text), typeof(LevelBuildPlayMessageSound), typeof(AudioSource));
		message.GetComponent<Text>().text = text;
		message.GetComponent<LevelBuildPlayMessageSound>().MessageSound = Clip(name);
		Btn("OK", message, message, "SetActive", false, navigation, "TapNoButton");
		message.SetActive(false);
		return message;
	}
}

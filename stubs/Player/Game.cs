/*
 * Part of the Unity player stand-in: the Game scene, with placeholder figure and ground-block
 * prefabs that the LevelBuilder scene shares.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes {

	/// <summary>The figures' blocks as x,y digit pairs, in the order of the figure indices that levels name.</summary>
	static string[] Shapes = { "00", "00 10", "00 01", "00 10 20", "00 01 02", "00 10 01", "00 10 01 11", "00 10 20 11", "00 10 20 30", "00 01 02 10" };

	static GameObject Ground(bool closed) {
		var g = Asset(Go(closed ? "GroundBlockClosed" : "GroundBlock", null, typeof(BoxCollider), typeof(GroundBlockControl), typeof(Image)));
		g.tag = "GroundBlock";
		if (closed) g.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f);
		return g;
	}

	/// <summary>A figure named by its index: a root whose collider lies in front of its child Figure's blocks.</summary>
	static GameObject Figure(int index, Type control) {
		var root = Go(index.ToString(), null, typeof(BoxCollider), control);
		var figure = Go("Figure", root);
		int width = 0, height = 0;
		foreach (var cell in Shapes[index].Split(' ')) {
			var block = Go("Block", figure, typeof(BoxCollider), typeof(FigureBlockControl));
			block.transform.localPosition = new Vector3(cell[0] - '0', cell[1] - '0');
			block.GetComponent<FigureBlockControl>().HomeObject = root;
			width = Math.Max(width, cell[0] - '0' + 1);
			height = Math.Max(height, cell[1] - '0' + 1);
		}
		var box = root.GetComponent<BoxCollider>();
		box.center = new Vector3((width - 1) / 2f, (height - 1) / 2f, -1);
		box.size = new Vector3(width, height, 1);
		return root;
	}

	static void Game() {
		MainCamera(new Vector3(4.5f, 0.5f, -10), 10);
		Go("FiguresOnField");
		var sound = Go("FiguresSound", null, typeof(FiguresSound), typeof(AudioSource)).GetComponent<FiguresSound>();
		sound.HoldFigure = Clip("HoldFigure");
		sound.WrongPlace = Clip("WrongPlace");
		sound.PlaceFigure = Enumerable.Range(0, 11).Select(i => Clip("PlaceFigure" + i)).ToArray();

		var canvas = Ui("Canvas", null);
		var time = Ui("GameTime", canvas, typeof(Text), typeof(GameTime));
		Ui("LevelNumber", canvas, typeof(Text), typeof(LevelNumber));
		Go("GameSounds", null, typeof(GameSounds), typeof(AudioSource)).GetComponent<GameSounds>().StartNewGame = Clip("StartNewGame");

		var win = Ui("WinMessage", canvas, typeof(WinMessage), typeof(Animation), typeof(AudioSource)).GetComponent<WinMessage>();
		win.LevelWinSound = Clip("LevelWinSound");
		win.GameTimeText = time;
		win.WinText = Ui("WinText", win.gameObject, typeof(Text));
		win.MessageTimeText = Ui("MessageTimeText", win.gameObject, typeof(Text));
		Btn("Menu", win.gameObject, win, "GoToMainMenu");
		Btn("Reload", win.gameObject, win, "ReloadLevel");
		win.NextLevel = Btn("NextLevel", win.gameObject, win, "GoToNextLevel").gameObject;
		win.gameObject.SetActive(false);

		var navigation = Go("Scripts", null, typeof(GameNavigation), typeof(AudioSource)).GetComponent<GameNavigation>();
		navigation.BackButton = Clip("BackButton");
		navigation.WinMessage = win.gameObject;
		navigation.ExitMessage = ExitDialog(canvas, ExitMessage.ButtonActions.OpenScene, "SelectLevel");
		Btn("Back", canvas, navigation, "ReturnBack");

		var field = Go("GameField", null, typeof(GameFieldControl)).GetComponent<GameFieldControl>();
		field.GameField = field.gameObject;
		field.WinMessage = win.gameObject;
		field.GroundBlock = Ground(false);
		field.GroundBlockClosed = Ground(true);

		var figures = Go("Figures", null, typeof(FiguresOnLevelControl)).GetComponent<FiguresOnLevelControl>();
		figures.Figures = new GameObject[Shapes.Length];
		for (int i = 0; i < Shapes.Length; i++) {
			figures.Figures[i] = Asset(Figure(i, typeof(FigureControl)));
			figures.Figures[i].GetComponent<FigureControl>().Figure = figures.Figures[i].transform.FindChild("Figure").gameObject;
		}
		figures.FigurePlaces = Go("FigurePlaces");
		for (int count = 1; count <= 10; count++) {
			var places = Go(count + "Figure", figures.FigurePlaces);
			for (int i = 0; i < count; i++) {
				var place = Go("Place", places);
				place.transform.localPosition = count > 6 ? new Vector3(-0.5f + 2.75f * (i % 4), -3 - 3 * (i / 4)) : new Vector3(0.5f + 3.5f * (i % 3), -3 - 3.5f * (i / 3));
				place.transform.localScale = Vector3.one * 0.5f;
			}
		}
	}
}

/*
 * Part of the Unity player stand-in: the MainMenu scene, and the exit dialog that the Game scene
 * holds too.
 */
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes {

	static void MainMenu() {
		MainCamera(Vector3.zero, 10);
		var canvas = Ui("MainCanvas", null, typeof(Animation));
		var exit = ExitDialog(canvas, ExitMessage.ButtonActions.ExitFromApplication, null);
		var navigation = Go("Scripts", null, typeof(MainMenuNavigation), typeof(AudioSource)).GetComponent<MainMenuNavigation>();
		navigation.ExitMessage = exit;
		navigation.MainCanvas = canvas;
		navigation.OpenWorld1 = Clip("OpenWorld1");
		navigation.OpenWorld2 = Clip("OpenWorld2");
		navigation.OpenWorld3 = Clip("OpenWorld3");
		navigation.BackButton = Clip("BackButton");
		for (int pack = 1; pack <= 3; pack++) Btn("Pack" + pack, canvas, navigation, "OpenPack" + pack);

		var ownLevels = Ui("OwnLevels", canvas, typeof(Animation));
		var our = Ui("OurLevelButton", ownLevels, typeof(Image), typeof(OurLevelButton)).GetComponent<OurLevelButton>();
		On(our.gameObject, our, "TryOpenOurLevelList");
		our.LevelCompleteGround = Ui("LevelCompleteGround", ownLevels, typeof(Image));
		our.GetComponent<Image>().color = our.LevelCompleteGround.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
		our.OpenedColor = new Color(0.3f, 0.7f, 1);
		our.CompleteLevelOpenedColor = new Color(0.2f, 0.5f, 0.9f);
		Ui("OwnLevelCount", our.gameObject, typeof(Text), typeof(OwnLevelCount));

		var share = Ui("LevelBuilder", canvas, typeof(Image), typeof(ShareButton), typeof(AudioSource)).GetComponent<ShareButton>();
		share.OpenAnyLevel = Clip("OpenAnyLevel");
		On(share.gameObject, share, "TryOpenConstructor");

		var sound = Ui("Sound", canvas, typeof(Image), typeof(SoundButton)).GetComponent<SoundButton>();
		sound.Canvas = canvas;
		On(sound.gameObject, sound, "PushButton");

		var help = Ui("Help", Ui("HelpPanel", canvas, typeof(Animation)), typeof(Image), typeof(HelpButton), typeof(AudioSource)).GetComponent<HelpButton>();
		help.ShowHelp = Clip("ShowHelp");
		help.HideHelp = Clip("HideHelp");
		On(help.gameObject, help, "SwitchHelpView");

		var link = Ui("OurGame", canvas, typeof(Image), typeof(OurGameLink)).GetComponent<OurGameLink>();
		On(link.gameObject, link, "OpenLink");
		link.IconSprites = new Sprite[3];
		link.LinksAndroid = new string[3];
		link.LinksIOS = new string[3];
		for (int i = 0; i < 3; i++) {
			// A Unity sprite is made from a texture, by import or Sprite.Create; here each icon is
			// a blank sprite that carries only its name.
			link.IconSprites[i] = new Sprite { name = "GameIcon" + (i + 1) };
			link.LinksAndroid[i] = "https://play.google.com/store/apps/details?id=com.example.game" + (i + 1);
			link.LinksIOS[i] = "https://apps.apple.com/app/id100000000" + (i + 1);
		}
		Ui("Gear", canvas, typeof(Image), typeof(GearRotator));
	}

	/// <summary>The yes/no dialog, hidden until a script opens it; No closes it.</summary>
	static GameObject ExitDialog(GameObject parent, ExitMessage.ButtonActions yes, string yesScene) {
		var dialog = Ui("ExitMessage", parent, typeof(ExitMessage), typeof(Animation), typeof(AudioSource));
		var exit = dialog.GetComponent<ExitMessage>();
		exit.YesAction = yes;
		exit.YesDestinationScene = yesScene;
		exit.NoAction = ExitMessage.ButtonActions.CloseMessage;
		exit.BackButton = Clip("BackButton");
		exit.OpenAnyLevel = Clip("OpenAnyLevel");
		Btn("Yes", dialog, exit, "ClickYes");
		Btn("No", dialog, exit, "ClickNo");
		dialog.SetActive(false);
		return dialog;
	}
}

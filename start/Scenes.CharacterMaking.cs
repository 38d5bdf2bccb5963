// Character making and the tutorial's way in: the scene s_charmake (SCharMakingMain and the camera every
// ScenePlayer needs), s_after_charmake (SAfterCharMake), and the guide character's prefab.
using System;
using UnityEngine;

static partial class Scenes
{
	static partial void AddCharacterMaking()
	{
		table["s_charmake"] = () =>
		{
			// ScenePlayer.Player.Awake asserts a "ScenePlayerCamera" or "Camera" object.
			Objects("Camera");
			Place<UICamera>("UI Root/Camera");
			Place<SCharMakingMain>("SCharMakingMain", s =>
			{
				// Each screen's root with its buttons, so that activateRoot shows the buttons of one screen.
				s.genderChoiseRoot = Objects("SCharMakingMain/Gender");
				s.男選択ボタン = CharmakeButton(s.genderChoiseRoot, "Male");
				s.女選択ボタン = CharmakeButton(s.genderChoiseRoot, "Female");
				s.modelEditRoot = Objects("SCharMakingMain/Model");
				s.モデルランダムボタン = CharmakeButton(s.modelEditRoot, "Random");
				s.モデル決定ボタン = CharmakeButton(s.modelEditRoot, "OK");
				string[] rows = { "Face", "Hair", "Skin", "HairColor", "EyeColor" };
				EditBtn[][] rowButtons = { s.顔選択ボタン, s.髪選択ボタン, s.肌色選択ボタン, s.髪色選択ボタン, s.目色選択ボタン };
				for (int i = 0; i < rows.Length; i++)
				{
					rowButtons[i][0] = CharmakeButton(s.modelEditRoot, rows[i] + "Next");
					rowButtons[i][1] = CharmakeButton(s.modelEditRoot, rows[i] + "Prev");
				}
				s.styleChoiseRoot = Objects("SCharMakingMain/Style");
				for (int i = 0; i < 3; i++) s.スタイル選択ボタン[i] = CharmakeButton(s.styleChoiseRoot, "Style" + i);
				s.nameEntryRoot = Objects("SCharMakingMain/Name");
				s.名前決定ボタン = CharmakeButton(s.nameEntryRoot, "OK");
				s.nameEntryUIInput = Objects("SCharMakingMain/Name/Input").GetComponent<UIInput>();
				// The contract: a popup that isn't removed with the others, inactive until the code opens it.
				s.resultBoardRoot = Objects("SCharMakingMain/Result");
				s.resultBoardRoot.active = false;
				s.resultBoard = s.resultBoardRoot.GetComponent<PopupBoard>();
				s.resultBoard.自動削除する = false;
				Popup(s.resultBoardRoot);
				// The contract's three rows (name, sex, style): a title and a text each.
				s.resultBoard.サブタイトル = new NMHLabel[3];
				s.resultBoard.サブテキスト = new NMHLabel[3];
				for (int i = 0; i < 3; i++)
				{
					s.resultBoard.サブタイトル[i] = s.resultBoardRoot.transform.Find("SubTitle" + i).GetComponent<NMHLabel>();
					s.resultBoard.サブテキスト[i] = s.resultBoardRoot.transform.Find("SubText" + i).GetComponent<NMHLabel>();
				}
				// Where the two models stand and where the camera looks in the model screen.
				s.charPositions = new[] { Objects("CharPosition0").transform, Objects("CharPosition1").transform };
				s.makingModeCameraTransform = new[] { Objects("MakingCamera0").transform, Objects("MakingCamera1").transform };
			});
		};
		// The motions' clip container (shared) gets character making's two motions too, added to what the
		// other jobs give it once every job has given its part: at the first start-up scene.
		Action startup = table["s_startup"];
		table["s_startup"] = () =>
		{
			if (!createMotionsAdded)
			{
				createMotionsAdded = true;
				AddClips(new[] { "mot_create_male", "mot_create_female" });
			}
			startup();
		};
		// The tutorial window's Next button, which each step with a Next button waits on.
		Action<GameObject> tutorialWindow = prefabs["UI/tutorial/Tutorial2D"];
		prefabs["UI/tutorial/Tutorial2D"] = prefab =>
		{
			tutorialWindow(prefab);
			prefab.GetComponent<Tutorial2D>().ボタン = CharmakeButton(prefab, "ボタン");
			// The window's own UI camera, which takes the taps on it in any scene (the boss fight has no other).
			prefab.GetComponent<Tutorial2D>().カメラ = prefab.transform.Find("Camera");
			prefab.transform.Find("Camera").GetComponent<UICamera>();
		};
		// The tutorial's reward popup: its OK button where the tutorial's end lets taps through (GetBord/Button).
		prefabs["UI/RewardBoardMain"] = prefab => prefab.GetComponent<PopupBoard>().ボタン設定 = new[] { ShopButton(prefab, "GetBord/Button") };
		// Sylvia's two buttons: the window's lines are stepped through with the YES button.
		prefabs["UI/s_sylvia"] = prefab =>
		{
			Sylvia s = prefab.GetComponent<Sylvia>();
			s.ボタンYES = CharmakeButton(prefab, "ボタンYES");
			s.ボタンNO = CharmakeButton(prefab, "ボタンNO");
		};
	}

	static bool createMotionsAdded;

	// A button of character making: the button object NAME under the screen's root, with its label.
	static EditBtn CharmakeButton(GameObject root, string name)
	{
		GameObject b = root.transform.Find(name).gameObject;
		return new EditBtn { 本体 = b, アイコン = b.GetComponent<UISprite>(), テキスト = b.transform.Find("Label").GetComponent<NMHLabel>() };
	}
}

/*
 * Builds the BGM options window and turns music on or off. setUI hides the sound effect option and
 * the confirm popup, and sets up the OFF and ON buttons so that only the one that would change the
 * setting is active. Turning music on first checks that all BGM is cached; if not, a confirm popup
 * offers to go to the download screen. Each change saves GameData and reapplies the room BGM.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GameOptions : NMHBehaviour
{
	public WindowChild bgmOption;
	public WindowChild seOption;
	public WindowChild confirmPop;
	public GameOptions()
	{
	}
	public void Start()
	{
		this.setUI();
	}
	public void setUI()
	{
		this.setMainUI();
		this.disableConfirmPop();
	}
	public void setMainUI()
	{
		GameData gd = GameData.instance();
		((Component)this.seOption).gameObject.SetActiveRecursively(false);
		this.bgmOption.Title = "BGM";
		// The body text shows the current setting inside the parentheses.
		string text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("音楽を鳴らすかどうかの設定です。データが無い場合はダウンロードする必要があります(現在", !gd.bgm_enabled ? "OFF" : "ON"), ")");
		this.bgmOption.BodyText = ExtensionModule.WrapText(text, 15);
		this.onOffButton(0, gd.bgm_enabled, "OFF", new System.Action(() =>
		{
			gd = GameData.instance();
			if (gd.bgm_enabled)
			{
				this.bgmOff();
			}
			string message = "BGM OFF";
			NetLogger.NetLog(message);
			Debug.Log(message);
			TestFlightSDK.Log(message);
		}));
		this.onOffButton(1, !gd.bgm_enabled, "ON", new System.Action(() =>
		{
			gd = GameData.instance();
			if (!gd.bgm_enabled)
			{
				this.StartCoroutine(this.bgmOn());
			}
			string message = "BGM ON";
			NetLogger.NetLog(message);
			Debug.Log(message);
			TestFlightSDK.Log(message);
		}));
		string text2 = "********".ToString();
		NetLogger.NetLog(text2);
		Debug.Log(text2);
		TestFlightSDK.Log(text2);
	}
	/// <summary>
	/// An enabled button runs h through invokeAction and uses the bright color. A disabled one gets
	/// ignoreAction and setButtonNoAction and uses the dim color.
	/// </summary>
	public void onOffButton(int id, bool enabled, string label, System.Action h)
	{
		if (enabled)
		{
			this.bgmOption.setButton(id, label, h, new System.Action<object>(this.invokeAction));
			this.bgmOption.setButtonColor(id, this.intColor(125, 240, 49));
		}
		else
		{
			this.bgmOption.setButton(id, label, h, new System.Action<object>(this.ignoreAction));
			this.bgmOption.setButtonNoAction(id);
			this.bgmOption.setButtonColor(id, this.intColor(63, 120, 25));
		}
	}
	/// <summary>
	/// Converts 0–255 channels to Unity's 0–1 range with full alpha; 125 becomes about 0.49.
	/// </summary>
	public Color intColor(int r, int g, int b)
	{
		return new Color((float)r / 255f, (float)g / 255f, (float)b / 255f, 1f);
	}
	public void disableConfirmPop()
	{
		((Component)this.confirmPop).gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// While the popup is open, both option buttons are disabled and the answer is polled once per
	/// frame: 1 for OK, 2 for back. Back rebuilds the UI and leaves the setting unchanged.
	/// </summary>
	public IEnumerator bgmOn()
	{
		if (!ResourceLoader.IsAllBGMCached())
		{
			this.bgmOption.disableButton(0);
			this.bgmOption.disableButton(1);
			WindowChild confirm = this.confirmPop;
			((Component)confirm).gameObject.SetActiveRecursively(true);
			NMHBehaviour.resetNGUIComponents(((Component)confirm).gameObject);
			confirm.Subtitle = string.Empty;
			int answer = 0;
			confirm.setButton(0, "OK", CompilerGenerated.ObjectActionFromAction.Adapt(new System.Action(() =>
			{
				answer = 1;
			})));
			confirm.setButton(1, "戻る", CompilerGenerated.ObjectActionFromAction.Adapt(new System.Action(() =>
			{
				answer = 2;
			})));
			confirm.disableButton(2);
			while (answer == 0)
			{
				yield return null;
			}
			if (answer == 1)
			{
				SystemProgram.ChangeAlmighty("s_load_bgm");
			}
			else
			{
				this.setUI();
				SMyRoom.SetBGM();
			}
		}
		else
		{
			GameData gameData = GameData.instance();
			gameData.bgm_enabled = true;
			gameData.save();
			this.setUI();
			SMyRoom.SetBGM();
		}
	}
	public void bgmOff()
	{
		GameData gameData = GameData.instance();
		gameData.bgm_enabled = false;
		gameData.save();
		this.setUI();
		SMyRoom.SetBGM();
	}
	/// <summary>
	/// Runs the parameter only when it is a System.Action.
	/// </summary>
	internal void invokeAction(object p)
	{
		System.Action action = p as System.Action;
		if (action != null)
		{
			action();
		}
	}
	internal void ignoreAction(object p)
	{
	}
}

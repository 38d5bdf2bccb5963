/*
 * Drives a wish-list window made of a fixed array of slots, each with a button, a label and an
 * icon. Awake hides every slot and saves slot 0's icon as the default. setupWishWindow then fills
 * the slots from an array of want items, binding add or delete callbacks and restoring the default
 * icon on empty entries. removeWish is a coroutine that sends the whole list with one entry zeroed
 * to the wants-set API. It yields each frame until a callback marks the shared state done, and
 * only on success clears that entry locally and calls the success handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using CompilerGenerated;
using LitJson;
using UnityEngine;

[Serializable]
public partial class WishWindow : NMHBehaviour
{
	/// <summary>
	/// Groups one slot's scene objects. Every method null-checks each part, so a slot with parts
	/// left unassigned still works for the parts it has.
	/// </summary>
	[Serializable]
	public class IconAndButton
	{
		public GameObject ボタンルート;

		public UIMessageSender ボタン本体;

		public NMHLabel ラベル;

		public GameObject アイコン枠;

		public UISprite アイコン;

		public GameObject root => ボタンルート;

		public UIMessageSender button => ボタン本体;

		public NMHLabel label => ラベル;

		public GameObject frame => アイコン枠;

		public UISprite icon => アイコン;

		/// <summary>
		/// Hides the root and the label recursively; activate turns them back on.
		/// </summary>
		public void disable()
		{
			if (root != null)
			{
				root.SetActiveRecursively(state: false);
			}
			if (label != null)
			{
				label.gameObject.SetActiveRecursively(state: false);
			}
		}

		/// <summary>
		/// Binds param and the adapted handler to the button so a press hands param back. With a
		/// null handler, any earlier binding is left in place.
		/// </summary>
		public void activate(object param, System.Action<object> handler)
		{
			if (root != null)
			{
				root.SetActiveRecursively(state: true);
			}
			if (frame != null)
			{
				frame.gameObject.SetActiveRecursively(state: true);
			}
			if (label != null)
			{
				label.gameObject.SetActiveRecursively(state: true);
			}
			if (button != null && handler != null)
			{
				button.SetHandler(param, MessageHandlerFromObjectAction.Adapt(handler));
			}
		}

		/// <summary>
		/// Besides setting the text, re-enables the label and sets its local z to -10, leaving x
		/// and y unchanged.
		/// </summary>
		public void setLabel(string text)
		{
			if (label != null)
			{
				label.gameObject.SetActiveRecursively(state: true);
				label.text = text;
				int num = -10;
				Vector3 localPosition = label.gameObject.transform.localPosition;
				localPosition.z = num;
				label.gameObject.transform.localPosition = localPosition;
			}
		}
	}

	/// <summary>
	/// Shared by the removeWish coroutine, its two API callbacks and the generator. done ends the
	/// wait loop, while ok and failed record which way the request went.
	/// </summary>
	[Serializable]
	internal class RemoveWishState
	{
		internal int max;

		internal bool ok;

		internal bool done;

		internal bool failed;

		internal SyretixWantsSetApiArgs api;

		internal SysaTra.APIRespWantItem[] wishes;
	}

	[Serializable]
	internal sealed partial class WantItemGenerator : GenericGenerator<SyretixWantsSetApiArgs.WantItem>
	{
		internal RemoveWishState state;

		public WantItemGenerator(RemoveWishState state)
		{
			this.state = state;
		}

		public override IEnumerator<SyretixWantsSetApiArgs.WantItem> GetEnumerator()
		{
			return new Enumerator(state);
		}

		/// <summary>
		/// One WantItem a step for each of state.wishes, in order.
		/// </summary>
		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<SyretixWantsSetApiArgs.WantItem>, IEnumerator
		{
			internal RemoveWishState state;

			internal int index;

			public Enumerator(RemoveWishState state)
			{
				this.state = state;
			}

			/// <summary>
			/// Emits toApiArg of each wish in order, then stops. It reads state.wishes, so that
			/// array must be set before enumeration.
			/// </summary>
			public override bool MoveNext()
			{
				if (index < state.wishes.Length)
				{
					return Yield(2, state.wishes[index++].toApiArg);
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	public bool テストスイッチ;

	public NMHLabel タイトル;

	public NMHLabel サブタイトル;

	public UIMessageSender 閉じるボタン;

	public WindowChild.Button とじるボタン;

	public IconAndButton[] スロット;

	/// <summary>
	/// Captured from slot 0's icon in Awake and put back on slots whose want is missing or
	/// unavailable.
	/// </summary>
	private UIAtlas _defaultWishIconAtlas;

	private string _defaultWishIconName;

	public bool debug
	{
		get
		{
			return テストスイッチ;
		}
		set
		{
			テストスイッチ = value;
		}
	}

	public NMHLabel _title => タイトル;

	public NMHLabel _subTitle => サブタイトル;

	public UIMessageSender _closeButton => 閉じるボタン;

	public WindowChild.Button _close => とじるボタン;

	public IconAndButton[] _slots => スロット;

	public string Title
	{
		get
		{
			return (_title != null) ? _title.text : string.Empty;
		}
		set
		{
			if (_title != null)
			{
				_title.text = value;
			}
		}
	}

	public string Subtitle
	{
		get
		{
			return (_subTitle != null) ? _subTitle.text : string.Empty;
		}
		set
		{
			if (_subTitle != null)
			{
				_subTitle.text = value;
			}
		}
	}

	/// <summary>
	/// The slot count, which caps how many wants setupWishWindow can show.
	/// </summary>
	public int ButtonNum => _slots.Length;

	/// <summary>
	/// Hides the slots before reading slot 0's icon, so the default is taken before any setup
	/// changes that sprite.
	/// </summary>
	public void Awake()
	{
		debug = false;
		disableAllSlots();
		UISprite buttonIcon = getButtonIcon(0);
		if (buttonIcon != null)
		{
			_defaultWishIconAtlas = buttonIcon.atlas;
			_defaultWishIconName = buttonIcon.spriteName;
		}
	}

	/// <summary>
	/// Clears the flag before calling testInit, so each time the flag is set the test fill runs
	/// once.
	/// </summary>
	public void Update()
	{
		if (debug)
		{
			debug = false;
			testInit();
		}
	}

	/// <summary>
	/// Labels every slot with a fixed prefix plus its index and passes the index as the button
	/// parameter.
	/// </summary>
	private void testInit()
	{
		int num = 0;
		int buttonNum = ButtonNum;
		if (buttonNum < 0)
		{
			throw new ArgumentOutOfRangeException("max");
		}
		for (; num < buttonNum; num++)
		{
			int i = num;
			setButton(i, RuntimeServices.op_Addition("ほげ", i), i, delegate(object p)
			{
				int num2 = RuntimeServices.UnboxInt32(p);
			});
		}
	}

	public void disableAllSlots()
	{
		int num = 0;
		IconAndButton[] slots = _slots;
		int num2 = slots.Length;
		while (num < num2)
		{
			slots[num].disable();
			num = checked(num + 1);
		}
	}

	/// <summary>
	/// Returns null for an out-of-range index or an empty slot entry. Otherwise it activates and
	/// labels the slot and returns its icon for the caller to set. With 4 slots, idx 4 returns
	/// null.
	/// </summary>
	public UISprite setButton(int idx, string text, object param, System.Action<object> handler)
	{
		if (idx < 0 || idx >= _slots.Length)
		{
			return null;
		}
		IconAndButton[] slots = _slots;
		IconAndButton iconAndButton = slots[RuntimeServices.NormalizeArrayIndex(slots, idx)];
		if (iconAndButton != null)
		{
			iconAndButton.activate(param, handler);
			iconAndButton.setLabel(text);
			return iconAndButton.icon;
		}
		return null;
	}

	public void setButtonIcon(int idx, string thumb)
	{
		UISprite buttonIcon = getButtonIcon(idx);
		if (buttonIcon != null)
		{
			buttonIcon.SetSpriteImage(thumb);
		}
	}

	public UISprite getButtonIcon(int idx)
	{
		if (idx < 0 || idx >= _slots.Length)
		{
			return null;
		}
		IconAndButton[] slots = _slots;
		IconAndButton iconAndButton = slots[RuntimeServices.NormalizeArrayIndex(slots, idx)];
		return (iconAndButton == null) ? null : iconAndButton.icon;
	}

	public void setCloseButton(object param, System.Action<object> handler)
	{
		if (!(_closeButton == null))
		{
			_close.set(param, handler);
		}
	}

	/// <summary>
	/// Same binding with a null parameter.
	/// </summary>
	public void setCloseButton(System.Action<object> handler)
	{
		setCloseButton(null, handler);
	}

	/// <summary>
	/// Returns at once if index is outside the wishes array. For 3 wishes and index 1, the request
	/// carries all three entries with entry 1 zeroed.
	/// </summary>
	public static IEnumerator removeWish(SysaTra.APIRespWantItem[] wishes, int index, System.Action<SysaTra.APIRespWantItem[], int> succHandler)
	{
		RemoveWishState state = new RemoveWishState();
		state.wishes = wishes;
		state.max = state.wishes.Length;
		if (index < 0 || index >= state.max)
		{
			yield break;
		}
		// Drains the generator into a typed array, one WantItem per wish in the same order, so
		// indices line up with wishes.
		SyretixWantsSetApiArgs.WantItem[] wants = (SyretixWantsSetApiArgs.WantItem[])Builtins.array(typeof(SyretixWantsSetApiArgs.WantItem), new WantItemGenerator(state));
		SyretixWantsSetApiArgs.WantItem[] array = wants;
		// A zero item type and zero id are what this request sends for the removed entry.
		array[RuntimeServices.NormalizeArrayIndex(array, index)].item_type = 0;
		SyretixWantsSetApiArgs.WantItem[] array2 = wants;
		array2[RuntimeServices.NormalizeArrayIndex(array2, index)].item_id = 0u;
		state.ok = false;
		state.done = false;
		state.failed = false;
		SyretixWantsSetApiArgs api = new SyretixWantsSetApiArgs();
		api.wants = wants;
		state.api = api;
		// On status 0 it applies the player update blocks from the response, each in its own try
		// so a missing or bad key doesn't stop the others, then sets ok. On any other status it
		// shows a communication error and sets failed.
		System.Action<SyretixApiResponse> handler = delegate(SyretixApiResponse respbody)
		{
			SysaTra.APIRespWantsSet wantsSetResponse = new SysaTra.APIRespWantsSet(respbody.result);
			int status = respbody.status;
			SyretixApiResponse.Status status2 = (SyretixApiResponse.Status)status;
			if (status == 0)
			{
				UserData userData = UserData.Instance();
				try
				{
					JsonData jsonData = respbody.result["playerUpdate"];
					if ((object)jsonData != null)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if ("wantsSet" != "profileGet" && "wantsSet" != "battleStart" && "wantsSet" != "battleEnter")
					{
						JsonData jsonData2 = respbody.result["player"];
						if ((object)jsonData2 != null)
						{
							userData.updatePlayer(jsonData2);
						}
					}
				}
				catch (Exception)
				{
				}
				try
				{
					JsonData jsonData3 = respbody.result["userUpdate"];
					if ((object)jsonData3 != null)
					{
						userData.updatePlayerUpdate(jsonData3);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					state.ok = true;
				}
				catch (Exception ex)
				{
					string message = RuntimeServices.op_Addition("reqnmhspapi ok_block: ", ex.ToString()).ToString();
					NetLogger.AppLog(message, "WishWindow", 127);
					Debug.LogError(message);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}
			else
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				state.failed = true;
				PopupBoard.CommunicationError(status2, "my_room");
			}
			// Set last in this branch, after ok or failed is already settled, so the coroutine
			// sees the final outcome once it stops waiting.
			state.done = true;
		};
		// Handles errors reported as an OsaError rather than a status. It marks the request done
		// and failed and ends the loading indicator as the status path does.
		System.Action<OsaError> errhandler = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			state.done = true;
			state.failed = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		// The loading indicator starts before the call, and every callback path ends it.
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.wantsSet(state.api, handler, errhandler);
		// Waits one frame per pass until a callback sets done.
		while (!state.done)
		{
			yield return null;
		}
		// On failure the coroutine ends after the popup without touching wishes or calling
		// succHandler.
		if (state.ok)
		{
			SysaTra.APIRespWantItem[] array3 = state.wishes;
			array3[RuntimeServices.NormalizeArrayIndex(array3, index)].clear();
			succHandler.Invoke(state.wishes, index);
		}
	}

	/// <summary>
	/// Sets the title and wires the close button to dismiss. With a null or empty wants array,
	/// every slot gets an add label, a no-op handler and no parameter. Otherwise it hides all slots
	/// and fills only as many as both counts allow.
	/// </summary>
	public void setupWishWindow(SysaTra.APIRespWantItem[] wants, System.Action<SysaTra.APIRespWantItem[], int> add, System.Action<SysaTra.APIRespWantItem[], int> delete, System.Action dismiss)
	{
		Title = "ウィッシュリスト";
		setCloseButton(ObjectActionFromAction.Adapt(new System.Action(delegate
		{
			if (dismiss != null)
			{
				dismiss();
			}
		})));
		int buttonNum = ButtonNum;
		if (wants == null || wants.Length <= 0)
		{
			int num = 0;
			int max = buttonNum;
			if (max < 0)
			{
				throw new ArgumentOutOfRangeException("max");
			}
			for (; num < max; num++)
			{
				int i = num;
				setButton(i, "追加", null, delegate(object p)
				{
				});
			}
			return;
		}
		disableAllSlots();
		int length = wants.Length;
		// The smaller of the two counts: with 5 slots and 3 wants, slots 0–2 are filled and 3–4
		// stay hidden.
		int num2 = ((length > buttonNum) ? buttonNum : length);
		int num3 = 0;
		int num4 = num2;
		if (num4 < 0)
		{
			throw new ArgumentOutOfRangeException("max");
		}
		while (num3 < num4)
		{
			// Copied before the increment so each closure and parameter array captures its own
			// index.
			int num5 = num3;
			num3++;
			SysaTra.APIRespWantItem aPIRespWantItem = wants[RuntimeServices.NormalizeArrayIndex(wants, num5)];
			// Available entries get a delete button and their thumbnail. Null or unavailable
			// entries get an add button with the default icon.
			if (aPIRespWantItem != null && aPIRespWantItem.available)
			{
				// The parameter array carries the wants array and the index. The handler unboxes
				// the index from it when the button is pressed.
				setButton(num5, "削除", new object[2] { wants, num5 }, delegate(object p)
				{
					object[] obj = p as object[];
					SysaTra.APIRespWantItem[] arg = obj[0] as SysaTra.APIRespWantItem[];
					int arg2 = RuntimeServices.UnboxInt32(obj[1]);
					if (delete != null)
					{
						delete(wants, arg2);
					}
				});
				UISprite buttonIcon = getButtonIcon(num5);
				if (buttonIcon != null)
				{
					UIItemUtil.setThumb(buttonIcon, aPIRespWantItem.thumb);
				}
			}
			else
			{
				setButton(num5, "追加", new object[2] { wants, num5 }, delegate(object p)
				{
					object[] obj = p as object[];
					SysaTra.APIRespWantItem[] arg = obj[0] as SysaTra.APIRespWantItem[];
					int arg2 = RuntimeServices.UnboxInt32(obj[1]);
					if (add != null)
					{
						add(wants, arg2);
					}
				});
				UISprite buttonIcon2 = getButtonIcon(num5);
				if (buttonIcon2 != null)
				{
					buttonIcon2.atlas = _defaultWishIconAtlas;
					buttonIcon2.spriteName = _defaultWishIconName;
				}
			}
		}
	}
}

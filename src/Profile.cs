/*
 * Shows a profile screen for either the local player or the last selected friend, and lets the
 * viewer open a status panel and a wish list. Awake clears every label and wires the buttons,
 * either to AppFlow events or to sub-window actions. Start then runs setup, which requests the log
 * list, the profile and the collection in that order, loads the comment text and fills the labels.
 * The three responses stay in fields that setupStatusWindow, setupWishWindow and removeWish read
 * later, so those depend on setup having stored them. Sub-windows slide in through openSubWindow
 * and slide back once their close button clears a shared wait flag.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using com.telsarex;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;

[Serializable]
public partial class Profile : NMHBehaviour
{
	/// <summary>
	/// Width passed to WrapTextW every time the comment is put into its label, both after editing
	/// and after loading.
	/// </summary>
	[NonSerialized]
	private static int COMMENT_1LINE_LEN = 36;

	/// <summary>
	/// Shown in place of the comment when a comment id exists but fetching its text fails, times
	/// out or returns no messages.
	/// </summary>
	[NonSerialized]
	private static string COMMENT_DEFAULT = "よろしくお願いします！";

	[NonSerialized]
	protected static string DUMMY_ICON_NAME = "dummy";

	/// <summary>
	/// Set true only at the very end of setup, after the labels are filled and the loading panel is
	/// closed; nothing here sets it back to false.
	/// </summary>
	[NonSerialized]
	public static bool INIT_FINISHED = false;

	/// <summary>
	/// Pairs a caption label with a value label for one row. The helpers below write to a row only
	/// when the row and its Value label are both present.
	/// </summary>
	[Serializable]
	public class NameAndValue
	{
		public NMHLabel 項目名;

		public NMHLabel 内容表示;

		public NameAndValue()
		{
		}

		public NMHLabel Name
		{
			get
			{
				return 項目名;
			}
		}

		public NMHLabel Value
		{
			get
			{
				return 内容表示;
			}
		}
	}

	/// <summary>
	/// When set, Start makes no server requests and setupWishWindow fills every slot with
	/// placeholder buttons; other members read it through withouData.
	/// </summary>
	public bool デバッグ確認用;

	public NMHLabel タイトル;

	public NMHLabel サブタイトル;

	public UISprite アバターアイコン;

	public Profile.NameAndValue 称号 = new Profile.NameAndValue();

	public WindowChild.Button 称号ボタンB;

	public Profile.NameAndValue 名前 = new Profile.NameAndValue();

	public Profile.NameAndValue タイプ = new Profile.NameAndValue();

	public Profile.NameAndValue 必殺技 = new Profile.NameAndValue();

	public WindowChild.Button 必殺技ボタンB;

	public Profile.NameAndValue コメント = new Profile.NameAndValue();

	public WindowChild.Button コメントボタン;

	/// <summary>
	/// Raw, unwrapped comment text. The label shows a wrapped copy, so this is the text handed back
	/// to the comment editor when it is reopened.
	/// </summary>
	private string _commentText = string.Empty;

	public Profile.NameAndValue ステータスレベル = new Profile.NameAndValue();

	public Profile.NameAndValue ステータス経験値 = new Profile.NameAndValue();

	public Profile.NameAndValue ステータスお金 = new Profile.NameAndValue();

	public Profile.NameAndValue ステータスゴッツポイント = new Profile.NameAndValue();

	public WindowChild.Button ステータスレベルタッチエリアB;

	public WindowChild.Button ステータスゴッツタッチエリアB;

	public Profile.NameAndValue 履歴総合 = new Profile.NameAndValue();

	public Profile.NameAndValue 履歴攻撃時 = new Profile.NameAndValue();

	public Profile.NameAndValue 履歴防御時 = new Profile.NameAndValue();

	public WindowChild.Button 履歴タッチエリアB;

	/// <summary>
	/// Only the first two entries are written: entry 0 gets the bp level text and entry 1 gets the
	/// RP total. A shorter array is tolerated.
	/// </summary>
	public Profile.NameAndValue[] ランク;

	public WindowChild.Button ランクボタン;

	public Profile.NameAndValue コレクション種類 = new Profile.NameAndValue();

	public Profile.NameAndValue コレクションコンプ種 = new Profile.NameAndValue();

	public WindowChild.Button コレクションタッチエリアB;

	/// <summary>
	/// Awake wires indices 0 to 4. Missing indices or null entries are skipped by setFooterButton,
	/// and extra entries get no handler.
	/// </summary>
	public WindowChild.Button[] 下部ボタンB;

	public WindowChild サブウィンドウ;

	public WishWindow ウィッシュウィンドウ;

	public GameObject トレード新着;

	public GameObject プレゼント新着;

	public GameObject 仲間新着;

	/// <summary>
	/// Set by onCreateParamterFromAppFlow before Start reads it, and passed to setup as is_player.
	/// </summary>
	private bool _isPlayerMode = true;

	/// <summary>
	/// These three fields are filled only by the success callbacks in setup. Each stays null until
	/// its request succeeds, and later windows read them without re-requesting.
	/// </summary>
	private SysaTra.APIRespLogListGet _curLogList;

	private SysaTra.APIRespProfileGet _curProfile;

	private SysaTra.APIRespCollectionListGet _curCollection;

	/// <summary>
	/// X positions the windows start at, recorded in Awake; openSubWindow slides each window back
	/// to this value when it closes.
	/// </summary>
	private float _SubWin0StartX;

	private float _SubWin1StartX;

	/// <summary>
	/// Icon of wish slot 0 as laid out in the scene. It is put back on empty slots so an earlier
	/// thumbnail does not remain.
	/// </summary>
	private UIAtlas _defaultWishIconAtlas;

	private string _defaultWishIconName;

	private bool _subWindowOpenped;

	/// <summary>
	/// True while a sub-window is open. setupStatusWindow or setupWishWindow sets it, that window's
	/// button clears it, and openSubWindow polls it before sliding the window back.
	/// </summary>
	private bool _subWindowWaitFlag;

	public bool withouData
	{
		get
		{
			return デバッグ確認用;
		}
	}

	public NMHLabel Title
	{
		get
		{
			return タイトル;
		}
	}

	public NMHLabel SubTitle
	{
		get
		{
			return サブタイトル;
		}
	}

	public UISprite AvatarIcon
	{
		get
		{
			return アバターアイコン;
		}
	}

	public Profile.NameAndValue Honor
	{
		get
		{
			return 称号;
		}
	}

	public WindowChild.Button HonorButton
	{
		get
		{
			return 称号ボタンB;
		}
	}

	public Profile.NameAndValue ProfileName
	{
		get
		{
			return 名前;
		}
	}

	public Profile.NameAndValue Type
	{
		get
		{
			return タイプ;
		}
	}

	public Profile.NameAndValue SpArts
	{
		get
		{
			return 必殺技;
		}
	}

	public WindowChild.Button SpArtsButton
	{
		get
		{
			return 必殺技ボタンB;
		}
	}

	public Profile.NameAndValue Comment
	{
		get
		{
			return コメント;
		}
	}

	public WindowChild.Button CommentButton
	{
		get
		{
			return コメントボタン;
		}
	}

	public Profile.NameAndValue StatusLevel
	{
		get
		{
			return ステータスレベル;
		}
	}

	public Profile.NameAndValue StatusExp
	{
		get
		{
			return ステータス経験値;
		}
	}

	public Profile.NameAndValue StatusGold
	{
		get
		{
			return ステータスお金;
		}
	}

	public Profile.NameAndValue StatusGotsPoint
	{
		get
		{
			return ステータスゴッツポイント;
		}
	}

	public WindowChild.Button StatusLevelButton
	{
		get
		{
			return ステータスレベルタッチエリアB;
		}
	}

	public WindowChild.Button StatusGotsButton
	{
		get
		{
			return ステータスゴッツタッチエリアB;
		}
	}

	public Profile.NameAndValue History
	{
		get
		{
			return 履歴総合;
		}
	}

	public Profile.NameAndValue HistoryAttack
	{
		get
		{
			return 履歴攻撃時;
		}
	}

	public Profile.NameAndValue HistoryDefence
	{
		get
		{
			return 履歴防御時;
		}
	}

	public WindowChild.Button HistoryButton
	{
		get
		{
			return 履歴タッチエリアB;
		}
	}

	public Profile.NameAndValue[] Rank
	{
		get
		{
			return ランク;
		}
	}

	public WindowChild.Button RankButton
	{
		get
		{
			return ランクボタン;
		}
	}

	public Profile.NameAndValue Collection
	{
		get
		{
			return コレクション種類;
		}
	}

	public Profile.NameAndValue CollectionComp
	{
		get
		{
			return コレクションコンプ種;
		}
	}

	public WindowChild.Button CollectionButton
	{
		get
		{
			return コレクションタッチエリアB;
		}
	}

	public WindowChild.Button[] FooterButtons
	{
		get
		{
			return 下部ボタンB;
		}
	}

	public WindowChild SubWindow
	{
		get
		{
			return サブウィンドウ;
		}
	}

	public WishWindow WishWindow
	{
		get
		{
			return ウィッシュウィンドウ;
		}
	}

	public GameObject NewIconTrade
	{
		get
		{
			return トレード新着;
		}
	}

	public GameObject NewIconPresent
	{
		get
		{
			return プレゼント新着;
		}
	}

	public GameObject NewIconFriend
	{
		get
		{
			return 仲間新着;
		}
	}

	/// <summary>
	/// Converts any value with ToString before assigning it. A null label is ignored, so optional
	/// labels can be left unassigned in the scene.
	/// </summary>
	private void setText(NMHLabel o, object t)
	{
		if (o != null)
		{
			o.text = t.ToString();
		}
	}

	/// <summary>
	/// Writes the caption side of a row; used for the second Rank row to set its heading.
	/// </summary>
	private void setDataName(Profile.NameAndValue o, object t)
	{
		if (o != null && o.Value != null)
		{
			o.Name.text = t.ToString();
		}
	}

	/// <summary>
	/// Writes the value side of a row, converting numbers and other objects with ToString.
	/// </summary>
	private void setText(Profile.NameAndValue o, object t)
	{
		if (o != null && o.Value != null)
		{
			o.Value.text = t.ToString();
		}
	}

	/// <summary>
	/// Returns an empty string when the row or its value label is missing, instead of throwing.
	/// </summary>
	private string getText(Profile.NameAndValue o)
	{
		return (!(o != null && o.Value != null) ? string.Empty : o.Value.text);
	}

	/// <summary>
	/// Labels are cleared first so no stale text shows while setup runs. Each optional button is
	/// hooked only when assigned. Handlers that only throw a flow event leave the actual screen
	/// change to AppFlow.
	/// </summary>
	public void Awake()
	{
		this.setEmpty();
		if (HonorButton != null)
		{
			HonorButton.addHandler(delegate
			{
				AppFlow.FlowBase2.throwEvent("honor");
			});
		}
		if (SpArtsButton != null)
		{
			SpArtsButton.addHandler(delegate
			{
				AppFlow.FlowBase2.throwEvent("hissatsu");
			});
		}
		if (CommentButton != null)
		{
			CommentButton.set(delegate
			{
				// A new comment editor is created on each click. The assertion exceptions stop the
				// handler if the prefab or its GotzWindow component cannot be found.
				GameObject gameObject = NMHBehaviour.instantiateResource("UI/GotzWindowMain");
				if (gameObject == null)
				{
					throw new AssertionFailedException("o != null");
				}
				GotzWindow component = gameObject.GetComponent<GotzWindow>();
				if (component == null)
				{
					throw new AssertionFailedException("c != null");
				}
				// The editor calls this with the edited text, which is stored raw and shown
				// wrapped. The paired c1 is an empty cancel callback, so cancelling changes
				// nothing.
				Action<string> t = delegate(string text)
				{
					this._commentText = text;
					this.setText(this.Comment, ExtensionModule.WrapTextW(text, Profile.COMMENT_1LINE_LEN));
				};
				Action c1 = delegate()
				{
				};
				component.startCommentMode(this._commentText, t, c1);
			});
		}
		this.setFooterButton(0, delegate()
		{
			AppFlow.FlowBase2.throwEvent("present");
		});
		this.setFooterButton(1, delegate()
		{
			AppFlow.FlowBase2.throwEvent("trade");
		});
		this.setFooterButton(2, delegate()
		{
			AppFlow.FlowBase2.throwEvent("friend");
		});
		this.setFooterButton(3, delegate()
		{
			AppFlow.FlowBase2.throwEvent("item");
		});
		// The wish list is filled from the stored log list, and the wait flag is set, before the
		// slide coroutine starts polling that flag.
		this.setFooterButton(4, delegate()
		{
			this.setupWishWindow();
			StartCoroutine(this.openSubWindow(((Component)this.WishWindow).gameObject, _SubWin1StartX));
		});
		if (StatusLevelButton != null)
		{
			StatusLevelButton.addHandler(delegate
			{
				this.setupStatusWindow();
				StartCoroutine(
					this.openSubWindow(
						((Component)this.SubWindow).gameObject,
						_SubWin0StartX
					)
				);
			});
		}
		if (StatusGotsButton != null)
		{
			StatusGotsButton.addHandler(delegate
			{
				AppFlow.FlowBase2.throwEvent("status_gots");
			});
		}
		if (HistoryButton != null)
		{
			HistoryButton.addHandler(delegate
			{
				AppFlow.FlowBase2.throwEvent("history");
			});
		}
		if (CollectionButton != null)
		{
			CollectionButton.addHandler(delegate
			{
				AppFlow.FlowBase2.throwEvent("collection");
			});
		}
		if (RankButton != null)
		{
			RankButton.addHandler(delegate
			{
				AppFlow.FlowBase2.throwEvent("rank");
			});
		}
		// The start positions are read during Awake, before any click can run openSubWindow. Both
		// windows must be assigned, or these lines throw.
		_SubWin0StartX = ((Component)SubWindow).transform.localPosition.x;
		_SubWin1StartX = ((Component)WishWindow).transform.localPosition.x;
		// Slot 0's scene icon is captured here, before any wish thumbnail can replace it.
		UISprite wishIcon = WishWindow.getButtonIcon(0);
		if (wishIcon != null)
		{
			_defaultWishIconAtlas = wishIcon.atlas;
			_defaultWishIconName = wishIcon.spriteName;
		}
	}

	/// <summary>
	/// Index out of range, a null array, a null button or a null handler all make this return
	/// quietly. For example, with three footer buttons, the calls for indices 3 and 4 in Awake do
	/// nothing.
	/// </summary>
	public void setFooterButton(int idx, Action handler)
	{
		if (RuntimeServices.op_Equality(FooterButtons, null) || idx < 0 || idx >= FooterButtons.Length)
		{
			return;
		}
		WindowChild.Button button = FooterButtons[RuntimeServices.NormalizeArrayIndex(FooterButtons, idx)];
		if (button == null)
		{
			return;
		}
		if (handler != null)
		{
			button.addHandler(delegate
			{
				handler();
			});
		}
	}

	/// <summary>
	/// In player mode the id comes from UserData; otherwise it is LastSelectedFriendID. With the
	/// debug flag set, no request is made and the labels stay empty.
	/// </summary>
	public void Start()
	{
		if (!withouData)
		{
			CurrentUIData currentUIData = CurrentUIData.Instance();
			int user_id = ((!_isPlayerMode) ? currentUIData.LastSelectedFriendID : UserData.Instance().mId);
			StartCoroutine(setup(user_id, _isPlayerMode));
		}
	}

	private void setEmpty()
	{
		setText(Title, string.Empty);
		setText(SubTitle, string.Empty);
		setText(ProfileName, string.Empty);
		setText(Honor, string.Empty);
		setText(Type, string.Empty);
		setText(SpArts, string.Empty);
		setText(Comment, string.Empty);
		setText(StatusLevel, string.Empty);
		setText(StatusExp, string.Empty);
		setText(StatusGold, string.Empty);
		setText(StatusGotsPoint, string.Empty);
		setText(History, string.Empty);
		setText(HistoryAttack, string.Empty);
		setText(HistoryDefence, string.Empty);
		// Rank may hold fewer than two rows, so each index is checked before use.
		if (Rank != null)
		{
			if (Rank.Length > 0)
			{
				setText(Rank[0], string.Empty);
			}
			if (Rank.Length > 1)
			{
				setText(Rank[1], string.Empty);
			}
		}
		setText(Collection, string.Empty);
		setText(CollectionComp, string.Empty);
	}

	/// <summary>
	/// Only the exact string "other" switches to viewing a friend; any other value, including null,
	/// selects the local player.
	/// </summary>
	public void onCreateParamterFromAppFlow(string param)
	{
		if (param == "other")
		{
			_isPlayerMode = false;
		}
		else
		{
			_isPlayerMode = true;
		}
	}

	/// <summary>
	/// Works in two steps. createMessage stores the text and yields a TextID, then
	/// profileCommentSet sends that id. The label and the loading panel are updated once the second
	/// request has finished.
	/// </summary>
	private IEnumerator setCommentRoutine(string comment)
	{
		CommonPanelUI cpnl = SystemProgram.GetCommonPanelUI();
		cpnl.startNowLoading();
		FlowUtil.OsaCreateMessage cr = FlowUtil.createMessage(comment, 0, "profile");
		while (!cr.isFinished)
		{
			yield return null;
		}
		if (cr.isError)
		{
			cpnl.endNowLoading();
			string error_msg = "サーバーとの通信に失敗しました。";
			PopupBoard.Error("コメント作成エラー", error_msg, "prof_select");
			yield break;
		}
		bool finished = false;
		bool isError = false;
		SyretixProfileCommentSetApiArgs commentApiArgs = new SyretixProfileCommentSetApiArgs();
		commentApiArgs.textdata_id = cr.TextID;
		// Status 0 counts as success. Each key is read in its own try block because the LitJson
		// indexer throws on a missing key, so a response lacking one key still applies the others.
		Action<SyretixApiResponse> completeCb = delegate(SyretixApiResponse respbody)
		{
			if (respbody.status == 0)
			{
				UserData userData = UserData.Instance();
				try
				{
					JsonData playerUpdate = respbody.result["playerUpdate"];
					if (playerUpdate != null)
					{
						userData.updatePlayerUpdate(playerUpdate);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if ("profileCommentSet" != "profileGet" && "profileCommentSet" != "battleStart" && "profileCommentSet" != "battleEnter")
					{
						JsonData player = respbody.result["player"];
						if (player != null)
						{
							userData.updatePlayer(player);
						}
					}
				}
				catch (Exception)
				{
				}
				try
				{
					JsonData userUpdate = respbody.result["userUpdate"];
					if (userUpdate != null)
					{
						userData.updatePlayerUpdate(userUpdate);
					}
				}
				catch (Exception)
				{
				}
			}
			else
			{
				isError = true;
			}
			finished = true;
		};
		Action<OsaError> errorCb = delegate(OsaError errcode)
		{
			finished = true;
			isError = true;
		};
		SyretixApi.profileCommentSet(commentApiArgs, completeCb, errorCb);
		while (!finished)
		{
			yield return null;
		}
		setText(Comment, ExtensionModule.WrapTextW(comment, COMMENT_1LINE_LEN));
		cpnl.endNowLoading();
	}

	/// <summary>
	/// Runs the three requests one after another, polling a finished flag each frame. It stops
	/// early when the profile or the collection ends up null. Otherwise it loads the comment, fills
	/// every label and closes the loading panel.
	/// </summary>
	private IEnumerator setup(int user_id, bool is_player)
	{
		CommonPanelUI common_panel = SystemProgram.GetCommonPanelUI();
		common_panel.startNowLoading();
		CurrentUIData currentUIData = CurrentUIData.Instance();
		UserData userData = UserData.Instance();
		// Cleared first so that a failed request leaves them null, which the checks below use to
		// stop.
		_curLogList = null;
		_curProfile = null;
		bool logList_finished = false;
		bool logList_isError = false;
		SyretixLogListGetApiArgs logListApiArgs = new SyretixLogListGetApiArgs();
		logListApiArgs.user_id = user_id;
		Action<SyretixApiResponse> completeCb = delegate(SyretixApiResponse respbody)
		{
			// The wrapper is built before the status is checked, but it is stored in _curLogList
			// only on success.
			SysaTra.APIRespLogListGet lastRes = new SysaTra.APIRespLogListGet(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (respbody.status == 0)
			{
				userData = UserData.Instance();
				try
				{
					JsonData playerUpdate = respbody.result["playerUpdate"];
					if (playerUpdate != null)
					{
						userData.updatePlayerUpdate(playerUpdate);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if ("logListGet" != "profileGet" && "logListGet" != "battleStart" && "logListGet" != "battleEnter")
					{
						JsonData player = respbody.result["player"];
						if (player != null)
						{
							userData.updatePlayer(player);
						}
					}
				}
				catch (Exception)
				{
				}
				try
				{
					JsonData userUpdate = respbody.result["userUpdate"];
					if (userUpdate != null)
					{
						userData.updatePlayerUpdate(userUpdate);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					_curLogList = lastRes;
				}
				catch (Exception ex)
				{
					string str = ("reqnmhspapi ok_block: " + ex).ToString();
					NetLogger.AppLog(str, "Profile", 297);
					Debug.LogError(str);
				}
			}
			else
			{
				// On failure, a communication error popup is shown and _curLogList stays null, so
				// the whole block below is skipped.
				logList_isError = true;
				PopupBoard.CommunicationError(status, "my_room");
			}
			logList_finished = true;
		};
		Action<OsaError> errorCb = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			logList_finished = true;
			logList_isError = true;
		};
		SyretixApi.logListGet(logListApiArgs, completeCb, errorCb);
		while (!logList_finished)
		{
			yield return null;
		}
		if (_curLogList != null)
		{
			SysaTra.APIRespProfileGet lastSelectProfile = currentUIData.LastSelectedFriendProfile;
			bool profile_finished;
			bool profile_isError;
			// The player's own profile is always fetched. Another player's profile is fetched
			// again when there is no cached one or it belongs to a different id. Otherwise the
			// cached LastSelectedFriendProfile is reused.
			if (is_player || lastSelectProfile == null || lastSelectProfile.player.id != user_id)
			{
				profile_finished = false;
				profile_isError = false;
				SyretixProfileGetApiArgs profileGetApiArgs = new SyretixProfileGetApiArgs();
				profileGetApiArgs.player_id = user_id;
				// Unlike the other callbacks, this one does not apply the "player" key; only
				// playerUpdate and userUpdate reach UserData.
				Action<SyretixApiResponse> completeCb2 = delegate(SyretixApiResponse respbody)
				{
					SysaTra.APIRespProfileGet lastRes = new SysaTra.APIRespProfileGet(respbody.result);
					SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
					if (respbody.status == 0)
					{
						userData = UserData.Instance();
						try
						{
							JsonData playerUpdate = respbody.result["playerUpdate"];
							if (playerUpdate != null)
							{
								userData.updatePlayerUpdate(playerUpdate);
							}
						}
						catch (Exception)
						{
						}
						try
						{
							JsonData userUpdate = respbody.result["userUpdate"];
							if (userUpdate != null)
							{
								userData.updatePlayerUpdate(userUpdate);
							}
						}
						catch (Exception)
						{
						}
						try
						{
							_curProfile = lastRes;
						}
						catch (Exception ex)
						{
							string str = ("reqnmhspapi ok_block: " + ex).ToString();
							NetLogger.AppLog(str, "Profile", 323);
							Debug.LogError(str);
						}
					}
					else
					{
						profile_isError = true;
						PopupBoard.CommunicationError(status, "my_room");
					}
					profile_finished = true;
				};
				Action<OsaError> errorCb2 = delegate(OsaError errcode)
				{
					PopupBoard.CommunicationError(errcode, "my_room");
					profile_finished = true;
					profile_isError = true;
				};
				SyretixApi.profileGet(profileGetApiArgs, completeCb2, errorCb2);
				while (!profile_finished)
				{
					yield return null;
				}
			}
			else if (!is_player)
			{
				_curProfile = lastSelectProfile;
			}
			// Stops when neither the request nor the cache supplied a profile, for example after
			// profileGet failed.
			if (_curProfile == null)
			{
				yield break;
			}
			// Caches the profile so a later visit to the same friend can reuse it instead of
			// calling profileGet again.
			currentUIData.setLastSelectedFriendProfile(_curProfile);
			bool collection_finished = false;
			bool collection_isError = false;
			SyretixCollectionListGetApiArgs collectionApiArgs = new SyretixCollectionListGetApiArgs();
			collectionApiArgs.user_id = user_id;
			Action<SyretixApiResponse> completeCb3 = delegate(SyretixApiResponse respbody)
			{
				SysaTra.APIRespCollectionListGet lastRes = new SysaTra.APIRespCollectionListGet(respbody.result);
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
				if (respbody.status == 0)
				{
					userData = UserData.Instance();
					try
					{
						JsonData playerUpdate = respbody.result["playerUpdate"];
						if (playerUpdate != null)
						{
							userData.updatePlayerUpdate(playerUpdate);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						if ("collectionListGet" != "profileGet" && "collectionListGet" != "battleStart" && "collectionListGet" != "battleEnter")
						{
							JsonData player = respbody.result["player"];
							if (player != null)
							{
								userData.updatePlayer(player);
							}
						}
					}
					catch (Exception)
					{
					}
					try
					{
						JsonData userUpdate = respbody.result["userUpdate"];
						if (userUpdate != null)
						{
							userData.updatePlayerUpdate(userUpdate);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						_curCollection = lastRes;
					}
					catch (Exception ex)
					{
						string str = ("reqnmhspapi ok_block: " + ex).ToString();
						NetLogger.AppLog(str, "Profile", 297);
						Debug.LogError(str);
					}
				}
				else
				{
					collection_isError = true;
					PopupBoard.CommunicationError(status, "my_room");
				}
				collection_finished = true;
			};
			Action<OsaError> errorCb3 = delegate(OsaError errcode)
			{
				PopupBoard.CommunicationError(errcode, "my_room");
				collection_finished = true;
				collection_isError = true;
			};
			SyretixApi.collectionListGet(collectionApiArgs, completeCb3, errorCb3);
			while (!collection_finished)
			{
				yield return null;
			}
			if (_curCollection == null)
			{
				yield break;
			}
			// Reset so that a log list without comment_id leaves the comment empty rather than
			// showing the previous text.
			_commentText = string.Empty;
			if (_curLogList.contains("comment_id"))
			{
				bool in_black_list = false;
				// Another player's comment is loaded only when BlackListGetter reports them as not
				// listed; the local player's own comment is always loaded.
				if (!is_player)
				{
					BlackListGetter blackListGetter = BlackListGetter.Instance();
					BlackListGetter.Req bl_req = blackListGetter.isInBlackList(
						user_id,
						delegate(bool b)
						{
							in_black_list = b;
						});
					while (!bl_req.finished)
					{
						yield return null;
					}
				}
				if (!in_black_list)
				{
					string comment_uid = _curLogList.comment_id;
					if (!string.IsNullOrEmpty(comment_uid))
					{
						FlowUtil.OsaGetMessage getMessage = FlowUtil.getMessage("profile", new string[] { comment_uid });
						// Waits at most 3 seconds of frame time, about 180 frames at 60 fps. If
						// the wait ends with no messages, the default comment is used.
						float timeout_count = 3f;
						while (timeout_count > 0f && !getMessage.IsEnd)
						{
							timeout_count -= Time.deltaTime;
							yield return null;
						}
						if (!getMessage.isError && getMessage.Messages != null && getMessage.Messages.Length > 0)
						{
							// This local shadows the field, so the assignment below writes through
							// this. An empty first message leaves the comment empty instead of
							// using the default.
							string _commentText = getMessage.Messages[0];
							if (!string.IsNullOrEmpty(_commentText))
							{
								this._commentText = _commentText;
							}
						}
						else
						{
							this._commentText = Profile.COMMENT_DEFAULT;
						}
					}
				}
			}
			// Sub-windows are hidden and this object is activated before the labels are filled.
			SubWindow.gameObject.SetActiveRecursively(false);
			WishWindow.gameObject.SetActiveRecursively(false);
			((Component)this).gameObject.SetActiveRecursively(true);
			setText(Title, _curProfile.player.name);
			setText(SubTitle, "レベル" + _curProfile.player.level);
			if (is_player)
			{
				currentUIData.setPlayerAvatarIcon(AvatarIcon);
			}
			else
			{
				try
				{
					UIItemUtil.setAvatarUrlImage(AvatarIcon, _curProfile.player.avatar.imageUrl);
				}
				catch (Exception)
				{
				}
			}
			setText(ProfileName, _curProfile.player.name);
			if (_curLogList.titleMaster != null)
			{
				setText(Honor, _curLogList.titleMaster.name);
			}
			else
			{
				setText(Honor, "なし");
			}
			// The job number is cast to the Style enum and shown by its enum name.
			Style job = (Style)_curProfile.player.job;
			setText(Type, job.ToString());
			if (_curLogList.contains("special"))
			{
				setText(SpArts, _curLogList.special.master.name);
			}
			else
			{
				setText(SpArts, string.Empty);
			}
			setText(Comment, ExtensionModule.WrapTextW(_commentText, Profile.COMMENT_1LINE_LEN));
			setText(StatusLevel, _curProfile.player.level);
			// Experience and gold are shown only for the local player; other players get
			// placeholder text.
			if (is_player)
			{
				string exp_str = userData.experienceDisplayString();
				setText(StatusExp, exp_str);
				setText(StatusGold, _curProfile.player.gold);
			}
			else
			{
				setText(StatusExp, "？？");
				setText(StatusGold, "？？");
			}
			setText(StatusGotsPoint, _curLogList.gatya_pt);
			// Formats a win/lose pair. For example, win 12 and lose 3 gives "12勝3敗".
			Func<SysaTra.APIRespWinLoseNum, string> wl_func = delegate(SysaTra.APIRespWinLoseNum wl)
			{
				return wl.win + "勝" + wl.lose + "敗";
			};
			setText(History, wl_func(_curLogList.battlecounts.total));
			if (is_player)
			{
				setText(HistoryAttack, wl_func(_curLogList.battlecounts.attack));
				setText(HistoryDefence, wl_func(_curLogList.battlecounts.defence));
			}
			else
			{
				setText(HistoryAttack, "？勝？敗");
				setText(HistoryDefence, "？勝？敗");
			}
			if (Rank != null)
			{
				int bpLevel = _curLogList.rankdata.bp_level;
				// The lookup returns at least two strings. Row 0 shows element 1 above element 0,
				// on separate lines.
				string[] bp_strs = MasterDB.getBpLevelText((uint)bpLevel);
				if (Rank.Length > 0)
				{
					setText(Rank[0], (bp_strs[1] + "\n") + bp_strs[0]);
				}
				if (Rank.Length > 1)
				{
					int bp = _curProfile.player.bp;
					setDataName(Rank[1], "RP-all：");
					setText(Rank[1], new StringBuilder().Append(bp).ToString());
				}
			}
			int total_col_num = _curCollection.total_collection_num;
			int total_comp_num = _curCollection.total_complete_num;
			setText(Collection, total_col_num + "個");
			setText(CollectionComp, total_comp_num + "種");
			if (is_player)
			{
				Notification notification = userData.notification;
				if (NewIconTrade != null)
				{
					NewIconTrade.SetActiveRecursively(notification.isTradeNew());
				}
				if (NewIconPresent != null)
				{
					NewIconPresent.SetActiveRecursively(notification.isPresentNew());
				}
				if (NewIconFriend != null)
				{
					NewIconFriend.SetActiveRecursively(notification.isFriendNew());
				}
			}
			// Outside the editor, the loading panel stays up for an extra 1.5 seconds; in the
			// editor there is no extra wait.
			double timeout = ((!Application.isEditor) ? 1.5 : 0.0);
			if (timeout > 0.0)
			{
				yield return new WaitForSeconds((float)timeout);
			}
			common_panel.endNowLoading();
			INIT_FINISHED = true;
		}
	}

	/// <summary>
	/// Reads _curProfile, so it needs setup to have stored a profile. bodyText index 0 gets a
	/// caption and the odd indices 1 to 15 get values. Clicking the window body clears the wait
	/// flag, which lets openSubWindow close it.
	/// </summary>
	public void setupStatusWindow()
	{
		_subWindowOpenped = false;
		((Component)SubWindow).gameObject.SetActiveRecursively(true);
		_subWindowWaitFlag = true;
		SubWindow.setBodyButton(delegate
		{
			_subWindowWaitFlag = false;
		});
		SubWindow.Title = "STATUS詳細";
		// Joins a current and a maximum value. For example, 12 and 20 gives "12/20".
		Func<object, object, string> slashConv = (object vmin, object vmax) => vmin.ToString() + "/" + vmax;
		SysaTra.APIRespPlayerObject player = _curProfile.player;
		setText(SubWindow.bodyText[0], "行動コスト:");
		int atkP = SysaTra.SysaTraModule.totalAttack(
			_curProfile.equipList,
			EquipmentType.WEAPON_ASSASSIN);
		int atkH = SysaTra.SysaTraModule.totalAttack(_curProfile.equipList, EquipmentType.WEAPON_HITMAN);
		int atkG = SysaTra.SysaTraModule.totalAttack(_curProfile.equipList, EquipmentType.WEAPON_GRAPPLER);
		int defChain = 0;
		// range(5, 9) yields 5 through 8, so the defence totals of those four equipment types are
		// summed.
		foreach (int k in Builtins.range(5, 9))
		{
			defChain += SysaTra.SysaTraModule.totalDefence(_curProfile.equipList, (EquipmentType)k);
		}
		// Uses _isPlayerMode, which is the same value setup received as is_player.
		if (_isPlayerMode)
		{
			UserData d = UserData.Instance();
			setText(SubWindow.bodyText[1], slashConv(d.mApNow, d.mApMax));
			setText(SubWindow.bodyText[3], slashConv(d.fApNow, d.fApMax));
			setText(SubWindow.bodyText[5], slashConv(d.dApNow, d.dApMax));
			setText(SubWindow.bodyText[7], (atkP + atkH + atkG));
			setText(SubWindow.bodyText[9], defChain);
			setText(SubWindow.bodyText[11], atkP);
			setText(SubWindow.bodyText[13], atkH);
			setText(SubWindow.bodyText[15], atkG);
		}
		else
		{
			setText(SubWindow.bodyText[1], "？？/？？");
			setText(SubWindow.bodyText[3], "？？/？？");
			// For another player, only the d_ap pair and the summed attack are shown; every other
			// value is a placeholder.
			setText(SubWindow.bodyText[5], slashConv(player.d_ap, player.d_ap_max));
			setText(SubWindow.bodyText[7], (atkP + atkH + atkG));
			setText(SubWindow.bodyText[9], "？？");
			setText(SubWindow.bodyText[11], "？？");
			setText(SubWindow.bodyText[13], "？？");
			setText(SubWindow.bodyText[15], "？？");
		}
	}

	/// <summary>
	/// Fills each wish slot with a remove button when the slot holds an available wish, and with an
	/// add button otherwise. The close button clears the wait flag that openSubWindow polls.
	/// </summary>
	public void setupWishWindow()
	{
		_subWindowOpenped = false;
		WishWindow wish_wnd = WishWindow;
		wish_wnd.Title = "ウィッシュリスト";
		_subWindowWaitFlag = true;
		wish_wnd.setCloseButton(delegate
		{
			_subWindowWaitFlag = false;
		});
		int maxSlot = wish_wnd.ButtonNum;
		if (withouData)
		{
			for (int i = 0; i < maxSlot; i++)
			{
				int idx = i;
				wish_wnd.setButton(idx, "追加", null, delegate(object p)
				{
				});
			}
		}
		else
		{
			SysaTra.APIRespWantItem[] wishes = _curLogList.wants;
			wish_wnd.disableAllSlots();
			int wishLen = wishes.Length;
			// Shows at most as many wishes as there are buttons. For example, 5 wishes and 3
			// buttons give 3; 2 wishes give 2, and the other slots stay as disableAllSlots left
			// them.
			int show_num = ((wishLen <= maxSlot) ? wishLen : maxSlot);
			for (int j = 0; j < show_num; j++)
			{
				int idx = j;
				SysaTra.APIRespWantItem wi = wishes[RuntimeServices.NormalizeArrayIndex(wishes, idx)];
				if (wi != null && wi.available)
				{
					// The array and slot travel as an object[] payload, which the handler unpacks
					// to start removeWish for that slot.
					wish_wnd.setButton(idx, "削除", new object[2] { wishes, idx }, delegate(object p)
					{
						object[] tpl_0 = p as object[];
						SysaTra.APIRespWantItem[] tpl_1 = tpl_0[0] as SysaTra.APIRespWantItem[];
						int tpl_2 = RuntimeServices.UnboxInt32(tpl_0[1]);
						StartCoroutine(removeWish(tpl_1, tpl_2));
					});
					UISprite button_icon = wish_wnd.getButtonIcon(idx);
					if (button_icon != null)
					{
						UIItemUtil.setThumb(button_icon, wi.thumb);
					}
				}
				else
				{
					// The add path stores the array and slot in CurrentUIData for the screen
					// reached through "select_wish".
					wish_wnd.setButton(idx, "追加", new object[2] { wishes, idx }, delegate(object p)
					{
						object[] tpl_0 = p as object[];
						SysaTra.APIRespWantItem[] tpl_1 = tpl_0[0] as SysaTra.APIRespWantItem[];
						int tpl_2 = RuntimeServices.UnboxInt32(tpl_0[1]);
						CurrentUIData currentUIData = CurrentUIData.Instance();
						currentUIData.CurrentSelectingWishes = tpl_1;
						currentUIData.CurrentSelectingWishSlot = tpl_2;
						AppFlow.FlowBase2.throwEvent("select_wish");
					});
					UISprite button_icon2 = wish_wnd.getButtonIcon(idx);
					if (button_icon2 != null)
					{
						// Restores the default icon captured in Awake so a thumbnail from an
						// earlier fill does not remain on an empty slot.
						button_icon2.atlas = _defaultWishIconAtlas;
						button_icon2.spriteName = _defaultWishIconName;
					}
				}
			}
		}
	}

	/// <summary>
	/// Slides the window from x0 to -320 in about 0.3 seconds, waits until the wait flag is
	/// cleared, then slides it back at the same speed. For example, x0 = -960 gives spd = 640 / 0.3
	/// ≈ 2133 units per second. When x0 is already at or past -320, the first loop does not run.
	/// </summary>
	public IEnumerator openSubWindow(GameObject win, float x0)
	{
		Transform transform = win.transform;
		float x = x0;
		int targetx = -320;
		float spd = (float)(targetx - x) / 0.3f;
		while (x < (float)targetx)
		{
			x += spd * Time.deltaTime;
			// Clamps the last step so the window stops exactly at -320.
			if (!(x <= (float)targetx))
			{
				x = targetx;
			}
			Vector3 position = transform.localPosition;
			position.x = x;
			transform.localPosition = position;
			yield return null;
		}
		while (_subWindowWaitFlag)
		{
			yield return null;
		}
		// Moves back by the same per-second speed, stopping on the first frame where x is at or
		// below x0.
		while (x > x0)
		{
			x -= spd * Time.deltaTime;
			Vector3 position = transform.localPosition;
			position.x = x;
			transform.localPosition = position;
			yield return null;
		}
		_subWindowOpenped = false;
	}

	/// <summary>
	/// Sends the full wish list with one slot emptied. On success it clears that local entry and
	/// rebuilds the wish window. An index outside the array ends the coroutine without a request.
	/// </summary>
	public IEnumerator removeWish(SysaTra.APIRespWantItem[] wishes, int index)
	{
		int maxSlot = wishes.Length;
		if (index < 0 || index >= maxSlot)
		{
			yield break;
		}
		SyretixWantsSetApiArgs wantsApiArgs = new SyretixWantsSetApiArgs();
		// Builds one WantItem per wish through the generator, in array order, so the indices match
		// the slots.
		SyretixWantsSetApiArgs.WantItem[] wants = (SyretixWantsSetApiArgs.WantItem[])Builtins.array(
			typeof(SyretixWantsSetApiArgs.WantItem),
			new Profile.WantItemGenerator(wishes));
		// For example, with 3 wishes and index 1, the request carries wish 0, an empty item with
		// type and id 0, and wish 2.
		wants[RuntimeServices.NormalizeArrayIndex(wants, index)].item_type = 0;
		wants[RuntimeServices.NormalizeArrayIndex(wants, index)].item_id = 0u;
		bool req_wants_setFinish = false;
		bool req_wants_setSuccess = false;
		bool req_wants_isError = false;
		wantsApiArgs.wants = wants;
		Action<SyretixApiResponse> completeCb = delegate(SyretixApiResponse respbody)
		{
			SysaTra.APIRespWantsSet lastRes = new SysaTra.APIRespWantsSet(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (respbody.status == 0)
			{
				UserData userData = UserData.Instance();
				try
				{
					JsonData playerUpdate = respbody.result["playerUpdate"];
					if (playerUpdate != null)
					{
						userData.updatePlayerUpdate(playerUpdate);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if ("wantsSet" != "profileGet" && "wantsSet" != "battleStart" && "wantsSet" != "battleEnter")
					{
						JsonData player = respbody.result["player"];
						if (player != null)
						{
							userData.updatePlayer(player);
						}
					}
				}
				catch (Exception)
				{
				}
				try
				{
					JsonData userUpdate = respbody.result["userUpdate"];
					if (userUpdate != null)
					{
						userData.updatePlayerUpdate(userUpdate);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					req_wants_setSuccess = true;
				}
				catch (Exception ex)
				{
					string str = ("reqnmhspapi ok_block: " + ex).ToString();
					NetLogger.AppLog(str, "Profile", 630);
					Debug.LogError(str);
				}
				// The loading panel is closed inside each callback path, because the coroutine
				// itself never closes it.
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}
			else
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				req_wants_isError = true;
				PopupBoard.CommunicationError(status, "my_room");
			}
			req_wants_setFinish = true;
		};
		Action<OsaError> errorCb = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			req_wants_setFinish = true;
			req_wants_isError = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.wantsSet(wantsApiArgs, completeCb, errorCb);
		while (!req_wants_setFinish)
		{
			yield return null;
		}
		// The local list is changed only after a successful response, then the window is rebuilt
		// from it.
		if (req_wants_setSuccess)
		{
			_curLogList.wants[RuntimeServices.NormalizeArrayIndex(_curLogList.wants, index)].clear();
			setupWishWindow();
		}
	}

	[Serializable]
	internal sealed partial class WantItemGenerator : GenericGenerator<SyretixWantsSetApiArgs.WantItem>
	{
		/// <summary>
		/// Wishes to convert, held so that each enumeration starts from the first element.
		/// </summary>
		private SysaTra.APIRespWantItem[] _wishes;

		public WantItemGenerator(SysaTra.APIRespWantItem[] wishes)
		{
			_wishes = wishes;
		}

		public override IEnumerator<SyretixWantsSetApiArgs.WantItem> GetEnumerator()
		{
			return new WantItemGenerator.Enumerator(_wishes);
		}

		/// <summary>
		/// One WantItem a step for each wish, in order.
		/// </summary>
		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<SyretixWantsSetApiArgs.WantItem>, IEnumerator
		{
			internal SysaTra.APIRespWantItem[] wishes;

			internal int index;

			public Enumerator(SysaTra.APIRespWantItem[] wishes)
			{
				this.wishes = wishes;
			}

			/// <summary>
			/// Each call converts the next wish with toApiArg and advances index. Once index
			/// reaches the array length, it reports the end.
			/// </summary>
			public override bool MoveNext()
			{
				if (index < wishes.Length)
				{
					return Yield(2, wishes[index++].toApiArg);
				}
				YieldDefault(1);
				return false;
			}
		}
	}
}

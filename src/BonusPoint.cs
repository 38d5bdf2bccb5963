/*
 * Lets the player spend a pool of status points across per-stat rows, then sends the allocation to
 * the server and moves to the next screen. Awake hides the UI. The main coroutine started from
 * Start loads the pool and base stats from UserData, wires each row's plus and minus buttons to
 * addPoint by row index, and polls each frame until the apply button sets a flag. addPoint and the
 * reset handler change _bonusTotal and _bonus together, so points only move between the pool and
 * the rows, and updateUI redraws after each change. After apply, the request's callbacks end the
 * loading overlay and change screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;
using UnityEngine;

[Serializable]
public class BonusPoint : NMHBehaviour
{
	/// <summary>
	/// When true, main uses a pool of 40 and skips the server request, going straight to the next
	/// screen.
	/// </summary>
	[NonSerialized]
	protected static bool DEBUG = false;
	public NMHLabel ボーナスポイント;
	public WindowChild.Button 振り分けボタン;
	public WindowChild.Button リセットボタン;
	public BonusPoint.PointManipulator[] ポイント操作;
	private string _nextScreenName;
	/// <summary>
	/// Unspent points. addPoint and the reset handler keep _bonusTotal plus the sum of _bonus equal
	/// to the pool that main loads.
	/// </summary>
	private int _bonusTotal;
	/// <summary>
	/// Value of each stat before allocation, indexed like the manipulators. It has three entries,
	/// and updateUI and the request rely on that.
	/// </summary>
	private int[] _base;
	/// <summary>
	/// Points allocated to each row in this session. addPoint and reset never let an entry go below
	/// zero.
	/// </summary>
	private int[] _bonus;
	public NMHLabel _bonusPoint
	{
		get
		{
			return this.ボーナスポイント;
		}
	}
	public WindowChild.Button _apply
	{
		get
		{
			return this.振り分けボタン;
		}
	}
	public WindowChild.Button _reset
	{
		get
		{
			return this.リセットボタン;
		}
	}
	public BonusPoint.PointManipulator[] _manipulators
	{
		get
		{
			return this.ポイント操作;
		}
	}
	/// <summary>
	/// Number of stat rows, taken from the manipulator array assigned in the inspector.
	/// </summary>
	private int _menuNum
	{
		get
		{
			return this._manipulators.Length;
		}
	}
	/// <summary>
	/// Defaults that main replaces with UserData values once it runs.
	/// </summary>
	public BonusPoint()
	{
		this.ポイント操作 = new BonusPoint.PointManipulator[0];
		this._bonusTotal = 100;
		this._base = new int[]
		{
			20,
			30,
			40
		};
		this._bonus = new int[3];
	}
	/// <summary>
	/// Shows or hides the pool label and the three labels of every row; the buttons are left
	/// unchanged.
	/// </summary>
	public void activateAll(bool b)
	{
		((Component)this._bonusPoint).gameObject.SetActiveRecursively(b);
		int num = 0;
		BonusPoint.PointManipulator[] manipulators = this._manipulators;
		for (int length = manipulators.Length; num < length; num++)
		{
			manipulators[num].activate(b);
		}
	}
	/// <summary>
	/// Keeps everything hidden until main has user data, so the defaults are never shown.
	/// </summary>
	public void Awake()
	{
		this.activateAll(false);
	}
	public void Start()
	{
		this.StartCoroutine(this.main());
	}
	/// <summary>
	/// Stops without showing anything if no UserData exists.
	/// </summary>
	private IEnumerator main()
	{
		UserData userData = UserData.Instance();
		if (userData == null)
		{
			yield break;
		}
		this._bonusTotal = userData.sp_point;
		if (BonusPoint.DEBUG)
		{
			this._bonusTotal = 40;
		}
		this._base[0] = userData.mApMax;
		this._base[1] = userData.fApMax;
		this._base[2] = userData.dApMax;
		// Sized by row count, so the bounds used by reset and addPoint match the manipulators.
		this._bonus = new int[this._menuNum];
		this.activateAll(true);
		for (int i = 0; i < this._menuNum; i++)
		{
			BonusPoint.PointManipulator manipulator = this._manipulators[i];
			if (manipulator == null)
			{
				continue;
			}
			// The row index is passed as the button parameter and unboxed in the handler, so each
			// button acts on its own row rather than on the loop variable.
			manipulator._incButton.set(i, new System.Action<object>((object param) =>
			{
				this.addPoint(RuntimeServices.UnboxInt32(param), 1);
				SoundTable.play_statusUp();
			}));
			manipulator._decButton.set(i, new System.Action<object>((object param) =>
			{
				this.addPoint(RuntimeServices.UnboxInt32(param), -1);
				SoundTable.play_statusDown();
			}));
		}
		// Returns every allocated point to the pool. For example, pool 3 with bonuses {2,0,1}
		// becomes pool 6 with {0,0,0}.
		this._reset.set(null, CompilerGenerated.ObjectActionFromAction.Adapt(new System.Action(() =>
		{
			for (int k = 0; k < this._bonus.Length; k++)
			{
				this._bonusTotal += this._bonus[k];
			}
			this._bonus = new int[this._menuNum];
			this.updateUI();
			SoundTable.play_statusReset();
		})));
		// Set by the apply handler. The loop below polls it once per frame, so allocation stays
		// open until apply is pressed.
		bool applied = false;
		this._apply.set(null, CompilerGenerated.ObjectActionFromAction.Adapt(new System.Action(() =>
		{
			SoundTable.play_statusComplete();
			applied = true;
		})));
		this.updateUI();
		while (!applied)
		{
			yield return null;
		}
		if (!BonusPoint.DEBUG)
		{
			bool finished = false;
			// Sends only the added amounts, taken from the first three rows in order.
			SyretixAssignStatusApiArgs args = new SyretixAssignStatusApiArgs();
			args.ap_max = this._bonus[0];
			args.fp_max = this._bonus[1];
			args.dp_max = this._bonus[2];
			// On status 0, each response key is applied to UserData in its own try, so a missing
			// or malformed key does not stop the others. The parsed response is then applied and
			// the screen changes to _nextScreenName, or to "my_room" when that is empty. Any other
			// status shows a communication error that returns to "my_room".
			System.Action<SyretixApiResponse> onSuccess = new System.Action<SyretixApiResponse>((SyretixApiResponse respbody) =>
			{
				SysaTra.APIRespAssignStatus response = new SysaTra.APIRespAssignStatus(respbody.result);
				int status = respbody.status;
				if (status == 0)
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
						JsonData player = respbody.result["player"];
						if (player != null)
						{
							userData.updatePlayer(player);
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
						UserData.Instance().updatePlayer(response.Json["player"]);
						UserData.Instance().updatePlayerUpdate(response.Json["playerUpdate"]);
						if (!string.IsNullOrEmpty(this._nextScreenName))
						{
							SystemProgram.ChangeAlmighty(this._nextScreenName);
						}
						else
						{
							SystemProgram.ChangeAlmighty("my_room");
						}
					}
					catch (Exception ex)
					{
						// Failures while applying the response or changing screen are logged
						// rather than thrown, and the loading overlay is still ended below.
						string message = "reqnmhspapi ok_block: " + ex.ToString();
						NetLogger.AppLog(message, "BonusPoint", 115);
						Debug.LogError(message);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();
				}
				else
				{
					SystemProgram.GetCommonPanelUI().endNowLoading();
					PopupBoard.CommunicationError((SyretixApiResponse.Status)status, "my_room");
				}
				// Releases the wait loop below once the request has been handled.
				finished = true;
			});
			System.Action<OsaError> onError = new System.Action<OsaError>((OsaError errcode) =>
			{
				PopupBoard.CommunicationError(errcode, "my_room");
				finished = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			});
			// Whichever callback runs ends the overlay started here.
			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.assignStatus(args, onSuccess, onError);
			while (!finished)
			{
				yield return null;
			}
		}
		else if (!string.IsNullOrEmpty(this._nextScreenName))
		{
			SystemProgram.ChangeAlmighty(this._nextScreenName);
		}
		else
		{
			SystemProgram.ChangeAlmighty("my_room");
		}
	}
	/// <summary>
	/// Moves n points between the pool and the row at index. The move is refused if the index is
	/// out of range, the pool has fewer than n, or the row holds fewer than -n. Example: pool 1 and
	/// row 0 holding 0; +1 gives pool 0 and row 1, a second +1 is refused, and -1 restores pool 1.
	/// </summary>
	private void addPoint(int index, int n)
	{
		if (index < 0 || index >= this._menuNum)
		{
			return;
		}
		if (n > 0 && this._bonusTotal < n)
		{
			return;
		}
		if (n < 0 && this._bonus[RuntimeServices.NormalizeArrayIndex(this._bonus, index)] < 0 - n)
		{
			return;
		}
		this._bonusTotal -= n;
		int[] bonus = this._bonus;
		int bonusIndex = RuntimeServices.NormalizeArrayIndex(bonus, index);
		bonus[bonusIndex] += n;
		this.updateUI();
	}
	/// <summary>
	/// Pairs each row index with its manipulator and skips null rows. It shows the base value as
	/// the old number and base plus bonus as the new one (base 30 and bonus 2 give "30" and "32"),
	/// then shows the remaining pool on the pool label.
	/// </summary>
	private void updateUI()
	{
		IEnumerator enumerator = Builtins.zip(new object[]
		{
			Builtins.range(this._menuNum),
			this._manipulators
		}).GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is object[]))
				{
					current = RuntimeServices.Coerce(current, typeof(object[]));
				}
				object[] array = (object[])current;
				int num = RuntimeServices.UnboxInt32(array[0]);
				object obj = array[1];
				if (!(obj is BonusPoint.PointManipulator))
				{
					obj = RuntimeServices.Coerce(obj, typeof(BonusPoint.PointManipulator));
				}
				BonusPoint.PointManipulator pointManipulator = (BonusPoint.PointManipulator)obj;
				if (pointManipulator == null)
				{
					continue;
				}
				int[] bonusValues = this._bonus;
				int num2 = bonusValues[RuntimeServices.NormalizeArrayIndex(bonusValues, num)];
				int[] baseValues = this._base;
				int num3 = baseValues[RuntimeServices.NormalizeArrayIndex(baseValues, num)] + num2;
				if (num2 > 0)
				{
					NMHLabel expressionOld = pointManipulator._expressionOld;
					StringBuilder stringBuilder = new StringBuilder();
					int[] oldBaseValues = this._base;
					expressionOld.text = stringBuilder.Append(oldBaseValues[RuntimeServices.NormalizeArrayIndex(oldBaseValues, num)]).ToString();
					pointManipulator._expressionNew.text = new StringBuilder().Append(num3).ToString();
				}
				else
				{
					NMHLabel expressionOld2 = pointManipulator._expressionOld;
					StringBuilder stringBuilder2 = new StringBuilder();
					int[] oldBaseValues = this._base;
					expressionOld2.text = stringBuilder2.Append(oldBaseValues[RuntimeServices.NormalizeArrayIndex(oldBaseValues, num)]).ToString();
					pointManipulator._expressionNew.text = new StringBuilder().Append(num3).ToString();
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		((Component)this._bonusPoint).gameObject.SetActiveRecursively(true);
		this._bonusPoint.text = new StringBuilder("ステータスポイント ").Append(this._bonusTotal).ToString();
	}
	/// <summary>
	/// Receives the screen to open after applying; null or empty means "my_room".
	/// </summary>
	public void onCreateParamterFromAppFlow(string param)
	{
		this._nextScreenName = param;
	}
	/// <summary>
	/// One stat row: a name label, old and new value labels, and plus and minus buttons.
	/// </summary>
	[Serializable]
	public class PointManipulator
	{
		public NMHLabel ラベル;
		public NMHLabel 数値表示Old;
		public NMHLabel 数値表示New;
		public WindowChild.Button プラスボタン;
		public WindowChild.Button マイナスボタン;
		public PointManipulator()
		{
		}
		public void activate(bool b)
		{
			((Component)this._label).gameObject.SetActiveRecursively(b);
			((Component)this._expressionOld).gameObject.SetActiveRecursively(b);
			((Component)this._expressionNew).gameObject.SetActiveRecursively(b);
		}
		public NMHLabel _label
		{
			get
			{
				return this.ラベル;
			}
		}
		public NMHLabel _expressionOld
		{
			get
			{
				return this.数値表示Old;
			}
		}
		public NMHLabel _expressionNew
		{
			get
			{
				return this.数値表示New;
			}
		}
		public WindowChild.Button _incButton
		{
			get
			{
				return this.プラスボタン;
			}
		}
		public WindowChild.Button _decButton
		{
			get
			{
				return this.マイナスボタン;
			}
		}
	}
}

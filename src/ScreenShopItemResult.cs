/*
 * Runs an item purchase as one coroutine, with each step waiting on flags set by the callbacks of
 * the step before it. First the player picks a quantity. Next, a payment start call obtains a
 * transaction id, retrying after reauthorization on an OAuth error. A confirmation dialog follows,
 * and a payment result call fetches the purchased items. Finally a popup reports success or the
 * failure reason and returns to the shop top. Every callback only sets the coroutine's local
 * flags, and the coroutine polls those flags once per frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Boo.Lang;
using System.Linq;
using Boo.Lang.Runtime;

[Serializable]
public class ScreenShopItemResult : ScreenBinder
{
	public ScreenShopItemResult()
	{
	}

	public override void Open()
	{
		StartCoroutine(main());
	}

	public override void Close()
	{
	}

	private IEnumerator main()
	{
		// 0 while waiting for a button, 1 for the purchase button and 2 for the back button; the
		// wait loop below only ends once this is positive.
		int buttonChoice = 0;
		int quantity = 1;
		string transactionId = null;
		bool needsAuth = false;
		bool aborted = false;
		bool startDone = false;
		int authResult = 0;
		OsaError confirmError = null;
		bool confirmCancelled = false;
		bool confirmDone = false;
		SyretixApiResponse.Status resultStatus = SyretixApiResponse.Status.OK;
		int[] resultItems = null;
		bool resultDone = false;

		ItemMaster item = ScreenShop.LastSelectedItem;
		if (item == null)
		{
			goHome();
			yield break;
		}

		CommonPanelUI panel = SystemProgram.GetCommonPanelUI();
		panel.EnableNotification(item.name + "の購入数を選択してください。");

		PopupBoard popup = Flow.openPopupBoard("UI/PopupShopItemMain");
		popup.Title = item.name + "の購入";
		popup.Text = new System.Text.StringBuilder("1個").Append(item.buy_price_r).Append("RC\n購入数を選んでください").ToString();
		ExtensionModule.SetSpriteImage(popup._icon, item.thumb);
		ExtensionModule.ShiftZ(popup._icon, -10);

		buttonChoice = 0;
		// These handlers only record the choice; the coroutine reads it later in the polling loop.
		popup.SetButton(0, "購入", p => buttonChoice = 1);
		popup.SetButton(1, "戻る", p => buttonChoice = 2);

		yield return new WaitForSeconds(0.5f);

		GameObject pickerObject = Flow.loadResource("UI/PickerRoot");
		if (pickerObject == null)
		{
			throw new AssertionFailedException("numselobj != null");
		}
		UIPicker picker = pickerObject.GetComponent<UIPicker>();
		if (picker == null)
		{
			throw new AssertionFailedException("numsel != null");
		}

		quantity = 1;
		// Each handler captures its own copy of the amount, so choosing the entry for 20 sets
		// quantity to 20 rather than to the last value in the list.
		foreach (int amount in new int[] { 1, 2, 3, 4, 5, 10, 20, 50, 100 })
		{
			int selected = amount;
			picker.addItem(selected + "個", null, p => quantity = selected);
		}
		picker.activateSelection(true);

		while (buttonChoice <= 0)
		{
			yield return null;
		}

		if (buttonChoice == 2)
		{
			goPrevious();
			yield break;
		}

		// Runs the handler of whichever entry is currently shown, so quantity matches the picker
		// even if the player never moved it.
		picker.invokeCurrentItemHandler();
		Flow.closePopupBoard(popup);
		UnityEngine.Object.Destroy(pickerObject);

		int count = quantity;
		panel.EnableNotification(item.name + "の購入処理中");
		SystemProgram.GetCommonPanelUI().startNowLoading();

		transactionId = null;
		int maxTries = 3;
		// An OAuth error on payment start triggers authorization and then another attempt. For
		// example, if attempts 0 and 1 both hit OAuth and authorization succeeds each time,
		// attempt 2 runs; if attempt 2 also hits OAuth, the check below ends the flow with an
		// error, so payment start is called at most three times.
		for (int attempt = 0; attempt < maxTries; attempt++)
		{
			needsAuth = false;

			System.Collections.Generic.List<SyretixApiBillingItem> billingItems = new System.Collections.Generic.List<SyretixApiBillingItem>();
			SyretixApiBillingItem billingItem = new SyretixApiBillingItem();
			billingItem.item_id = (int)item.id;
			billingItem.quantity = count;
			billingItems.Add(billingItem);

			aborted = false;
			startDone = false;

			SyretixPaymentStartApiArgs startArgs = new SyretixPaymentStartApiArgs();
			startArgs.payment_type = (int)APIPaymentType.ITEM;
			startArgs.items = billingItems;

			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.paymentStart(startArgs, respbody =>
			{
				SysaTra.APIRespPaymentStart startResp = new SysaTra.APIRespPaymentStart(respbody.result);
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
				if (respbody.status == 0)
				{
					// User data is refreshed from any successful response before the transaction
					// id is read, so a parse failure below still keeps the balances current.
					updateUserData(respbody.result);
					try
					{
						transactionId = startResp.transaction_id;
					}
					catch (Exception ex)
					{
						string message = "reqnmhspapi ok_block: " + ex.ToString();
						NetLogger.AppLog(message, "ScreenShopItemResult", 92);
						Debug.LogError(message);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();
				}
				else
				{
					SystemProgram.GetCommonPanelUI().endNowLoading();
					if (status == SyretixApiResponse.Status.ERR_OAUTH_ERROR)
					{
						needsAuth = true;
					}
					else
					{
						aborted = true;
						PopupBoard.CommunicationError(status, "my_room");
					}
				}
				// This is set on every path, so the polling loop always ends once the server
				// answers.
				startDone = true;
			}, errcode =>
			{
				aborted = true;
				PopupBoard.CommunicationError(errcode, "my_room");
				startDone = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			});

			while (!startDone)
			{
				yield return null;
			}

			if (aborted)
			{
				yield break;
			}

			if (!needsAuth)
			{
				// A successful start that yielded no transaction id ends the coroutine without
				// showing any result popup.
				if (transactionId == null)
				{
					yield break;
				}
				break;
			}

			authResult = 0;
			OpenSocialUtil.getInstance().authorize(p => authResult = 1, err => authResult = 2);

			while (authResult == 0)
			{
				yield return null;
			}

			if (authResult == 2)
			{
				PopupBoard.Error("認証エラー", "認証に失敗しました。", "main");
				yield break;
			}

			if (maxTries - 1 <= attempt)
			{
				PopupBoard.Error("認証エラー", "認証に失敗しました。", "s_main");
				yield break;
			}
		}

		confirmError = null;
		confirmCancelled = false;
		confirmDone = false;
		OpenSocialUtil.getInstance().openPayConfirmDialog(transactionId, (id, success) =>
		{
			if (!success)
			{
				confirmCancelled = true;
			}
			confirmDone = true;
		}, err =>
		{
			confirmError = err;
			confirmDone = true;
		});

		while (!confirmDone)
		{
			yield return null;
		}

		// A declined dialog goes back to the shop without calling payment result.
		if (confirmCancelled)
		{
			gotoScreen("shop_gacha@");
			yield break;
		}

		if (confirmError != null)
		{
			PopupBoard.CommunicationError(confirmError, "my_room");
			yield break;
		}

		resultStatus = SyretixApiResponse.Status.OK;
		resultItems = null;
		// The payment result is only requested when a transaction id exists, and resultStatus
		// keeps the server's error code for the popup below.
		if (transactionId != null)
		{
			resultDone = false;

			SyretixPaymentResultApiArgs resultArgs = new SyretixPaymentResultApiArgs();
			resultArgs.transaction_id = transactionId;

			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.paymentResult(resultArgs, respbody =>
			{
				SysaTra.APIRespPaymentResult paymentResp = new SysaTra.APIRespPaymentResult(respbody.result);
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
				if (respbody.status == 0)
				{
					updateUserData(respbody.result);
					try
					{
						resultItems = paymentResp.items;
					}
					catch (Exception ex)
					{
						string message = "reqnmhspapi ok_block: " + ex.ToString();
						NetLogger.AppLog(message, "ScreenShopItemResult", 177);
						Debug.LogError(message);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();
				}
				else
				{
					SystemProgram.GetCommonPanelUI().endNowLoading();
					resultStatus = status;
				}
				resultDone = true;
			}, errcode =>
			{
				// A transport error leaves resultStatus as OK and resultItems null, so the popup
				// falls through to the final branch.
				PopupBoard.CommunicationError(errcode, "my_room");
				resultDone = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			});

			while (!resultDone)
			{
				yield return null;
			}
		}

		SystemProgram.GetCommonPanelUI().endNowLoading();
		// Receiving items selects the dedicated result layout; every other outcome uses the
		// default popup and the status checks below.
		if (resultItems != null)
		{
			popup = Flow.openPopupBoard("UI/PopupItemResultMain");
		}
		else
		{
			popup = Flow.openPopupBoard();
		}

		if (resultItems != null)
		{
			popup.Title = item.name;
			popup.Text = new System.Text.StringBuilder("を").Append(count).Append("個購入しました!").ToString();
			ExtensionModule.SetSpriteImage(popup._icon, item.thumb);
			ExtensionModule.ShiftZ(popup._icon, -10);
		}
		else if (resultStatus == SyretixApiResponse.Status.ERR_ILLEGAL_ARGS)
		{
			popup.Title = "購入できません";
			// The error branches append to the popup's existing text instead of replacing it.
			popup.Text = popup.Text + new System.Text.StringBuilder().Append(item.name).Append("は\n購入できません。").ToString();
		}
		else if (resultStatus == SyretixApiResponse.Status.ERR_NO_V_MONEY)
		{
			popup.Title = "購入できません";
			popup.Text = popup.Text + "お金がたりません";
		}
		else if (resultStatus == SyretixApiResponse.Status.ERR_NO_R_MONEY)
		{
			popup.Title = "購入できません";
			popup.Text = popup.Text + "お金がたりません";
		}
		else if (resultStatus == SyretixApiResponse.Status.ERR_EQUIP_NUM_OVER)
		{
			popup.Title = "購入できません";
			popup.Text = popup.Text + "これ以上持てません。";
		}
		else if (resultStatus != SyretixApiResponse.Status.OK)
		{
			popup.Title = "通信エラー";
			popup.Text = popup.Text + resultStatus.ToString();
		}
		else
		{
			popup.Title = "通信エラー";
			popup.Text = "処理を中断します";
		}
		// Every outcome ends with the same OK button, which returns to the shop top.
		popup.SetButton(0, "OK", p => gotoShopTop());
	}

	/// <summary>
	/// Each key is read inside its own try, so a missing or malformed key is skipped without
	/// stopping the others from being applied.
	/// </summary>
	private static void updateUserData(JsonData result)
	{
		UserData userData = UserData.Instance();
		try
		{
			JsonData playerUpdate = result["playerUpdate"];
			if ((object)playerUpdate != null)
			{
				userData.updatePlayerUpdate(playerUpdate);
			}
		}
		catch (Exception)
		{
		}
		try
		{
			JsonData player = result["player"];
			if ((object)player != null)
			{
				userData.updatePlayer(player);
			}
		}
		catch (Exception)
		{
		}
		try
		{
			JsonData userUpdate = result["userUpdate"];
			if ((object)userUpdate != null)
			{
				// This key goes to the same update method as playerUpdate.
				userData.updatePlayerUpdate(userUpdate);
			}
		}
		catch (Exception)
		{
		}
	}

	internal void gotoShopTop()
	{
		gotoScreen("shop_gacha@");
	}
}

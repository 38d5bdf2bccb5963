/*
 * Loads pages of game history entries of one fixed log type from the server and binds each entry
 * to a list item as a history row. request clears the last reply and sends the call behind a
 * loading indicator. On status 0 it copies player data from the reply into UserData before keeping
 * the reply; isDone then turns true, and getData copies its gameLogs into a typed array. On a
 * non-zero status or a transport error, an error popup is shown and the reply stays null.
 */
using System;
using LitJson;
using UnityEngine;

[Serializable]
public partial class GameLogRetriever : EmptyRetriever 
{
	private int _type;

	private SysaTra.APIRespGameLogListGet _response;

	/// <summary>
	/// type is sent unchanged as the log type of every request made by this instance.
	/// </summary>
	public GameLogRetriever(int type)
	{
		_type = type;
	}

	public override void preRequest()
	{
	}

	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		// Cleared first so that isDone reports false until this page's reply arrives, instead of
		// answering with the previous page.
		_response = null;
		SyretixGameLogListGetApiArgs args = new SyretixGameLogListGetApiArgs();
		args.type = _type;
		args.offset = top;
		args.limit = num;
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.gameLogListGet(args, delegate(SyretixApiResponse respbody)
		{
			SysaTra.APIRespGameLogListGet response = new SysaTra.APIRespGameLogListGet(respbody.result);
			int status = respbody.status;
			if (status == 0)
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
					_response = response;
				}
				catch (Exception ex)
				{
					string message = "reqnmhspapi ok_block: " + ex.ToString();
					NetLogger.AppLog(message, "GameLogRetriever", 19);
					Debug.LogError(message);
				}
				// The loading indicator is ended in the success path, the status-error path and
				// the transport-error path alike.
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}
			else
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				PopupBoard.CommunicationError((SyretixApiResponse.Status)status, "my_room");
			}
		}, delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			SystemProgram.GetCommonPanelUI().endNowLoading();
		});
	}

	public override bool isDone()
	{
		return _response != null;
	}

	public override object[] getData()
	{
		// The rows come from _response, so call this only after isDone.
		return (SysaTra.APIRespGameLog[])Boo.Lang.Builtins.array(typeof(SysaTra.APIRespGameLog), _response.gameLogs);
	}

	public override string[] titles(int tabIndex)
	{
		return new string[1] { "なし" };
	}

	public override string[] sortTypes(int tabIndex)
	{
		return new string[1] { "なし" };
	}

	public override WindowChild.CType itemType(object data)
	{
		return WindowChild.CType.ITEM;
	}

	public override void setItem(WindowChild item, object data)
	{
		// Items whose data is not a game log entry are left unchanged.
		SysaTra.APIRespGameLog aPIRespGameLog = data as SysaTra.APIRespGameLog;
		if (aPIRespGameLog != null)
		{
			UIItemUtil.setHistory(item, aPIRespGameLog);
		}
	}

	public override string noDataMessage()
	{
		return "履歴がありません";
	}
}

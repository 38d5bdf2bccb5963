/*
 * Fetches one page of another user's friend list from the server and stores the friends in the
 * inherited people field. request sends the call behind a loading indicator, copies any player
 * data in the reply into UserData, and ends the loading indicator on every path. isDone turns true
 * once people is non-null, and getData then hands the entries out as objects.
 */
using System;
using System.Linq;
using Boo.Lang.Runtime;
using LitJson;
using UnityEngine;

[Serializable]
public class FriendOthersRetriever : FriendRetrieverBase 
{
	private int _userId;

	/// <summary>
	/// The id arrives boxed and is unboxed to int through the Boo runtime.
	/// </summary>
	public FriendOthersRetriever(object userId)
	{
		_userId = RuntimeServices.UnboxInt32(userId);
	}

	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		SyretixFriendListGetApiArgsEx args = new SyretixFriendListGetApiArgsEx();
		// top and num map straight to the page window: for example, top=20 and num=10 send offset
		// 20 and limit 10.
		args.offset = top;
		args.limit = num;
		args.user_id = _userId;
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.friendListGet(args, delegate(SyretixApiResponse respbody)
		{
			SysaTra.APIRespFriendListGet response = new SysaTra.APIRespFriendListGet(respbody.result);
			int status = respbody.status;
			if (status == 0)
			{
				UserData userData = UserData.Instance();
				// Each reply key is read in its own try block, so a missing or malformed key skips
				// only that update; failures here are ignored.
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
					people = response.friends;
				}
				catch (Exception ex)
				{
					string message = "reqnmhspapi ok_block: " + ex.ToString();
					NetLogger.AppLog(message, "FriendRetriever", 222);
					Debug.LogError(message);
				}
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
		return people != null;
	}

	public override object[] getData()
	{
		return people.Cast<object>().ToArray();
	}

	public override string noDataMessage()
	{
		return "仲間がいません";
	}

	public override bool isRefreshTypeData()
	{
		return false;
	}
}

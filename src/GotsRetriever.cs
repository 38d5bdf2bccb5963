/*
 * Loads a page of gots entries for a user, then screens them one at a time before exposing them as
 * friend-type list items. The user is the signed-in user by default, or another user set through
 * setForOther. request starts the requestMain coroutine on the parent MonoBehaviour, which first
 * waits for the server reply. For each entry it then waits on a blacklist check and, unless a
 * default message applies, on a text lookup that replaces the comment. Entries that are
 * blacklisted or whose lookup fails are dropped, and getGots is set only at the end, so isDone
 * stays false until the whole page is screened.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using LitJson;
using UnityEngine;

[Serializable]
public partial class GotsRetriever : EmptyRetriever 
{
	protected int user_id;

	protected SysaTra.APIRespGots[] getGots;

	public GotsRetriever()
	{
		setForMe();
	}

	public void setForMe()
	{
		UserData userData = UserData.Instance();
		user_id = userData.mId;
	}

	public void setForOther(int uid)
	{
		// Only positive ids are accepted: setForOther(0) throws AssertionFailedException and
		// leaves user_id unchanged.
		if (!(uid > 0))
		{
			throw new AssertionFailedException("uid > 0");
		}
		user_id = uid;
	}

	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		// Relies on ParentBehaviour having been set through setRetriever; the work runs across
		// frames inside requestMain.
		ParentBehaviour.StartCoroutine(requestMain(tabIndex, titleIndex, sortIndex, top, num));
	}

	private static void traceLog(string message)
	{
		NetLogger.NetLog(message);
		Debug.Log(message);
		TestFlightSDK.Log(message);
	}

	private IEnumerator requestMain(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		// Cleared first so that isDone is false for the whole run, including every screening step
		// below.
		getGots = null;
		SysaTra.APIRespGots[] receivedGots = null;
		traceLog("GotsRtrvInit: uesr_id=" + user_id);
		// Set by either callback; the loop below polls it once per frame, so the coroutine resumes
		// only after the server has answered or failed.
		bool done = false;
		SyretixGotsListGetApiArgs args = new SyretixGotsListGetApiArgs();
		args.user_id = user_id;
		args.offset = top;
		args.limit = num;
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.gotsListGet(args, delegate(SyretixApiResponse respbody)
		{
			SysaTra.APIRespGotsListGet response = new SysaTra.APIRespGotsListGet(respbody.result);
			int responseStatus = respbody.status;
			if (responseStatus == 0)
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
					traceLog("GotsRetriever0: gotsListGet OK");
					receivedGots = response.gots_list;
				}
				catch (Exception ex)
				{
					string message = "reqnmhspapi ok_block: " + ex.ToString();
					NetLogger.AppLog(message, "GotsRetriever", 34);
					Debug.LogError(message);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}
			else
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				PopupBoard.CommunicationError((SyretixApiResponse.Status)responseStatus, "my_room");
			}
			done = true;
		}, delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			done = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		});
		while (!done)
		{
			yield return null;
		}
		// Null after a status error, a transport error or an exception while reading gots_list;
		// getGots then stays null, and isDone never turns true for this request.
		if (receivedGots == null)
		{
			yield break;
		}
		Boo.Lang.List<SysaTra.APIRespGots> gotsWithYosoApi = new Boo.Lang.List<SysaTra.APIRespGots>();
		BlackListGetter blackList = BlackListGetter.Instance();
		OpenSocialUtil osaUtil = OpenSocialUtil.getInstance();
		int processIdx = 0;
		int status = 0;
		traceLog("GotsRtrv0/gots=" + receivedGots.Length);
		int length = receivedGots.Length;
		for (int i = 0; i < length; i++)
		{
			SysaTra.APIRespGots gots = receivedGots[i];
			processIdx = checked(processIdx + 1);
			traceLog("GotsRtrv1/" + processIdx + ": blacklist check " + gots.player.id + "/" + gots.comment);
			// status is a three-state flag for each step: 0 while waiting, 1 to keep going, and -1
			// to drop the entry; a blacklisted player maps to -1.
			status = 0;
			blackList.isInBlackList(gots.player.id, delegate(bool blackflag)
			{
				status = (!blackflag) ? 1 : (-1);
			});
			while (status == 0)
			{
				yield return null;
			}
			if (status < 0)
			{
				gotsWithYosoApi.Add(gots);
				continue;
			}
			traceLog("GotsRtrv3/" + processIdx + ": get text " + gots.player.id + "/" + gots.comment);
			string defaultMessage = FlowUtil.OsaGetMessage.getDefaultMessage(gots.comment);
			// A non-null default message replaces the comment and skips the text lookup entirely,
			// so the entry is kept.
			if (defaultMessage != null)
			{
				gots.comment = defaultMessage;
				continue;
			}
			status = 0;
			ApiRequest req2 = osaUtil.makeTextDataGetApiRequest("comment", new string[1] { gots.comment }, delegate(object p)
			{
				traceLog("GotsRtrv4/" + processIdx + ": gettext ok " + gots.player.id + "/" + gots.comment);
				Boo.Lang.List<TextData> list = p as Boo.Lang.List<TextData>;
				// A null or empty result counts as a failure and drops the entry; a non-empty
				// result whose first element is null keeps the original comment.
				if (list == null || list.Count <= 0)
				{
					status = -1;
				}
				else
				{
					TextData textData = list[0];
					if (textData != null)
					{
						gots.comment = textData.data;
					}
					status = 1;
				}
			}, delegate(OsaError p)
			{
				traceLog("GotsRtrv7/" + processIdx + ": get text fail " + gots.player.id + "/" + gots.comment);
				status = -1;
			});
			osaUtil.addRequest(req2);
			while (status == 0)
			{
				yield return null;
			}
			traceLog("GotsRtrvX/" + processIdx + ": text end s=" + status + " " + gots.player.id + "/" + gots.comment);
			if (status < 0)
			{
				gotsWithYosoApi.Add(gots);
			}
		}
		// For example, five received entries where the second is blacklisted and the fourth fails
		// its lookup leave entries one, three and five, in their original order.
		getGots = (SysaTra.APIRespGots[])Boo.Lang.Builtins.array(typeof(SysaTra.APIRespGots), filterGots(receivedGots, gotsWithYosoApi));
	}

	// The entries of all, in order, less those set aside (blocked, or whose text failed).
	private static System.Collections.Generic.IEnumerable<SysaTra.APIRespGots> filterGots(SysaTra.APIRespGots[] all, Boo.Lang.List<SysaTra.APIRespGots> excluded)
	{
		foreach (SysaTra.APIRespGots gots in all)
		{
			if (!excluded.Contains(gots))
			{
				yield return gots;
			}
		}
	}

	public override bool isDone()
	{
		return getGots != null;
	}

	public override object[] getData()
	{
		return getGots;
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
		return WindowChild.CType.FRIEND;
	}

	public override void setItem(WindowChild item, object data)
	{
		SysaTra.APIRespGots aPIRespGots = data as SysaTra.APIRespGots;
		if (aPIRespGots != null)
		{
			UIItemUtil.setGots(item, aPIRespGots);
		}
	}

	public override string noDataMessage()
	{
		return "最近のゴッツはありません";
	}
}

/*
 * Screen behaviour shown before a boss fight. Start clears the static record of the chosen friend
 * and runs a coroutine. The coroutine places the area's boss prefab and the player's item display.
 * Outside the tutorial it requests the friend list, picks one friend at random and fetches that
 * friend's profile. The profile's avatar, equipment and id go into the statics that
 * IsFriendSelected reports on. The coroutine keeps waiting, one frame at a time, until a response
 * callback signals that it ran.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using Mobage.Cardgame;
using LitJson;
[System.Serializable]
public class UIBossBefore : NMHBehaviour
{
	[System.NonSerialized]
	public static SysaTra.APIRespAvatart LastSelectedPlayerAvatar = null;

	[System.NonSerialized]
	public static SysaTra.APIRespEquipment[] LastSelectedPlayerEquipments = null;

	[System.NonSerialized]
	public static int LastSelectedPlayerID;

	public WindowChild プレーヤー情報表示;

	public UIBossBefore()
	{
	}

	/// <summary>
	/// True only when both equipment and avatar are set. The id is not checked, and -1 means no
	/// friend.
	/// </summary>
	public static bool IsFriendSelected()
	{
		bool result = LastSelectedPlayerEquipments != null;

		if (result)
		{
			result = LastSelectedPlayerAvatar != null;
		}

		return result;
	}

	public void Start()
	{
		UIBossBefore self_ = this;
		LastSelectedPlayerAvatar = null;
		LastSelectedPlayerEquipments = null;
		LastSelectedPlayerID = -1;
		self_.StartCoroutine(self_.main());
	}

	private System.Collections.IEnumerator main()
	{
		bool profileReceived = false;

		// Defers the lookups below to the next frame, after the Start calls of that frame have
		// run.
		yield return null;

		CurrentMissionData missionData = CurrentMissionData.Instance();
		int areaNo = missionData.areaNo;
		GameObject listMissionBossInfo = NMHBehaviour.findGameObjectWithPath("Anchor/ListMissionBossInfo");

		if (!(listMissionBossInfo != null))
			throw new Boo.Lang.Runtime.AssertionFailedException("ListMissionBossInfo != null");

		// Area numbers are zero-based, so areaNo 0 loads "boss_m01", while areaNo 9 loads
		// "boss_m010", since the digit sequence is simply extended.
		GameObject bossPrefab = NMHBehaviour.instantiateResource("UI/mission_select/boss_m0" + checked(areaNo + 1));

		if (!(bossPrefab != null))
			throw new Boo.Lang.Runtime.AssertionFailedException("boss_prefab != null");

		ExtensionModule.AddChild(listMissionBossInfo, bossPrefab);
		// After parenting, the position and scale are reset so the boss sits at the anchor's
		// origin at unit scale.
		bossPrefab.transform.localPosition = Vector3.zero;
		bossPrefab.transform.localScale = Vector3.one;
		UIItemUtil.setPlayerItem(playerInfo);

		if (TutorialBase.IsInTutorial())
		{
			// In the tutorial no friend is fetched, so the statics stay null and -1 and
			// IsFriendSelected returns false.
			yield break;
		}

		FriendListRetriever friendList = new FriendListRetriever();
		friendList.request(0, 0, 0, 0, 30);

		while (!friendList.isDone())
		{
			yield return null;
		}

		if (friendList.People == null || friendList.People.Length <= 0)
		{
			yield break;
		}

		// The int form of Random.Range excludes its upper bound, so three people give index 0, 1
		// or 2.
		SysaTra.APIRespPlayerObject friend = friendList.People[UnityEngine.Random.Range(0, friendList.People.Length)];
		SyretixProfileGetApiArgs args = new SyretixProfileGetApiArgs();
		args.player_id = friend.id;
		SystemProgram.GetCommonPanelUI().startNowLoading();

		SyretixApi.profileGet(args,
			(SyretixApiResponse respbody) =>
			{
				SysaTra.APIRespProfileGet profile = new SysaTra.APIRespProfileGet(respbody.result);
				int status = respbody.status;

				if (status == 0)
				{
					UserData userData = UserData.Instance();

					// Each update runs in its own try, so a missing key or a failed update is
					// swallowed and the next step still runs.
					try
					{
						LitJson.JsonData playerUpdate = respbody.result["playerUpdate"];

						if (playerUpdate != null)
							userData.updatePlayerUpdate(playerUpdate);
					}
					catch (Exception)
					{
					}

					try
					{
						LitJson.JsonData userUpdate = respbody.result["userUpdate"];

						if (userUpdate != null)
							userData.updatePlayerUpdate(userUpdate);
					}
					catch (Exception)
					{
					}

					try
					{
						// If profile.player is null, this first line throws before any static is
						// set, and the error is logged and reported.
						UIBossBefore.LastSelectedPlayerAvatar = profile.player.avatar;
						UIBossBefore.LastSelectedPlayerEquipments = profile.equipList;
						UIBossBefore.LastSelectedPlayerID = profile.player.id;
					}
					catch (Exception exception_ok_block)
					{
						string error_string = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", exception_ok_block.ToString()).ToString();
						NetLogger.AppLog(error_string, "UIBossBefore", 48);
						UnityEngine.Debug.LogError(error_string);
					}

					SystemProgram.GetCommonPanelUI().endNowLoading();
				}
				else
				{
					SystemProgram.GetCommonPanelUI().endNowLoading();
					PopupBoard.CommunicationError((SyretixApiResponse.Status)status, "my_room");
				}

				// Set on success and on a non-zero status alike, and also in the error callback,
				// so any reply ends the wait below.
				profileReceived = true;
			},
			(OsaError errcode) =>
			{
				PopupBoard.CommunicationError(errcode, "my_room");
				profileReceived = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			});

		// If neither callback ever runs, the coroutine keeps waiting here every frame.
		while (!profileReceived)
		{
			yield return null;
		}
	}

	public WindowChild playerInfo
	{
		get
		{
			return プレーヤー情報表示;
		}
	}

}

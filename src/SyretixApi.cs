/*
 * Sends every server operation through one shared path: each public method passes a fixed
 * operation name, its typed argument object and two callbacks to callApi, then wraps the returned
 * request in a SyretixApiRequestWrap. callApi first stamps session and version fields onto the
 * argument object with setCommonArgs, reading them from OpenSocialUtil statics and the GameData
 * singleton. It then builds a SyretixApiRequest whose path is the name plus a slash and registers
 * it on the OpenSocialUtil singleton. The class keeps no state of its own, so whatever those
 * singletons hold at call time is what each request carries.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class SyretixApi
{
	// The language of the log list's texts (SyretixLogListGetApiArgs.language): Japanese.
	public const string LOGLIST_JP = "jp";

	/// <summary>
	/// Shared by every public method: fills the common fields, builds the request for operation ope
	/// and registers it before returning it. The two callbacks go into the request's constructor
	/// unchanged. A null apiArgs throws NullReferenceException inside setCommonArgs, before any
	/// request object exists or anything is registered.
	/// </summary>
	private static SyretixApiRequest callApi(string ope, SyretixApiArguments apiArgs, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		// Runs before the request is constructed, so anything the constructor reads from apiArgs
		// already carries the session and version fields. It also overwrites whatever the caller
		// had put into those six fields, so callers cannot choose their own values for them.
		setCommonArgs(apiArgs);
		// The same OpenSocialUtil instance is both the request's first constructor argument and
		// the target of addRequest, so the request is registered on the object it was built with.
		OpenSocialUtil osUtil = OpenSocialUtil.getInstance();
		// The path is the operation name with a trailing slash, joined by the Boo runtime's
		// addition, which concatenates two strings: "gameInit" becomes "gameInit/". Case is kept
		// as written, so the name must match the server's spelling exactly.
		SyretixApiRequest request = new SyretixApiRequest(osUtil, RuntimeServices.op_Addition(ope, "/"), apiArgs, onSuccess, onError);
		// Registration happens here, before any wrap exists, so a caller that discards the
		// returned wrap still has its request handed to OpenSocialUtil.
		osUtil.addRequest(request);
		// The raw request is returned so each public method can wrap it; callers never see the
		// unwrapped SyretixApiRequest.
		return request;
	}

	/// <summary>
	/// Writes the same six fields onto every argument object, changing the caller's instance in
	/// place; nothing is returned and no field is read back.
	/// </summary>
	private static void setCommonArgs(SyretixApiArguments apiArgs)
	{
		// Fetched once, so session_id and client_version both come from the same GameData instance
		// as it stands at the moment of the call.
		GameData _gameData = GameData.instance();
		// The app and viewer IDs are read from static fields on OpenSocialUtil, not through the
		// instance that callApi fetches afterwards.
		apiArgs.opensocial_app_id = OpenSocialUtil.app_id;
		apiArgs.opensocial_viewer_id = OpenSocialUtil.viewer_id;
		apiArgs.session_id = _gameData.session_id;
		// master_version is filled from GameData.client_version as it stands when the call is
		// made.
		apiArgs.master_version = _gameData.client_version;
		// Set to 0 for every request, whatever value the caller assigned beforehand.
		apiArgs.resource_version = 0;
		// cbv is read from ClientVersion.VERSION rather than from GameData, unlike master_version
		// above.
		apiArgs.cbv = ClientVersion.VERSION;
	}

	/// <summary>
	/// Path "echo/". Like every method below, it returns as soon as callApi has registered the
	/// request; the outcome is left to the callbacks handed to the request.
	/// </summary>
	public static SyretixApiRequestWrap echo(SyretixEchoApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("echo", args, onSuccess, onError);
		// The wrap is built around a request that is already registered; each call makes a new
		// wrap, so two calls never share one.
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "gameInit/". SyretixGameInitApiArgs is accepted by callApi's SyretixApiArguments
	/// parameter, so it must derive from that type or convert to it implicitly; the same holds for
	/// every argument type in this class.
	/// </summary>
	public static SyretixApiRequestWrap gameInit(SyretixGameInitApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("gameInit", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "userRegist/": the operation string is sent exactly as spelled, so it has to stay as it
	/// is.
	/// </summary>
	public static SyretixApiRequestWrap userRegist(SyretixUserRegistApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("userRegist", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// resourceUrlGet and resourceDownload are separate operations with their own argument types,
	/// yet both still carry resource_version 0 from setCommonArgs.
	/// </summary>
	public static SyretixApiRequestWrap resourceUrlGet(SyretixResourceUrlGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("resourceUrlGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "resourceDownload/".
	/// </summary>
	public static SyretixApiRequestWrap resourceDownload(SyretixResourceDownloadApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("resourceDownload", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Each friend operation maps to its own path, such as "friendEnter/" or "friendRequestSend/".
	/// They differ only in the string and the argument type, so a misspelled string still compiles
	/// but sends the request to a different path.
	/// </summary>
	public static SyretixApiRequestWrap friendEnter(SyretixFriendEnterApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("friendEnter", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap friendRequestSend(SyretixFriendRequestSendApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("friendRequestSend", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "friendReceiveResult/", separate from friendReceiveGet below even though both use the
	/// friendReceive prefix.
	/// </summary>
	public static SyretixApiRequestWrap friendReceiveResult(SyretixFriendReceiveResultApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("friendReceiveResult", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap friendRequestGet(SyretixFriendRequestGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("friendRequestGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap friendReceiveGet(SyretixFriendReceiveGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("friendReceiveGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap friendSearch(SyretixFriendSearchApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("friendSearch", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "friendListGet/".
	/// </summary>
	public static SyretixApiRequestWrap friendListGet(SyretixFriendListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("friendListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// friendDelete ("friendDelete/") and friendRequestDelete ("friendRequestDelete/") are distinct
	/// operations with distinct argument types.
	/// </summary>
	public static SyretixApiRequestWrap friendDelete(SyretixFriendDeleteApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("friendDelete", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap friendRequestDelete(SyretixFriendRequestDeleteApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("friendRequestDelete", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "boostUse/".
	/// </summary>
	public static SyretixApiRequestWrap boostUse(SyretixBoostUseApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("boostUse", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// tutorial and tutorialEnd send to "tutorial/" and "tutorialEnd/". Nothing here orders them,
	/// so any order the server expects has to come from the callers.
	/// </summary>
	public static SyretixApiRequestWrap tutorial(SyretixTutorialApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("tutorial", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap tutorialEnd(SyretixTutorialEndApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("tutorialEnd", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "assignStatus/".
	/// </summary>
	public static SyretixApiRequestWrap assignStatus(SyretixAssignStatusApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("assignStatus", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap profileGet(SyretixProfileGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("profileGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "profileCommentSet/", a separate request from profileGet above.
	/// </summary>
	public static SyretixApiRequestWrap profileCommentSet(SyretixProfileCommentSetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("profileCommentSet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "mypageEnter/".
	/// </summary>
	public static SyretixApiRequestWrap mypageEnter(SyretixMypageEnterApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("mypageEnter", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// worldListGet and areaListGet are independent requests, "worldListGet/" and "areaListGet/";
	/// neither passes anything to the other.
	/// </summary>
	public static SyretixApiRequestWrap worldListGet(SyretixWorldListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("worldListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap areaListGet(SyretixAreaListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("areaListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "loginBonus/".
	/// </summary>
	public static SyretixApiRequestWrap loginBonus(SyretixLoginBonusApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("loginBonus", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// The mission operations share the mission prefix only in their names. Each builds its own
	/// path, such as "missionListGet/" or "missionFriendSet/".
	/// </summary>
	public static SyretixApiRequestWrap missionListGet(SyretixMissionListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("missionListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap missionFriendGet(SyretixMissionFriendGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("missionFriendGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap missionFriendSet(SyretixMissionFriendSetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("missionFriendSet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap missionDo(SyretixMissionDoApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("missionDo", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "missionSlot/".
	/// </summary>
	public static SyretixApiRequestWrap missionSlot(SyretixMissionSlotApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("missionSlot", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Each bbs operation has a Guild counterpart with its own argument type and path: "bbsDelete/"
	/// and "bbsDeleteGuild/". Calling the wrong one sends the request to the other path.
	/// </summary>
	public static SyretixApiRequestWrap bbsDelete(SyretixBbsDeleteApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("bbsDelete", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap bbsDeleteGuild(SyretixBbsDeleteGuildApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("bbsDeleteGuild", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "bbsGet/"; the guild board is read through bbsGetGuild ("bbsGetGuild/") instead.
	/// </summary>
	public static SyretixApiRequestWrap bbsGet(SyretixBbsGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("bbsGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap bbsGetGuild(SyretixBbsGetGuildApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("bbsGetGuild", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "bbsPost/", paired with bbsPostGuild ("bbsPostGuild/") below.
	/// </summary>
	public static SyretixApiRequestWrap bbsPost(SyretixBbsPostApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("bbsPost", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap bbsPostGuild(SyretixBbsPostGuildApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("bbsPostGuild", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// bossGet and bossResult are separate requests on "bossGet/" and "bossResult/".
	/// </summary>
	public static SyretixApiRequestWrap bossGet(SyretixBossGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("bossGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap bossResult(SyretixBossResultApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("bossResult", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// The battle operations use "battleListGet/", "battleStart/" and "battleEnter/"; each returns
	/// once registered, so callers that need one result before the next call have to chain them
	/// through onSuccess.
	/// </summary>
	public static SyretixApiRequestWrap battleListGet(SyretixBattleListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("battleListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap battleStart(SyretixBattleStartApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("battleStart", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap battleEnter(SyretixBattleEnterApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("battleEnter", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "helpAnswer/".
	/// </summary>
	public static SyretixApiRequestWrap helpAnswer(SyretixHelpAnswerApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("helpAnswer", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// compositionCheck and compositionDo both return as soon as their requests are registered. A
	/// caller that needs the check's result first has to send compositionDo from compositionCheck's
	/// onSuccess.
	/// </summary>
	public static SyretixApiRequestWrap compositionCheck(SyretixCompositionCheckApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("compositionCheck", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap compositionDo(SyretixCompositionDoApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("compositionDo", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// The shop operations go to "shopEnter/", "shopBuy/" and "shopSell/", each with its own
	/// argument type.
	/// </summary>
	public static SyretixApiRequestWrap shopEnter(SyretixShopEnterApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("shopEnter", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap shopBuy(SyretixShopBuyApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("shopBuy", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap shopSell(SyretixShopSellApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("shopSell", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// paymentStart and paymentResult are separate requests on "paymentStart/" and
	/// "paymentResult/"; this class keeps no link between them.
	/// </summary>
	public static SyretixApiRequestWrap paymentStart(SyretixPaymentStartApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("paymentStart", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap paymentResult(SyretixPaymentResultApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("paymentResult", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "gatyaListGet/", with "gatyaDo/" below; the names are sent as spelled.
	/// </summary>
	public static SyretixApiRequestWrap gatyaListGet(SyretixGatyaListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("gatyaListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap gatyaDo(SyretixGatyaDoApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("gatyaDo", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// The trade operations each build their own path, such as "tradeAccept/" or "tradeLogGet/",
	/// and share nothing beyond the common fields from setCommonArgs.
	/// </summary>
	public static SyretixApiRequestWrap tradeEnter(SyretixTradeEnterApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("tradeEnter", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap tradeAccept(SyretixTradeAcceptApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("tradeAccept", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap tradeCancel(SyretixTradeCancelApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("tradeCancel", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap tradeRequest(SyretixTradeRequestApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("tradeRequest", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap tradeLogGet(SyretixTradeLogGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("tradeLogGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// equipList and equipListAll are distinct operations on "equipList/" and "equipListAll/".
	/// </summary>
	public static SyretixApiRequestWrap equipList(SyretixEquipListApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("equipList", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap equipListAll(SyretixEquipListAllApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("equipListAll", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "evoEquipSetList/".
	/// </summary>
	public static SyretixApiRequestWrap evoEquipSetList(SyretixEvoEquipSetListApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("evoEquipSetList", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// equipDo and equipDoAuto send to different paths, "equipDo/" and "equipDoAuto/", with
	/// different argument types.
	/// </summary>
	public static SyretixApiRequestWrap equipDo(SyretixEquipDoApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("equipDo", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap equipDoAuto(SyretixEquipDoAutoApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("equipDoAuto", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "collectionListGet/".
	/// </summary>
	public static SyretixApiRequestWrap collectionListGet(SyretixCollectionListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("collectionListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "gotsDo/", with "gotsListGet/" below.
	/// </summary>
	public static SyretixApiRequestWrap gotsDo(SyretixGotsDoApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("gotsDo", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap gotsListGet(SyretixGotsListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("gotsListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// titleListGet and titleSet use "titleListGet/" and "titleSet/".
	/// </summary>
	public static SyretixApiRequestWrap titleListGet(SyretixTitleListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("titleListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap titleSet(SyretixTitleSetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("titleSet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// itemListGet and itemUse use "itemListGet/" and "itemUse/".
	/// </summary>
	public static SyretixApiRequestWrap itemListGet(SyretixItemListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("itemListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap itemUse(SyretixItemUseApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("itemUse", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "logListGet/"; LOGLIST_JP above is the value meant for this operation's language
	/// argument.
	/// </summary>
	public static SyretixApiRequestWrap logListGet(SyretixLogListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("logListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// The survival operations use five paths, from "survivalEntry/" to "survivalResult/". Nothing
	/// in this class enforces an order among them.
	/// </summary>
	public static SyretixApiRequestWrap survivalEntry(SyretixSurvivalEntryApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("survivalEntry", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "survivalEntryCancel/".
	/// </summary>
	public static SyretixApiRequestWrap survivalEntryCancel(SyretixSurvivalEntryCancelApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("survivalEntryCancel", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap survivalAction(SyretixSurvivalActionApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("survivalAction", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap survivalTurnGet(SyretixSurvivalTurnGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("survivalTurnGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap survivalResult(SyretixSurvivalResultApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("survivalResult", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// The present operations use "presentSend/", "presentListGet/" and "presentReceive/".
	/// </summary>
	public static SyretixApiRequestWrap presentSend(SyretixPresentSendApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("presentSend", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap presentListGet(SyretixPresentListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("presentListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap presentReceive(SyretixPresentReceiveApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("presentReceive", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "wantsSet/".
	/// </summary>
	public static SyretixApiRequestWrap wantsSet(SyretixWantsSetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("wantsSet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "avatarImageSet/".
	/// </summary>
	public static SyretixApiRequestWrap avatarImageSet(SyretixAvatarImageSetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("avatarImageSet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Separate from logListGet: path "gameLogListGet/" with its own argument type.
	/// </summary>
	public static SyretixApiRequestWrap gameLogListGet(SyretixGameLogListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("gameLogListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// rankListGet and rankVicinityGet are distinct requests on "rankListGet/" and
	/// "rankVicinityGet/".
	/// </summary>
	public static SyretixApiRequestWrap rankListGet(SyretixRankListGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("rankListGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap rankVicinityGet(SyretixRankVicinityGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("rankVicinityGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// pvpPre, pvpStart and pvpEnd are three independent calls on "pvpPre/", "pvpStart/" and
	/// "pvpEnd/". Any sequencing between them is left to the callers' callbacks.
	/// </summary>
	public static SyretixApiRequestWrap pvpPre(SyretixPvpPreApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("pvpPre", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap pvpStart(SyretixPvpStartApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("pvpStart", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	public static SyretixApiRequestWrap pvpEnd(SyretixPvpEndApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("pvpEnd", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// Path "notificationGet/".
	/// </summary>
	public static SyretixApiRequestWrap notificationGet(SyretixNotificationGetApiArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		var apir = callApi("notificationGet", args, onSuccess, onError);
		return new SyretixApiRequestWrap(apir);
	}

	/// <summary>
	/// The argument type here is SyretixInviteSetArgs, without the Api infix the other argument types
	/// have; only the operation string "inviteSet" reaches the server.
	/// </summary>
	public static SyretixApiRequestWrap inviteSet(SyretixInviteSetArgs args, Action<SyretixApiResponse> onSuccess, Action<OsaError> onError)
	{
		// SyretixInviteSetArgs still passes through setCommonArgs, so like the other argument
		// types it must be assignable to SyretixApiArguments, and it has the same six fields
		// overwritten.
		var apir = callApi("inviteSet", args, onSuccess, onError);
		// Wrapped the same way as every other operation; the returned type is the same for all
		// operations, so callers cannot tell operations apart by it.
		return new SyretixApiRequestWrap(apir);
	}
}

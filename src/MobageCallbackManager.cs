/*
 * Holds, as public static fields, one completion object and a set of outcome delegates for each
 * asynchronous operation from the imported base_libs namespace: login, logout, app and text data,
 * auth, blacklist, people, profanity, dialogs, bank, market code, remote notifications and
 * leaderboards. Each completion object is built eagerly when the class is first used. Every
 * delegate field starts as null and stays null until some other code assigns it. Because all
 * fields are static, each outcome has one slot shared by the whole process, and a new assignment
 * replaces the one before it.
 */
using UnityEngine;
using System.Collections.Generic;

using AttributeDic = System.Collections.Generic.Dictionary<string, string>; 

using com.mobage.unity.base_libs;

/// <summary>
/// Has no instance members, so constructing it gains nothing; every field is reached through the
/// type name.
/// </summary>
public class MobageCallbackManager 
{
    /// <summary>
    /// The completion objects come from field initializers, which run once, before the first access
    /// to any static member of this class; the fields stay writable, so other code can swap an
    /// instance.
    /// </summary>
    public static AddLoginCallBackLib.OnComplete loginLib = new AddLoginCallBackLib.OnComplete();
    /// <summary>
    /// Login has four outcome slots rather than two: completion, login required, cancel and error,
    /// each a separate field that must be set on its own.
    /// </summary>
    public static AddLoginCallBackLib.onLoginComplete logcmp;
    public static AddLoginCallBackLib.onLoginRequired logreq;
    public static AddLoginCallBackLib.onCancel logcancel;
    /// <summary>
    /// An unset slot holds null, so any code that invokes it directly before assignment raises a
    /// NullReferenceException.
    /// </summary>
    public static AddLoginCallBackLib.onError logerr;

    public static LogoutCallBackLib.OnComplete logoutLib = new LogoutCallBackLib.OnComplete();
    /// <summary>
    /// Logout reports success or cancel, with no error slot declared here.
    /// </summary>
    public static LogoutCallBackLib.OnSuccess logoutok;
    public static LogoutCallBackLib.OnCancel logoutcancel;

    /// <summary>
    /// The get, update and delete entry operations each follow the same pattern of one completion
    /// object plus one success and one error slot.
    /// </summary>
    public static AppdataGetEntriesCallBackLib.OnComplete getetrLib = new AppdataGetEntriesCallBackLib.OnComplete();
    public static AppdataGetEntriesCallBackLib.OnSuccess getetrok;
    public static AppdataGetEntriesCallBackLib.OnError getetrng;    

    public static AppdataUpdateEntriesCallBackLib.OnComplete upetrLib = new AppdataUpdateEntriesCallBackLib.OnComplete();
    public static AppdataUpdateEntriesCallBackLib.OnSuccess upetrok;
    public static AppdataUpdateEntriesCallBackLib.OnError upetrng;  

    public static AppdataDelEntriesCallBackLib.OnComplete deletrLib = new AppdataDelEntriesCallBackLib.OnComplete();
    public static AppdataDelEntriesCallBackLib.OnSuccess deletrok;
    public static AppdataDelEntriesCallBackLib.OnError deletrng;  

    public static AuthCallBackLib.OnComplete authLib = new AuthCallBackLib.OnComplete();
    public static AuthCallBackLib.OnSuccess authok;
    public static AuthCallBackLib.OnError authng;

    public static BlacklistCallBackLib.OnComplete blLib = new BlacklistCallBackLib.OnComplete();
    public static BlacklistCallBackLib.OnSuccess blok;
    public static BlacklistCallBackLib.OnError blng;

    public static PeopleUserCallBackLib.OnComplete usrLib = new PeopleUserCallBackLib.OnComplete();
    public static PeopleUserCallBackLib.OnSuccess usrok;
    public static PeopleUserCallBackLib.OnError usrng;

    public static PeopleUsersCallBackLib.OnComplete usrsLib = new PeopleUsersCallBackLib.OnComplete();
    public static PeopleUsersCallBackLib.OnSuccess usrsok;
    public static PeopleUsersCallBackLib.OnError usrsng;

    public static ProfanityCallBackLib.OnComplete prLib = new ProfanityCallBackLib.OnComplete();
    public static ProfanityCallBackLib.OnSuccess prok;
    public static ProfanityCallBackLib.OnError prng;

    /// <summary>
    /// The balance dialog exposes only a dismiss slot, with no success or error field.
    /// </summary>
    public static BalanceDialogCompleteCallBackLib.OnComplete balanceLib = new BalanceDialogCompleteCallBackLib.OnComplete();
    public static BalanceDialogCompleteCallBackLib.onDismiss balaDis;
    
    /// <summary>
    /// The friend picker has three distinct outcomes, a pick, a sent invite and a dismiss, each
    /// held in its own field.
    /// </summary>
    public static FriendPickerCallBackLib.OnComplete fripickLib = new FriendPickerCallBackLib.OnComplete();
    public static FriendPickerCallBackLib.onPicked picked;
    public static FriendPickerCallBackLib.onInviteSent invsnt;
    public static FriendPickerCallBackLib.onDismiss friDis;

    /// <summary>
    /// DialogCompleteCallBackLib is a separate type from the balance and friend picker dialogs, so
    /// setting dlgdis does not affect balaDis or friDis.
    /// </summary>
    public static DialogCompleteCallBackLib.OnComplete dlgdisLib = new DialogCompleteCallBackLib.OnComplete();
    public static DialogCompleteCallBackLib.onDismiss dlgdis;

    public static BankInventryCallBackLib.OnComplete bnkinvLib = new BankInventryCallBackLib.OnComplete();
    public static BankInventryCallBackLib.OnSuccess bnkinvok;
    public static BankInventryCallBackLib.OnError bnkinvng;

    /// <summary>
    /// The bank transaction dialog adds a cancel slot beside success and error, unlike the
    /// transaction completion group that follows it.
    /// </summary>
    public static BankTranDlgCmpCallBackLib.OnComplete bnktrncmpLib = new BankTranDlgCmpCallBackLib.OnComplete();
    public static BankTranDlgCmpCallBackLib.OnSuccess bnktrncmpok;
    public static BankTranDlgCmpCallBackLib.OnError bnktrncmpng;
    public static BankTranDlgCmpCallBackLib.OnCancel bnktrncmpcan;

    public static BankTranCmpCallBackLib.OnComplete bnktrnLib = new BankTranCmpCallBackLib.OnComplete();
    public static BankTranCmpCallBackLib.OnSuccess bnktrnok;
    public static BankTranCmpCallBackLib.OnError bnktrnng;

    public static BalanceButtonCallBackLib.OnComplete balancebtnLib = new BalanceButtonCallBackLib.OnComplete();
    public static BalanceButtonCallBackLib.OnSuccess balanceok;
    public static BalanceButtonCallBackLib.OnError balanceng;

    public static TextdataGetEntriesCallBackLib.OnComplete textgetLib = new TextdataGetEntriesCallBackLib.OnComplete();
    public static TextdataGetEntriesCallBackLib.OnSuccess textgetok;
    public static TextdataGetEntriesCallBackLib.OnError textgetng;

    public static TextdataCreateEntriesCallBackLib.OnComplete textcreateLib = new TextdataCreateEntriesCallBackLib.OnComplete();
    public static TextdataCreateEntriesCallBackLib.OnSuccess textcreateok;
    public static TextdataCreateEntriesCallBackLib.OnError textcreateng;

    public static TextdataUpdateEntriesCallBackLib.OnComplete textupdateLib = new TextdataUpdateEntriesCallBackLib.OnComplete();
    public static TextdataUpdateEntriesCallBackLib.OnSuccess textupdateok;
    public static TextdataUpdateEntriesCallBackLib.OnError textupdateng;

    /// <summary>
    /// Market code lookup has a single result slot and no error field.
    /// </summary>
    public static MarketCodeCallBackLib.OnComplete marketLib = new MarketCodeCallBackLib.OnComplete();
    public static MarketCodeCallBackLib.OnGetMarketCode marketcode;

    public static RemoteNotificationSendCallBackLib.OnComplete pushsendLib = new RemoteNotificationSendCallBackLib.OnComplete();
    public static RemoteNotificationSendCallBackLib.OnSuccess pushsendok;
    public static RemoteNotificationSendCallBackLib.OnError pushsendng;

    public static RemoteNotificationGetEnableCallBackLib.OnComplete pushgetLib =
        new RemoteNotificationGetEnableCallBackLib.OnComplete();
    public static RemoteNotificationGetEnableCallBackLib.OnSuccess pushgetok;
    public static RemoteNotificationGetEnableCallBackLib.OnError pushgetng;

    public static RemoteNotificationSetEnableCallBackLib.OnComplete pushsetLib =
        new RemoteNotificationSetEnableCallBackLib.OnComplete();
    public static RemoteNotificationSetEnableCallBackLib.OnSuccess pushsetok;
    public static RemoteNotificationSetEnableCallBackLib.OnError pushsetng;

    /// <summary>
    /// The notification handler has only a success slot.
    /// </summary>
    public static RemoteNotificationHandlerCallBackLib.OnComplete handlerLib =
        new RemoteNotificationHandlerCallBackLib.OnComplete();
    public static RemoteNotificationHandlerCallBackLib.OnSuccess handlerok;


    /// <summary>
    /// The leaderboard groups cover one, several or all boards, top and friends score lists, a
    /// single score, and updating or deleting the current user's score; each pairs a completion
    /// object with success and error slots.
    /// </summary>
    public static OnGetLeaderboardCallBackLib.OnComplete lbgetLib =
        new OnGetLeaderboardCallBackLib.OnComplete();
    public static OnGetLeaderboardCallBackLib.OnSuccess lbgetok;
    public static OnGetLeaderboardCallBackLib.OnError lbgetng;

    public static OnGetLeaderboardsCallBackLib.OnComplete lbsgetLib =
        new OnGetLeaderboardsCallBackLib.OnComplete();
    public static OnGetLeaderboardsCallBackLib.OnSuccess lbsgetok;
    public static OnGetLeaderboardsCallBackLib.OnError lbsgetng;

    public static OnGetAllLeaderboardsCallBackLib.OnComplete lballLib =
        new OnGetAllLeaderboardsCallBackLib.OnComplete();
    public static OnGetAllLeaderboardsCallBackLib.OnSuccess lballok;
    public static OnGetAllLeaderboardsCallBackLib.OnError lballng;

    public static LeaderboardGetTopScoresListCallBackLib.OnComplete lbtopLib =
        new LeaderboardGetTopScoresListCallBackLib.OnComplete();
    public static LeaderboardGetTopScoresListCallBackLib.OnSuccess lbtopok;
    public static LeaderboardGetTopScoresListCallBackLib.OnError lbtopng;

    public static LeaderboardGetFriendsScoresListCallBackLib.OnComplete lbfriendsLib =
        new LeaderboardGetFriendsScoresListCallBackLib.OnComplete();
    public static LeaderboardGetFriendsScoresListCallBackLib.OnSuccess lbfriendsok;
    public static LeaderboardGetFriendsScoresListCallBackLib.OnError lbfriendsng;

    public static LeaderboardGetScoreCallBackLib.OnComplete lbscoreLib =
        new LeaderboardGetScoreCallBackLib.OnComplete();
    public static LeaderboardGetScoreCallBackLib.OnSuccess lbscoreok;
    public static LeaderboardGetScoreCallBackLib.OnError lbscoreng;

    public static LeaderboardUpdateCurrentUserScoreCallBackLib.OnComplete lbupdateLib =
        new LeaderboardUpdateCurrentUserScoreCallBackLib.OnComplete();
    public static LeaderboardUpdateCurrentUserScoreCallBackLib.OnSuccess lbupdateok;
    public static LeaderboardUpdateCurrentUserScoreCallBackLib.OnError lbupdateng;

    /// <summary>
    /// Assigning lbdeleteok or lbdeleteng leaves lbupdateok and lbupdateng untouched, since every
    /// group owns separate fields.
    /// </summary>
    public static LeaderboardDeleteCurrentUserScoreCallBackLib.OnComplete lbdeleteLib =
        new LeaderboardDeleteCurrentUserScoreCallBackLib.OnComplete();
    public static LeaderboardDeleteCurrentUserScoreCallBackLib.OnSuccess lbdeleteok;
    public static LeaderboardDeleteCurrentUserScoreCallBackLib.OnError lbdeleteng;

}

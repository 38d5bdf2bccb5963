// Stand-in for the mobile social SDK's callback holders (the *CallBackLib classes): each has a receiver
// object (OnComplete) and the handler types of its calls. The game only declares slots of these types.
using System.Collections.Generic;

namespace com.mobage.unity.base_libs
{
	public class AddLoginCallBackLib
	{
		public class OnComplete { }
		public delegate void onLoginComplete(string userId);
		public delegate void onLoginRequired();
		public delegate void onCancel();
		public delegate void onError(MobageError error);
	}

	public class AppdataDelEntriesCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class AppdataGetEntriesCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class AppdataUpdateEntriesCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class AuthCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class BalanceButtonCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class BalanceDialogCompleteCallBackLib
	{
		public class OnComplete { }
		public delegate void onDismiss();
	}

	public class BankInventryCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class BankTranCmpCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class BankTranDlgCmpCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(MobageTransaction transaction);
		public delegate void OnError(MobageError error);
		public delegate void OnCancel();
	}

	public class BlacklistCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class DialogCompleteCallBackLib
	{
		public class OnComplete { }
		public delegate void onDismiss();
	}

	public class FriendPickerCallBackLib
	{
		public class OnComplete { }
		public delegate void onPicked(List<string> userIds);
		public delegate void onInviteSent(List<string> userIds);
		public delegate void onDismiss();
	}

	public class LeaderboardDeleteCurrentUserScoreCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class LeaderboardGetFriendsScoresListCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class LeaderboardGetScoreCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class LeaderboardGetTopScoresListCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class LeaderboardUpdateCurrentUserScoreCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class LogoutCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess();
		public delegate void OnCancel();
	}

	public class MarketCodeCallBackLib
	{
		public class OnComplete { }
		public delegate void OnGetMarketCode(string marketCode);
	}

	public class OnGetAllLeaderboardsCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class OnGetLeaderboardCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class OnGetLeaderboardsCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class PeopleUserCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class PeopleUsersCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class ProfanityCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class RemoteNotificationGetEnableCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class RemoteNotificationHandlerCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
	}

	public class RemoteNotificationSendCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class RemoteNotificationSetEnableCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class TextdataCreateEntriesCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class TextdataGetEntriesCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}

	public class TextdataUpdateEntriesCallBackLib
	{
		public class OnComplete { }
		public delegate void OnSuccess(object data);
		public delegate void OnError(MobageError error);
	}
}

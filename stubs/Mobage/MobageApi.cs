// Stand-in for the mobile social SDK's calls (sign-in, people, friends, blacklist, NG words, text data,
// bank and portal screens, balance). Plain and in memory: login reports the viewer id from the setting
// MOBAGE_VIEWER_ID ("1" when unset); people, friends, blacklists and text entries are kept in
// the internal collections below (empty at start, tests may fill them; a viewer's friends are the other
// players of the stand-in until set); a payment confirmation answers not paid (cancel) unless
// MobageBankDebit.paid is set (then the game server is told it was paid); the bank, portal and document
// screens show nothing and report dismissed. Handlers are called at once, inside the call, but the friend
// picker's: it stays open until the user answers it (answerFriendPicker, the host's pick).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class MobagePlatform
{
	// Set by a test to log in as another viewer; null uses the setting.
	internal static string viewerId;

	internal static string ViewerId
	{
		get
		{
			if (!string.IsNullOrEmpty(viewerId)) return viewerId;
			string id = Environment.GetEnvironmentVariable("MOBAGE_VIEWER_ID");
			return string.IsNullOrEmpty(id) ? "1" : id;
		}
	}

	// The login always succeeds with the viewer id.
	public static void addLoginListener(Action<string> onLoginComplete, Action onLoginRequired, Action onCancel, Action<MobageError> onError)
	{
		onLoginComplete?.Invoke(ViewerId);
	}

	internal static MobageError NotFound(string what)
	{
		return new MobageError(404, what + " not found");
	}

	internal static string Now()
	{
		return DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
	}

	// One page of a list: start is 1-based (0 or less is the first), a count of 0 or less takes the rest.
	internal static List<T> Page<T>(List<T> all, MobageOption option)
	{
		IEnumerable<T> page = all;
		if (option != null)
		{
			page = page.Skip(Math.Max(option.start, 1) - 1);
			if (option.count > 0) page = page.Take(option.count);
		}
		return page.ToList();
	}
}

public static class MobageAuth
{
	// Authorizes the server's temporary token for the viewer; the verifier is a fresh random string.
	public static void authorizeToken(string token, Action<string> onSuccess, Action<MobageError> onError)
	{
		onSuccess?.Invoke(Guid.NewGuid().ToString("N"));
	}
}

public static class MobageManager
{
	public static void Logout(Action onSuccess, Action onCancel)
	{
		onSuccess?.Invoke();
	}
}

public static class MobagePeople
{
	// Users by id, and each user's friend ids. The viewer is added on first use with only its id.
	internal static readonly Dictionary<string, MobageUser> users = new Dictionary<string, MobageUser>();
	internal static readonly Dictionary<string, List<string>> friends = new Dictionary<string, List<string>>();
	// The players of the stand-in (the registered players 1 to 4): each one's friends, unless set, are
	// the others.
	static readonly string[] players = { "1", "2", "3", "4" };

	static MobageUser currentUser()
	{
		string id = MobagePlatform.ViewerId;
		MobageUser user;
		if (!users.TryGetValue(id, out user))
		{
			user = new MobageUser();
			user.id = id;
			user.hasApp = true;
			users[id] = user;
		}
		return user;
	}

	static MobageUser find(string id)
	{
		if (id == MobagePlatform.ViewerId) return currentUser();
		MobageUser user;
		return users.TryGetValue(id, out user) ? user : null;
	}

	public static void getCurrentUser(List<string> fields, Action<object> onSuccess, Action<object> onError)
	{
		onSuccess?.Invoke(currentUser().Copy());
	}

	public static void getUser(string userId, List<string> fields, Action<object> onSuccess, Action<object> onError)
	{
		MobageUser user = find(userId);
		if (user == null) onError?.Invoke(MobagePlatform.NotFound("user " + userId));
		else onSuccess?.Invoke(user.Copy());
	}

	// Unknown ids are left out.
	public static void getUsers(List<string> userIds, List<string> fields, Action<object> onSuccess, Action<object> onError)
	{
		List<MobageUser> result = new List<MobageUser>();
		foreach (string id in userIds)
		{
			MobageUser user = find(id);
			if (user != null) result.Add(user.Copy());
		}
		onSuccess?.Invoke(result);
	}

	public static void getFriends(string userId, List<string> fields, MobageOption option, Action<object> onSuccess, Action<object> onError)
	{
		onSuccess?.Invoke(MobagePlatform.Page(friendsOf(userId, false), option));
	}

	public static void getFriendsWithGame(string userId, List<string> fields, MobageOption option, Action<object> onSuccess, Action<object> onError)
	{
		onSuccess?.Invoke(MobagePlatform.Page(friendsOf(userId, true), option));
	}

	// A user's friend ids: those set, else the other players.
	internal static List<string> friendIds(string userId)
	{
		List<string> ids;
		return friends.TryGetValue(userId, out ids) ? ids : players.Where(p => p != userId).ToList();
	}

	// A friend with no stored profile is a user with only its id.
	static List<MobageUser> friendsOf(string userId, bool withGame)
	{
		List<MobageUser> result = new List<MobageUser>();
		List<string> ids = friendIds(userId ?? MobagePlatform.ViewerId);
		foreach (string id in ids)
		{
			MobageUser user = find(id);
			if (user == null)
			{
				user = new MobageUser();
				user.id = id;
			}
			if (!withGame || user.hasApp) result.Add(user.Copy());
		}
		return result;
	}
}

public static class MobageBlacklist
{
	// Each owner's blocked user ids.
	internal static readonly Dictionary<string, List<string>> blacklists = new Dictionary<string, List<string>>();

	// With a target: the target alone when the owner blocks it, else a 404. Without one: a page of
	// the owner's list. A null owner is the viewer.
	public static void checkBlacklist(string ownerId, string targetId, MobageOption option, Action<object> onSuccess, Action<object> onError)
	{
		List<string> ids;
		if (!blacklists.TryGetValue(ownerId ?? MobagePlatform.ViewerId, out ids)) ids = new List<string>();
		if (targetId == null)
		{
			onSuccess?.Invoke(MobagePlatform.Page(ids, option));
		}
		else if (ids.Contains(targetId))
		{
			onSuccess?.Invoke(new List<string> { targetId });
		}
		else
		{
			onError?.Invoke(MobagePlatform.NotFound("blacklist entry " + targetId));
		}
	}
}

public static class MobageProfanity
{
	// NG words, a short list of the stand-in's own; a text that contains one of them fails the check.
	internal static readonly List<string> ngWords = new List<string> { "バカ", "アホ", "クソ" };

	// Answers true when the text is clean.
	public static void checkProfanity(string text, Action<object> onSuccess, Action<object> onError)
	{
		text = text ?? string.Empty;
		bool clean = !ngWords.Any(word => !string.IsNullOrEmpty(word) && text.Contains(word));
		onSuccess?.Invoke(clean);
	}
}

public static class MobageJPTextData
{
	// Entries of all groups; ids are numbered from 1.
	internal static readonly List<MobageText> entries = new List<MobageText>();
	static int lastId;

	static MobageText find(string group, string id)
	{
		return entries.Find(e => e.groupName == group && e.id == id);
	}

	// The entries found, in the order asked; unknown ids are left out.
	public static void getEntries(string group, List<string> ids, Action<object> onSuccess, Action<object> onError)
	{
		List<MobageText> result = new List<MobageText>();
		foreach (string id in ids)
		{
			MobageText entry = find(group, id);
			if (entry != null) result.Add(entry.Copy());
		}
		onSuccess?.Invoke(result);
	}

	// The viewer is the writer, and the owner when none is given.
	public static void createEntry(string group, MobageText text, Action<object> onSuccess, Action<object> onError)
	{
		MobageText entry = text.Copy();
		entry.id = (++lastId).ToString();
		entry.groupName = group;
		entry.writerId = MobagePlatform.ViewerId;
		if (string.IsNullOrEmpty(entry.ownerId)) entry.ownerId = MobagePlatform.ViewerId;
		entry.status = 0;
		entry.publish = entry.updated = MobagePlatform.Now();
		entries.Add(entry);
		onSuccess?.Invoke(entry.Copy());
	}

	// Data is replaced; parent and owner only when given.
	public static void updateEntry(string group, string entryId, MobageText text, Action onSuccess, Action<object> onError)
	{
		MobageText entry = find(group, entryId);
		if (entry == null)
		{
			onError?.Invoke(MobagePlatform.NotFound("entry " + entryId));
			return;
		}
		entry.data = text.data;
		if (!string.IsNullOrEmpty(text.parentId)) entry.parentId = text.parentId;
		if (!string.IsNullOrEmpty(text.ownerId)) entry.ownerId = text.ownerId;
		entry.updated = MobagePlatform.Now();
		onSuccess?.Invoke();
	}

	public static void deleteEntry(string group, string entryId, Action onSuccess, Action<object> onError)
	{
		MobageText entry = find(group, entryId);
		if (entry == null)
		{
			onError?.Invoke(MobagePlatform.NotFound("entry " + entryId));
			return;
		}
		entries.Remove(entry);
		onSuccess?.Invoke();
	}
}

public static class MobageBankDebit
{
	// Set by a test to have confirmations answer paid.
	internal static bool paid;

	// Not paid: the user closed the confirmation (cancel). Paid: the platform tells the game server
	// (GAME_SERVER) that the viewer paid it, and the transaction comes back.
	public static void continueTransaction(string transactionId, Action<MobageTransaction> onComplete, Action<MobageError> onError, Action onCancel)
	{
		if (paid)
		{
			using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
				http.GetAsync("http://" + Environment.GetEnvironmentVariable("GAME_SERVER") + "/nmh/api/payment_notice/?opensocial_viewer_id="
					+ Uri.EscapeDataString(MobagePlatform.ViewerId) + "&transaction_id=" + Uri.EscapeDataString(transactionId)).Result.EnsureSuccessStatusCode();
			MobageTransaction transaction = new MobageTransaction();
			transaction.id = transactionId;
			transaction.published = transaction.updated = MobagePlatform.Now();
			onComplete?.Invoke(transaction);
		}
		else
		{
			onCancel?.Invoke();
		}
	}
}

public static class MobageService
{
	// The viewer's platform money.
	internal static int balance;

	public static void launchPortalApp(Action onDismiss)
	{
		onDismiss?.Invoke();
	}

	public static void getBalance(Action<object> onSuccess, Action<object> onError)
	{
		onSuccess?.Invoke(balance);
	}

	// The open friend picker: what it does with the user's answer.
	static Action<List<string>> picker;

	// The picker lists the viewer's platform friends and stays open until the user answers it.
	public static void openFriendPicker(int maxPerSelect, Action<List<string>> onPicked, Action<List<string>> onInviteSent, Action onDismiss)
	{
		picker = picked =>
		{
			if (picked.Count == 0) { onDismiss?.Invoke(); return; }
			onPicked?.Invoke(new List<string>(picked));
			onInviteSent?.Invoke(new List<string>(picked));
		};
	}

	// The user's answer to the open picker: the friends picked, who are invited; none dismisses it.
	// False when no picker is open or one picked isn't among the viewer's friends.
	internal static bool answerFriendPicker(List<string> picked)
	{
		Action<List<string>> open = picker;
		if (open == null || picked.Any(id => !MobagePeople.friendIds(MobagePlatform.ViewerId).Contains(id))) return false;
		picker = null;
		open(picked);
		return true;
	}

	public static void showBankUI(Action onDismiss)
	{
		onDismiss?.Invoke();
	}
}

public static class MobageJPService
{
	public static void openDocument(int docType, Action onDismiss)
	{
		onDismiss?.Invoke();
	}
}

// The balance button over the game's screen: shown in a frame or not.
public static class MobageBalanceButton
{
	internal static Rect frame;
	static bool shown;

	public static bool BalanceButtonStatus { get { return shown; } }

	public static void initWithFrame(Rect rect)
	{
		frame = rect;
		shown = true;
	}

	public static void DismissWithFrame()
	{
		shown = false;
	}

	// Shows the balance anew; nothing is drawn here.
	public static void update()
	{
	}
}

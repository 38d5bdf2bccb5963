using System;

/// <summary>
/// The game's fixed texts. The dialog texts table is not in the repo, and its texts are not known:
/// getDialogMessage gives a plain text made from the dialog type, so that a dialog shows which
/// message it stands for.
/// </summary>
[Serializable]
public class StringTables {

	[NonSerialized]
	static StringTables _instance = null;

	public static StringTables instance() {
		if (_instance == null) _instance = new StringTables();
		return _instance;
	}

	/// <summary>
	/// The message of a DialogController dialog, by the type OpenDialog is given.
	/// </summary>
	public string getDialogMessage(int type) {
		return "dialog message " + type;
	}
}

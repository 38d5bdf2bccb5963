using System;

/// <summary>
/// Where the shop's log list request (logListGet) starts reading.
/// </summary>
[Serializable]
public class LogListInitInfo {
	public int log_id_from;
}

public static class LogListInit {
	/// <summary>
	/// The log list is read from its first entry: log_id_from is 0.
	/// </summary>
	public static LogListInitInfo GetInitInfo() {
		return new LogListInitInfo();
	}
}

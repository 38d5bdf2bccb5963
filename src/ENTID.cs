using System;

/// <summary>
/// Entity ids of the platform (the friend picker's user ids) as the server's integer keys.
/// </summary>
public static class ENTID {
	/// <summary>
	/// The platform's user id is the decimal text of the key: "123" gives 123.
	/// </summary>
	public static int getIKey(string id) {
		return int.Parse(id);
	}
}

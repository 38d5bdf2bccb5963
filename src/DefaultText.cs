using System;

/// <summary>
/// デフォルト文字列
/// </summary>
[Serializable]
public class DefaultText {
	/// <summary>
	/// 挨拶
	/// </summary>
	[NonSerialized()]
	static public	string	GREETING = "こんにちは!";
}

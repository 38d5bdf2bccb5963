using System;

/// <summary>
/// 湧き増し系のパラメータクラス定義
/// 湧き増しの停止はパラメータは同じなので説明しない
/// </summary>
[Serializable()]
public class SyretixBoostUseApiArgs: SyretixApiArguments
{
	
}

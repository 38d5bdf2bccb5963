using System;

/// <summary>
/// The fixed tables of a PvP fight: the waits after the janken results, the enemy's choice
/// patterns, the janken judge and the damage adjustments. The PvP scenes derive from it, so they
/// get the motions of NMHPVPMotions as well.
/// </summary>
[Serializable]
public class NMHPVPTables : NMHPVPMotions
{
	/// <summary>
	/// Seconds the results stay on screen after each of the three rounds, by round.
	/// </summary>
	[NonSerialized]
	public static float[] waitTimeForJankenResult = new float[] { 1.0f, 1.0f, 1.5f };

	// The enemy's choices, one row a pattern (SPvpFight picks one of six each set) and one entry a
	// stock slot (ChoiseStock.STOCK_NUM = 4). Values are Message: 0 CHOISE_SHA, 1 CHOISE_ZAN,
	// 2 CHOISE_TOU. Each style leans to its own choice: A (assassin) ZAN, H (hitman) SHA,
	// G (grappler) TOU; N (no style) takes each alike.
	[NonSerialized]
	public static int[][] enemyAttackPatternA = new int[][] {
		new int[] { 1, 1, 0, 2 },
		new int[] { 1, 0, 1, 1 },
		new int[] { 2, 1, 1, 0 },
		new int[] { 1, 1, 1, 2 },
		new int[] { 0, 1, 2, 1 },
		new int[] { 1, 2, 1, 0 },
	};

	[NonSerialized]
	public static int[][] enemyAttackPatternH = new int[][] {
		new int[] { 0, 0, 1, 2 },
		new int[] { 0, 2, 0, 0 },
		new int[] { 1, 0, 0, 2 },
		new int[] { 0, 0, 0, 1 },
		new int[] { 2, 0, 1, 0 },
		new int[] { 0, 1, 0, 2 },
	};

	[NonSerialized]
	public static int[][] enemyAttackPatternG = new int[][] {
		new int[] { 2, 2, 0, 1 },
		new int[] { 2, 1, 2, 2 },
		new int[] { 0, 2, 2, 1 },
		new int[] { 2, 2, 2, 0 },
		new int[] { 1, 2, 0, 2 },
		new int[] { 2, 0, 2, 1 },
	};

	[NonSerialized]
	public static int[][] enemyAttackPatternN = new int[][] {
		new int[] { 0, 1, 2, 0 },
		new int[] { 1, 2, 0, 1 },
		new int[] { 2, 0, 1, 2 },
		new int[] { 0, 2, 1, 1 },
		new int[] { 1, 0, 2, 2 },
		new int[] { 2, 1, 0, 0 },
	};

	/// <summary>
	/// The judge of my choice (row) against the enemy's (column), both indexed by Message:
	/// CHOISE_SHA, CHOISE_ZAN, CHOISE_TOU, CHOISE_NONE. ZAN beats SHA, SHA beats TOU, TOU beats
	/// ZAN, as the motion sets show (the winner's weapon against the loser's); the same choice is
	/// a tie. CHOISE_NONE, a choice its owner could not afford, loses to any other and ties with
	/// itself.
	/// </summary>
	[NonSerialized]
	public static Judgement[][] jankenJudgeTable = new Judgement[][] {
		new Judgement[] { Judgement.TIE,  Judgement.LOSE, Judgement.WIN,  Judgement.WIN },
		new Judgement[] { Judgement.WIN,  Judgement.TIE,  Judgement.LOSE, Judgement.WIN },
		new Judgement[] { Judgement.LOSE, Judgement.WIN,  Judgement.TIE,  Judgement.WIN },
		new Judgement[] { Judgement.LOSE, Judgement.LOSE, Judgement.LOSE, Judgement.TIE },
	};

	/// <summary>
	/// Attack factor when the attacker fights in its own style, and when not.
	/// </summary>
	[NonSerialized]
	public static float FAVORITE_STYLE_ADJ = 1.2f;

	[NonSerialized]
	public static float NON_FAVORITE_STYLE_ADJ = 1.0f;

	/// <summary>
	/// Attack factor for the n-th hit of a combo: 1 for the first hit, 0.1 more for each further
	/// hit, at most 1.5.
	/// </summary>
	public static float comboAdjustment(int comboNum)
	{
		float adj = 1.0f + 0.1f * (comboNum - 1);
		if (adj < 1.0f)
		{
			adj = 1.0f;
		}
		if (adj > 1.5f)
		{
			adj = 1.5f;
		}
		return adj;
	}
}

/*
 * A Boo compiler macro that expands a PLAY_WAIT statement into code on CurrentCondition. Unless
 * the first argument is the name NORESET, it emits CurrentCondition.reset(). It then assigns the
 * next arguments to style, choise, winnerSide and playerLost, and emits a block. That block copies
 * player and enemy stats into indexed slots, calls StartPlaySet, waits while isCameraPlaying() is
 * true, then calls EndPlaySet. The static helpers build the empty-lexical-info AST nodes used
 * along the way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Runtime;

[Serializable]
public sealed class PLAY_WAITMacro : LexicalInfoPreservingGeneratorMacro
{
	/// <summary>
	/// Set to the macro statement at the start of each generator expansion.
	/// </summary>
	private MacroStatement __macro;

	public PLAY_WAITMacro()
	{
	}

	public PLAY_WAITMacro(CompilerContext context)
		: base(context)
	{
		if (context == null)
		{
			throw new ArgumentNullException("context");
		}
	}

	protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement PLAY_WAIT)
	{
		if ((object)PLAY_WAIT == null)
		{
			throw new ArgumentNullException("PLAY_WAIT");
		}
		__macro = PLAY_WAIT;
		ExpressionCollection arguments = PLAY_WAIT.Arguments;
		int count = ((ICollection)arguments).Count;
		// Fails fast when there are fewer than two arguments.
		if (count < 2)
		{
			throw new Exception("invalid arguments for PLAY_WAIT");
		}
		// offset is the index of the first value argument: 0 normally, 1 when NORESET is given and
		// takes slot 0.
		int offset = 0;
		ReferenceExpression first = arguments[0] as ReferenceExpression;
		if ((object)first != null && first.Name == "NORESET")
		{
			offset = checked(offset + 1);
		}
		else
		{
			MethodInvocationExpression reset = new MethodInvocationExpression(LexicalInfo.Empty);
			reset.Target = Member(Reference("CurrentCondition"), "reset");
			// Yielded before the assignments, so a reset runs before the new values are assigned.
			yield return reset;
		}

		string[] names = new string[4]
		{
			"style",
			"choise",
			"winnerSide",
			"playerLost"
		};
		// Pairs argument indices offset, offset+1, … with the four names. With NORESET, arguments
		// 1–4 map to style, choise, winnerSide and playerLost; without it, arguments 0–3 do.
		Builtins.ZipEnumerator pairs = Builtins.zip(new object[2]
		{
			Builtins.range(offset, checked(offset + 5)),
			names
		});
		try
		{
			while (pairs.MoveNext())
			{
				object current = pairs.Current;
				if (!(current is object[]))
				{
					// The zip yields untyped items, so each one is coerced to the pair array it is
					// expected to be.
					current = RuntimeServices.Coerce(current, typeof(object[]));
				}
				object[] pair = (object[])current;
				int index = RuntimeServices.UnboxInt32(pair[0]);
				object name = pair[1];
				Expression value = arguments[index] as Expression;
				if ((object)value == null)
				{
					// index+1 gives the argument's one-based position, so index 2 reports "3th".
					throw new Exception("invalid " + checked(index + 1) + "th argument for PLAY_WAIT");
				}
				ReferenceExpression nameReference = new ReferenceExpression();
				if (!(name is string))
				{
					name = RuntimeServices.Coerce(name, typeof(string));
				}
				nameReference.Name = (string)name;
				BinaryExpression assignment = new BinaryExpression(LexicalInfo.Empty);
				assignment.Operator = BinaryOperatorType.Assign;
				// Builds CurrentCondition.<name> = <argument>, for example CurrentCondition.style
				// = arguments[offset].
				assignment.Left = new MemberReferenceExpression(Reference("CurrentCondition"), CodeSerializer.LiftName(nameReference));
				assignment.Right = Expression.Lift(value);
				yield return assignment;
			}
		}
		finally
		{
			((IDisposable)pairs).Dispose();
		}

		Block block = new Block(LexicalInfo.Empty);
		MacroStatement waitWhile = new MacroStatement(LexicalInfo.Empty);
		waitWhile.Name = "WAIT_WHILE";
		waitWhile.Arguments = ExpressionCollection.FromArray(new Expression[1]
		{
			Invoke("isCameraPlaying")
		});
		// WAIT_WHILE gets isCameraPlaying() as its only argument and an empty body.
		waitWhile.Body = new Block(LexicalInfo.Empty);
		// The stats are copied before StartPlaySet runs, and EndPlaySet follows the wait.
		block.Statements = StatementCollection.FromArray(new Statement[9]
		{
			AssignSlot("hp", 0L, "player", "hitPoint"),
			AssignSlot("hp", 1L, "enemy", "hitPoint"),
			AssignSlot("epower", 0L, "player", "epower"),
			AssignSlot("epower", 1L, "enemy", "epower"),
			AssignSlot("favStyle", 0L, "player", "style"),
			AssignSlot("favStyle", 1L, "enemy", "style"),
			Statement.Lift(Invoke("StartPlaySet")),
			Statement.Lift((Statement)waitWhile),
			Statement.Lift(Invoke("EndPlaySet"))
		});
		yield return block;
	}

	protected override Statement ExpandImpl(MacroStatement PLAY_WAIT)
	{
		// This non-generator expansion always throws, so PLAY_WAIT code comes only from
		// ExpandGeneratorImpl.
		throw new NotImplementedException("Boo installed version is older than the new macro syntax 'PLAY_WAIT' is using. Read BOO-1077 for more info.");
	}

	private static ReferenceExpression Reference(string name)
	{
		ReferenceExpression reference = new ReferenceExpression(LexicalInfo.Empty);
		reference.Name = name;
		return reference;
	}

	private static MemberReferenceExpression Member(Expression target, string name)
	{
		MemberReferenceExpression member = new MemberReferenceExpression(LexicalInfo.Empty);
		member.Name = name;
		member.Target = target;
		return member;
	}

	private static MethodInvocationExpression Invoke(string name)
	{
		MethodInvocationExpression invocation = new MethodInvocationExpression(LexicalInfo.Empty);
		invocation.Target = Reference(name);
		return invocation;
	}

	/// <summary>
	/// Builds CurrentCondition.field[index] = owner.member; AssignSlot("hp", 0, "player",
	/// "hitPoint") yields CurrentCondition.hp[0] = player.hitPoint.
	/// </summary>
	private static Statement AssignSlot(string field, long index, string owner, string member)
	{
		SlicingExpression slot = new SlicingExpression(LexicalInfo.Empty);
		slot.Target = Member(Reference("CurrentCondition"), field);
		Slice slice = new Slice(LexicalInfo.Empty);
		IntegerLiteralExpression literal = new IntegerLiteralExpression(LexicalInfo.Empty);
		literal.Value = index;
		// IsLong is cleared, so the index literal is emitted as a plain integer rather than a
		// long.
		literal.IsLong = false;
		slice.Begin = literal;
		slot.Indices = SliceCollection.FromArray(new Slice[1] { slice });
		BinaryExpression assignment = new BinaryExpression(LexicalInfo.Empty);
		assignment.Operator = BinaryOperatorType.Assign;
		assignment.Left = slot;
		assignment.Right = Member(Reference(owner), member);
		return Statement.Lift(assignment);
	}
}

using System;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace ScenePlayer
{
	// The pieces of PLAYER's macros that no file held: the generator steps of roty and logo_lose
	// (their expansions stand as RotyNodes and LogoLoseNodes) and killeff's entry point.
	public sealed partial class PLAYERMacro
	{
		public sealed partial class RotyMacro
		{
			internal sealed partial class RotyGenerator
			{
				internal sealed partial class RotyEnumerator
				{
					IEnumerator<Node> nodes;

					// Steps through the roty expansion in PLAYERMacro.EquipAndMot.cs.
					public override bool MoveNext()
					{
						if (_state == 1)
							return false;
						if (_state == 0)
							nodes = owner.RotyNodes(macro).GetEnumerator();
						if (nodes.MoveNext())
							return Yield(2, nodes.Current);
						nodes.Dispose();
						YieldDefault(1);
						return false;
					}
				}
			}
		}

		public sealed partial class Logo_loseMacro
		{
			internal sealed partial class LogoLoseGenerator
			{
				public LogoLoseGenerator(MacroStatement logo_lose, Logo_loseMacro self_)
				{
					macro = logo_lose;
					owner = self_;
				}

				// The logo_lose expansion in PLAYERMacro.Effects.cs.
				public override IEnumerator<Node> GetEnumerator()
				{
					return owner.LogoLoseNodes(macro).GetEnumerator();
				}
			}
		}

		public sealed partial class PMacro
		{
			internal sealed partial class InvocationGenerator
			{
				// p a, b, ...  ->  print(a); print(b); ... (one call an argument, as the players'
				// states print their progress, e.g. print("start mission 1") in mission1).
				internal sealed class Enumerator : GenericGeneratorEnumerator<MethodInvocationExpression>
				{
					readonly MethodInvocationExpression invocation;
					readonly ReferenceExpression reference;
					readonly PMacroClosure closure;
					int index;

					public Enumerator(MethodInvocationExpression a, ReferenceExpression b, PMacroClosure c)
					{
						invocation = a;
						reference = b;
						closure = c;
					}

					public override bool MoveNext()
					{
						if (_state == 1)
							return false;
						ExpressionCollection args = closure.Macro.Arguments;
						if (index < args.Count)
						{
							MethodInvocationExpression call = new MethodInvocationExpression(LexicalInfo.Empty);
							call.Target = reference ?? (invocation != null ? invocation.Target : new ReferenceExpression(LexicalInfo.Empty, "print"));
							call.Arguments = ExpressionCollection.FromArray(Expression.Lift(args[index]));
							index++;
							return Yield(2, call);
						}
						YieldDefault(1);
						return false;
					}
				}
			}
		}

		public sealed partial class KilleffMacro
		{
			protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement killeff)
			{
				return new KilleffGenerator(killeff, this);
			}
		}
	}
}

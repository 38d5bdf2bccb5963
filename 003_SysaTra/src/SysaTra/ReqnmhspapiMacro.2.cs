using System;
using Boo.Lang.Compiler.Ast;

namespace SysaTra
{
	public sealed partial class ReqnmhspapiMacro
	{
		internal sealed partial class ayo
		{
			internal sealed partial class ayp
			{
				/// <summary>
				/// Expands one reqnmhspapi declaration into a single block that resets the status
				/// flags, builds the request arguments, defines success and error handlers and
				/// calls SyretixApi.&lt;name&gt;. State 2 means the block was already yielded, so the
				/// next call only finishes; state 1 is finished.
				/// </summary>
				public override bool MoveNext()
				{
					switch (_state)
					{
						case 1:
							return false;
						case 2:
							YieldDefault(1);
							return false;
					}

					// A null macro is rejected before anything is read from it, so every later
					// step can assume a node exists.
					if (lsv == null)
						throw new ArgumentNullException("reqnmhspapi");
					lsw.__macro = lsv;
					llo = lsv.Arguments;
					llp = llo.Count;
					// The first argument is the API name. Further arguments are options or named
					// request values, so zero arguments leaves nothing to call.
					if (llp < 1)
						throw new Exception("too few arguments for reqnmhspapi");
					// A first argument that is not a plain name gives null here, and the next line
					// then fails with a NullReferenceException instead of a readable message.
					llq = llo[0] as ReferenceExpression;
					llr = llq.Name;
					lls = new ExpressionPairCollection();
					// The first letter is upper-cased to form the type names. For example,
					// "profileGet" gives "SyretixProfileGetApiArgs" and "APIRespProfileGet". An
					// empty name would make Substring(0, 1) throw.
					llt = llr.Substring(0, 1).ToUpper() + llr.Substring(1);
					llu = "Syretix" + llt + "ApiArgs";
					llv = "APIResp" + llt;
					// These two blocks stay empty unless nowloading is given. That way they can
					// always be spliced in, both before the call and in every completion path.
					llw = new Block();
					llx = new Block();

					// This walks arguments 1 through count-1. When count is 1 the start equals the
					// end, and the loop body never runs.
					lsr = 1;
					lss = llp;
					lst = 1;
					if (lss < lsr)
						lst = -1;
					while (lsr != lss)
					{
						lly = lsr;
						lsr += lst;
						llz = llo[lly];
						lma = llz as ReferenceExpression;
						lmb = llz as BinaryExpression;
						// The cast through object is needed because ExpressionPair is not an
						// Expression subtype. The C# compiler would reject a direct "as" here.
						lmc = (object)llz as ExpressionPair;
						if (lma != null)
						{
							lmd = lma.Name;
							if (lmd == "ex")
							{
								// "ex" only appends a suffix to the argument type name. Given
								// twice, it appends "Ex" twice.
								llu = llu + "Ex";
							}
							else if (lmd == "nowloading")
							{
								lmk = new MacroStatement(LexicalInfo.Empty);
								lmk.Name = "blk";
								lmj = new Block(LexicalInfo.Empty);
								lmi = new MethodInvocationExpression(LexicalInfo.Empty);
								lmh = new MemberReferenceExpression(LexicalInfo.Empty);
								lmh.Name = "startNowLoading";
								lmg = new MethodInvocationExpression(LexicalInfo.Empty);
								lmf = new MemberReferenceExpression(LexicalInfo.Empty);
								lmf.Name = "GetCommonPanelUI";
								lme = new ReferenceExpression(LexicalInfo.Empty);
								lme.Name = "SystemProgram";
								lmf.Target = lme;
								lmg.Target = lmf;
								lmh.Target = lmg;
								lmi.Target = lmh;
								lmj.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(lmi) });
								lmk.Body = lmj;
								// Only the block of the blk macro is kept. The macro statement
								// itself is never emitted.
								llw = lmk.Block;

								lmr = new MacroStatement(LexicalInfo.Empty);
								lmr.Name = "blk";
								lmq = new Block(LexicalInfo.Empty);
								lmp = new MethodInvocationExpression(LexicalInfo.Empty);
								lmo = new MemberReferenceExpression(LexicalInfo.Empty);
								lmo.Name = "endNowLoading";
								lmn = new MethodInvocationExpression(LexicalInfo.Empty);
								lmm = new MemberReferenceExpression(LexicalInfo.Empty);
								lmm.Name = "GetCommonPanelUI";
								lml = new ReferenceExpression(LexicalInfo.Empty);
								lml.Name = "SystemProgram";
								lmm.Target = lml;
								lmn.Target = lmm;
								lmo.Target = lmn;
								lmp.Target = lmo;
								lmq.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(lmp) });
								lmr.Body = lmq;
								llx = lmr.Block;
							}
							else
							{
								// Bare names other than ex and nowloading are rejected, so a typo
								// fails at compile time and does not become a silent no-op.
								throw new Exception("unknown option " + lma.Name);
							}
						}
						else if (lmc != null)
						{
							lls.Add(lmc);
						}
						else if (lmb != null)
						{
							// Only "name = value" is accepted as a named request argument. Any
							// other binary operator is an error.
							if (lmb.Operator != BinaryOperatorType.Assign)
								throw new Exception("not '=' but " + lmb.Operator);
							// Named values are kept in declaration order. A duplicated name is
							// passed through twice and is not rejected here.
							lls.Add(new ExpressionPair(lmb.Left, lmb.Right));
						}
						else
						{
							throw new Exception("invalid option " + llz.ToCodeString());
						}
					}

					lms = new Block();
					lmt = new Block();
					lmu = new Block();
					lsu = lsv.Body.Statements.GetEnumerator();
					try
					{
						// The body may hold only ok, staterr and err calls, each with exactly one
						// block. Repeating a name replaces the earlier block, so the last one
						// wins. A missing handler stays as an empty block.
						while (lsu.MoveNext())
						{
							lmv = lsu.Current;
							lmw = lmv as ExpressionStatement;
							if (lmw == null)
								throw new Exception("reqnmhspapi does not allow '" + lmv.ToCodeString() + "'.");
							lmx = lmw.Expression as MethodInvocationExpression;
							if (lmx == null)
								throw new Exception("reqnmhspapi does not allow '" + lmw.ToCodeString() + "'.");
							lmy = lmx.Target as ReferenceExpression;
							if (lmy == null)
								throw new Exception("reqnmhspapi does not allow '" + lmx.Target.ToCodeString() + ".");
							if (lmx.Arguments.Count != 1)
								throw new Exception("reqnmhspapi does not allow block argument.");
							lmz = lmx.Arguments[0] as BlockExpression;
							if (lmz == null)
								throw new Exception("reqnmhspapi does not allow non block code: " + lmx.Arguments[0].ToCodeString() + ".");
							if (lmy.Name == "ok")
								lms = lmz.Body;
							else if (lmy.Name == "staterr")
								lmt = lmz.Body;
							else if (lmy.Name == "err")
								lmu = lmz.Body;
							else
								throw new Exception("'" + lmy.Name + "' block is prohibited in reqnmhspapi macro(ok/staterr/err).");
						}
					}
					finally
					{
						// The enumerator is disposed even when a malformed statement throws.
						lsu.Dispose();
					}

					lna = new MethodInvocationExpression();
					lna.Target = new ReferenceExpression(llu);
					lna.Arguments = new ExpressionCollection();
					lna.NamedArguments = lls;
					lnb = lna;
					// Generated names for the handlers and argument variable keep several
					// expansions in one scope from colliding. The sync_ and err_ flags use fixed
					// names from the API name, so callers can poll them.
					lnc = new ReferenceExpression(lsw.Context.GetUniqueName(new string[] { "reqnmhspapi", "succ" }));
					lnd = new ReferenceExpression(lsw.Context.GetUniqueName(new string[] { "reqnmhspapi", "err" }));
					lne = new ReferenceExpression("sync_" + llr);
					lnf = new ReferenceExpression("err_" + llr);
					lng = new ReferenceExpression(lsw.Context.GetUniqueName(new string[] { "reqnmhspapi", "arg" }));
					lnh = new ReferenceExpression(llv);

					lsq = new Block(LexicalInfo.Empty);
					// The emitted order is: reset both flags, build the arguments, define success,
					// define error, start loading, then call. The flags must be reset and both
					// handlers assigned before the call, because the call can complete and invoke
					// a handler.
					Statement[] outerStatements = new Statement[7];

					// sync flag = false
					lnj = new BinaryExpression(LexicalInfo.Empty);
					lnj.Operator = BinaryOperatorType.Assign;
					lnj.Left = Expression.Lift(lne);
					lni = new BoolLiteralExpression(LexicalInfo.Empty);
					lni.Value = false;
					lnj.Right = lni;
					outerStatements[0] = Statement.Lift(lnj);

					// error flag = false
					lnl = new BinaryExpression(LexicalInfo.Empty);
					lnl.Operator = BinaryOperatorType.Assign;
					lnl.Left = Expression.Lift(lnf);
					lnk = new BoolLiteralExpression(LexicalInfo.Empty);
					lnk.Value = false;
					lnl.Right = lnk;
					outerStatements[1] = Statement.Lift(lnl);

					// request arguments
					lnm = new BinaryExpression(LexicalInfo.Empty);
					lnm.Operator = BinaryOperatorType.Assign;
					lnm.Left = Expression.Lift(lng);
					lnm.Right = Expression.Lift(lnb);
					outerStatements[2] = Statement.Lift(lnm);

					// success callback
					lse = new BinaryExpression(LexicalInfo.Empty);
					lse.Operator = BinaryOperatorType.Assign;
					lse.Left = Expression.Lift(lnc);
					lsd = new BlockExpression(LexicalInfo.Empty);
					lno = new ParameterDeclaration(LexicalInfo.Empty);
					lno.Name = "respbody";
					lnn = new SimpleTypeReference(LexicalInfo.Empty);
					lnn.IsPointer = false;
					lnn.Name = "SyretixApiResponse";
					lno.Type = lnn;
					lsd.Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[] { lno });
					lsc = new Block(LexicalInfo.Empty);
					Statement[] successStatements = new Statement[6];

					lnq = new BinaryExpression(LexicalInfo.Empty);
					lnq.Operator = BinaryOperatorType.Assign;
					lnp = new ReferenceExpression(LexicalInfo.Empty);
					lnp.Name = "arg";
					lnq.Left = lnp;
					// The user's ok block can read the request arguments through "arg", because
					// the handler copies them from the unique variable.
					lnq.Right = Expression.Lift(lng);
					successStatements[0] = Statement.Lift(lnq);

					lnv = new BinaryExpression(LexicalInfo.Empty);
					lnv.Operator = BinaryOperatorType.Assign;
					lnr = new ReferenceExpression(LexicalInfo.Empty);
					lnr.Name = "apiresp";
					lnv.Left = lnr;
					lnu = new MethodInvocationExpression(LexicalInfo.Empty);
					// The response wrapper for this API is built from respbody.result. For
					// example, profileGet gives APIRespProfileGet(respbody.result).
					lnu.Target = Expression.Lift(lnh);
					lnt = new MemberReferenceExpression(LexicalInfo.Empty);
					lnt.Name = "result";
					lns = new ReferenceExpression(LexicalInfo.Empty);
					lns.Name = "respbody";
					lnt.Target = lns;
					lnu.Arguments = ExpressionCollection.FromArray(new Expression[] { lnt });
					lnv.Right = lnu;
					successStatements[1] = Statement.Lift(lnv);

					lnz = new BinaryExpression(LexicalInfo.Empty);
					lnz.Operator = BinaryOperatorType.Assign;
					lnw = new ReferenceExpression(LexicalInfo.Empty);
					lnw.Name = "status";
					lnz.Left = lnw;
					lny = new MemberReferenceExpression(LexicalInfo.Empty);
					lny.Name = "status";
					lnx = new ReferenceExpression(LexicalInfo.Empty);
					lnx.Name = "respbody";
					lny.Target = lnx;
					lnz.Right = lny;
					successStatements[2] = Statement.Lift(lnz);

					loe = new BinaryExpression(LexicalInfo.Empty);
					loe.Operator = BinaryOperatorType.Assign;
					loa = new ReferenceExpression(LexicalInfo.Empty);
					loa.Name = "estatus";
					loe.Left = loa;
					lod = new CastExpression(LexicalInfo.Empty);
					lob = new ReferenceExpression(LexicalInfo.Empty);
					lob.Name = "status";
					lod.Target = lob;
					loc = new SimpleTypeReference(LexicalInfo.Empty);
					loc.IsPointer = false;
					// estatus is used only in the status-error warning, so the raw status appears
					// as its enum name.
					loc.Name = "SyretixApiResponse.Status";
					lod.Type = loc;
					loe.Right = lod;
					successStatements[3] = Statement.Lift(loe);

					// if status == SyretixApiResponse.Status.OK
					lrz = new IfStatement(LexicalInfo.Empty);
					lok = new BinaryExpression(LexicalInfo.Empty);
					lok.Operator = BinaryOperatorType.Equality;
					lof = new ReferenceExpression(LexicalInfo.Empty);
					lof.Name = "status";
					lok.Left = lof;
					loj = new MemberReferenceExpression(LexicalInfo.Empty);
					loj.Name = "OK";
					loi = new MemberReferenceExpression(LexicalInfo.Empty);
					loi.Name = "Status";
					loh = new ReferenceExpression(LexicalInfo.Empty);
					loh.Name = "SyretixApiResponse";
					loi.Target = loh;
					loj.Target = loi;
					lok.Right = loj;
					lrz.Condition = lok;

					lrn = new Block(LexicalInfo.Empty);
					// On OK, the stored player data is refreshed before the user's ok block runs,
					// so the block sees updated UserData.
					Statement[] okStatements = new Statement[6];

					// ud = UserData.Instance()
					lop = new BinaryExpression(LexicalInfo.Empty);
					lop.Operator = BinaryOperatorType.Assign;
					lol = new ReferenceExpression(LexicalInfo.Empty);
					lol.Name = "ud";
					lop.Left = lol;
					loo = new MethodInvocationExpression(LexicalInfo.Empty);
					lon = new MemberReferenceExpression(LexicalInfo.Empty);
					lon.Name = "Instance";
					lom = new ReferenceExpression(LexicalInfo.Empty);
					lom.Name = "UserData";
					lon.Target = lom;
					loo.Target = lon;
					lop.Right = loo;
					okStatements[0] = Statement.Lift(lop);

					// try: player update
					lph = new TryStatement(LexicalInfo.Empty);
					lpf = new Block(LexicalInfo.Empty);
					Statement[] playerUpdateStatements = new Statement[2];
					low = new BinaryExpression(LexicalInfo.Empty);
					low.Operator = BinaryOperatorType.Assign;
					loq = new ReferenceExpression(LexicalInfo.Empty);
					loq.Name = "pup";
					low.Left = loq;
					lov = new SlicingExpression(LexicalInfo.Empty);
					los = new MemberReferenceExpression(LexicalInfo.Empty);
					los.Name = "result";
					lor = new ReferenceExpression(LexicalInfo.Empty);
					lor.Name = "respbody";
					los.Target = lor;
					lov.Target = los;
					lou = new Slice(LexicalInfo.Empty);
					lot = new StringLiteralExpression(LexicalInfo.Empty);
					lot.Value = "playerUpdate";
					lou.Begin = lot;
					lov.Indices = SliceCollection.FromArray(new Slice[] { lou });
					low.Right = lov;
					playerUpdateStatements[0] = Statement.Lift(low);

					lpe = new ExpressionStatement();
					loz = new StatementModifier(LexicalInfo.Empty);
					loz.Type = StatementModifierType.If;
					loy = new BinaryExpression(LexicalInfo.Empty);
					loy.Operator = BinaryOperatorType.Inequality;
					lox = new ReferenceExpression(LexicalInfo.Empty);
					lox.Name = "pup";
					loy.Left = lox;
					loy.Right = new NullLiteralExpression(LexicalInfo.Empty);
					loz.Condition = loy;
					lpe.Modifier = loz;
					lpd = new MethodInvocationExpression(LexicalInfo.Empty);
					lpb = new MemberReferenceExpression(LexicalInfo.Empty);
					lpb.Name = "updatePlayerUpdate";
					lpa = new ReferenceExpression(LexicalInfo.Empty);
					lpa.Name = "ud";
					lpb.Target = lpa;
					lpd.Target = lpb;
					lpc = new ReferenceExpression(LexicalInfo.Empty);
					lpc.Name = "pup";
					lpd.Arguments = ExpressionCollection.FromArray(new Expression[] { lpc });
					lpe.Expression = lpd;
					playerUpdateStatements[1] = Statement.Lift(lpe);
					lpf.Statements = StatementCollection.FromArray(playerUpdateStatements);
					lph.ProtectedBlock = lpf;
					lpg = new ExceptionHandler(LexicalInfo.Empty);
					lpg.Declaration = new Declaration(LexicalInfo.Empty);
					lpg.Flags = ExceptionHandlerFlags.Anonymous | ExceptionHandlerFlags.Untyped;
					lpg.Block = new Block(LexicalInfo.Empty);
					lph.ExceptionHandlers = ExceptionHandlerCollection.FromArray(new ExceptionHandler[] { lpg });
					okStatements[1] = Statement.Lift(lph);

					// try: player data, except for profileGet/battleStart/battleEnter
					lqj = new TryStatement(LexicalInfo.Empty);
					lqh = new Block(LexicalInfo.Empty);
					lqg = new IfStatement(LexicalInfo.Empty);
					lpp = new BinaryExpression(LexicalInfo.Empty);
					lpp.Operator = BinaryOperatorType.And;
					lpm = new BinaryExpression(LexicalInfo.Empty);
					lpm.Operator = BinaryOperatorType.And;
					lpj = new BinaryExpression(LexicalInfo.Empty);
					lpj.Operator = BinaryOperatorType.Inequality;
					lpj.Left = Expression.Lift(llr);
					lpi = new StringLiteralExpression(LexicalInfo.Empty);
					lpi.Value = "profileGet";
					lpj.Right = lpi;
					lpm.Left = lpj;
					lpl = new BinaryExpression(LexicalInfo.Empty);
					lpl.Operator = BinaryOperatorType.Inequality;
					lpl.Left = Expression.Lift(llr);
					lpk = new StringLiteralExpression(LexicalInfo.Empty);
					lpk.Value = "battleStart";
					lpl.Right = lpk;
					lpm.Right = lpl;
					lpp.Left = lpm;
					lpo = new BinaryExpression(LexicalInfo.Empty);
					lpo.Operator = BinaryOperatorType.Inequality;
					lpo.Left = Expression.Lift(llr);
					lpn = new StringLiteralExpression(LexicalInfo.Empty);
					lpn.Value = "battleEnter";
					lpo.Right = lpn;
					lpp.Right = lpo;
					lqg.Condition = lpp;

					lqf = new Block(LexicalInfo.Empty);
					Statement[] playerStatements = new Statement[2];
					lpw = new BinaryExpression(LexicalInfo.Empty);
					lpw.Operator = BinaryOperatorType.Assign;
					lpq = new ReferenceExpression(LexicalInfo.Empty);
					lpq.Name = "pd";
					lpw.Left = lpq;
					lpv = new SlicingExpression(LexicalInfo.Empty);
					lps = new MemberReferenceExpression(LexicalInfo.Empty);
					lps.Name = "result";
					lpr = new ReferenceExpression(LexicalInfo.Empty);
					lpr.Name = "respbody";
					lps.Target = lpr;
					lpv.Target = lps;
					lpu = new Slice(LexicalInfo.Empty);
					lpt = new StringLiteralExpression(LexicalInfo.Empty);
					lpt.Value = "player";
					lpu.Begin = lpt;
					lpv.Indices = SliceCollection.FromArray(new Slice[] { lpu });
					lpw.Right = lpv;
					playerStatements[0] = Statement.Lift(lpw);

					lqe = new ExpressionStatement();
					lpz = new StatementModifier(LexicalInfo.Empty);
					lpz.Type = StatementModifierType.If;
					lpy = new BinaryExpression(LexicalInfo.Empty);
					lpy.Operator = BinaryOperatorType.Inequality;
					lpx = new ReferenceExpression(LexicalInfo.Empty);
					lpx.Name = "pd";
					lpy.Left = lpx;
					lpy.Right = new NullLiteralExpression(LexicalInfo.Empty);
					lpz.Condition = lpy;
					lqe.Modifier = lpz;
					lqd = new MethodInvocationExpression(LexicalInfo.Empty);
					lqb = new MemberReferenceExpression(LexicalInfo.Empty);
					lqb.Name = "updatePlayer";
					lqa = new ReferenceExpression(LexicalInfo.Empty);
					lqa.Name = "ud";
					lqb.Target = lqa;
					lqd.Target = lqb;
					lqc = new ReferenceExpression(LexicalInfo.Empty);
					lqc.Name = "pd";
					lqd.Arguments = ExpressionCollection.FromArray(new Expression[] { lqc });
					lqe.Expression = lqd;
					playerStatements[1] = Statement.Lift(lqe);
					lqf.Statements = StatementCollection.FromArray(playerStatements);
					lqg.TrueBlock = lqf;
					lqh.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(lqg) });
					lqj.ProtectedBlock = lqh;
					lqi = new ExceptionHandler(LexicalInfo.Empty);
					lqi.Declaration = new Declaration(LexicalInfo.Empty);
					lqi.Flags = ExceptionHandlerFlags.Anonymous | ExceptionHandlerFlags.Untyped;
					lqi.Block = new Block(LexicalInfo.Empty);
					lqj.ExceptionHandlers = ExceptionHandlerCollection.FromArray(new ExceptionHandler[] { lqi });
					okStatements[2] = Statement.Lift(lqj);

					// try: user update
					lrb = new TryStatement(LexicalInfo.Empty);
					lqz = new Block(LexicalInfo.Empty);
					Statement[] userUpdateStatements = new Statement[2];
					lqq = new BinaryExpression(LexicalInfo.Empty);
					lqq.Operator = BinaryOperatorType.Assign;
					lqk = new ReferenceExpression(LexicalInfo.Empty);
					lqk.Name = "uup";
					lqq.Left = lqk;
					lqp = new SlicingExpression(LexicalInfo.Empty);
					lqm = new MemberReferenceExpression(LexicalInfo.Empty);
					lqm.Name = "result";
					lql = new ReferenceExpression(LexicalInfo.Empty);
					lql.Name = "respbody";
					lqm.Target = lql;
					lqp.Target = lqm;
					lqo = new Slice(LexicalInfo.Empty);
					lqn = new StringLiteralExpression(LexicalInfo.Empty);
					lqn.Value = "userUpdate";
					lqo.Begin = lqn;
					lqp.Indices = SliceCollection.FromArray(new Slice[] { lqo });
					lqq.Right = lqp;
					userUpdateStatements[0] = Statement.Lift(lqq);

					lqy = new ExpressionStatement();
					lqt = new StatementModifier(LexicalInfo.Empty);
					// userUpdate is passed to updatePlayerUpdate, the same method used for
					// playerUpdate.
					lqt.Type = StatementModifierType.If;
					lqs = new BinaryExpression(LexicalInfo.Empty);
					lqs.Operator = BinaryOperatorType.Inequality;
					lqr = new ReferenceExpression(LexicalInfo.Empty);
					lqr.Name = "uup";
					lqs.Left = lqr;
					lqs.Right = new NullLiteralExpression(LexicalInfo.Empty);
					lqt.Condition = lqs;
					lqy.Modifier = lqt;
					lqx = new MethodInvocationExpression(LexicalInfo.Empty);
					lqv = new MemberReferenceExpression(LexicalInfo.Empty);
					lqv.Name = "updatePlayerUpdate";
					lqu = new ReferenceExpression(LexicalInfo.Empty);
					lqu.Name = "ud";
					lqv.Target = lqu;
					lqx.Target = lqv;
					lqw = new ReferenceExpression(LexicalInfo.Empty);
					lqw.Name = "uup";
					lqx.Arguments = ExpressionCollection.FromArray(new Expression[] { lqw });
					lqy.Expression = lqx;
					userUpdateStatements[1] = Statement.Lift(lqy);
					lqz.Statements = StatementCollection.FromArray(userUpdateStatements);
					lrb.ProtectedBlock = lqz;
					lra = new ExceptionHandler(LexicalInfo.Empty);
					lra.Declaration = new Declaration(LexicalInfo.Empty);
					lra.Flags = ExceptionHandlerFlags.Anonymous | ExceptionHandlerFlags.Untyped;
					lra.Block = new Block(LexicalInfo.Empty);
					lrb.ExceptionHandlers = ExceptionHandlerCollection.FromArray(new ExceptionHandler[] { lra });
					okStatements[3] = Statement.Lift(lrb);

					// try: ok block, logging any exception
					lrm = new TryStatement(LexicalInfo.Empty);
					lrc = new Block(LexicalInfo.Empty);
					lrc.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(Statement.Lift((Statement)lms)) });
					lrm.ProtectedBlock = lrc;
					lrl = new ExceptionHandler(LexicalInfo.Empty);
					lrd = new Declaration(LexicalInfo.Empty);
					lrd.Name = "e";
					lrl.Declaration = lrd;
					lrl.Flags = ExceptionHandlerFlags.Untyped;
					lrk = new Block(LexicalInfo.Empty);
					lrj = new MacroStatement(LexicalInfo.Empty);
					lrj.Name = "app_err";
					lri = new BinaryExpression(LexicalInfo.Empty);
					lri.Operator = BinaryOperatorType.Addition;
					lre = new StringLiteralExpression(LexicalInfo.Empty);
					lre.Value = "reqnmhspapi ok_block: ";
					lri.Left = lre;
					lrh = new MethodInvocationExpression(LexicalInfo.Empty);
					lrg = new MemberReferenceExpression(LexicalInfo.Empty);
					lrg.Name = "ToString";
					lrf = new ReferenceExpression(LexicalInfo.Empty);
					lrf.Name = "e";
					lrg.Target = lrf;
					lrh.Target = lrg;
					lri.Right = lrh;
					lrj.Arguments = ExpressionCollection.FromArray(new Expression[] { lri });
					lrj.Body = new Block(LexicalInfo.Empty);
					lrk.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(lrj) });
					lrl.Block = lrk;
					lrm.ExceptionHandlers = ExceptionHandlerCollection.FromArray(new ExceptionHandler[] { lrl });
					okStatements[4] = Statement.Lift(lrm);
					// The loading end comes after the ok block, so the indicator stays up while
					// the ok block runs.
					okStatements[5] = Statement.Lift(Statement.Lift((Statement)llx));
					lrn.Statements = StatementCollection.FromArray(okStatements);
					lrz.TrueBlock = lrn;

					// status error branch
					lry = new Block(LexicalInfo.Empty);
					Statement[] statusErrorStatements = new Statement[4];
					// On a non-OK status, loading ends first, then a warning is logged and the
					// error flag is set. The user's staterr block runs last, so it can already see
					// the error flag as true.
					statusErrorStatements[0] = Statement.Lift(Statement.Lift((Statement)llx));
					lrv = new MacroStatement(LexicalInfo.Empty);
					lrv.Name = "app_warn";
					lru = new BinaryExpression(LexicalInfo.Empty);
					lru.Operator = BinaryOperatorType.Addition;
					lrp = new BinaryExpression(LexicalInfo.Empty);
					lrp.Operator = BinaryOperatorType.Addition;
					lro = new StringLiteralExpression(LexicalInfo.Empty);
					lro.Value = "reqnmhspapi=";
					lrp.Left = lro;
					lrp.Right = Expression.Lift(llr);
					lru.Left = lrp;
					lrt = new ExpressionInterpolationExpression(LexicalInfo.Empty);
					lrq = new StringLiteralExpression(LexicalInfo.Empty);
					lrq.Value = " estatus=";
					lrr = new ReferenceExpression(LexicalInfo.Empty);
					lrr.Name = "estatus";
					lrs = new StringLiteralExpression(LexicalInfo.Empty);
					lrs.Value = string.Empty;
					lrt.Expressions = ExpressionCollection.FromArray(new Expression[] { lrq, lrr, lrs });
					lru.Right = lrt;
					lrv.Arguments = ExpressionCollection.FromArray(new Expression[] { lru });
					lrv.Body = new Block(LexicalInfo.Empty);
					statusErrorStatements[1] = Statement.Lift(lrv);
					lrx = new BinaryExpression(LexicalInfo.Empty);
					lrx.Operator = BinaryOperatorType.Assign;
					lrx.Left = Expression.Lift(lnf);
					lrw = new BoolLiteralExpression(LexicalInfo.Empty);
					lrw.Value = true;
					lrx.Right = lrw;
					statusErrorStatements[2] = Statement.Lift(lrx);
					statusErrorStatements[3] = Statement.Lift(Statement.Lift((Statement)lmt));
					lry.Statements = StatementCollection.FromArray(statusErrorStatements);
					lrz.FalseBlock = lry;
					successStatements[4] = Statement.Lift(lrz);

					// The sync flag is set last in the success handler on both branches. A poller
					// therefore sees completion only after the handlers have run.
					lsb = new BinaryExpression(LexicalInfo.Empty);
					lsb.Operator = BinaryOperatorType.Assign;
					lsb.Left = Expression.Lift(lne);
					lsa = new BoolLiteralExpression(LexicalInfo.Empty);
					lsa.Value = true;
					lsb.Right = lsa;
					successStatements[5] = Statement.Lift(lsb);
					lsc.Statements = StatementCollection.FromArray(successStatements);
					lsd.Body = lsc;
					lse.Right = lsd;
					outerStatements[3] = Statement.Lift(lse);

					// error callback
					lsn = new BinaryExpression(LexicalInfo.Empty);
					lsn.Operator = BinaryOperatorType.Assign;
					lsn.Left = Expression.Lift(lnd);
					lsm = new BlockExpression(LexicalInfo.Empty);
					lsg = new ParameterDeclaration(LexicalInfo.Empty);
					lsg.Name = "errcode";
					lsf = new SimpleTypeReference(LexicalInfo.Empty);
					lsf.IsPointer = false;
					lsf.Name = "OsaError";
					lsg.Type = lsf;
					lsm.Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[] { lsg });
					lsl = new Block(LexicalInfo.Empty);
					Statement[] errorStatements = new Statement[4];
					// On a transport error the user's err block runs first. Sync and error are
					// then both set, and loading ends last.
					errorStatements[0] = Statement.Lift(Statement.Lift((Statement)lmu));
					lsi = new BinaryExpression(LexicalInfo.Empty);
					lsi.Operator = BinaryOperatorType.Assign;
					lsi.Left = Expression.Lift(lne);
					lsh = new BoolLiteralExpression(LexicalInfo.Empty);
					lsh.Value = true;
					lsi.Right = lsh;
					errorStatements[1] = Statement.Lift(lsi);
					lsk = new BinaryExpression(LexicalInfo.Empty);
					lsk.Operator = BinaryOperatorType.Assign;
					lsk.Left = Expression.Lift(lnf);
					lsj = new BoolLiteralExpression(LexicalInfo.Empty);
					lsj.Value = true;
					lsk.Right = lsj;
					errorStatements[2] = Statement.Lift(lsk);
					errorStatements[3] = Statement.Lift(Statement.Lift((Statement)llx));
					lsl.Statements = StatementCollection.FromArray(errorStatements);
					lsm.Body = lsl;
					lsn.Right = lsm;
					outerStatements[4] = Statement.Lift(lsn);

					// Loading starts right before the request is sent. If nowloading is absent,
					// this is an empty block.
					outerStatements[5] = Statement.Lift(Statement.Lift((Statement)llw));

					// SyretixApi.<name>(arg, succ, err)
					lsp = new MethodInvocationExpression(LexicalInfo.Empty);
					lso = new ReferenceExpression(LexicalInfo.Empty);
					lso.Name = "SyretixApi";
					// The method name reuses the declared name as written, without the
					// upper-casing used for the type names.
					lsp.Target = new MemberReferenceExpression(lso, CodeSerializer.LiftName(llq));
					lsp.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(lng), Expression.Lift(lnc), Expression.Lift(lnd) });
					outerStatements[6] = Statement.Lift(lsp);
					lsq.Statements = StatementCollection.FromArray(outerStatements);

					// A single block is yielded, and the next MoveNext goes through state 2 to
					// finish.
					return Yield(2, lsq);
				}
			}
		}
	}
}

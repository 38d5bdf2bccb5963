namespace ScenePlayer {
    using Boo.Lang.Compiler.Ast;
    
    public sealed partial class PLAYERMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
        
        public sealed partial class ModelMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
            
            internal sealed partial class ModelGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
                
                internal sealed partial class ModelEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator {
                    
                    /// <summary>
                    /// Runs at most once per expansion and yields a single block of statements, or
                    /// throws before yielding anything. State 1 means finished. States 2 to 4 are
                    /// the resume points after the player, friend and resource-path yields.
                    /// </summary>
                    public override bool MoveNext() {
                        switch (_state) {
                            case 1:
                                return false;
                            case 2:
                            case 3:
                            case 4:
                                // Any resume after a yield marks the generator finished, so each
                                // model command expands to exactly one block.
                                YieldDefault(1);
                                return false;
                        }
                        if ((iek == null)) {
                            throw new System.ArgumentNullException("model");
                        }
                        // The macro is kept on the outer object so its Context is available for
                        // generating unique names below.
                        iel.__macro = iek;
                        icb = iek.Arguments;
                        // Exactly two arguments are required. The first is the character slot, and
                        // the second is a keyword or a resource path.
                        if ((icb.Count != 2)) {
                            throw new System.Exception("model must take two arguments");
                        }
                        // The slot must be an integer literal written in the script, not a
                        // computed expression. It is passed both to the loader and to getChar.
                        icc = (icb[0] as IntegerLiteralExpression);
                        if ((icc == null)) {
                            throw new System.Exception("the 1st argument of model must be integer");
                        }
                        // The keywords "player" and "friend" are tested before the argument is
                        // read as a resource path, so neither word can be used as a path.
                        icd = PLAYERMacro.StringValue(icb[1]);
                        if ((icd == "player")) {
                            ick = new Block(LexicalInfo.Empty);
                            ice = new MacroStatement(LexicalInfo.Empty);
                            ice.Name = "LoadPlayerAvatar";
                            // The same slot literal is lifted for the loader and for the wait
                            // condition, so both refer to the same character.
                            ice.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        Expression.Lift(icc)});
                            ice.Body = new Block(LexicalInfo.Empty);
                            icj = new MacroStatement(LexicalInfo.Empty);
                            // This waits until getChar(slot).isReady() holds. Later script
                            // statements can then use the avatar without racing its load.
                            icj.Name = "WAIT_UNTIL";
                            ici = new MethodInvocationExpression(LexicalInfo.Empty);
                            ich = new MemberReferenceExpression(LexicalInfo.Empty);
                            ich.Name = "isReady";
                            icg = new MethodInvocationExpression(LexicalInfo.Empty);
                            icf = new ReferenceExpression(LexicalInfo.Empty);
                            icf.Name = "getChar";
                            icg.Target = icf;
                            icg.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        Expression.Lift(icc)});
                            ich.Target = icg;
                            ici.Target = ich;
                            icj.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        ici});
                            icj.Body = new Block(LexicalInfo.Empty);
                            ick.Statements = StatementCollection.FromArray(new Statement[] {
                                        Statement.Lift(ice),
                                        Statement.Lift(icj)});
                            return Yield(2, ick);
                        }
                        if ((icd == "friend")) {
                            icr = new Block(LexicalInfo.Empty);
                            icl = new MacroStatement(LexicalInfo.Empty);
                            icl.Name = "LoadFriendAvatar";
                            icl.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        Expression.Lift(icc)});
                            icl.Body = new Block(LexicalInfo.Empty);
                            icq = new MacroStatement(LexicalInfo.Empty);
                            // This mirrors the player branch. Only the loader macro name differs,
                            // and the block waits on the same readiness check.
                            icq.Name = "WAIT_UNTIL";
                            icp = new MethodInvocationExpression(LexicalInfo.Empty);
                            ico = new MemberReferenceExpression(LexicalInfo.Empty);
                            ico.Name = "isReady";
                            icn = new MethodInvocationExpression(LexicalInfo.Empty);
                            icm = new ReferenceExpression(LexicalInfo.Empty);
                            icm.Name = "getChar";
                            icn.Target = icm;
                            icn.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        Expression.Lift(icc)});
                            ico.Target = icn;
                            icp.Target = ico;
                            icq.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        icp});
                            icq.Body = new Block(LexicalInfo.Empty);
                            icr.Statements = StatementCollection.FromArray(new Statement[] {
                                        Statement.Lift(icl),
                                        Statement.Lift(icq)});
                            return Yield(3, icr);
                        }
                        // This is only reached when the argument is neither keyword. A null result
                        // means the argument is not usable as a path, and expansion stops with a
                        // compile error.
                        ics = PLAYERMacro.ResourcePath(icb[1]);
                        if ((ics == null)) {
                            throw new System.Exception("invalid 2nd argument for model");
                        }
                        // Two separate unique names hold the path string and the index. The
                        // generated assignments then cannot overwrite a script variable or the
                        // temporaries of another model expansion in the same scope.
                        ict = new ReferenceExpression(iel.Context.GetUniqueName(new string[] {
                                            "model",
                                            "temp"}));
                        icu = new ReferenceExpression(iel.Context.GetUniqueName(new string[] {
                                            "model",
                                            "temp"}));
                        iej = new Block(LexicalInfo.Empty);

                        icv = new BinaryExpression(LexicalInfo.Empty);
                        icv.Operator = BinaryOperatorType.Assign;
                        icv.Left = Expression.Lift(ict);
                        icv.Right = Expression.Lift(ics);

                        icz = new BinaryExpression(LexicalInfo.Empty);
                        icz.Operator = BinaryOperatorType.Assign;
                        icz.Left = Expression.Lift(icu);
                        icy = new MethodInvocationExpression(LexicalInfo.Empty);
                        icw = new MemberReferenceExpression(LexicalInfo.Empty);
                        // This finds the directory separator. For "chr/chrPLC01.mdl" it yields 3,
                        // and the Substring below keeps "chrPLC01.mdl".
                        icw.Name = "LastIndexOf";
                        // The resource-path expression is lifted into several places of the
                        // generated code: the first assignment and both load calls. Its nodes
                        // appear once per use.
                        icw.Target = Expression.Lift(ics);
                        icy.Target = icw;
                        icx = new StringLiteralExpression(LexicalInfo.Empty);
                        icx.Value = "/";
                        icy.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    icx});
                        icz.Right = icy;

                        // LastIndexOf returns -1 when there is no "/", so the whole path is kept.
                        idi = new IfStatement(LexicalInfo.Empty);
                        idb = new BinaryExpression(LexicalInfo.Empty);
                        idb.Operator = BinaryOperatorType.GreaterThanOrEqual;
                        idb.Left = Expression.Lift(icu);
                        ida = new IntegerLiteralExpression(LexicalInfo.Empty);
                        ida.Value = 0;
                        ida.IsLong = false;
                        idb.Right = ida;
                        idi.Condition = idb;
                        idh = new Block(LexicalInfo.Empty);
                        idg = new BinaryExpression(LexicalInfo.Empty);
                        idg.Operator = BinaryOperatorType.Assign;
                        idg.Left = Expression.Lift(ict);
                        idf = new MethodInvocationExpression(LexicalInfo.Empty);
                        idc = new MemberReferenceExpression(LexicalInfo.Empty);
                        idc.Name = "Substring";
                        idc.Target = Expression.Lift(ict);
                        idf.Target = idc;
                        // Adding 1 skips the "/" itself. A trailing "/" leaves an empty name,
                        // which then fails the prefix check and takes the standalone branch.
                        ide = new BinaryExpression(LexicalInfo.Empty);
                        ide.Operator = BinaryOperatorType.Addition;
                        ide.Left = Expression.Lift(icu);
                        idd = new IntegerLiteralExpression(LexicalInfo.Empty);
                        idd.Value = 1;
                        idd.IsLong = false;
                        ide.Right = idd;
                        idf.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    ide});
                        idg.Right = idf;
                        idh.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(idg)});
                        idi.TrueBlock = idh;

                        idm = new BinaryExpression(LexicalInfo.Empty);
                        idm.Operator = BinaryOperatorType.Assign;
                        idm.Left = Expression.Lift(icu);
                        idl = new MethodInvocationExpression(LexicalInfo.Empty);
                        idj = new MemberReferenceExpression(LexicalInfo.Empty);
                        // This runs on the already shortened name, so a "." inside a directory
                        // name is never mistaken for the extension. "chrPLC01.mdl" gives 8, and
                        // Substring(0, 8) keeps "chrPLC01".
                        idj.Name = "LastIndexOf";
                        idj.Target = Expression.Lift(ict);
                        idl.Target = idj;
                        idk = new StringLiteralExpression(LexicalInfo.Empty);
                        idk.Value = ".";
                        idl.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    idk});
                        idm.Right = idl;

                        // With no "." the name is kept whole. A leading "." gives an index of 0
                        // and an empty name.
                        idv = new IfStatement(LexicalInfo.Empty);
                        ido = new BinaryExpression(LexicalInfo.Empty);
                        ido.Operator = BinaryOperatorType.GreaterThanOrEqual;
                        ido.Left = Expression.Lift(icu);
                        idn = new IntegerLiteralExpression(LexicalInfo.Empty);
                        idn.Value = 0;
                        idn.IsLong = false;
                        ido.Right = idn;
                        idv.Condition = ido;
                        idu = new Block(LexicalInfo.Empty);
                        idt = new BinaryExpression(LexicalInfo.Empty);
                        idt.Operator = BinaryOperatorType.Assign;
                        idt.Left = Expression.Lift(ict);
                        idr = new MethodInvocationExpression(LexicalInfo.Empty);
                        idp = new MemberReferenceExpression(LexicalInfo.Empty);
                        idp.Name = "Substring";
                        idp.Target = Expression.Lift(ict);
                        idr.Target = idp;
                        idq = new IntegerLiteralExpression(LexicalInfo.Empty);
                        idq.Value = 0;
                        idq.IsLong = false;
                        idr.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    idq,
                                    Expression.Lift(icu)});
                        idt.Right = idr;
                        idu.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(idt)});
                        idv.TrueBlock = idu;

                        ieb = new BinaryExpression(LexicalInfo.Empty);
                        ieb.Operator = BinaryOperatorType.Assign;
                        ieb.Left = Expression.Lift(ict);
                        // This keeps only the first six characters, the length of the prefix
                        // compared below.
                        iea = new SlicingExpression(LexicalInfo.Empty);
                        iea.Target = Expression.Lift(ict);
                        idz = new Slice(LexicalInfo.Empty);
                        idw = new IntegerLiteralExpression(LexicalInfo.Empty);
                        idw.Value = 0;
                        idw.IsLong = false;
                        idz.Begin = idw;
                        idy = new IntegerLiteralExpression(LexicalInfo.Empty);
                        idy.Value = 6;
                        idy.IsLong = false;
                        idz.End = idy;
                        iea.Indices = SliceCollection.FromArray(new Slice[] {
                                    idz});
                        ieb.Right = iea;

                        // The prefix test runs on the file name only, so a matching directory name
                        // does not make a model load as a component.
                        iei = new IfStatement(LexicalInfo.Empty);
                        ied = new BinaryExpression(LexicalInfo.Empty);
                        ied.Operator = BinaryOperatorType.Equality;
                        ied.Left = Expression.Lift(ict);
                        iec = new StringLiteralExpression(LexicalInfo.Empty);
                        iec.Value = "chrPLC";
                        ied.Right = iec;
                        iei.Condition = ied;
                        ief = new Block(LexicalInfo.Empty);
                        iee = new MacroStatement(LexicalInfo.Empty);
                        iee.Name = "LoadComponentModel";
                        iee.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    Expression.Lift(icc),
                                    Expression.Lift(ics)});
                        iee.Body = new Block(LexicalInfo.Empty);
                        ief.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(iee)});
                        iei.TrueBlock = ief;
                        // Every path without the prefix, including one whose name became empty
                        // above, is loaded as a standalone model.
                        ieh = new Block(LexicalInfo.Empty);
                        ieg = new MacroStatement(LexicalInfo.Empty);
                        ieg.Name = "LoadStandalone";
                        ieg.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    Expression.Lift(icc),
                                    Expression.Lift(ics)});
                        ieg.Body = new Block(LexicalInfo.Empty);
                        ieh.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(ieg)});
                        iei.FalseBlock = ieh;

                        // The order matters. The index and path temporaries are reassigned step by
                        // step: strip the directory, strip the extension, cut to the prefix, then
                        // compare. Reordering would test the wrong substring.
                        iej.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(icv),
                                    Statement.Lift(icz),
                                    Statement.Lift(idi),
                                    Statement.Lift(idm),
                                    Statement.Lift(idv),
                                    Statement.Lift(ieb),
                                    Statement.Lift(iei)});
                        return Yield(4, iej);
                    }
                }
            }
        }
    }
}

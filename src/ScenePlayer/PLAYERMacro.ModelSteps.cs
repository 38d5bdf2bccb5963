/*
 * Expands a `model` macro with two arguments, an integer slot and a target, into a single AST
 * block that the enclosing generator yields once. The enumerator's MoveNext checks the arguments
 * and then picks one of three expansions. The keyword `player` or `friend` produces an avatar-load
 * macro followed by a WAIT_UNTIL on the slot's readiness. Any other target must resolve through
 * PLAYERMacro.ResourcePath; it produces code that trims the path to a file name at runtime and
 * chooses LoadComponentModel or LoadStandalone by the name's first six characters. After its one
 * yield the enumerator moves to a finished state, and every later call returns false.
 */
namespace ScenePlayer {
    using Boo.Lang.Compiler.Ast;
    
    public sealed partial class PLAYERMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
        
        public sealed partial class ModelMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
            
            internal sealed partial class ModelGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
                
                internal sealed partial class ModelEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator {
                    
                    /// <summary>
                    /// Runs the expansion in one call: the first MoveNext either throws on bad
                    /// input or yields exactly one Block, and every later call reports the end.
                    /// </summary>
                    public override bool MoveNext() {
                        // States 2, 3 and 4 are set by the three Yield calls below, and state 1
                        // marks the end. Any other state falls through to the expansion, so the
                        // building code runs only on the first call.
                        switch (_state) {
                            // Already finished: nothing more to produce.
                            case 1:
                                return false;
                            // One block was already yielded by the player (2), friend (3) or path
                            // (4) branch.
                            case 2:
                            case 3:
                            case 4:
                                // Moves to the finished state 1 and clears the current item, so
                                // another MoveNext takes the early return above.
                                YieldDefault(1);
                                return false;
                        }
                        // The macro node is required. Every later step reads its arguments, so a
                        // missing node is rejected before any field is set.
                        if ((_model == null)) {
                            throw new System.ArgumentNullException("model");
                        }
                        // Stores the macro being expanded on the owning macro instance before any
                        // validation, so it is set even when a later check throws.
                        _self.__macro = _model;
                        arguments = _model.Arguments;
                        // Exactly two arguments are accepted. A call such as `model 1` or `model
                        // 1, "a", "b"` throws before any node is built.
                        if ((arguments.Count != 2)) {
                            throw new System.Exception("model must take two arguments");
                        }
                        // The slot must be a literal integer. A variable or computed expression
                        // fails this cast and is rejected, because the slot is copied verbatim
                        // into every generated call.
                        slot = (arguments[0] as IntegerLiteralExpression);
                        if ((slot == null)) {
                            throw new System.Exception("the 1st argument of model must be integer");
                        }
                        // The keywords are checked before the resource-path branch, so a second
                        // argument whose string value is `player` or `friend` never goes through
                        // ResourcePath.
                        keyword = PLAYERMacro.StringValue(arguments[1]);
                        // Player branch: generated code loads the player avatar into the slot,
                        // then blocks until that slot's character reports ready.
                        if ((keyword == "player")) {
                            playerBlock = new Block(LexicalInfo.Empty);
                            // LoadPlayerAvatar is emitted as a nested macro with an empty body,
                            // taking the same slot literal as its only argument.
                            loadPlayerMacro = new MacroStatement(LexicalInfo.Empty);
                            loadPlayerMacro.Name = "LoadPlayerAvatar";
                            loadPlayerMacro.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        Expression.Lift(slot)});
                            loadPlayerMacro.Body = new Block(LexicalInfo.Empty);
                            // The wait condition is built from the inside out: getChar(slot)
                            // first, then `.isReady` on that result, then a call of that member,
                            // giving WAIT_UNTIL getChar(slot).isReady().
                            playerWaitMacro = new MacroStatement(LexicalInfo.Empty);
                            playerWaitMacro.Name = "WAIT_UNTIL";
                            playerIsReadyCall = new MethodInvocationExpression(LexicalInfo.Empty);
                            playerIsReadyReference = new MemberReferenceExpression(LexicalInfo.Empty);
                            playerIsReadyReference.Name = "isReady";
                            playerGetCharCall = new MethodInvocationExpression(LexicalInfo.Empty);
                            playerGetCharReference = new ReferenceExpression(LexicalInfo.Empty);
                            playerGetCharReference.Name = "getChar";
                            playerGetCharCall.Target = playerGetCharReference;
                            playerGetCharCall.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        Expression.Lift(slot)});
                            // Links the member reference to the getChar call, so isReady is looked
                            // up on the returned character and not on a bare name.
                            playerIsReadyReference.Target = playerGetCharCall;
                            playerIsReadyCall.Target = playerIsReadyReference;
                            playerWaitMacro.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        playerIsReadyCall});
                            playerWaitMacro.Body = new Block(LexicalInfo.Empty);
                            // The order matters: the load macro runs before the wait, so the wait
                            // polls a character whose load has already been requested.
                            playerBlock.Statements = StatementCollection.FromArray(new Statement[] {
                                        Statement.Lift(loadPlayerMacro),
                                        Statement.Lift(playerWaitMacro)});
                            // Yields the player block and records state 2, so the next MoveNext
                            // ends the sequence.
                            return Yield(2, playerBlock);
                        }
                        // Friend branch: the same two-step shape as the player branch, but it
                        // emits LoadFriendAvatar and finishes through state 3.
                        if ((keyword == "friend")) {
                            friendBlock = new Block(LexicalInfo.Empty);
                            loadFriendMacro = new MacroStatement(LexicalInfo.Empty);
                            loadFriendMacro.Name = "LoadFriendAvatar";
                            loadFriendMacro.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        Expression.Lift(slot)});
                            loadFriendMacro.Body = new Block(LexicalInfo.Empty);
                            friendWaitMacro = new MacroStatement(LexicalInfo.Empty);
                            friendWaitMacro.Name = "WAIT_UNTIL";
                            friendIsReadyCall = new MethodInvocationExpression(LexicalInfo.Empty);
                            friendIsReadyReference = new MemberReferenceExpression(LexicalInfo.Empty);
                            friendIsReadyReference.Name = "isReady";
                            friendGetCharCall = new MethodInvocationExpression(LexicalInfo.Empty);
                            friendGetCharReference = new ReferenceExpression(LexicalInfo.Empty);
                            friendGetCharReference.Name = "getChar";
                            friendGetCharCall.Target = friendGetCharReference;
                            friendGetCharCall.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        Expression.Lift(slot)});
                            friendIsReadyReference.Target = friendGetCharCall;
                            friendIsReadyCall.Target = friendIsReadyReference;
                            friendWaitMacro.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                        friendIsReadyCall});
                            friendWaitMacro.Body = new Block(LexicalInfo.Empty);
                            friendBlock.Statements = StatementCollection.FromArray(new Statement[] {
                                        Statement.Lift(loadFriendMacro),
                                        Statement.Lift(friendWaitMacro)});
                            // Yields the friend block and records state 3.
                            return Yield(3, friendBlock);
                        }
                        // Any other second argument must turn into a resource path expression. A
                        // null result means it is neither a keyword nor a usable path, so
                        // expansion stops with an error.
                        resourcePath = PLAYERMacro.ResourcePath(arguments[1]);
                        if ((resourcePath == null)) {
                            throw new System.Exception("invalid 2nd argument for model");
                        }
                        // Two separate generated locals are used. The first holds the name as it
                        // is trimmed, and the second holds the index found by each LastIndexOf.
                        nameTemp = new ReferenceExpression(_self.Context.GetUniqueName(new string[] {
                                            "model",
                                            "temp"}));
                        indexTemp = new ReferenceExpression(_self.Context.GetUniqueName(new string[] {
                                            "model",
                                            "temp"}));
                        // The block built below runs these steps in order at runtime: copy the
                        // path, cut everything up to the last slash, cut from the last dot, keep
                        // the first six characters, and compare them with a fixed prefix.
                        block = new Block(LexicalInfo.Empty);

                        // name = path: the trimming works on the temp so the original path
                        // expression can still be passed unchanged to the load macro.
                        pathAssignment = new BinaryExpression(LexicalInfo.Empty);
                        pathAssignment.Operator = BinaryOperatorType.Assign;
                        pathAssignment.Left = Expression.Lift(nameTemp);
                        pathAssignment.Right = Expression.Lift(resourcePath);

                        // index = path.LastIndexOf("/"). The search runs on the path expression
                        // itself, which is the same text the name temp was just set from.
                        slashIndexAssignment = new BinaryExpression(LexicalInfo.Empty);
                        slashIndexAssignment.Operator = BinaryOperatorType.Assign;
                        slashIndexAssignment.Left = Expression.Lift(indexTemp);
                        lastSlashCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        lastSlashReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        lastSlashReference.Name = "LastIndexOf";
                        lastSlashReference.Target = Expression.Lift(resourcePath);
                        lastSlashCall.Target = lastSlashReference;
                        slashLiteral = new StringLiteralExpression(LexicalInfo.Empty);
                        slashLiteral.Value = "/";
                        lastSlashCall.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    slashLiteral});
                        slashIndexAssignment.Right = lastSlashCall;

                        // Only when a slash was found (index >= 0) is the name cut down to the
                        // part after it. A path without a slash keeps its full text.
                        slashIf = new IfStatement(LexicalInfo.Empty);
                        slashFound = new BinaryExpression(LexicalInfo.Empty);
                        slashFound.Operator = BinaryOperatorType.GreaterThanOrEqual;
                        slashFound.Left = Expression.Lift(indexTemp);
                        slashZero = new IntegerLiteralExpression(LexicalInfo.Empty);
                        slashZero.Value = 0;
                        slashZero.IsLong = false;
                        slashFound.Right = slashZero;
                        slashIf.Condition = slashFound;
                        afterSlashBlock = new Block(LexicalInfo.Empty);
                        afterSlashAssignment = new BinaryExpression(LexicalInfo.Empty);
                        afterSlashAssignment.Operator = BinaryOperatorType.Assign;
                        afterSlashAssignment.Left = Expression.Lift(nameTemp);
                        afterSlashCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        afterSlashReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        afterSlashReference.Name = "Substring";
                        afterSlashReference.Target = Expression.Lift(nameTemp);
                        afterSlashCall.Target = afterSlashReference;
                        // Start offset index + 1 skips the slash itself. For "chars/chrPLC001.mdl"
                        // the slash is at 5, so Substring(6) gives "chrPLC001.mdl".
                        afterSlashStart = new BinaryExpression(LexicalInfo.Empty);
                        afterSlashStart.Operator = BinaryOperatorType.Addition;
                        afterSlashStart.Left = Expression.Lift(indexTemp);
                        oneLiteral = new IntegerLiteralExpression(LexicalInfo.Empty);
                        oneLiteral.Value = 1;
                        oneLiteral.IsLong = false;
                        afterSlashStart.Right = oneLiteral;
                        afterSlashCall.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    afterSlashStart});
                        afterSlashAssignment.Right = afterSlashCall;
                        afterSlashBlock.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(afterSlashAssignment)});
                        slashIf.TrueBlock = afterSlashBlock;

                        // index = name.LastIndexOf("."), searched in the already trimmed name so
                        // that a dot in a folder name is ignored.
                        dotIndexAssignment = new BinaryExpression(LexicalInfo.Empty);
                        dotIndexAssignment.Operator = BinaryOperatorType.Assign;
                        dotIndexAssignment.Left = Expression.Lift(indexTemp);
                        lastDotCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        lastDotReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        lastDotReference.Name = "LastIndexOf";
                        lastDotReference.Target = Expression.Lift(nameTemp);
                        lastDotCall.Target = lastDotReference;
                        dotLiteral = new StringLiteralExpression(LexicalInfo.Empty);
                        dotLiteral.Value = ".";
                        lastDotCall.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    dotLiteral});
                        dotIndexAssignment.Right = lastDotCall;

                        // Only when a dot is present is the extension removed. Otherwise the name
                        // stays as it is.
                        dotIf = new IfStatement(LexicalInfo.Empty);
                        dotFound = new BinaryExpression(LexicalInfo.Empty);
                        dotFound.Operator = BinaryOperatorType.GreaterThanOrEqual;
                        dotFound.Left = Expression.Lift(indexTemp);
                        dotZero = new IntegerLiteralExpression(LexicalInfo.Empty);
                        dotZero.Value = 0;
                        dotZero.IsLong = false;
                        dotFound.Right = dotZero;
                        dotIf.Condition = dotFound;
                        beforeDotBlock = new Block(LexicalInfo.Empty);
                        beforeDotAssignment = new BinaryExpression(LexicalInfo.Empty);
                        beforeDotAssignment.Operator = BinaryOperatorType.Assign;
                        beforeDotAssignment.Left = Expression.Lift(nameTemp);
                        beforeDotCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        beforeDotReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        beforeDotReference.Name = "Substring";
                        beforeDotReference.Target = Expression.Lift(nameTemp);
                        beforeDotCall.Target = beforeDotReference;
                        // Substring(0, index) keeps the text before the last dot. For
                        // "chrPLC001.mdl" the dot is at 9, giving "chrPLC001".
                        beforeDotStart = new IntegerLiteralExpression(LexicalInfo.Empty);
                        beforeDotStart.Value = 0;
                        beforeDotStart.IsLong = false;
                        beforeDotCall.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    beforeDotStart,
                                    Expression.Lift(indexTemp)});
                        beforeDotAssignment.Right = beforeDotCall;
                        beforeDotBlock.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(beforeDotAssignment)});
                        dotIf.TrueBlock = beforeDotBlock;

                        // name = name[0:6] keeps the first six characters, which is the length of
                        // the literal compared below. In the running example this gives "chrPLC".
                        prefixAssignment = new BinaryExpression(LexicalInfo.Empty);
                        prefixAssignment.Operator = BinaryOperatorType.Assign;
                        prefixAssignment.Left = Expression.Lift(nameTemp);
                        prefixSlicing = new SlicingExpression(LexicalInfo.Empty);
                        prefixSlicing.Target = Expression.Lift(nameTemp);
                        prefixSlice = new Slice(LexicalInfo.Empty);
                        prefixBegin = new IntegerLiteralExpression(LexicalInfo.Empty);
                        prefixBegin.Value = 0;
                        prefixBegin.IsLong = false;
                        prefixSlice.Begin = prefixBegin;
                        prefixEnd = new IntegerLiteralExpression(LexicalInfo.Empty);
                        prefixEnd.Value = 6;
                        prefixEnd.IsLong = false;
                        prefixSlice.End = prefixEnd;
                        prefixSlicing.Indices = SliceCollection.FromArray(new Slice[] {
                                    prefixSlice});
                        prefixAssignment.Right = prefixSlicing;

                        // The choice between the two load macros is made when the script runs,
                        // based on the trimmed name and not on the path as written.
                        prefixIf = new IfStatement(LexicalInfo.Empty);
                        prefixTest = new BinaryExpression(LexicalInfo.Empty);
                        prefixTest.Operator = BinaryOperatorType.Equality;
                        prefixTest.Left = Expression.Lift(nameTemp);
                        prefixLiteral = new StringLiteralExpression(LexicalInfo.Empty);
                        prefixLiteral.Value = "chrPLC";
                        prefixTest.Right = prefixLiteral;
                        prefixIf.Condition = prefixTest;
                        // Matching names load through LoadComponentModel, given the slot and the
                        // full original path, not the trimmed name.
                        componentBlock = new Block(LexicalInfo.Empty);
                        loadComponentMacro = new MacroStatement(LexicalInfo.Empty);
                        loadComponentMacro.Name = "LoadComponentModel";
                        loadComponentMacro.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    Expression.Lift(slot),
                                    Expression.Lift(resourcePath)});
                        loadComponentMacro.Body = new Block(LexicalInfo.Empty);
                        componentBlock.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(loadComponentMacro)});
                        prefixIf.TrueBlock = componentBlock;
                        // Every other name, including one whose first six characters differ, loads
                        // through LoadStandalone with the same two arguments.
                        standaloneBlock = new Block(LexicalInfo.Empty);
                        loadStandaloneMacro = new MacroStatement(LexicalInfo.Empty);
                        loadStandaloneMacro.Name = "LoadStandalone";
                        loadStandaloneMacro.Arguments = ExpressionCollection.FromArray(new Expression[] {
                                    Expression.Lift(slot),
                                    Expression.Lift(resourcePath)});
                        loadStandaloneMacro.Body = new Block(LexicalInfo.Empty);
                        standaloneBlock.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(loadStandaloneMacro)});
                        prefixIf.FalseBlock = standaloneBlock;

                        // The statement order is required: each step reads the name or index temp
                        // left by the step before it, and the prefix test must come after all
                        // trimming.
                        block.Statements = StatementCollection.FromArray(new Statement[] {
                                    Statement.Lift(pathAssignment),
                                    Statement.Lift(slashIndexAssignment),
                                    Statement.Lift(slashIf),
                                    Statement.Lift(dotIndexAssignment),
                                    Statement.Lift(dotIf),
                                    Statement.Lift(prefixAssignment),
                                    Statement.Lift(prefixIf)});
                        // Yields the path block and records state 4, so the next MoveNext finishes
                        // the enumerator.
                        return Yield(4, block);
                    }
                }
            }
        }
    }
}

/*
 * Defines a Boo compiler macro that turns a `loser_nowep` statement into a call that adds a
 * closure to a collection named `subs`. The closure takes an `Env`, gets a loser index from
 * `getLoserIndex`, fetches that character with `getChar`, and calls `unequip` on it only when the
 * result isn't null. Expansion goes through the generator override, which stores the macro
 * statement in a field and yields the one invocation node; the plain `ExpandImpl` override only
 * throws. The names `subs`, `Env`, `cidx` and `ch` are plain identifiers in the tree and are
 * resolved where the macro is expanded.
 */
namespace IxriTia {

        [System.Serializable]
        public sealed class Loser_nowepMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
        {
            /// <summary>
            /// Holds the macro statement passed to the most recent generator expansion; it is
            /// overwritten on each expansion.
            /// </summary>
            private Boo.Lang.Compiler.Ast.MacroStatement __macro;
            /// <summary>
            /// Leaves the base context unset, unlike the overload below, which requires a non-null
            /// context.
            /// </summary>
            public Loser_nowepMacro()
            {
            }
            public Loser_nowepMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
            {
                // The base constructor has already received `context` by the time this check runs.
                if (context == null) throw new System.ArgumentNullException("context");
            }
            /// <summary>
            /// Because this is an iterator, the null check and the field assignment run only when
            /// enumeration begins, not when the method is called.
            /// </summary>
            protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement loser_nowep)
            {
                if (loser_nowep == null) throw new System.ArgumentNullException("loser_nowep");
                __macro = loser_nowep;
{
    // Builds the outer call `subs.Add(...)` as a member reference on the bare name `subs`.
    Boo.Lang.Compiler.Ast.MethodInvocationExpression __method1 = new Boo.Lang.Compiler.Ast.MethodInvocationExpression();
    __method1.Target = new Boo.Lang.Compiler.Ast.MemberReferenceExpression() {Name = "Add", Target = new Boo.Lang.Compiler.Ast.ReferenceExpression() {Name = "subs"}};
    // The single argument is a closure with one parameter `env: Env` and a declared return type of
    // `IEnumerable` of `single`. Its body runs three statements in order: `cidx =
    // env.getLoserIndex()`, then `ch = env.getChar(cidx)`, then `ch.unequip()` guarded by an
    // if-modifier testing `ch != null`. The first two must come first because each later statement
    // reads the name set by the earlier one.
    __method1.Arguments.Add(
    new Boo.Lang.Compiler.Ast.BlockExpression() {
            Parameters = Boo.Lang.Compiler.Ast.ParameterDeclarationCollection.FromArray((
                        new Boo.Lang.Compiler.Ast.ParameterDeclaration {
                            Name = "env",
                            Type = new Boo.Lang.Compiler.Ast.SimpleTypeReference {
                                    IsPointer = false, Name = "Env"}})),
            ReturnType = new Boo.Lang.Compiler.Ast.GenericTypeReference {
                    IsPointer = false,
                    Name = "IEnumerable",
                    GenericArguments = Boo.Lang.Compiler.Ast.TypeReferenceCollection.FromArray((
                                new Boo.Lang.Compiler.Ast.SimpleTypeReference {
                                            IsPointer = false, Name = "single"}))},
            Body = new Boo.Lang.Compiler.Ast.Block() {
                    Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(
                                Boo.Lang.Compiler.Ast.Statement.Lift(new Boo.Lang.Compiler.Ast.BinaryExpression() {
                                            Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign,
                                            Left = new Boo.Lang.Compiler.Ast.ReferenceExpression() {Name = "cidx"},
                                            Right = new Boo.Lang.Compiler.Ast.MethodInvocationExpression() {
                                                        Target = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(
                                                                    ) {Name = "getLoserIndex", Target = new Boo.Lang.Compiler.Ast.ReferenceExpression {
                                                                                Name = "env"}}}}),
                                Boo.Lang.Compiler.Ast.Statement.Lift(new Boo.Lang.Compiler.Ast.BinaryExpression() {
                                            Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign,
                                            Left = new Boo.Lang.Compiler.Ast.ReferenceExpression() {Name = "ch"},
                                            Right = new Boo.Lang.Compiler.Ast.MethodInvocationExpression() {
                                                        Target = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(
                                                                    ) {Name = "getChar", Target = new Boo.Lang.Compiler.Ast.ReferenceExpression {
                                                                                Name = "env"}}, Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray((
                                                                    new Boo.Lang.Compiler.Ast.ReferenceExpression() {Name = "cidx"}))}}),
                                new Boo.Lang.Compiler.Ast.ExpressionStatement() {Modifier = new Boo.Lang.Compiler.Ast.StatementModifier() {
                                                Type = Boo.Lang.Compiler.Ast.StatementModifierType.If, Condition = new Boo.Lang.Compiler.Ast.BinaryExpression() {
                                                        Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Inequality, Left = new Boo.Lang.Compiler.Ast.ReferenceExpression(
                                                                ) {Name = "ch"}, Right = new Boo.Lang.Compiler.Ast.NullLiteralExpression()}}, Expression = new Boo.Lang.Compiler.Ast.MethodInvocationExpression() {
                                                Target = new Boo.Lang.Compiler.Ast.MemberReferenceExpression() {Name = "unequip", Target = new Boo.Lang.Compiler.Ast.ReferenceExpression {
                                                                Name = "ch"}}}})}});
    // Exactly one node is yielded, so each `loser_nowep` statement expands to this single
    // `subs.Add` call.
    yield return __method1;}
            }
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement loser_nowep)
            {
                // The non-generator expansion path is not supported and throws on every call, so
                // expansion relies on `ExpandGeneratorImpl`.
                throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'loser_nowep' is using. Read BOO-1077 for more info.");
            }
        }
}

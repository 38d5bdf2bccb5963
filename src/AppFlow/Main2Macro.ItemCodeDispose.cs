/*
 * Disposes the nested item enumerator by setting its state to 1, first releasing the textPairs
 * iterator when the enumerator is stopped in state 4 or 5.
 */
using System;

using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace AppFlow
{
    public sealed partial class Main2Macro : LexicalInfoPreservingGeneratorMacro
    {
        internal sealed partial class ItemCodeGenerator : GenericGenerator<Boo.Lang.Compiler.Ast.Node>
        {
            internal sealed partial class ItemCodeEnumerator : GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
            {
                /// <summary>
                /// Releases the paired-sequence iterator held in textPairs; called only from Dispose
                /// while in state 4 or 5.
                /// </summary>
                private void DisposeTextPairs(){((System.IDisposable)textPairs).Dispose();}
                public override void Dispose()
                {
                    switch (_state)
                    {
                        case 4:
                        case 5:
                        {
                            // The state is set to 1 before textPairs is disposed, so an exception
                            // thrown by that Dispose still leaves the enumerator in state 1.
                            _state = 1;
                            this.DisposeTextPairs();
                            return;
                        }
                    }
                    // Every other state, including 1, has nothing to release, so a repeated call
                    // only reassigns 1.
                    _state = 1;
                }
            }
        }
    }
}

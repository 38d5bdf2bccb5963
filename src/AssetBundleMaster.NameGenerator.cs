using System.Collections;
using System.Collections.Generic;
using System;

using Boo.Lang;
using UnityEngine;
using LitJson;

public partial class AssetBundleMaster : MasterDataWithID {
    
    /// <summary>
    /// The closure the generator reads: names is the JSON array whose elements become the names.
    /// </summary>
    [System.Serializable()]
    internal class NameQuery {
        internal JsonData names;
    }
    
    /// <summary>
    /// Lazily yields owner.names[i].ToString() for each index of owner.names, so each name is built
    /// only when the caller asks for it.
    /// </summary>
    [System.Serializable()]
    internal sealed class AssetBundleNameGenerator : Boo.Lang.GenericGenerator<string> {
        
        [System.Serializable()]
        internal class Enumerator : System.Collections.Generic.IEnumerator<string>, System.IDisposable, System.ICloneable {
            
            private AssetBundleMaster.NameQuery owner;
            private IEnumerator<int> indexEnumerator;
            private string current;
            
            public Enumerator(AssetBundleMaster.NameQuery owner) {
                this.owner = owner;
                this.Reset();
            }
            
            public virtual void Reset() {
                // The index range is fixed to owner.names.Count at Reset; adding or removing items
                // of names during iteration can skip items or index past the end.
                indexEnumerator = Boo.Lang.Builtins.range(owner.names.Count).GetEnumerator();
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return current;
                }
            }
            
            public virtual string Current {
                get {
                    return current;
                }
            }
            
            public virtual bool MoveNext() {
                int index;
                if (indexEnumerator.MoveNext()) {
                    index = indexEnumerator.Current;
                    // If an element of names is null, ToString throws here; Current keeps its
                    // earlier value until a later MoveNext succeeds.
                    current = owner.names[index].ToString();
                    return true;
                }
                return false;
            }
            
            public virtual object Clone() {
                // MemberwiseClone shares indexEnumerator, so a clone and its source advance the
                // same index sequence.
                return MemberwiseClone();
            }
            
            public virtual void Dispose() {
                ((System.IDisposable)(indexEnumerator)).Dispose();
            }
        }
        
        internal AssetBundleMaster.NameQuery owner;
        
        public override IEnumerator<string> GetEnumerator() {
            return new Enumerator(owner);
        }
    }
}

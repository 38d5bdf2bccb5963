using UnityEngine;
using System.Collections.Generic;
using SysaTra;
using System.Collections;

using System;
using Boo.Lang;

[System.Serializable]
public partial class CostTable : NMHBehaviour {

    /// <summary>
    /// Yields every equipment in owner.kqf whose position equals owner.kqe, in list order; none
    /// match gives an empty sequence.
    /// </summary>
    [System.Serializable()]
    internal sealed class EquipmentAtPositionGenerator : Boo.Lang.GenericGenerator<SysaTra.APIRespEquipment> {
        
        [System.Serializable()]
        internal class Enumerator : System.IDisposable, System.Collections.Generic.IEnumerator<SysaTra.APIRespEquipment>, System.ICloneable {
            
            private CostTable.auh owner;
            private IEnumerator<SysaTra.APIRespEquipment> equipmentEnumerator;
            private SysaTra.APIRespEquipment element;
            
            public Enumerator(CostTable.auh owner) {
                this.owner = owner;
                this.Reset();
            }
            
            public virtual void Reset() {
                // A null kqf throws here, in the constructor, since Reset runs during
                // construction.
                equipmentEnumerator = ((IEnumerable<SysaTra.APIRespEquipment>)(owner.kqf)).GetEnumerator();
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return element;
                }
            }
            
            public virtual SysaTra.APIRespEquipment Current {
                get {
                    return element;
                }
            }
            
            public virtual bool MoveNext() {
                while (equipmentEnumerator.MoveNext()) {
                    var e = equipmentEnumerator.Current;
                    // kqe is read again on each comparison, so changing it mid-walk changes which
                    // later items match.
                    if (e.position == (int)owner.kqe) {
                        element = e;
                        return true;
                    }
                }
                return false;
            }
            
            public virtual object Clone() {
                // MemberwiseClone shares equipmentEnumerator, so a clone does not restart the
                // search from the start.
                return MemberwiseClone();
            }
            
            public virtual void Dispose() {
                ((System.IDisposable)(equipmentEnumerator)).Dispose();
            }
        }
        
        internal CostTable.auh owner;
        
        public override IEnumerator<SysaTra.APIRespEquipment> GetEnumerator() {
            return new Enumerator(owner);
        }
    }
}

using UnityEngine;
using System.Collections.Generic;
using SysaTra;
using System.Collections;

using System;
using Boo.Lang;

public partial class CostTable : NMHBehaviour {

    /// <summary>
    /// Yields every equipment in owner.alleqs whose position equals owner.type, in list order; none
    /// match gives an empty sequence.
    /// </summary>
    internal sealed partial class EquipmentsOfType : Boo.Lang.GenericGenerator<SysaTra.APIRespEquipment> {
        
        [System.Serializable()]
        internal class Enumerator : System.IDisposable, System.Collections.Generic.IEnumerator<SysaTra.APIRespEquipment>, System.ICloneable {
            
            private CostTable.EquipmentQuery owner;
            private IEnumerator<SysaTra.APIRespEquipment> equipmentEnumerator;
            private SysaTra.APIRespEquipment element;
            
            public Enumerator(CostTable.EquipmentQuery owner) {
                this.owner = owner;
                this.Reset();
            }
            
            public virtual void Reset() {
                // A null alleqs throws here, in the constructor, since Reset runs during
                // construction.
                equipmentEnumerator = ((IEnumerable<SysaTra.APIRespEquipment>)(owner.alleqs)).GetEnumerator();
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
                    // type is read again on each comparison, so changing it mid-walk changes which
                    // later items match.
                    if (e.position == (int)owner.type) {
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
    }
}

using UnityEngine;
using System.Collections;
using SysaTra;

using System;
using System.Collections.Generic;
using Boo.Lang;

public partial class EquipTop : NMHBehaviour {
    
    /// <summary>
    /// The closure the generators read: weaponTypes holds the weapon slot types, armorTypes the armour slot types,
    /// and equipments the equipment the totals are taken from.
    /// </summary>
    [System.Serializable()]
    internal class TotalsQuery {
        internal IEnumerable<int> weaponTypes;
        internal IEnumerable<int> armorTypes;
        internal APIRespEquipment[] equipments;
    }
    
    /// <summary>
    /// Yields totalAttack for each slot type in owner.weaponTypes, one value per entry, in weaponTypes order; a
    /// duplicate type yields its total twice and an empty weaponTypes yields nothing.
    /// </summary>
    [System.Serializable()]
    internal sealed class WorldPowerGenerator : Boo.Lang.GenericGenerator<int> {
        
        [System.Serializable()]
        internal class Enumerator : System.Collections.Generic.IEnumerator<int>, System.IDisposable, System.ICloneable {
            
            private EquipTop.TotalsQuery owner;
            private IEnumerator<int> typeEnumerator;
            private int current;
            
            public Enumerator(EquipTop.TotalsQuery owner) {
                this.owner = owner;
                this.Reset();
            }
            
            public virtual void Reset() {
                // weaponTypes is read at Reset, not when the generator is built, so a later change to weaponTypes
                // shows up on the next enumeration.
                typeEnumerator = ((IEnumerable<int>)(owner.weaponTypes)).GetEnumerator();
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return current;
                }
            }
            
            public virtual int Current {
                get {
                    return current;
                }
            }
            
            public virtual bool MoveNext() {
                int type;
                if (typeEnumerator.MoveNext()) {
                    type = typeEnumerator.Current;
                    // Each int from weaponTypes is cast to EquipmentType without a range check, so a value
                    // outside the enum still reaches totalAttack.
                    current = SysaTraModule.totalAttack(owner.equipments, ((EquipmentType)(type)));
                    return true;
                }
                return false;
            }
            
            public virtual object Clone() {
                // The clone shares typeEnumerator with its source, so advancing one advances the
                // other.
                return MemberwiseClone();
            }
            
            public virtual void Dispose() {
                ((System.IDisposable)(typeEnumerator)).Dispose();
            }
        }
        
        internal EquipTop.TotalsQuery owner;
        
        public override IEnumerator<int> GetEnumerator() {
            return new Enumerator(owner);
        }
    }
    /// <summary>
    /// Same walk over weaponTypes as WorldPowerGenerator, but yields totalDefence for each slot type.
    /// </summary>
    [System.Serializable()]
    internal sealed class WorldDefenceGenerator : Boo.Lang.GenericGenerator<int> {
        
        [System.Serializable()]
        internal class Enumerator : System.Collections.Generic.IEnumerator<int>, System.IDisposable, System.ICloneable {
            
            private EquipTop.TotalsQuery owner;
            private IEnumerator<int> typeEnumerator;
            private int current;
            
            public Enumerator(EquipTop.TotalsQuery owner) {
                this.owner = owner;
                this.Reset();
            }
            
            public virtual void Reset() {
                typeEnumerator = ((IEnumerable<int>)(owner.weaponTypes)).GetEnumerator();
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return current;
                }
            }
            
            public virtual int Current {
                get {
                    return current;
                }
            }
            
            public virtual bool MoveNext() {
                int type;
                if (typeEnumerator.MoveNext()) {
                    type = typeEnumerator.Current;
                    // owner.equipments is read on every step, so a change to equipments during iteration affects
                    // only the values after it.
                    current = SysaTraModule.totalDefence(owner.equipments, ((EquipmentType)(type)));
                    return true;
                }
                return false;
            }
            
            public virtual object Clone() {
                return MemberwiseClone();
            }
            
            public virtual void Dispose() {
                ((System.IDisposable)(typeEnumerator)).Dispose();
            }
        }
        
        internal EquipTop.TotalsQuery owner;
        
        public override IEnumerator<int> GetEnumerator() {
            return new Enumerator(owner);
        }
    }
    /// <summary>
    /// Same walk over weaponTypes as WorldPowerGenerator, but yields totalCost for each slot type.
    /// </summary>
    [System.Serializable()]
    internal sealed class WorldCostGenerator : Boo.Lang.GenericGenerator<int> {
        
        [System.Serializable()]
        internal class Enumerator : System.Collections.Generic.IEnumerator<int>, System.IDisposable, System.ICloneable {
            
            private EquipTop.TotalsQuery owner;
            private IEnumerator<int> typeEnumerator;
            private int current;
            
            public Enumerator(EquipTop.TotalsQuery owner) {
                this.owner = owner;
                this.Reset();
            }
            
            public virtual void Reset() {
                typeEnumerator = ((IEnumerable<int>)(owner.weaponTypes)).GetEnumerator();
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return current;
                }
            }
            
            public virtual int Current {
                get {
                    return current;
                }
            }
            
            public virtual bool MoveNext() {
                int type;
                if (typeEnumerator.MoveNext()) {
                    type = typeEnumerator.Current;
                    // Current keeps the last cost after MoveNext returns false; its value before
                    // the first successful MoveNext is 0.
                    current = SysaTraModule.totalCost(owner.equipments, ((EquipmentType)(type)));
                    return true;
                }
                return false;
            }
            
            public virtual object Clone() {
                return MemberwiseClone();
            }
            
            public virtual void Dispose() {
                ((System.IDisposable)(typeEnumerator)).Dispose();
            }
        }
        
        internal EquipTop.TotalsQuery owner;
        
        public override IEnumerator<int> GetEnumerator() {
            return new Enumerator(owner);
        }
    }
    /// <summary>
    /// Although named for power, this walks owner.weaponTypes, not armorTypes, and yields totalPower for each slot
    /// type in it.
    /// </summary>
    [System.Serializable()]
    internal sealed class PartyPowerGenerator : Boo.Lang.GenericGenerator<int> {
        
        [System.Serializable()]
        internal class Enumerator : System.Collections.Generic.IEnumerator<int>, System.IDisposable, System.ICloneable {
            
            private EquipTop.TotalsQuery owner;
            private IEnumerator<int> typeEnumerator;
            private int current;
            
            public Enumerator(EquipTop.TotalsQuery owner) {
                this.owner = owner;
                this.Reset();
            }
            
            public virtual void Reset() {
                // weaponTypes here, unlike the two Party generators that follow, which read armorTypes; sums come
                // from the same equipments in every generator.
                typeEnumerator = ((IEnumerable<int>)(owner.weaponTypes)).GetEnumerator();
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return current;
                }
            }
            
            public virtual int Current {
                get {
                    return current;
                }
            }
            
            public virtual bool MoveNext() {
                int type;
                if (typeEnumerator.MoveNext()) {
                    type = typeEnumerator.Current;
                    current = SysaTraModule.totalPower(owner.equipments, ((EquipmentType)(type)));
                    return true;
                }
                return false;
            }
            
            public virtual object Clone() {
                return MemberwiseClone();
            }
            
            public virtual void Dispose() {
                ((System.IDisposable)(typeEnumerator)).Dispose();
            }
        }
        
        internal EquipTop.TotalsQuery owner;
        
        public override IEnumerator<int> GetEnumerator() {
            return new Enumerator(owner);
        }
    }
    /// <summary>
    /// Walks owner.armorTypes and yields totalDefence against equipments for each slot type; only the type list
    /// differs from WorldDefenceGenerator.
    /// </summary>
    [System.Serializable()]
    internal sealed class PartyDefenceGenerator : Boo.Lang.GenericGenerator<int> {
        
        [System.Serializable()]
        internal class Enumerator : System.Collections.Generic.IEnumerator<int>, System.IDisposable, System.ICloneable {
            
            private EquipTop.TotalsQuery owner;
            private IEnumerator<int> typeEnumerator;
            private int current;
            
            public Enumerator(EquipTop.TotalsQuery owner) {
                this.owner = owner;
                this.Reset();
            }
            
            public virtual void Reset() {
                // armorTypes must hold ints that cast to EquipmentType; the cast to IEnumerable<int>
                // throws if the field is some other type.
                typeEnumerator = ((IEnumerable<int>)(owner.armorTypes)).GetEnumerator();
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return current;
                }
            }
            
            public virtual int Current {
                get {
                    return current;
                }
            }
            
            public virtual bool MoveNext() {
                int type;
                if (typeEnumerator.MoveNext()) {
                    type = typeEnumerator.Current;
                    current = SysaTraModule.totalDefence(owner.equipments, ((EquipmentType)(type)));
                    return true;
                }
                return false;
            }
            
            public virtual object Clone() {
                return MemberwiseClone();
            }
            
            public virtual void Dispose() {
                ((System.IDisposable)(typeEnumerator)).Dispose();
            }
        }
        
        internal EquipTop.TotalsQuery owner;
        
        public override IEnumerator<int> GetEnumerator() {
            return new Enumerator(owner);
        }
    }
    /// <summary>
    /// Walks owner.armorTypes and yields totalCost against equipments for each slot type, so an empty armorTypes yields
    /// no totals.
    /// </summary>
    [System.Serializable()]
    internal sealed class PartyCostGenerator : Boo.Lang.GenericGenerator<int> {
        
        [System.Serializable()]
        internal class Enumerator : System.Collections.Generic.IEnumerator<int>, System.IDisposable, System.ICloneable {
            
            private EquipTop.TotalsQuery owner;
            private IEnumerator<int> typeEnumerator;
            private int current;
            
            public Enumerator(EquipTop.TotalsQuery owner) {
                this.owner = owner;
                this.Reset();
            }
            
            public virtual void Reset() {
                typeEnumerator = ((IEnumerable<int>)(owner.armorTypes)).GetEnumerator();
            }
            
            object System.Collections.IEnumerator.Current {
                get {
                    return current;
                }
            }
            
            public virtual int Current {
                get {
                    return current;
                }
            }
            
            public virtual bool MoveNext() {
                int type;
                if (typeEnumerator.MoveNext()) {
                    type = typeEnumerator.Current;
                    // Each yielded value is a total from equipments for one type, with no state carried
                    // between steps.
                    current = SysaTraModule.totalCost(owner.equipments, ((EquipmentType)(type)));
                    return true;
                }
                return false;
            }
            
            public virtual object Clone() {
                return MemberwiseClone();
            }
            
            public virtual void Dispose() {
                ((System.IDisposable)(typeEnumerator)).Dispose();
            }
        }
        
        internal EquipTop.TotalsQuery owner;
        
        public override IEnumerator<int> GetEnumerator() {
            return new Enumerator(owner);
        }
    }
}

/*
 * Collects the heal items of an item list into an array. Of wraps the list in a HealItemQuery,
 * hands that to a HealItemGenerator, and lets Builtins.array drain the generator. Each Enumerator
 * walks itemList.itemList and yields only the elements whose master_id equals
 * MissionMain.HEAL_ITEM_ID, in list order.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using SysaTra;

using System;
using Boo.Lang;

public partial class MissionMain : MonoBehaviour {
    
    /// <summary>
    /// The closure shared by the generator and each of its enumerators; it holds only the list, so
    /// every walk reads the same itemList.
    /// </summary>
    [System.Serializable()]
    internal class HealItemQuery {
        
        // The item list whose heal items are walked.
        internal SysaTra.APIRespItemListGet itemList;
        
        /// <summary>
        /// The heal items of the given item list, in list order.
        /// </summary>
        internal static SysaTra.APIRespItemListGetElement[] Of(SysaTra.APIRespItemListGet list) {
            HealItemQuery query = new HealItemQuery();
            query.itemList = list;
            HealItemGenerator generator = new HealItemGenerator();
            generator.owner = query;
            // Builtins.array runs the generator to its end and copies each yielded element into
            // the array, so a list with no heal item gives an empty array.
            return (SysaTra.APIRespItemListGetElement[])Builtins.array(typeof(SysaTra.APIRespItemListGetElement), generator);
        }
        
        [System.Serializable()]
        internal sealed class HealItemGenerator : Boo.Lang.GenericGenerator<SysaTra.APIRespItemListGetElement> {
            [System.Serializable()]
            internal class Enumerator : System.IDisposable, System.Collections.Generic.IEnumerator<SysaTra.APIRespItemListGetElement>, System.ICloneable {
            
                private MissionMain.HealItemQuery owner;
                private IEnumerator<SysaTra.APIRespItemListGetElement> itemEnumerator;
                private SysaTra.APIRespItemListGetElement element;
            
                public Enumerator(MissionMain.HealItemQuery owner) {
                    this.owner = owner;
                    this.Reset();
                }
            
                public virtual void Reset() {
                    // The list is read from owner.itemList at Reset; a null itemList or itemList.itemList throws
                    // here, in the constructor, not on the first MoveNext.
                    itemEnumerator = ((IEnumerable<SysaTra.APIRespItemListGetElement>)(owner.itemList.itemList)).GetEnumerator();
                }
            
                object System.Collections.IEnumerator.Current {
                    get {
                        return element;
                    }
                }
            
                public virtual SysaTra.APIRespItemListGetElement Current {
                    get {
                        return element;
                    }
                }
            
                /// <summary>
                /// Each call resumes the walk where the last call stopped and skips non-matching
                /// items; for master_ids A, HEAL, B, HEAL, the first call yields the second item
                /// and the next call yields the fourth.
                /// </summary>
                public virtual bool MoveNext() {
                    while (itemEnumerator.MoveNext())
                    {
                        var e = itemEnumerator.Current;
                        if ((long)(int)e.master_id == (long)MissionMain.HEAL_ITEM_ID)
                        {
                            element = e;
                            return true;
                        }
                    }
                    // After the list runs out, element keeps the last match, so Current still
                    // returns it after false.
                    return false;
                }
                
                public virtual object Clone() {
                    // The clone shares the original's itemEnumerator reference, so advancing one
                    // advances the other.
                    return MemberwiseClone();
                }
            
                public virtual void Dispose() {
                    ((System.IDisposable)(itemEnumerator)).Dispose();
                }
            }
            
            internal MissionMain.HealItemQuery owner;
            
            public override IEnumerator<SysaTra.APIRespItemListGetElement> GetEnumerator() {
                // A new Enumerator per call means the generator can be walked again, rereading
                // owner.itemList each time.
                return new Enumerator(owner);
            }
        }
    }
}

/*
 * Holds one area record whose three uint values live in the inherited field table, not in C#
 * fields, so they show up in ToJson. Its load runs the base chain first, which fills id and
 * name_tmid, then reads this class's keys.
 */
using Boo;        // Boo.Lang.List
using LitJson;
/////
//
//  エリア情報
//
/////
[System.Serializable]
public class AreaMaster : NamedMasterData
{
    public AreaMaster() {
    }

    public uint world_master_id {
        get {
            return Boo.Lang.Runtime.RuntimeServices.UnboxUInt32( __getattr( "world_master_id", 0 ) );
        }
        set {
            __setattr( "world_master_id", value );
        }
    }

    // ハウス表示順
    public uint number {
        get {
            return Boo.Lang.Runtime.RuntimeServices.UnboxUInt32( __getattr( "number", 0 ) );
        }
        set {
            __setattr( "number", value );
        }
    }

    // [ モーマタース ]
    public uint serif_tmid {
        get {
            return Boo.Lang.Runtime.RuntimeServices.UnboxUInt32( __getattr( "serif_tmid", 0 ) );
        }
        set {
            __setattr( "serif_tmid", value );
        }
    }

    /// <summary>
    /// world_master_id and number are the values MasterDBUtil filters on when it looks up areas by
    /// world and by area number.
    /// </summary>
    override public void load( JsonValueGetter jData ){
        base.load( jData );
        world_master_id = jData.getUint( "world_master_id" );
        number          = jData.getUint( "number" );
        serif_tmid      = jData.getUint( "serif_tmid" );
    }
}

/*
 * Adds a uint id kept in the field table and makes it the record's pkey, so PrimaryComparer sorts
 * by id; load reads it from the JSON key "id" after the base load.
 */
using LitJson;
/////
//
//  テキスト付きのMasterData
//
/////
[System.Serializable]
public class MasterDataWithID : MasterData
{
    public MasterDataWithID(){
    }

    // 一番最初に使うんだから名前はつけない
    public uint id {
        get {
            return Boo.Lang.Runtime.RuntimeServices.UnboxUInt32( __getattr( "id", 0 ) );
        }
        set {
            __setattr( "id", value );
        }
    }

    override public uint pkey(){ return id; }

    override public void load( JsonValueGetter jData ){
        base.load( jData );
        id = jData.getUint( "id" );
    }
}

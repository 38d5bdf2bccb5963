/*
 * Adds a name reference: name_tmid is held in a TextMasterField and its tmid is also copied into
 * the field table so ToJson includes it, while name reads the text from that same object.
 */
using System.Collections.Generic;
using Boo; // Boo.Lang.List
using LitJson;
/////
//
//  テキスト付きのMasterData
//
/////
[System.Serializable]
public class NamedMasterData : MasterDataWithID
{
    private TextMasterField __name;

    public NamedMasterData() {
        __name = new TextMasterField( 0 );
    }

    // name_tmid : Uint
    public uint name_tmid {
        get {
            return ( __name.tmid );
        }
        set {
            // Setting replaces the whole TextMasterField, so name is read from the new object.
            __name = new TextMasterField( value ); 
            __setattr( "name_tmid", __name.tmid );
        }
    }

    // name : read only
    public string name { 
        get {
            return ( __name.text);
        }
    }

    override public void load( JsonValueGetter jData ){
        base.load( jData );
        name_tmid = jData.getUint( "name_tmid" );
    }
}

/*
 * Reads three string lists from a JSON record, after the base load has set id, and exposes them
 * through read-only getters. A null from getObject becomes an empty array; otherwise each JSON
 * element's ToString is copied into a new string array. The lists sit in private fields, not the
 * inherited table, so ToJson leaves them out.
 */
using Boo.Lang; // Boo.Lang.Builtins
using System.Collections.Generic;
using LitJson;
/////
//
//  文字付きのMasterData
//
/////
[System.Serializable]
public partial class AssetBundleMaster : MasterDataWithID
{
    private string[] _init_b_list;
    private string[] _tuto_b_list;
    private string[] _area_b_list;

    public AssetBundleMaster() {
    }

    override public void load( JsonValueGetter jData ){
        base.load( jData );
        _init_b_list = getStringArray( jData, "init_b_list" );
        _tuto_b_list = getStringArray( jData, "tuto_b_list" );
        _area_b_list = getStringArray( jData, "area_b_list" );
    }

    private string[] getStringArray( JsonValueGetter jData, string attr ) {
        JsonData value = jData.getObject( attr );
        return (( null != value) ? (string[]) Builtins.array( typeof(string), stringsOf( value ) ) : new string[0]);
    }

    private static IEnumerable<string> stringsOf( JsonData value ) {
        foreach( JsonData v in value ) {
            yield return v.ToString();
        }
    }

    /// <summary>
    /// Null until load runs; the stored array itself is handed out, not a copy.
    /// </summary>
    public string[] init_b_list {
        get {
            return ( this._init_b_list );
        }
    }

    public string[] tuto_b_list {
        get {
            return ( this._tuto_b_list );
        }
    }

    public string[] area_b_list {
        get {
            return ( this._area_b_list );
        }
    }
}

/*
 * Base of every master record: values live by string key in a Hashtable, read with a default and
 * written back through __getattr and __setattr, and ToJson serializes only that table.
 */
using System.Collections;
using Boo.Lang;
using LitJson;
/////
//
//  MasterDataクラスのスーパークラス。
//  Subclassのユニットテストは対象のSubclassで記述してください
//  テストデータもSubclassの単体にしてください。
//
/////
[System.Serializable]
public class MasterData
{
	protected Hashtable __fields;
	public MasterData () {
		__fields = new Hash();
	}
	public System.Type __class__ {
		get {
			return this.GetType();
		}
	}
	public string classname {
		get {
			return ( string.Empty + this.__class__ );
		}
	}
    
	protected object __getattr( string key, object default_value ) {
		return this.__fields.ContainsKey( key ) ? this.__fields[key] : default_value;
	}
	protected object __setattr( string key, object val ) {
		this.__fields[key] = val;
		return val;
	}

	// diff、hasの時にSortするためのキーを返す。
	public virtual uint pkey(){ return 0; }
	
    public virtual string ToJson (){
        return JsonMapper.ToJson(this.__fields);
    }
    
    public virtual void load( JsonValueGetter jData ){
    }
    
    // Listアクセス系メソッドに渡すComparer
    [System.Serializable]
    public class PrimaryComparer : IComparer
    {
		public virtual int Compare( object x, object y ) {
			MasterData lhs = (( x as MasterData ));
			MasterData rhs = (( y as MasterData ));
			// Orders by ascending pkey through the sign of the difference; e.g. keys 3 and 7 give
			// -4, so 3 sorts first. Rows that keep the default pkey of 0 compare equal.
			return checked(unchecked(( int )lhs.pkey()) - unchecked(( int )rhs.pkey()));
		}
    }
}

/*
 * Holds one person's profile fields, which load fills from a Hashtable and read-only virtual
 * properties expose.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;

[Serializable]
public class PersonData
{
	protected string		__id;
	protected string		__nickname;
	protected bool			__hasApp;
	protected string		__thumbnailUrl;
	protected bool			__ageRestricted;	//３歳以下かどうか

	public PersonData()
	{
		__id		= null;
		__nickname	= null;
		__hasApp	= false;
		__thumbnailUrl	= null;
		__ageRestricted	= false;
	}

	// string型のID
	virtual public string str_user_id
	{
		get { return __id; }
	}

	// 数値に変換して返します
	virtual public int user_id
	{
		get
		{
			// An empty, non-numeric or out-of-range id yields 0: "42" gives 42, while "12a" and
			// "3000000000" give 0.
			if (!string.IsNullOrEmpty(__id))
			{
				try { return int.Parse(__id); } catch (Exception) { }
			}
			return 0;
		}
	}

	virtual public string nickname
	{
		get { return __nickname; }
	}

	virtual public bool hasApp
	{
		get { return __hasApp; }
	}

	virtual 
	public string thumbnailUrl
	{
		get { return __thumbnailUrl; }
	}

	virtual
	public bool ageRestricted
	{
		get { return __ageRestricted; }
	}

	virtual public void load(Hashtable data)
	{
		// Every key is optional, and a missing key resets its field to null or false, so load
		// replaces all earlier state rather than merging. Present values are coerced to string or
		// unboxed to bool by the Boo runtime.
		if (data.ContainsKey("id"))
		{
			__id = (string)RuntimeServices.Coerce(data["id"], typeof(string));
		}
		else
		{
			__id = null;
		}

		if (data.ContainsKey("nickname"))
		{
			__nickname = (string)RuntimeServices.Coerce(data["nickname"], typeof(string));
		}
		else
		{
			__nickname = null;
		}

		if (data.ContainsKey("hasApp"))
		{
			__hasApp = RuntimeServices.UnboxBoolean(data["hasApp"]);
		}
		else
		{
			__hasApp = false;
		}

		if (data.ContainsKey("thumbnailUrl"))
		{
			__thumbnailUrl = (string)RuntimeServices.Coerce(data["thumbnailUrl"], typeof(string));
		}
		else
		{
			__thumbnailUrl = null;
		}

		if (data.ContainsKey("ageRestricted"))
		{
			__ageRestricted = RuntimeServices.UnboxBoolean(data["ageRestricted"]);
		}
		else
		{
			__ageRestricted = false;
		}
	}
}

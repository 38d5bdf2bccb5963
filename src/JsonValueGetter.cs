/*
 * Reads typed values out of a LitJson object by key, returning the caller's default when the key
 * is missing or its value is null. Each typed getter funnels into __get_value, which converts the
 * value's string form with the target type's Parse method. A present but malformed value therefore
 * throws instead of falling back; DateTime is the exception.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class JsonValueGetter
{
	private LitJson.JsonData __data;

	public JsonValueGetter(LitJson.JsonData jData)
	{
		__data = jData;
	}

	/// <summary>
	/// False for a null wrapped object, an absent key, or a key whose value is null; only
	/// KeyNotFoundException is caught here.
	/// </summary>
	public bool hasKey(string key)
	{
		LitJson.JsonData ret = null;

		if (__data != null)
		{
			try
			{
				ret = __data[key];
			}
			catch (KeyNotFoundException)
			{
				// do nothing
			}
		}

		if (ret == null) return false;
		return true;
	}

	private object __get_value(Type type, string key, object default_value)
	{
		if (!hasKey(key))
		{
			return default_value;
		}
		else
		{
			LitJson.JsonData jobj = __data[key]; //LitJson.JsonDataを返す
			string jstr = string.Empty + jobj;	//文字列表現

			// Types with no branch here, such as JsonData, come back unconverted; string gives the
			// text form of any value, so a number 5 yields "5".
			if (type == typeof(bool))
				return bool.Parse(jstr);
			else if (type == typeof(int))
				return int.Parse(jstr);
			else if (type == typeof(uint))
				return uint.Parse(jstr);
			else if (type == typeof(long))
				return long.Parse(jstr);
			else if (type == typeof(ulong))
				return ulong.Parse(jstr);
			else if (type == typeof(double))
				return double.Parse(jstr);
			else if (type == typeof(DateTime))
			{
				try
				{
					return DateTime.Parse(jstr);
				}
				catch (Exception)
				{
					string err = "DateTime error(" + jstr + ")";
					// unityに送る
					NetLogger.NetLog(err);
					Debug.Log(err);
					TestFlightSDK.Log(err);
					return DateTime.Parse("2200-12-31 12:12:12");
				}
			}
			else if (type == typeof(string))
				return jstr;
			else
				return jobj;
		}
	}

	public bool getBool(string key)
	{
		return getBool(key, false);
	}
	public bool getBool(string key, bool default_value)
	{
		return (bool)__get_value(typeof(bool), key, default_value);
	}

	public int getInt(string key)
	{
		return getInt(key, 0);
	}
	public int getInt(string key, int default_value)
	{
		return (int)__get_value(typeof(int), key, default_value);
	}

	public uint getUint(string key)
	{
		return getUint(key, (uint)0);
	}
	public uint getUint(string key, uint default_value)
	{
		return (uint)__get_value(typeof(uint), key, default_value);
	}

	public long getLong(string key)
	{
		return getLong(key, 0);
	}
	public long getLong(string key, long default_value)
	{
		return (long)__get_value(typeof(long), key, default_value);
	}

	public ulong getUlong(string key)
	{
		return getUlong(key, (ulong)0);
	}
	public ulong getUlong(string key, ulong default_value)
	{
		return (ulong)__get_value(typeof(ulong), key, default_value);
	}

	public double getDouble(string key)
	{
		return getDouble(key, 0.0);
	}
	public double getDouble(string key, double default_value)
	{
		return (double)__get_value(typeof(double), key, default_value);
	}

	public DateTime getDateTime(string key)
	{
		return getDateTime(key, DateTime.MaxValue);
	}
	public DateTime getDateTime(string key, DateTime default_value)
	{
		return (DateTime)__get_value(typeof(DateTime), key, default_value);
	}

	public string getString(string key)
	{
		return getString(key, string.Empty);
	}
	public string getString(string key, string default_value)
	{
		return (string)__get_value(typeof(string), key, default_value);
	}

	public LitJson.JsonData getObject(string key)
	{
		// A missing key yields a new, empty JsonData rather than null.
		return (LitJson.JsonData)__get_value(typeof(LitJson.JsonData), key, new LitJson.JsonData());
	}
}

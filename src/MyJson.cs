/*
 * Parses JSON text into a LitJson JsonData tree by walking a JsonReader token stream with
 * recursive descent, and reports malformed structure as MyJsonError. ToObject skips tokens up to
 * the first object start and hands off to __readObject. __readObject and __readArray advance the
 * reader themselves and call __read for each value, which dispatches on the current token to the
 * array, object or scalar readers.
 */
using System;
using LitJson;

[Serializable]
public class MyJsonError : Exception
{
	protected string __description;

	public MyJsonError(string errdescription)
	{
		this.__description = (String.IsNullOrEmpty(errdescription) ? String.Empty : errdescription);
	}
	public override string ToString()
	{
		return "[MyJsonError]" + this.__description;
	}
}


[Serializable]
public class MyJsonMapper
{
	public MyJsonMapper()
	{
	}

	/// <summary>
	/// Expects the reader to be positioned on a value's first token already; nested readers return
	/// with it on their closing token, so the caller's next Read moves past it.
	/// </summary>
	private static JsonData __read(JsonReader reader)
	{
		JsonData obj;

		// A JSON null becomes a JsonData of type None rather than a null reference.
		if (reader.Token == JsonToken.Null)
		{
			obj = new JsonData();
			obj.SetJsonType(JsonType.None);
		}
		else if (reader.Token == JsonToken.ArrayStart)
			obj = __readArray(reader);
		else if (reader.Token == JsonToken.ObjectStart)
			obj = __readObject(reader);
		else if (reader.Token == JsonToken.String)
			obj = __readValue(reader, typeof(string));
		else if (reader.Token == JsonToken.Boolean)
			obj = __readValue(reader, typeof(bool));
		else if (reader.Token == JsonToken.Int)
			obj = __readValue(reader, typeof(int));
		else if (reader.Token == JsonToken.Double)
			obj = __readValue(reader, typeof(double));
		else if (reader.Token == JsonToken.Long)
			obj = __readValue(reader, typeof(long));
		else // ObjectEnd, ArrayEnd, PropertyEnd, End
			throw new MyJsonError("Json is broken..token=" + reader.Token.ToString());

		return obj;
	}

	private static JsonData __readValue(JsonReader reader, Type type)
	{
		JsonData obj = null;
		// Every scalar is rebuilt from its text form; strings go through JsonData's implicit
		// conversion.
		string value = reader.Value.ToString();

		if (type == typeof(bool))
			obj = new JsonData(bool.Parse(value));
		else if (type == typeof(int))
			obj = new JsonData(int.Parse(value));
		else if (type == typeof(long))
			obj = new JsonData(long.Parse(value));
		else if (type == typeof(double))
			obj = new JsonData(double.Parse(value));
		else if (type == typeof(string))
			obj = value;
		else
			throw new MyJsonError("readValue:Invalid type " + reader.Token.ToString());

		return obj;
	}



	private static JsonData __readArray(JsonReader reader)
	{
		JsonData obj = new JsonData();
		obj.SetJsonType(JsonType.Array);

		while (reader.Read())
		{
			if (reader.Token == JsonToken.ArrayEnd)
				break;

			obj.Add(__read(reader));
		}

		return obj;
	}


	private static JsonData __readObject(JsonReader reader)
	{
		JsonData obj = new JsonData();
		obj.SetJsonType(JsonType.Object);

		// lastkey alternates between a pending property name and null: a name is stored, the next
		// value is attached under it, then it is cleared; a repeated key overwrites the earlier
		// value.
		string lastkey = null;
		while (reader.Read())
		{
			if (reader.Token == JsonToken.ObjectEnd)
				break;

			if (lastkey == null)
			{
				if (reader.Token == JsonToken.PropertyName)
				{
					lastkey = reader.Value.ToString();
					continue;
				}

				throw new MyJsonError("Key is null..token=" + reader.Token.ToString());
			}

			obj[lastkey] = __read(reader);
			lastkey = null;
		}

		// Reached when the reader ends or hits ObjectEnd with a name still waiting for its value.
		if (lastkey != null)
			throw new MyJsonError("JsonObject is not closed..");

		return obj;
	}

	// http://litjson.sourceforge.net/usage.html
	// http://litjson.sourceforge.net/api/LitJson/JsonData.html
	public static JsonData ToObject(string jsontext)
	{
		JsonReader reader = new JsonReader(jsontext);

		// 空白を飛ばす
		while (reader.Read())
		{
			if (reader.Token == JsonToken.ObjectStart)
				break;
		}

		JsonData obj = __readObject(reader);
		return obj;
	}
}

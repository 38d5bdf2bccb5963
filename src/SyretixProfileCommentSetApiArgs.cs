/*
 * Request arguments holding one text id, written as the single JSON property textdata_id.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SOCIAL_003/¥³¥á¥ó¥ÈÅÐÏ¿ Api¤µ¤ó
/// </summary>
[Serializable]
public class SyretixProfileCommentSetApiArgs : SyretixApiArguments
{
	public string textdata_id;
	
	/// <summary>
	/// ,µ,µ¶ä³Ú°ì
	/// </summary>
	public SyretixProfileCommentSetApiArgs()
	{
	}
	
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("textdata_id");
		// ToString is called on the field, so textdata_id must be assigned before serialization.
		writer.Write(textdata_id.ToString());
	}
}

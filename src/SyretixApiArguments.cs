using System;
using System.Text;
using UnityEngine;
using LitJson;

/// <summary>
/// API共通パラメータ
/// </summary>
[Serializable ()]
public class SyretixApiArguments
{
	/// <summary>
	/// COMMON_PARAMETERS(use mobatemplate)
	/// app_id
	/// </summary>
	public string opensocial_app_id;
	
	/// <summary>
	/// viewer_id
	/// </summary>
	public int opensocial_viewer_id;
	
	/// <summary>
	/// session_id
	/// </summary>
	public string session_id;
	
	/// <summary>
	/// master_version
	/// </summary>
	public int master_version;
	
	/// <summary>
	/// resource_version
	/// </summary>
	public int resource_version;
	
	/// <summary>
	/// client_build_version
	/// </summary>
	public string cbv;
	
	/// <summary>
	/// APIパラメータのJSON化
	/// </summary>
	public string ToJson()
	{
		// Common fields are written first, then subclass fields go inside the same JSON object
		// before it is closed.
		StringBuilder sb = new StringBuilder();	
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		
		writer.WritePropertyName("opensocial_app_id");	writer.Write(opensocial_app_id);
		writer.WritePropertyName("opensocial_viewer_id");	writer.Write(opensocial_viewer_id);
		writer.WritePropertyName("session_id");	writer.Write(session_id);
		writer.WritePropertyName("master_version");	writer.Write(master_version);
		writer.WritePropertyName("resource_version");	writer.Write(resource_version);
		writer.WritePropertyName("cbv");	writer.Write(cbv);
		
		// Subclasses add their own properties here; they must write only name/value pairs, never
		// start or end the object.
		__to_json (writer);
		writer.WriteObjectEnd();
		return sb.ToString();
	}
	
	/// <summary>
	/// APIパラメータのJSON化(使用禁止)
	/// </summary>
	protected virtual void __to_json(JsonWriter writer)
	{
	}
	
}

/*
 * Text entry type for Mobage that rejects entries by status and copies fields from a MobageText.
 * Writer and owner ids pass through Mbga.mbgaIdToUint and are stored as decimal strings.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class MbgaTextData : TextData
{
	[NonSerialized]
	public static int[] NG_STATUS = new int[]{ 20 };
	
	/// <summary>
	/// validateメソッドの実装.
	/// 直接statusを見て判断する.
	/// </summary>
	public override bool validate ()
	{
		// False when status is one of the codes in NG_STATUS, true otherwise.
		return ! RuntimeServices.op_Member(this.status, NG_STATUS);
	}

	public void setMobageText(MobageText data)
	{
		__id = data.id;
		__groupName = data.groupName;
		__parentId = data.parentId;
		__writerId = Mbga.mbgaIdToUint(data.writerId).ToString();
		__ownerId = Mbga.mbgaIdToUint(data.ownerId).ToString();
		__data = data.data;
		__status = data.status;
		// Dates are parsed only when present, and a missing date leaves the field as it was; a
		// non-empty string that cannot be parsed makes DateTime.Parse throw.
		if( ! String.IsNullOrEmpty(data.publish) ){
			__published = DateTime.Parse(data.publish);
		}
		if( ! String.IsNullOrEmpty(data.updated) ){
			__updated = DateTime.Parse(data.updated);
		}
	}
}

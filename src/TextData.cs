/*
 * Holds one text entry's ids, body, status and timestamps. The id, group name, status and both
 * dates are read-only, and the rest are settable.
 */
using UnityEngine;
using System;

[Serializable]
public class TextData
{
	protected string		__id;
	protected string		__groupName;
	protected string		__parentId;
	protected string		__writerId;
	protected string		__ownerId;
	protected string		__data;
	protected int			__status;
	protected DateTime		__published;
	protected DateTime		__updated;

	public TextData()
	{
		// A single DateTime.Now reading makes published and updated equal, in local time, on every
		// new object.
		DateTime now = DateTime.Now;
		
		__id			= null;
		__groupName		= null;
		__parentId		= null;
		__writerId		= null;
		__ownerId		= null;
		__data			= null;
		__status		= 0;
		__published		= now;
		__updated		= now;
	}

	public string textdata_id
	{
		get { return __id;			}
	}
	public string groupName
	{
		get { return __groupName;	}
	}
	public string parentId
	{
		get { return __parentId;	}
		set { __parentId = value;	}
	}
	public string writerId
	{
		get { return __writerId;	}
		set { __writerId = value;	}
	}
	public string ownerId
	{
		get { return __ownerId;		}
		set { __ownerId = value;	}
	}
	public string data
	{
		get { return __data;		}
		set { __data = value;		}
	}
	public int status
	{
		get { return __status;		}
	}
	public DateTime published
	{
		get { return __published;	}
	}
	public DateTime updated
	{
		get { return __updated;		}
	}

	// 自分自身の値を調べて問題なければ true
	virtual
	public bool validate()
	{
		// The base accepts every object; being virtual, it lets a subclass add checks on its own
		// fields.
		return true;
	}
}

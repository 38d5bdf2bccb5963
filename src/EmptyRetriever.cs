/// <summary>
/// Default, do-nothing implementation of IDataRetriever that subclasses override one member at a
/// time. It reports done at once, returns an empty data array, and offers a single placeholder
/// title and sort type. It also keeps the MonoBehaviour passed to setRetriever so that subclasses
/// can reach it through ParentBehaviour.
/// </summary>
[System.Serializable]
public class EmptyRetriever : IDataRetriever 
{
	private UnityEngine.MonoBehaviour parentBehaviour;

	protected UnityEngine.MonoBehaviour ParentBehaviour
	{
		get
		{
			return parentBehaviour;
		}
	}

	public virtual void preRequest()
	{
	}

	public virtual void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
	}

	public virtual bool isDone()
	{
		return true;
	}

	public virtual int firstOffset()
	{
		return -1;
	}

	public virtual object[] getData()
	{
		return new object[0];
	}

	public virtual string[] titles(int tabIndex)
	{
		return new string[1] { "なし" };
	}

	public virtual string[] sortTypes(int tabIndex)
	{
		return new string[1] { "なし" };
	}

	public virtual WindowChild.CType itemType(object data)
	{
		return WindowChild.CType.ITEM;
	}

	public virtual void setItem(WindowChild item, object data)
	{
	}

	public virtual string noDataMessage()
	{
		return string.Empty;
	}

	public virtual void terminate()
	{
	}

	/// <summary>
	/// This is the only place parentBehaviour is assigned, so subclasses that start coroutines need
	/// it called before request.
	/// </summary>
	public virtual void setRetriever(UnityEngine.MonoBehaviour b)
	{
		parentBehaviour = b;
	}

	public virtual bool isRefreshTypeData()
	{
		return false;
	}

	public virtual int pageLimit()
	{
		return 0;
	}
}

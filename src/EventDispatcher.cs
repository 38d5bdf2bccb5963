/*
 * Keeps callbacks, each paired with an argument fixed at registration, and runs them in insertion
 * order on Dispatch. SetHandler replaces the whole list with one entry, while AddHandler appends,
 * so registering the same callback twice makes it run twice.
 */
using System.Collections.Generic;

public class EventDispatcher
{
	public delegate void MessageHandler(object param);
	
	private class Handler
	{
		public  MessageHandler	handler;
		public  object			parameter;
		
		public Handler(MessageHandler h, object p)
		{
			handler = h;
			parameter = p;
		}

		public void Invoke()
		{
			if (handler == null) return;
			handler(parameter);
		}
	}

	public string SendParamter;
	private List<Handler> handlers = new List<Handler>();

    public void Dispatch()
    {
        // A handler must not add, set or clear handlers during this loop, or the list enumerator
        // throws.
        foreach (Handler h in handlers)
        {
            h.Invoke();
        }
    }
	
    public void SetHandler( MessageHandler handler ) 
	{
		handlers.Clear();
		handlers.Add(new Handler(handler, null));
    }
	
	public void SetHandler( object param, MessageHandler handler ) 
	{
		handlers.Clear();
		handlers.Add(new Handler(handler, param));
	}
	
	public void AddHandler( object param, MessageHandler handler ) 
	{
		handlers.Add(new Handler(handler, param));
	}

	public void AddHandler( MessageHandler handler ) 
	{
		handlers.Add(new Handler(handler, null));
	}

    public void ClearHandlers()
    {
        handlers.Clear();
    }
}

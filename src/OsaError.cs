/*
 * Error type shared by the request classes. It holds a numeric code from Code and a parameter,
 * which is the HTTP status for HTTP errors and 0 from the other factory methods. It also holds a
 * description that is never null.
 */
using System;

[Serializable]
public class OsaError : Exception
{
	[Serializable]
	public enum Code
	{
		UNKNOWN = 0,
		HTTP_ERROR = 1,
		TIME_OUT = 2,
		CANCELED = 3
	}

    protected int __code;
    protected int __param;
    protected string __description;
	
	/// <summary>
	/// The description is not passed to the Exception base, so Message keeps its default; read
	/// description or ToString instead.
	/// </summary>
	public OsaError(int errcode, int errparam, string errdescription)
	{
		__code = errcode;
		__param = errparam;
		__description = String.IsNullOrEmpty(errdescription) ? String.Empty : errdescription;
	}
		
	public int code
	{
		get {return __code;}
	}

	public string description
	{
		get {return __description;}
	}

	public int param
	{
		get {return __param;}
	}

	public bool is404
	{
		get {
            // True only for code HTTP_ERROR with param 404; for example, makeHttpError(404, ...)
            // gives true and makeError(...) gives false.
            bool result = (__code == (int)Code.HTTP_ERROR);
            if (result)
            {
                result = (__param == 404);
            }
			return result;
		}
	}

	public static OsaError makeError(string errdescription)
	{
		return new OsaError((int)Code.UNKNOWN, 0, errdescription);
	}
	
	public static OsaError makeHttpError(int httpstatus, string errdescription)
	{
		return new OsaError((int)Code.HTTP_ERROR, httpstatus, errdescription);
	}
	
	public static OsaError makeTimeOutError(string errdescription)
	{
		return new OsaError((int)Code.TIME_OUT, 0, errdescription);
	}
	
	public static OsaError makeCancel(string errdescription)
	{
		return new OsaError((int)Code.CANCELED, 0, errdescription);
	}	

    public override string ToString()
	{
		// For example, an HTTP 404 with description "nf" prints code=1,param=404,desc=nf.
		return "code=" + __code + ",param=" + __param + ",desc=" + __description;
	}
}

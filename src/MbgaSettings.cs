/*
 * Static configuration strings for the Mobage integration: token and temporary-credential
 * endpoints built on Url.BASE_URI, a bank transaction URL, the application id, consumer key and
 * secret, and the name, path and prefab path of the callback object.
 */
using System;

[Serializable]
public class MbgaSettings
{
	[NonSerialized]
    public static string URL_REQ_TOKEN = Url.BASE_URI + "/nmh/api/request_token/";
	[NonSerialized]
    public static string URL_REQ_TEMP = Url.BASE_URI + "/nmh/api/request_temporary_credential/";

    [NonSerialized]
	public static string URL_BANK = "http://localhost/sample/gameServer/create_transaction.php";

    [NonSerialized]
	public static string APP_ID = "YOUR_APP_ID";
    
    [NonSerialized]
    public static string APP_CONSUMER_KEY = "sdk_app_id:YOUR_APP_ID";

    [NonSerialized]
    public static string MOBAGE_CALLBACK_NAME = "MobageCallback";

    /// <summary>
    /// Built from MOBAGE_CALLBACK_NAME during static initialization, which runs in declaration
    /// order, so the name must stay declared above this field.
    /// </summary>
    [NonSerialized]
    public static string MOBAGE_CALLBACK_PATH = "/" + MOBAGE_CALLBACK_NAME;

    [NonSerialized]
    public static string MOBAGE_CALLBACK_PREFAB_PATH = "WWW/MobageCallback";

    [NonSerialized]
    public static string APP_CONSUMER_SECRET = "YOUR_CONSUMER_SECRET";
}

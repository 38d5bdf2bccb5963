// Stands in for the game's HTTP server: the JSON API under /nmh/api/, the OAuth GETs, the /nmh_static/ pages,
// the avatar pictures, the zipped master data and blank asset bundles, all on 127.0.0.1.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json.Nodes;
using GameServerStandIn;

public static class GameServer
{
	static HttpListener listener;
	static string address;
	static ServerData data;

	// Paths this server hands out in gameInit.
	internal const string MASTER_ZIP_PATH = "/nmh_static/master/data.zip";
	internal const string BUNDLE_PATH = "/syretix/bundles/";
	internal const string BINFILE_PATH = "/syretix/binfile/";
	internal const string AVATAR_PATH = "/nmh_static/avatar/";

	// Prints each request when true (the standalone run sets it).
	public static bool Verbose;

	/// <summary>
	/// Starts listening on 127.0.0.1 (port 0 = a free one), with the state fresh from the data files.
	/// Returns "127.0.0.1:PORT". While it runs, a second call returns the same address.
	/// </summary>
	public static string Start(int port)
	{
		lock (typeof(GameServer)) {
			if (listener != null) return address;
			if (port == 0) port = FreePort();
			address = "127.0.0.1:" + port;
			data = new ServerData(DataDir(), "http://" + address);
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			HttpListener l = listener;
			Task.Run(() => Loop(l));
			return address;
		}
	}

	public static void Stop()
	{
		lock (typeof(GameServer)) {
			if (listener == null) return;
			try { listener.Stop(); listener.Close(); } catch (Exception) { }
			listener = null;
			address = null;
			data = null;
		}
	}

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 0;
		Verbose = true;
		Console.WriteLine(Start(port));
		Thread.Sleep(Timeout.Infinite);
	}

	static int FreePort()
	{
		TcpListener t = new TcpListener(IPAddress.Loopback, 0);
		t.Start();
		int port = ((IPEndPoint)t.LocalEndpoint).Port;
		t.Stop();
		return port;
	}

	static string DataDir()
	{
		string dir = Path.GetDirectoryName(typeof(GameServer).Assembly.Location);
		if (!string.IsNullOrEmpty(dir) && File.Exists(Path.Combine(dir, "master.json"))) return dir;
		return AppContext.BaseDirectory;
	}

	static async Task Loop(HttpListener l)
	{
		while (l.IsListening) {
			HttpListenerContext ctx;
			try {
				ctx = await l.GetContextAsync();
			} catch (Exception) {
				return;
			}
			ServerData d = data;
			_ = Task.Run(() => Serve(ctx, d));
		}
	}

	static void Serve(HttpListenerContext ctx, ServerData d)
	{
		try {
			string path = ctx.Request.Url.AbsolutePath;
			string method = ctx.Request.HttpMethod;
			if (Verbose) Console.WriteLine(method + " " + path);
			if (d == null) {
				Send(ctx, 503, "text/plain", new byte[0]);
			} else if (method == "POST" && path.StartsWith("/nmh/api/")) {
				string body;
				using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
				string op = path.Substring("/nmh/api/".Length).Trim('/');
				string reply = d.Call(op, body);
				if (Verbose) Console.WriteLine("  " + body + "\n  -> " + reply);
				Send(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(reply));
			} else if (method != "GET") {
				Send(ctx, 405, "text/plain", new byte[0]);
			} else if (path == "/nmh/api/request_temporary_credential/") {
				JsonObject o = new JsonObject { ["oauth_token"] = d.NewToken(ctx.Request.QueryString["opensocial_viewer_id"]) };
				Send(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(o.ToJsonString()));
			} else if (path == "/nmh/api/request_token/") {
				int viewer;
				if (int.TryParse(ctx.Request.QueryString["opensocial_viewer_id"], out viewer)) d.Authorize(viewer);
				JsonObject o = new JsonObject { ["STATUS"] = 0, ["result"] = new JsonObject(), ["error_message"] = "" };
				Send(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(o.ToJsonString()));
			} else if (path == "/nmh/api/payment_notice/") {
				// The payment platform's notice that the viewer paid a transaction.
				int viewer;
				int.TryParse(ctx.Request.QueryString["opensocial_viewer_id"], out viewer);
				d.Paid(viewer, ctx.Request.QueryString["transaction_id"]);
				Send(ctx, 200, "text/plain", new byte[0]);
			} else if (path == "/nmh_static/top.html" || path == "/nmh_static/help.html") {
				string title = path.EndsWith("top.html") ? "News" : "Help";
				string html = "<html><head><title>" + title + "</title></head><body><h1>" + title + "</h1><p>Nothing new.</p></body></html>";
				Send(ctx, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));
			} else if (path.StartsWith(AVATAR_PATH) && path.EndsWith(".png")) {
				int id;
				byte[] png = int.TryParse(path.Substring(AVATAR_PATH.Length, path.Length - AVATAR_PATH.Length - 4), out id) ? d.AvatarImage(id) : null;
				if (png == null) Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
				else Send(ctx, 200, "image/png", png);
			} else if (path == MASTER_ZIP_PATH) {
				Send(ctx, 200, "application/zip", d.MasterZip);
			} else if (path.StartsWith(BUNDLE_PATH)) {
				Send(ctx, 200, "application/octet-stream", new byte[0]);
			} else {
				Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
			}
		} catch (Exception e) {
			if (Verbose) Console.WriteLine(e);
			try { Send(ctx, 500, "text/plain", new byte[0]); } catch (Exception) { }
		}
	}

	static void Send(HttpListenerContext ctx, int code, string type, byte[] body)
	{
		ctx.Response.StatusCode = code;
		ctx.Response.ContentType = type;
		ctx.Response.ContentLength64 = body.Length;
		ctx.Response.OutputStream.Write(body, 0, body.Length);
		ctx.Response.OutputStream.Close();
	}
}

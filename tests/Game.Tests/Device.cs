using System;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The device as the start program makes it: the server stand-in on a free loopback port, the scene
// table, and a player logging in from the first scene.
static class Device
{
	public static readonly string Server;

	static Device()
	{
		Server = GameServer.Start(0);
		Environment.SetEnvironmentVariable("GAME_SERVER", Server);
		EngineHost.SceneLoader = Scenes.Load;
		EngineHost.PrefabLoader = Scenes.LoadPrefab;
	}

	// A new run of the game, logging in as this viewer.
	public static void Boot(string viewerId)
	{
		EngineHost.Reset();
		// The game's statics begin anew with a run: the tutorial state starts as "finished" (4095).
		TutorialBase.SetTutorialEnd();
		MobagePlatform.viewerId = viewerId;
		Application.LoadLevel("s_startup");
		EngineHost.Frame();
	}

	public static T Find<T>(string path) where T : Component
	{
		GameObject found = GameObject.Find(path);
		return found == null ? null : found.GetComponent<T>();
	}

	public static void Until(Func<bool> condition, int frames = 3000)
	{
		Assert.True(EngineHost.RunUntil(condition, frames), "the condition was not reached within " + frames + " frames");
	}

	// An operation asked of the server in the client's session (its viewer and session id), with these
	// arguments: the server's whole reply, STATUS and result.
	public static JsonNode ServerReply(string op, string args = "{}")
	{
		JsonObject body = JsonNode.Parse(args).AsObject();
		body["opensocial_viewer_id"] = OpenSocialUtil.viewer_id;
		body["session_id"] = GameData.instance().session_id;
		using var http = new HttpClient();
		string reply = http.PostAsync("http://" + Server + "/nmh/api/" + op + "/", new StringContent(body.ToJsonString(), Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
		return JsonNode.Parse(reply);
	}

	// The server stand-in started anew on its port: the players as its data files hold them.
	public static void FreshServer()
	{
		GameServer.Stop();
		GameServer.Start(int.Parse(Server.Split(':')[1]));
	}

	// A part of the server stand-in's state (Players, Transactions...), shared with the client's session.
	public static T ServerData<T>(string field)
	{
		object data = typeof(GameServer).GetField("data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		return (T)data.GetType().GetField(field).GetValue(data);
	}

	// A player as the server stand-in keeps it.
	public static JsonObject ServerPlayer(int id)
	{
		return ServerData<System.Collections.Generic.Dictionary<int, JsonObject>>("Players")[id];
	}

	// Boots and taps through the title: the new player's BGM question answered ON.
	public static void ToTitle(string viewerId)
	{
		Boot(viewerId);
		Until(() => Find<STitle>("STitle") != null && (Find<STitle>("STitle").titleOk || GameObject.Find("PopupBoardMain(Clone)/Button0") != null));
		if (GameObject.Find("PopupBoardMain(Clone)/Button0") != null) EngineHost.Tap("PopupBoardMain(Clone)/Button0");
		Until(() => Find<STitle>("STitle").titleOk);
	}

	// Boots a registered player who has finished the tutorial (1, 2, 3, 4 in the server's players.json)
	// and taps through the title to the main menu, the FlowTable screen my_room.
	public static void ToMyRoom(string viewerId)
	{
		ToTitle(viewerId);
		EngineHost.Tap("STitle");
		Until(() => Application.loadedLevelName == "s_main" && GameObject.Find("MyroomInfo(Clone)") != null);
	}
}

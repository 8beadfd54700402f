using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// What the tests share: the server stand-in in this process on a free port, a fresh engine with the host's scene
// table for a new player, frames, and the host's tap.
static class GameTest
{
	static string serverUrl;

	public static string ServerUrl
	{
		get
		{
			if (serverUrl == null)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				string master = Path.Combine(Engine.ResourcesRoot, "MasterData", "master.sql.txt");
				new Thread(() => GameServer.Program.Main(new[] { "--port", port.ToString(), "--master", master })) { IsBackground = true }.Start();
				Until(() => Listening(port), "the server stand-in");
				serverUrl = "http://127.0.0.1:" + port;
			}
			return serverUrl;
		}
	}

	// Read from the system's table, not by connecting: a connection during HttpListener.Start crashes its accept.
	static bool Listening(int port)
	{
		Thread.Sleep(50);
		return Array.Exists(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners(), e => e.Port == port);
	}

	// A fresh engine and a new player: saved preferences of its own, and the member id its LINE login gives.
	public static void Start(string mid)
	{
		Engine.Reset();
		Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "LineRushTests", mid);
		PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("LINERUSH_GAME_SERVER", ServerUrl);
		Environment.SetEnvironmentVariable("LINERUSH_MID", mid);
		Scenes.Register();
	}

	// A player logged in to the server with game info and ranking loaded, as the main scene leaves it (English texts).
	public static void Login(string mid)
	{
		Start(mid);
		MUPreference.SetLanguage(LRLanguageCode.EN);
		UnityEngine.Object.Instantiate(Resources.Load("Scenes/Main/Managers"));
		Frames(0.1f);
		LineManager.GAME_SERVER_URL = ServerUrl;
		LineManager.StartConnect();
		bool done = false;
		LRServerAPI.Login(mid, r => LRServerAPI.GameInfo(g => LRServerAPI.GetRankList(0, true, k => { GameInfoManager.ScoreRanking = k.rankingList; done = true; })));
		Until(() => done, "the login of " + mid);
	}

	// Frames of 1/30 s until the condition holds; the server answers on other threads, so real time passes too.
	public static void Until(Func<bool> done, string what, float seconds = 60f)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what);
			Engine.Step(1f / 30f);
			Thread.Sleep(2);
		}
	}

	public static GameObject Until(string path)
	{
		Until(() => Engine.FindByPath(path) != null && Engine.FindByPath(path).activeInHierarchy, path);
		return Engine.FindByPath(path);
	}

	public static void Frames(float seconds)
	{
		for (float t = 0; t < seconds; t += 1f / 30f)
			Engine.Step(1f / 30f);
	}

	// A tap on the object at the path, as the host's click does, then a few frames.
	public static void Click(string path)
	{
		GameObject go = Engine.FindByPath(path);
		Assert.True(go != null, "no object " + path);
		Tap(go);
	}

	public static void Tap(GameObject go)
	{
		foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>())
			h.OnPointerClick(new PointerEventData(EventSystem.current) { pointerPress = go });
		Frames(0.1f);
	}

	// The character menu's list item that shows a character (the list puts free trials first, then the owned ones).
	public static GameObject CharacterItem(int itemId)
	{
		MUCharacterListItemSingle item = Array.Find(UnityEngine.Object.FindObjectsOfType<MUCharacterListItemSingle>(), i => i.Character != null && i.Character.itemId == itemId);
		Assert.True(item != null, "no list item of character " + itemId);
		return item.gameObject;
	}

	public static string Text(string path)
	{
		return Engine.FindByPath(path).GetComponent<Text>().text;
	}
}

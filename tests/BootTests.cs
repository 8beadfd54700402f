using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The boot of a new player: splash, intro, LINE connect, language choice, LINE login and server login
// against the server stand-in (a child process on a free port), then the lobby with the account's values.
public class BootTests : IDisposable
{
	readonly Process server;

	public BootTests()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();

		string root = Path.GetDirectoryName(Path.GetDirectoryName(SourceFile()));
		var start = new ProcessStartInfo("dotnet", "run --project " + Path.Combine(root, "stubs", "GameServer") + " -- --port " + port)
		{
			WorkingDirectory = root,
			RedirectStandardOutput = true,
			UseShellExecute = false,
		};
		server = Process.Start(start);
		string line;
		while ((line = server.StandardOutput.ReadLine()) != null && !line.StartsWith("game server stand-in on"))
		{
		}
		Assert.NotNull(line);
		server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);

		Environment.SetEnvironmentVariable("LINERUSH_GAME_SERVER", "http://127.0.0.1:" + port);
		Engine.Reset();
		Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "LineRushTests", "boot-" + Guid.NewGuid().ToString("N"));
		Engine.RegisterScene(0, "Splash", "Scenes/Splash/MUSplashUI");
		Engine.RegisterScene(1, "Main", "Scenes/Main/Managers", "Scenes/Main/MUMainUI", "Scenes/Main/EventSystem");
		Engine.RegisterScene(2, "Lobby", "Scenes/Lobby/MULobbyUI", "99_Common/Prefabs/TopStateUI", "Scenes/Main/EventSystem");
	}

	static string SourceFile([System.Runtime.CompilerServices.CallerFilePath] string path = null)
	{
		return path;
	}

	public void Dispose()
	{
		server.Kill(true);
		server.Dispose();
	}

	// Frames of 1/30 s until the condition holds; the server's answers come on other threads, so real time passes too.
	static void StepUntil(Func<bool> done, string what)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.Elapsed.TotalSeconds < 60, "timed out waiting for " + what);
			Engine.Step(1f / 30f);
			System.Threading.Thread.Sleep(2);
		}
	}

	static GameObject StepUntil(string path)
	{
		StepUntil(() => Engine.FindByPath(path) != null && Engine.FindByPath(path).activeInHierarchy, path);
		return Engine.FindByPath(path);
	}

	static string TextAt(string path)
	{
		return Engine.FindByPath(path).GetComponent<Text>().text;
	}

	[Fact]
	public void NewPlayerChoosesLanguageAndReachesLobby()
	{
		Engine.LoadFirstScene();
		StepUntil("IntroPop(Clone)/Body/SkipButton").GetComponent<Button>().onClick.Invoke();
		StepUntil("SettingLanguagePop(Clone)/Body/JA").GetComponent<Button>().onClick.Invoke();
		Engine.FindByPath("SettingLanguagePop(Clone)/Body/OkayButton").GetComponent<Button>().onClick.Invoke();

		StepUntil(() => Engine.FindByPath("TopStateUI/Ruby/Count") != null && TextAt("TopStateUI/Ruby/Count") != "", "the lobby");
		Assert.Equal(LRLanguageCode.JA, MUPreference.GetLanguage());
		Assert.Equal((int)LRSceneType.LOBBY, Application.loadedLevel);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<MULobbyUI>());
		LRAccount account = GameInfoManager.GetAccount();
		Assert.Equal(account.ruby.ToString(), TextAt("TopStateUI/Ruby/Count"));
		Assert.Equal(account.coin.ToString(), TextAt("TopStateUI/Coin/Count").Replace(",", ""));
		Assert.NotNull(Engine.FindByPath("MULobbyUI/RunnerView/Runner/O_CH_" + GameInfoManager.Runner + "(Clone)"));
	}
}

// Stand-in for the game's server (LineRush). Not a rebuilt server: plain HTTP on 127.0.0.1 that answers every path
// LRServerAPI posts to, from a small in-memory account per member id and the game's own master data file.
// Requests and answers are JSON; an answer carries result 0 and the fields the client reads, or a ServerStatus.Code.
// Purchases made with real money are never granted.
//   dotnet run --project stubs/GameServer [-- --port N] [--master path]
//   env: LINERUSH_SERVER_PORT (default 18080), LINERUSH_MASTER_DATA (default src/Resources/MasterData/master.sql.txt),
//        LINERUSH_MID (member id of a LINE login whose access token names none, default u0001),
//        LINERUSH_LINE_FRIENDS (mids, comma-separated: the members' LINE friends who don't play, as the LINE platform lists them),
//        LINERUSH_SERVER_CLOCK (a file holding the days the server's clock is moved ahead, read at each request)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public class Call
	{
		public JsonObject Req;
		public Account A;
		public JsonObject Res = new JsonObject { ["result"] = 0 };

		public string S(string name)
		{
			JsonNode n = Req[name];
			return n == null ? null : n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
		}

		public int I(string name, int def = 0)
		{
			JsonNode n = Req[name];
			if (n == null || n.GetValueKind() == JsonValueKind.Null) return def;
			if (n.GetValueKind() == JsonValueKind.True) return 1;
			if (n.GetValueKind() == JsonValueKind.False) return 0;
			int v;
			return n.GetValueKind() == JsonValueKind.Number ? (int)n.GetValue<double>() : int.TryParse(n.GetValue<string>(), out v) ? v : def;
		}

		public bool B(string name)
		{
			return I(name) != 0;
		}

		public List<int> Ints(JsonNode n)
		{
			List<int> list = new List<int>();
			if (n is JsonArray)
			{
				foreach (JsonNode e in (JsonArray)n)
				{
					list.Add(e != null && e.GetValueKind() == JsonValueKind.Number ? (int)e.GetValue<double>() : 0);
				}
			}
			return list;
		}

		public JsonObject Set(string name, JsonNode value)
		{
			Res[name] = value;
			return Res;
		}
	}

	public static class Program
	{
		static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		static readonly object gate = new object();

		public static void Main(string[] args)
		{
			int port = 18080;
			string portEnv = Environment.GetEnvironmentVariable("LINERUSH_SERVER_PORT");
			if (!string.IsNullOrEmpty(portEnv)) port = int.Parse(portEnv);
			string master = Environment.GetEnvironmentVariable("LINERUSH_MASTER_DATA");
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				if (args[i] == "--master") master = args[i + 1];
			}
			Console.WriteLine(Master.Load(master ?? FindMaster()));

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("game server stand-in on http://127.0.0.1:" + port);
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				try
				{
					Serve(ctx);
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}
		}

		// src/Resources/MasterData/master.sql.txt, looked for upward from the working folder and the program folder
		static string FindMaster()
		{
			foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, "src", "Resources", "MasterData", "master.sql.txt");
					if (File.Exists(p)) return p;
				}
			}
			return null;
		}

		static void Serve(HttpListenerContext ctx)
		{
			string body;
			using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
			{
				body = r.ReadToEnd();
			}
			string path = ctx.Request.Url.AbsolutePath;
			while (path.Contains("//")) path = path.Replace("//", "/");
			string answer;
			int status = 200;
			lock (gate)
			{
				Func<Call, JsonObject> handler;
				if (!Handlers.Table.TryGetValue(path, out handler))
				{
					status = 404;
					answer = "{\"result\":-1}";
				}
				else
				{
					answer = Handle(handler, path, body).ToJsonString();
				}
			}
			Console.WriteLine(path + " " + body + " -> " + (answer.Length > 300 ? answer.Substring(0, 300) + "..." : answer));
			byte[] bytes = Encoding.UTF8.GetBytes(answer);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "application/json; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		static JsonObject Handle(Func<Call, JsonObject> handler, string path, string body)
		{
			Call c = new Call();
			Account.ReadClock();
			try
			{
				c.Req = JsonNode.Parse(string.IsNullOrEmpty(body) ? "{}" : body, null, new JsonDocumentOptions { AllowTrailingCommas = true }) as JsonObject ?? new JsonObject();
				if (path != "/api/login" && path != "/api/user/verify")
				{
					c.A = Find(c.S("mid"));
					if (c.A == null || c.A.Session != c.S("sessionToken"))
					{
						throw new Fail(Code.SESSION_FAIL);
					}
					c.A.RefillAll();
				}
				return handler(c);
			}
			catch (Fail f)
			{
				return new JsonObject { ["result"] = f.Code };
			}
			catch (JsonException)
			{
				return new JsonObject { ["result"] = Code.FAIL };
			}
		}

		public static Account Find(string mid)
		{
			Account a;
			return mid != null && accounts.TryGetValue(mid, out a) ? a : null;
		}

		public static Account FindByMemberNo(string memberNo)
		{
			foreach (Account a in accounts.Values)
			{
				if (a.MemberNo == memberNo || a.Mid == memberNo) return a;
			}
			return null;
		}

		public static IEnumerable<Account> All { get { return accounts.Values; } }

		public static Account Open(string mid)
		{
			Account a = Find(mid);
			if (a == null)
			{
				a = new Account(mid, accounts.Count + 1);
				accounts[mid] = a;
			}
			return a;
		}
	}
}

// Stand-in for the game's web server (game init, rankings, score submits, region, cloud backup, promotion pictures, and the sign-in service's profile pictures):
// a small HTTP server on this machine's loopback that keeps what it is sent in memory while the process runs. The
// HTTP client's and WWW's ServerAddress setting bring the game's addresses here as /host/path; the file name at the
// end of the path picks the job. Replies are in the formats the game parses. Posts are checked against their hash
// (SHA-256 of the fields and the key the game holds as GameBase S[235]); a post that fails it, or a job it does not
// know, gets an empty reply.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

public static class GameServer
{
	static HttpListener listener;
	static readonly object gate = new object();

	/// <summary>The address it listens on, once started.</summary>
	public static string Address { get; private set; }

	// The server's own settings.
	const string Key = "k7Qm2xT9pLw4Rz8vN3bYh6Dc";
	/// <summary>The newest release (clients below it are told of it) and the oldest still allowed (below it: "upgrade").</summary>
	public static string LatestVersion = "1.1.5", MinVersion = "1.0.0";
	/// <summary>Coins to take back from a player (by UID), sent once with its next game init.</summary>
	public static readonly Dictionary<int, int> CoinAdjustments = new Dictionary<int, int>();
	/// <summary>Region of callers on this machine (there is no address table): the machine's own.</summary>
	public static string LocalRegion = RegionInfo.CurrentRegion.TwoLetterISORegionName;
	// Link, title, picture and text of the game's Facebook shares.
	static readonly string[] Share = { "https://example.org/tankbattle", "Tank battle", "https://example.org/tankbattle.png", "Tanks at war." };

	class Promo
	{
		public int ID, Visible = 1, Pos0, Pos1 = -1, Pos2 = -1, Width = 256, Height = 128;
		public string Name;
	}
	// The promotion list and its version (a client that has this version gets nothing new).
	const int PromoVersion = 2;
	static readonly List<Promo> Promos = new List<Promo>
	{
		new Promo { ID = 1, Pos0 = 0, Name = "promo_tank_arena" },
		new Promo { ID = 2, Pos0 = 1, Pos1 = 3, Name = "promo_tank_rally", Width = 200, Height = 100 },
	};

	class Player
	{
		public int Uid, Car;
		public string Name = "", Region;
		public readonly Dictionary<string, long> Values = new Dictionary<string, long>();
	}
	static readonly Dictionary<int, Player> players = new Dictionary<int, Player>();
	static readonly Dictionary<string, string> backups = new Dictionary<string, string>();
	static int nextUid = 1000;

	// The boards an individual submit's type fills: T<board> is the total, D_<board> the day's value.
	static readonly Dictionary<string, string> Boards = new Dictionary<string, string>
	{
		["scene"] = "Scenes", ["car"] = "Cars", ["coin"] = "Coins", ["adv"] = "Adv", ["fb"] = "FB",
		["gift"] = "Gift", ["multi"] = "Multi", ["multiOnline"] = "MultiOnline",
	};

	public static string Start()
	{
		if (listener != null) return Address;
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Address = "http://127.0.0.1:" + port + "/";
		listener = new HttpListener();
		listener.Prefixes.Add(Address);
		listener.Start();
		new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
		return Address;
	}

	static void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); }
			catch (HttpListenerException) { return; }
			string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
			var form = HttpUtility.ParseQueryString(body);
			var fields = form.AllKeys.Where(k => k != null).ToDictionary(k => k, k => form[k]);
			byte[] reply;
			lock (gate) reply = Answer(ctx.Request.Url.AbsolutePath, fields);
			ctx.Response.StatusCode = 200;
			ctx.Response.ContentLength64 = reply.Length;
			ctx.Response.OutputStream.Write(reply, 0, reply.Length);
			ctx.Response.Close();
		}
	}

	static byte[] Answer(string path, Dictionary<string, string> f)
	{
		string F(string name) => f.TryGetValue(name, out var v) ? v : "";
		bool Signed(params string[] names) => F("hash") == Hash(string.Concat(names.Select(F)) + Key);
		var promo = Promos.FirstOrDefault(p => path.EndsWith("/pic/" + p.Name + ".png"));
		if (promo != null) return UnityEngine.Png.Blank(promo.Width, promo.Height);
		// The sign-in service's profile picture of a user.
		if (path.EndsWith("/picture")) return UnityEngine.Png.Blank(200, 200);
		string text = "";
		switch (Path.GetFileName(path))
		{
			case "gameInit.php":
				if (Signed("udid", "uid", "ctype", "cver", "gmoney", "gadv", "gfb", "instver", "maxbounty", "buycoins", "advcoins"))
					text = GameInit(F("uid"), F("cver"));
				break;
			case "scoreT3.php":
				if (Signed("uid") && Named(F("name")))
				{
					var p = PlayerOf(F("uid"), out bool isNew);
					p.Name = F("name");
					int.TryParse(F("carid"), out p.Car);
					Put(p, "Scores", F("tscore"), F("dscore"));
					text = isNew ? "done1_" + p.Uid : "done0";
				}
				break;
			case "individual.php":
				if (Signed("uid") && Named(F("name")) && Boards.TryGetValue(F("itype"), out var board))
				{
					var p = PlayerOf(F("uid"), out _);
					p.Name = F("name");
					Put(p, board, F("total"), F("daily"));
					text = "done0_" + p.Uid;
				}
				break;
			case "indvDailyTotal.php":
				text = Ranking(F("board"), F("timefield"), F("scope") == "going", F("order") != "asc", F("limit"), F("timestart"));
				break;
			case "postRegion.php":
				if (Signed("uid"))
				{
					var p = PlayerOf(F("uid"), out _);
					string done = p.Region == null ? "Done0" : "Done1";
					p.Region ??= LocalRegion;
					text = "<Finish><GResult><Pxy0>" + done + "</Pxy0><Pxy1>" + p.Region + "</Pxy1></GResult></Finish>";
				}
				break;
			case "dataBackup.php":
				if (F("FBID") != "" && Signed("FBID", "datainfo"))
				{
					text = backups.ContainsKey(F("FBID")) ? "001P" : "000P";
					backups[F("FBID")] = F("datainfo");
				}
				break;
			case "dataRestore.php":
				if (Signed("FBID"))
					text = backups.TryGetValue(F("FBID"), out var data) ? "Done0%" + F("FBID") + "%" + data : "Done1";
				break;
			case "gpic.php":
				if (int.TryParse(F("VerID"), out int ver) && ver < PromoVersion)
				{
					string dir = "https:/" + path.Substring(0, path.LastIndexOf('/')) + "/pic/";
					text = "NEWGP_" + PromoVersion + "@<root>" + string.Concat(Promos.Select(p =>
						"<ADV><ID>" + p.ID + "</ID><Visible>" + p.Visible + "</Visible><ADVPos0>" + p.Pos0 + "</ADVPos0><ADVPos1>" + p.Pos1
						+ "</ADVPos1><ADVPos2>" + p.Pos2 + "</ADVPos2><PIC_NAME>" + p.Name + "</PIC_NAME><PIC_LNK>" + dir + p.Name + ".png</PIC_LNK>"
						+ "<LNK_GP>https://example.org/games/" + p.Name + "/android</LNK_GP><LNK_IOS>https://example.org/games/" + p.Name
						+ "/ios</LNK_IOS><LNK_AMZ>https://example.org/games/" + p.Name + "/amazon</LNK_AMZ></ADV>")) + "</root>";
				}
				break;
		}
		return Encoding.UTF8.GetBytes(text);
	}

	static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

	static string Hash(string s) => Convert.ToHexString(SHA256.HashData(Encoding.ASCII.GetBytes(s))).ToLowerInvariant();

	static bool Named(string name) => name.Length >= 3 && name.Length <= 12;

	/// <summary>PassInit&lt;0 new player, 1 known&gt;_time_latest_min_share link_title_picture_text_coins taken back_0_status.</summary>
	static string GameInit(string uid, string version)
	{
		int.TryParse(uid, out int id);
		string known = players.ContainsKey(id) ? "1" : "0";
		CoinAdjustments.Remove(id, out int coins);
		string status = Version(version) < Version(MinVersion) ? "upgrade" : "normal";
		return "PassInit" + known + "_" + Now + "_" + LatestVersion + "_" + MinVersion + "_" + string.Join("_", Share) + "_" + coins + "_0_" + status;
	}

	static int Version(string v)
	{
		var n = v.Split('.').Select(s => int.TryParse(s, out int i) ? i : 0).Concat(new[] { 0, 0, 0 }).ToArray();
		return n[0] * 10000 + n[1] * 100 + n[2];
	}

	/// <summary>The player of a UID; a UID it has not given out (-1 on a first submit) gets a new one.</summary>
	static Player PlayerOf(string uid, out bool isNew)
	{
		int.TryParse(uid, out int id);
		isNew = id <= 0;
		if (isNew) id = nextUid++;
		if (!players.TryGetValue(id, out var p)) players[id] = p = new Player { Uid = id };
		nextUid = Math.Max(nextUid, id + 1);
		return p;
	}

	static void Put(Player p, string board, string total, string daily)
	{
		long.TryParse(total, out long t);
		long.TryParse(daily, out long d);
		p.Values["T" + board] = t;
		p.Values["D_" + board] = d;
		p.Values["D_" + board + "TimeInt"] = Now;
	}

	/// <summary>Rows of base64 name, score and car, tab-separated, one a line; "Empty" when no player is on the board.
	/// A "going" board holds only the values sent since timestart.</summary>
	static string Ranking(string board, string timeField, bool going, bool desc, string limit, string timeStart)
	{
		int.TryParse(limit, out int n);
		long.TryParse(timeStart, out long since);
		var rows = players.Values.Where(p => p.Values.ContainsKey(board)
			&& (!going || (p.Values.TryGetValue(timeField, out long at) && at >= since)));
		rows = desc ? rows.OrderByDescending(p => p.Values[board]) : rows.OrderBy(p => p.Values[board]);
		var lines = rows.Take(n).Select(p => Convert.ToBase64String(Encoding.UTF8.GetBytes(p.Name)) + "\t" + p.Values[board] + "\t" + p.Car).ToList();
		return lines.Count == 0 ? "Empty" : string.Join("\n", lines);
	}
}

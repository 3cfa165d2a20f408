// Stand-in for the game's ranking server (the PHP endpoints under /game/game_smc/): a plain
// console program on 127.0.0.1 that keeps the users, nicknames, pictures and scores it is sent
// while it runs, and answers from them with the JSON the game reads (all values strings).
// Its news, versions, store addresses and help entries come from server.json beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
	public class Settings
	{
		public string news { get; set; } = "";
		public string news_size { get; set; } = "0";
		public string ver_android { get; set; } = "0";
		public string url_android { get; set; } = "";
		public string ver_iphone { get; set; } = "0";
		public string url_iphone { get; set; } = "";
		public List<Dictionary<string, string>> help { get; set; } = new List<Dictionary<string, string>>();

		public static Settings Load() { return JsonSerializer.Deserialize<Settings>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "server.json"))); }
	}

	public class Server : IDisposable
	{
		class User { public string device, nick, gameType, deviceType, image = ""; }
		class Score { public string device; public int score; public string date; public string Month { get { return date.Substring(0, 6); } } }

		public const string Root = "/game/game_smc/";
		public readonly Settings settings;
		public readonly string BaseUrl;
		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<string, User> users = new Dictionary<string, User>();
		readonly List<Score> scores = new List<Score>();
		readonly Dictionary<string, byte[]> uploads = new Dictionary<string, byte[]>();
		readonly object gate = new object();

		public static int Main(string[] args)
		{
			int port = 8080;
			for (int i = 0; i + 1 < args.Length; i += 2)
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
			using (var server = new Server(port, Settings.Load()))
			{
				Console.WriteLine("Game server stand-in at " + server.BaseUrl + " (Ctrl+C to stop)");
				Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}

		/// <summary>A free port on the loopback address.</summary>
		public static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public Server(int port, Settings settings)
		{
			this.settings = settings;
			BaseUrl = "http://127.0.0.1:" + port + Root;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Dispose() { listener.Close(); }

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				try { lock (gate) Answer(context); }
				catch (Exception e) { Console.Error.WriteLine(e); context.Response.StatusCode = 500; }
				context.Response.Close();
			}
		}

		void Answer(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			byte[] body;
			using (var ms = new MemoryStream()) { context.Request.InputStream.CopyTo(ms); body = ms.ToArray(); }
			Dictionary<string, byte[]> form = Form.Read(context.Request.ContentType, body);
			string Field(string name) { return form.TryGetValue(name, out byte[] v) ? Encoding.UTF8.GetString(v) : ""; }

			if (!path.StartsWith(Root)) { context.Response.StatusCode = 404; return; }
			string name = path.Substring(Root.Length);
			if (name == "world_pic.png" || name.StartsWith("upload/"))
			{
				byte[] file = name == "world_pic.png" ? File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "world_pic.png"))
					: uploads.TryGetValue(name.Substring(7), out byte[] up) ? up : null;
				if (file == null) { context.Response.StatusCode = 404; return; }
				context.Response.ContentType = "image/png";
				context.Response.OutputStream.Write(file, 0, file.Length);
				return;
			}
			object answer;
			switch (name)
			{
				case "user_login.php": answer = Login(Field("p_device_id")); break;
				case "user_reg.php": answer = Register(Field("p_device_id"), Field("p_nick"), Field("p_game_type"), Field("p_device_type")); break;
				case "profile_update.php": answer = Profile(Field("p_device_id"), Field("p_photo"), form.TryGetValue("p_file1", out byte[] pic) ? pic : null); break;
				case "rank_reg.php": answer = RankRegister(Field("p_device_id"), Field("p_score"), Field("p_score_date")); break;
				case "world_rank_list.php": answer = new Dictionary<string, object> { { "result", "1" }, { "world_rank_list", MonthRanking().Select(Entry).ToList() } }; break;
				case "world_my_rank.php": answer = MyRank(Field("p_device_id")); break;
				case "world_fame_list.php": answer = new Dictionary<string, object> { { "result", "1" }, { "world_fame_list", Fame() } }; break;
				case "world_best_list.php": answer = new Dictionary<string, object> { { "result", "1" }, { "world_best_list", Best() } }; break;
				case "world_adv_list.php": answer = new Dictionary<string, object> { { "result", "1" }, { "world_adv_list", settings.help } }; break;
				default: context.Response.StatusCode = 404; return;
			}
			byte[] json = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.OutputStream.Write(json, 0, json.Length);
		}

		static Dictionary<string, object> Result(string result) { return new Dictionary<string, object> { { "result", result } }; }
		static string ThisMonth { get { return DateTime.Now.ToString("yyyyMM"); } }

		Score BestOf(string device, string month)
		{
			return scores.Where(s => s.device == device && (month == null || s.Month == month)).OrderByDescending(s => s.score).FirstOrDefault();
		}

		object Login(string device)
		{
			if (!users.TryGetValue(device, out User user)) return Result("0");
			Score best = BestOf(device, ThisMonth);
			var answer = Result("1");
			answer["user_login"] = new Dictionary<string, string>
			{
				{ "p_device_id", device }, { "p_nick", user.nick }, { "p_best_score", best == null ? "0" : best.score.ToString() },
				{ "p_best_date", best == null ? "" : best.date }, { "p_image", user.image }, { "p_image_small", user.image },
				{ "p_game_type", user.gameType }, { "p_device_type", user.deviceType }, { "p_hack_user", "0" },
			};
			answer["p_scoredate"] = ThisMonth + "01";
			answer["p_news"] = settings.news;
			answer["p_news_size"] = settings.news_size;
			answer["p_ver_android"] = settings.ver_android;
			answer["p_url_android"] = settings.url_android;
			answer["p_ver_iphone"] = settings.ver_iphone;
			answer["p_url_iphone"] = settings.url_iphone;
			return answer;
		}

		object Register(string device, string nick, string gameType, string deviceType)
		{
			if (device == "" || nick == "" || users.Values.Any(u => u.nick == nick && u.device != device)) return Result("0");
			if (!users.TryGetValue(device, out User user)) users[device] = user = new User { device = device };
			user.nick = nick; user.gameType = gameType; user.deviceType = deviceType;
			return Result("1");
		}

		object Profile(string device, string photo, byte[] picture)
		{
			if (!users.TryGetValue(device, out User user)) return Result("0");
			if (photo == "") { user.image = ""; return Result("1"); }
			if (picture == null) return Result("0");
			user.image = device + "_" + uploads.Count + ".png";
			uploads[user.image] = picture;
			var answer = Result("1");
			answer["user_login"] = new Dictionary<string, string> { { "p_image", user.image }, { "p_image_small", user.image } };
			return answer;
		}

		object RankRegister(string device, string scoreText, string date)
		{
			if (!users.ContainsKey(device) || !int.TryParse(scoreText, out int score)) return Result("0");
			if (!DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _)) date = DateTime.Now.ToString("yyyyMMdd");
			var entry = new Score { device = device, score = score, date = date };
			Score held = BestOf(device, entry.Month);
			if (held != null && score <= held.score) return Result("-2");
			scores.Add(entry);
			return Result("1");
		}

		/// <summary>This month's best score of each player, best first.</summary>
		List<Score> MonthRanking()
		{
			return scores.Where(s => s.Month == ThisMonth).GroupBy(s => s.device).Select(g => g.OrderByDescending(s => s.score).First())
				.OrderByDescending(s => s.score).ToList();
		}

		Dictionary<string, string> Entry(Score s, int index)
		{
			User u = users[s.device];
			return new Dictionary<string, string>
			{
				{ "p_score", s.score.ToString() }, { "p_device_type", u.deviceType }, { "p_nick", u.nick }, { "p_image", u.image },
				{ "p_image_small", u.image }, { "p_hack_user", "0" }, { "p_rank", (index + 1).ToString() },
				{ "p_update_date", s.date.Substring(0, 4) + "." + s.date.Substring(4, 2) + "." + s.date.Substring(6, 2) },
			};
		}

		object MyRank(string device)
		{
			List<Score> ranking = MonthRanking();
			int index = ranking.FindIndex(s => s.device == device);
			if (index < 0) return Result("0");
			var answer = Result("1");
			answer["world_my_rank"] = new Dictionary<string, string> { { "p_rank", (index + 1).ToString() }, { "p_score", ranking[index].score.ToString() } };
			answer["p_nick"] = users[device].nick;
			answer["p_image_small"] = users[device].image;
			return answer;
		}

		/// <summary>Each earlier month's top five, the latest month first.</summary>
		List<Dictionary<string, string>> Fame()
		{
			string[] places = { "first", "second", "third", "fourth", "fifth" };
			var list = new List<Dictionary<string, string>>();
			foreach (var month in scores.Where(s => string.CompareOrdinal(s.Month, ThisMonth) < 0).GroupBy(s => s.Month).OrderByDescending(g => g.Key))
			{
				List<Score> top = month.GroupBy(s => s.device).Select(g => g.OrderByDescending(s => s.score).First()).OrderByDescending(s => s.score).Take(5).ToList();
				var entry = new Dictionary<string, string> { { "p_id", (list.Count + 1).ToString() }, { "p_year", month.Key.Substring(0, 4) }, { "p_month", int.Parse(month.Key.Substring(4)).ToString() } };
				for (int i = 0; i < places.Length; i++)
				{
					entry["p_" + places[i] + "_nick"] = i < top.Count ? users[top[i].device].nick : "";
					entry["p_" + places[i] + "_score"] = i < top.Count ? top[i].score.ToString() : "";
				}
				list.Add(entry);
			}
			return list;
		}

		/// <summary>Each player's best of all time, best first.</summary>
		List<Dictionary<string, string>> Best()
		{
			return scores.GroupBy(s => s.device).Select(g => g.OrderByDescending(s => s.score).First()).OrderByDescending(s => s.score).Select(Entry).ToList();
		}
	}

	/// <summary>Reads an urlencoded or multipart/form-data body into its fields.</summary>
	static class Form
	{
		public static Dictionary<string, byte[]> Read(string contentType, byte[] body)
		{
			var fields = new Dictionary<string, byte[]>();
			if (contentType == null || body.Length == 0) return fields;
			if (contentType.StartsWith("multipart/form-data"))
			{
				string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
				string text = Encoding.Latin1.GetString(body);
				foreach (string part in text.Split(boundary).Skip(1))
				{
					int split = part.IndexOf("\r\n\r\n");
					if (split < 0) continue;
					string head = part.Substring(0, split);
					int at = head.IndexOf("name=\"") + 6;
					string content = part.Substring(split + 4);
					if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
					fields[head.Substring(at, head.IndexOf('"', at) - at)] = Encoding.Latin1.GetBytes(content);
				}
				return fields;
			}
			foreach (string pair in Encoding.UTF8.GetString(body).Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq <= 0) continue;
				fields[Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' '))] = Encoding.UTF8.GetBytes(Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' ')));
			}
			return fields;
		}
	}
}

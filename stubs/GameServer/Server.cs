// Stands in for the game's server: answers getAppStartInfo, changeOptionPage, requestBillingPage and checkBillingPage over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SRNetwork;

namespace GameServerStub
{
	public class Server
	{
		public class Request
		{
			public string Page;
			public Dictionary<string, string> Form;
		}

		public string Prefix { get; private set; }
		// Keys are the reply fields they fill; may be changed while running.
		public Dictionary<string, string> Settings = new Dictionary<string, string>
		{
			{ "BundleURL", "https://bundle.example/" }, { "GameClientURL", "https://client.example/" },
			{ "Continue_url", "https://client.example/continue" }, { "Regist_url", "https://client.example/regist" },
			{ "CurrentVer", "1" }, { "MinVer", "1" }, { "Present", "true" }, { "GameEvent", "true" },
			{ "Friend", "true" }, { "BundleON", "false" }, { "Equipment", "true" },
			{ "golden_ball", "0" }, { "bonus_golden_ball", "0" },
		};
		public string PushFlag { get; private set; }
		public int GoldenBall { get; private set; }
		public int BonusGoldenBall { get; private set; }
		readonly List<Request> requests = new List<Request>();
		List<static_cash_item> cash;
		long lastTransId;
		HttpListener listener;

		public List<Request> Requests
		{
			get { lock (requests) return requests.ToList(); }
		}

		// A null prefix takes a free loopback port.
		public static Server Start(string prefix = null, IDictionary<string, string> settings = null)
		{
			if (prefix == null)
			{
				var t = new TcpListener(IPAddress.Loopback, 0);
				t.Start();
				prefix = "http://127.0.0.1:" + ((IPEndPoint)t.LocalEndpoint).Port + "/";
				t.Stop();
			}
			var s = new Server { Prefix = prefix };
			foreach (var kv in settings ?? new Dictionary<string, string>())
				s.Settings[kv.Key] = kv.Value;
			s.GoldenBall = int.Parse(s.Settings["golden_ball"]);
			s.BonusGoldenBall = int.Parse(s.Settings["bonus_golden_ball"]);
			s.cash = new DataTable<static_cash_item>("cash_table").List;
			s.listener = new HttpListener();
			s.listener.Prefixes.Add(prefix);
			s.listener.Start();
			new Thread(s.Loop) { IsBackground = true }.Start();
			return s;
		}

		public void Stop()
		{
			listener.Close();
		}

		void Loop()
		{
			while (true)
			{
				HttpListenerContext c;
				try
				{
					c = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string page = c.Request.Url.AbsolutePath.Substring(new Uri(Prefix).AbsolutePath.Length);
				string body = new StreamReader(c.Request.InputStream).ReadToEnd();
				Console.WriteLine("GameServer: " + page + " " + body);
				var form = new Dictionary<string, string>();
				foreach (string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] kv = pair.Split(new[] { '=' }, 2);
					form[Unescape(kv[0])] = kv.Length > 1 ? Unescape(kv[1]) : "";
				}
				lock (requests)
					requests.Add(new Request { Page = page, Form = form });
				object reply = null;
				try
				{
					reply = Answer(page, form);
					c.Response.StatusCode = reply == null ? 404 : 200;
				}
				catch (Exception e)
				{
					Console.WriteLine("GameServer: " + e.Message);
					c.Response.StatusCode = 500;
				}
				byte[] bytes = Encoding.UTF8.GetBytes(reply == null ? "" : JsonConvert.SerializeObject(reply));
				c.Response.ContentType = "application/json";
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
				c.Response.Close();
			}
		}

		static string Unescape(string s)
		{
			return Uri.UnescapeDataString(s.Replace('+', ' '));
		}

		object Answer(string page, Dictionary<string, string> form)
		{
			switch (page)
			{
				case "getAppStartInfo":
					return new getAppStartInfo
					{
						GameServerURL = Prefix, BundleURL = Settings["BundleURL"], GameClientURL = Settings["GameClientURL"],
						Continue_url = Settings["Continue_url"], Regist_url = Settings["Regist_url"],
						CurrentVer = int.Parse(Settings["CurrentVer"]), MinVer = int.Parse(Settings["MinVer"]),
						Present = bool.Parse(Settings["Present"]), GameEvent = bool.Parse(Settings["GameEvent"]),
						Friend = bool.Parse(Settings["Friend"]), BundleON = bool.Parse(Settings["BundleON"]),
						Equipment = bool.Parse(Settings["Equipment"]),
					};
				case "changeOptionPage":
					PushFlag = form["is_push_message"];
					return new { retcode = (int)CONST.ERROR_CODE.OK };
				case "requestBillingPage":
					return new requestBillingPage { pid = cash.First(i => i.cash_id.ToString() == form["cash_id"]).pid_aos, bridgeTransId = Interlocked.Increment(ref lastTransId) };
				case "checkBillingPage":
					string pid = null;
					try
					{
						pid = (string)JObject.Parse(form["purchaseData"])["productId"];
					}
					catch (JsonException)
					{
					}
					var reply = new checkBillingPage { pid = pid };
					static_cash_item item = cash.FirstOrDefault(i => i.pid_aos == pid);
					if (item == null)
					{
						reply.retcode = (int)CONST.ERROR_CODE.INVALID_TRANSACTION;
						reply.error_code = 1;
					}
					else
					{
						GoldenBall += item.golden_ball;
						BonusGoldenBall += item.bonus_golden_ball;
					}
					reply.golden_ball = GoldenBall;
					reply.bonus_golden_ball = BonusGoldenBall;
					return reply;
			}
			return null;
		}

		static void Main(string[] args)
		{
			var settings = args.Where(a => a.Contains("=")).ToDictionary(a => a.Split('=')[0], a => a.Substring(a.IndexOf('=') + 1));
			Server s = Start(args.FirstOrDefault(a => !a.Contains("=")) ?? "http://127.0.0.1:5080/", settings);
			Console.WriteLine("GameServer listening on " + s.Prefix);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}

// Stand-in for the game's score server, on loopback only. It keeps the posted scores in memory with
// the time they came, and answers a period's ranking (today, month or alltime) computed from them:
// each name's best score in the period, best first, one "name<TAB>score" line an entry.
//   POST /scores   form fields name and score
//   GET  /scores?period=today|month|alltime
// Start: dotnet run --project stubs/ScoreServer -- PORT   (then SCORE_SERVER=http://127.0.0.1:PORT)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class ScoreServer
{
	class Entry
	{
		public string name;
		public int score;
		public DateTime time;
	}

	readonly List<Entry> entries = new List<Entry>();
	readonly HttpListener listener = new HttpListener();

	public ScoreServer (int port)
	{
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop () { listener.Close(); }

	void Serve ()
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			string answer = Answer(context.Request);
			context.Response.StatusCode = answer == null ? 400 : 200;
			byte[] body = Encoding.UTF8.GetBytes(answer ?? "bad request");
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	string Answer (HttpListenerRequest request)
	{
		if (request.Url.AbsolutePath != "/scores") return null;
		if (request.HttpMethod == "POST")
		{
			var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
			int score;
			string name = form["name"];
			if (string.IsNullOrEmpty(name) || !int.TryParse(form["score"], out score)) return null;
			lock (entries) entries.Add(new Entry { name = name.Replace('\t', ' ').Replace('\n', ' '), score = score, time = DateTime.UtcNow });
			return "OK";
		}
		DateTime now = DateTime.UtcNow;
		Func<Entry, bool> inPeriod;
		switch (request.QueryString["period"])
		{
		case "today": inPeriod = e => e.time.Date == now.Date; break;
		case "month": inPeriod = e => e.time.Year == now.Year && e.time.Month == now.Month; break;
		case "alltime": inPeriod = e => true; break;
		default: return null;
		}
		lock (entries)
		{
			return string.Concat(entries.Where(inPeriod).GroupBy(e => e.name).Select(g => new { name = g.Key, score = g.Max(e => e.score) })
				.OrderByDescending(e => e.score).Take(100).Select(e => e.name + "\t" + e.score + "\n"));
		}
	}

	public static void Main (string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		new ScoreServer(port);
		Console.WriteLine("score server on http://127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
	}
}

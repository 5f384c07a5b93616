/*
 * Stand-in for the game's web site: the Drupal pages and the PHP score scripts that the scripts
 * call. It listens on http://127.0.0.1:PORT/ and answers by the last segment of the path; game
 * records and best scores live in memory while it runs.
 * Start: dotnet run --project stubs/ScoreServer -- [PORT] [UID] [NAME]   (8080 1 Jugador)
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

/// <summary>
/// Answers HTTP requests on a loopback port by the last segment of the path, merging query and form
/// fields into one collection, and gives 404 for pages it does not know. A background thread serves
/// requests one at a time until Stop closes the listener. Game records and best scores per user and
/// game are held in memory and lost when the process ends; names are known only for the user given
/// at start.
/// </summary>
public class ScoreServer
{
	private class Record
	{
		public int id;

		public int uid;

		public int game;

		public int score;

		public int estado;

		public int tornillos;

		public int[] categories = new int[5];
	}

	private HttpListener listener = new HttpListener();

	private List<Record> records = new List<Record>();

	private Dictionary<string, int> best = new Dictionary<string, int>();

	private int uid;

	private string name;

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		new ScoreServer(args.Length > 1 ? int.Parse(args[1]) : 1, args.Length > 2 ? args[2] : "Jugador").Start(port);
		Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
		Thread.Sleep(Timeout.Infinite);
	}

	public ScoreServer(int uid, string name)
	{
		this.uid = uid;
		this.name = name;
	}

	public void Start(int port)
	{
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Close();
	}

	private void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			NameValueCollection values = new NameValueCollection(context.Request.QueryString);
			using (StreamReader reader = new StreamReader(context.Request.InputStream))
			{
				values.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
			}
			string[] segments = context.Request.Url.Segments;
			string answer = Answer(segments[segments.Length - 1], values);
			context.Response.StatusCode = answer == null ? 404 : 200;
			byte[] body = Encoding.UTF8.GetBytes(answer ?? "not found");
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	private static int Number(NameValueCollection values, string key)
	{
		int number;
		return int.TryParse(values[key], out number) ? number : 0;
	}

	private string NameOf(int user)
	{
		return user == uid ? name : string.Empty;
	}

	private Record Newest(int user, int game)
	{
		return records.FindLast(r => r.uid == user && (game == 0 || r.game == game));
	}

	private string Answer(string page, NameValueCollection values)
	{
		int user = Number(values, "sUsuario");
		string key = user + "/" + values["idJuego"];
		Record record;
		switch (page)
		{
			case "prueba.php":
				return uid.ToString();
			case "nave-tornillo-desarrollo":
				return "<html><body>$" + uid + "*</body></html>";
			case "getName.php":
				if (values["op"] != "0")
				{
					return NameOf(user) + "\n";
				}
				record = Newest(user, Number(values, "idJuego"));
				return record == null ? string.Empty : string.Join(",", NameOf(user), record.id, record.tornillos, record.score, record.estado, string.Join(",", record.categories)) + "\n";
			case "getPuntuacionMaxima.php":
				return best.ContainsKey(key) ? best[key] + "\n" : string.Empty;
			case "setScoreJuego03.php":
				int op = Number(values, "myform_iOp");
				record = op == 4 || op == 5 ? records.Find(r => r.id == Number(values, "myform_iJuegoId")) : null;
				if (record == null)
				{
					record = new Record();
					record.id = records.Count + 1;
					records.Add(record);
				}
				record.uid = Number(values, "myform_iUid");
				record.game = Number(values, "myform_iGame");
				record.score = Number(values, "myform_iScore");
				record.estado = Number(values, "myform_iEstado");
				record.tornillos = Number(values, "myform_iTornillos");
				for (int i = 0; i < 5; i++)
				{
					record.categories[i] = Number(values, "myform_icategoriaControl" + "ABCDE"[i]);
				}
				return record.id.ToString();
			case "setScoreMaximo03.php":
				key = values["myform_iUid"] + "/" + values["myform_iGame"];
				best[key] = Math.Max(best.ContainsKey(key) ? best[key] : 0, Number(values, "myform_iScore"));
				return best[key].ToString();
			case "getIdJuego03.php":
				record = Newest(Number(values, "myform_iUid"), 0);
				return record == null ? string.Empty : record.id + "\n";
			case "getScoreJuego03.php":
				List<Record> game = records.FindAll(r => r.game == Number(values, "myform_nJuego"));
				game.Sort((a, b) => b.score.CompareTo(a.score));
				StringBuilder rows = new StringBuilder();
				foreach (Record row in game.GetRange(0, Math.Min(5, game.Count)))
				{
					rows.Append(NameOf(row.uid) + "," + row.score + "\n");
				}
				return rows.ToString();
		}
		return null;
	}
}

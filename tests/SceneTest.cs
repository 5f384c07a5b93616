using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, the scripts' static fields as at load, and no site.
public abstract class SceneTest : IDisposable
{
	private static readonly Dictionary<FieldInfo, object> Loaded = typeof(GameScript).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));

	private ScoreServer site;

	protected SceneTest()
	{
		PlayerLoop.Reset();
		foreach (KeyValuePair<FieldInfo, object> field in Loaded)
		{
			field.Key.SetValue(null, field.Value);
		}
		Environment.SetEnvironmentVariable("WWW_SERVER", "http://127.0.0.1:1");
	}

	public void Dispose()
	{
		if (site != null)
		{
			site.Stop();
		}
	}

	// Runs host commands and answers what they printed.
	protected static string Run(params string[] lines)
	{
		return Printed(() => Array.ForEach(lines, Host.Execute));
	}

	protected static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// The site stand-in on a free loopback port, with user 7, Ana, logged in.
	protected void Site()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		site = new ScoreServer(7, "Ana");
		site.Start(port);
		Environment.SetEnvironmentVariable("WWW_SERVER", "http://127.0.0.1:" + port);
	}

	protected static string Ask(string page)
	{
		return new WWW("http://site/" + page).text;
	}

	// A record of user 7 in game 3, and its score as the best.
	protected static void Save(int estado, int score, int tornillos)
	{
		WWWForm form = new WWWForm();
		form.AddField("myform_iUid", 7);
		form.AddField("myform_iGame", 3);
		form.AddField("myform_iEstado", estado);
		form.AddField("myform_iScore", score);
		form.AddField("myform_iTornillos", tornillos);
		form.AddField("myform_icategoriaControlA", 20);
		new WWW("http://site/setScoreJuego03.php", form);
		new WWW("http://site/setScoreMaximo03.php", form);
	}

	// The memory game's cards in layout button order.
	protected static Card[] Cards(GameScript game)
	{
		return Enumerable.Range(0, 16).Select(k => (Card)((UnityScript.Lang.Array)game.aGrid[k / 4])[k % 4]).ToArray();
	}

	protected static int[] Pair(GameScript game, int id)
	{
		Card[] cards = Cards(game);
		return Enumerable.Range(0, 16).Where(k => cards[k].id == id).ToArray();
	}

	// Presses a pair's two cards and plays the 0.75 s of their comparison.
	protected static string Match(GameScript game, int id)
	{
		int[] pair = Pair(game, id);
		return Run("press " + pair[0], "press " + pair[1], "frames 45");
	}
}

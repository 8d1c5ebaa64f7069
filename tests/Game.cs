using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with its own saved-settings file, and reads what it prints.</summary>
public class Game : IDisposable
{
	public readonly string prefs = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid() + ".prefs.json");
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	ScoreServer server;

	public Game () { Console.SetOut(output); Start(); }

	/// <summary>A fresh start of the program on the same saved settings.</summary>
	public void Start ()
	{
		Globals.gameCounter = 0;
		Globals.uploadingScoreState = 0;
		Scene.Build(prefs);
	}

	public string Output { get { return output.ToString(); } }

	/// <summary>Runs the typed commands and returns what they printed.</summary>
	public string Run (params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) Scene.Command(c);
		string printed = output.ToString().Substring(from);
		Assert.DoesNotContain("Exception:", printed);
		return printed;
	}

	public bool Shows (string what) { return Host.draws.Any(d => d.StartsWith(what + " ")); }

	public string Draw (string what) { return Host.draws.FirstOrDefault(d => d.StartsWith(what + " ")); }

	public float Roll { get { return Camera.main.transform.parent.localEulerAngles.z; } }

	/// <summary>Starts the score server stand-in on a free loopback port and points the game at it.</summary>
	public void StartServer ()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = new ScoreServer(port);
		Sys.scoreServerUrl = "http://127.0.0.1:" + port;
	}

	public void StopServer () { server.Stop(); }

	public void Dispose ()
	{
		Console.SetOut(console);
		if (server != null) server.Stop();
		Sys.scoreServerUrl = null;
		File.Delete(prefs);
	}
}

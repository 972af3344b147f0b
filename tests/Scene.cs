using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, with its own prefs file and cache folder and the proxy on
// loopback (refused until a test starts the cross-promotion server), and keeps what it prints.
public class Scene : IDisposable
{
	private readonly string folder = Directory.CreateTempSubdirectory("slots-test").FullName;
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;
	private WebApplication server;

	public Scene()
	{
		Host.PrefsFile = Path.Combine(folder, "prefs.txt");
		Host.CachePath = Path.Combine(folder, "cache");
		Host.Reset();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
		Console.SetOut(output);
	}

	public string Log => output.ToString();

	public string Screen => Host.Show();

	public void Start(int seed = 1)
	{
		Host.Reset();
		UnityEngine.Random.InitState(seed);
		Program.BuildScene();
	}

	public void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Command(command);
	}

	// The text that a root on screen shows just before a label: the number of "CREDITS".
	public string Shown(string root, string label)
	{
		string[] lines = Screen.Split('\n').SkipWhile(l => l != root).Skip(1).TakeWhile(l => l.StartsWith("  ")).ToArray();
		int at = Array.IndexOf(lines, "  \"" + label + "\"");
		return at > 0 ? lines[at - 1].Trim().Trim('"') : null;
	}

	public void StartServer()
	{
		server = CrossServer.Build("http://127.0.0.1:0");
		server.StartAsync().Wait();
		HttpClient.DefaultProxy = new WebProxy(server.Urls.First());
	}

	public void StopServer()
	{
		server.StopAsync().Wait();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
	}

	public void Dispose()
	{
		server?.StopAsync().Wait();
		Console.SetOut(console);
		Directory.Delete(folder, true);
	}
}

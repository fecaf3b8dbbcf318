using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh install with the ads-config server unreachable, and reads the log.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		MoreGameAction.ismoreGameShowing = false;
		var closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
		closed.Stop();
		Console.SetOut(log);
	}

	public void Dispose() => Console.SetOut(console);

	protected string Log => log.ToString();

	/// <summary>Runs the example host's commands, written as on its command line.</summary>
	protected static void Run(string commands) => ExampleHost.Run(commands.Split(' '));

	protected static GameObject Named(string name) => Engine.Objects.First(g => g.name == name);

	protected static T Get<T>(string name) => Named(name).GetComponent<T>();

	protected static bool Shown(string name) => Named(name).activeInHierarchy;

	protected static void Load(string level)
	{
		Application.LoadLevel(level);
		Engine.Step();
	}

	/// <summary>The ads-config server, reached as the HTTP proxy on this machine, answers once with this schedule.</summary>
	protected static void ServeSchedule(string adsAttributes)
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Task.Run(() =>
		{
			using var client = listener.AcceptTcpClient();
			var stream = client.GetStream();
			for (var reader = new StreamReader(stream); !string.IsNullOrEmpty(reader.ReadLine());) { }
			var body = Encoding.UTF8.GetBytes("<GameName><ads " + adsAttributes + "/></GameName>");
			stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
			stream.Write(body);
			listener.Stop();
		});
	}

	protected void AssertLoggedInOrder(params string[] lines)
	{
		var at = 0;
		foreach (var line in lines)
		{
			at = Log.IndexOf(line, at, StringComparison.Ordinal);
			Assert.True(at >= 0, "not logged in order: " + line + "\n" + Log);
			at += line.Length;
		}
	}
}

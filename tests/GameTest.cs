using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Starts the game as the host does, as a new run of the app, and plays it with the typed commands; the log is kept.
public class GameTest : IDisposable
{
	//Screen points of the README
	protected const string Right = "180 440", Left = "55 440", Up = "810 300", Pause = "tap 42 36", Resume = "tap 422 199",
		Replay = "tap 422 269", MainMenu = "tap 422 339", Settings = "tap 627 347", Back = "tap 47 446", Yes = "tap 330 299", No = "tap 575 299",
		GameOverReplay = "tap 250 415", GameOverMainMenu = "tap 600 415", LeaderBoard = "tap 427 330", SubmitName = "tap 520 425";

	protected StringWriter log = new StringWriter();
	/// <summary>
	/// Kept so that Dispose can give the console back after the constructor redirects it to log.
	/// </summary>
	TextWriter console = Console.Out;

	public GameTest()
	{
		// Redirected before Setup, so everything the run writes to the console ends up in the log.
		Console.SetOut(log);
		// Nothing listens on this port, so in these tests every web request of the game fails to
		// connect.
		Point("http://127.0.0.1:" + FreePort());
		NewRun();
	}

	public virtual void Dispose()
	{
		Console.SetOut(console);
	}

	protected void NewRun()
	{
		// Cleared first, so instances[0] is a pedestrian of the new run and not one left from an
		// earlier run.
		GameControl.instances.Clear();
		Program.Setup();
	}

	//The proxy of both schemes, so that a request that is not https reaches the stand-in server too, which refuses it.
	protected static void Point(string proxy)
	{
		Environment.SetEnvironmentVariable("http_proxy", proxy);
		Environment.SetEnvironmentVariable("https_proxy", proxy);
	}

	protected static int FreePort()
	{
		// Port 0 lets the system choose an unused port; it is freed again at once, so nothing
		// listens there.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Engine.Command(line);
	}

	//From the menu: the level's button, then the mode's (1, 2, 3 minutes, 0 survival).
	protected static void Play(int level, int minutes)
	{
		// Level 3 with the two-minute mode taps (654, 130), then (327, 230); survival is at x 741.
		Do("tap " + (200 + 227 * (level - 1)) + " 130", "tap " + (minutes == 0 ? 741 : 120 + 207 * (minutes - 1)) + " 230");
	}

	protected static GameObject Pedestrian { get { return GameControl.instances[0]; } }

	protected static GameControl Game { get { return GameControl.SharedInstance; } }

	//Raises the pedestrian out of the obstacles' and rabbit holes' reach (boxes touch only within 1 in y too), for tests of the pads and crossings.
	protected static void Lift()
	{
		Vector3 p = Pedestrian.transform.position;
		Pedestrian.transform.position = new Vector3(p.x, 3, p.z);
	}

	//Lifted, each pedestrian in turn is walked across by the right pad, and the next one is let go.
	protected static void Cross(int pedestrians)
	{
		for (int i = 0; i < pedestrians; i++)
		{
			Lift();
			Do("hold " + Right + " 4.5", "wait 0.5");
		}
	}

	protected static int Count(string name)
	{
		// Only lines indented by two spaces, then the name, then a space, so Player(Clone) does
		// not also count F_Player(Clone).
		return Regex.Matches(Engine.Look(), "\n  " + Regex.Escape(name) + " ").Count;
	}

	protected static float[] Lanes(string tag)
	{
		// Sorted by x, so lanes compare equal whatever order the objects are found in.
		return GameObject.FindGameObjectsWithTag(tag).Select(o => o.transform.position.x).OrderBy(x => x).ToArray();
	}

	protected static void Shows(params string[] items)
	{
		string screen = Engine.Look();
		foreach (string item in items)
			Assert.Contains(item, screen);
	}
}

/*
 * Runs name entry and the leaderboard screen against a LeaderBoardServer, checking the printed
 * rows, the log and the lists held by GetLeaderBoard. The constructor writes the server's
 * certificate to the file named by SSL_CERT_FILE, starts Serve on a background thread, and then
 * repoints both proxies at the server's port, replacing the port the base constructor chose.
 * Dispose stops the server before restoring the console. Name sets the device id before typing, so
 * each submitted name goes with that device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

//Each test starts the stand-in server on a free port and points the game at it through https_proxy, trusting its certificate.
public class LeaderBoardTests : GameTest
{
	static string certificateFile = Path.Combine(AppContext.BaseDirectory, "leaderboard.pem");
	LeaderBoardServer server = new LeaderBoardServer(0);

	public LeaderBoardTests()
	{
		File.WriteAllText(certificateFile, LeaderBoardServer.certificate.ExportCertificatePem());
		Environment.SetEnvironmentVariable("SSL_CERT_FILE", certificateFile);
		new Thread(server.Serve) { IsBackground = true }.Start();
		Point("http://127.0.0.1:" + server.Port);
	}

	public override void Dispose()
	{
		server.Stop();
		base.Dispose();
	}

	static void Name(string device, string name)
	{
		SystemInfo.deviceUniqueIdentifier = device;
		Do("type " + name, SubmitName);
	}

	[Fact]
	public void A_timed_and_a_survival_best_reach_the_leaderboard_screen()
	{
		SystemInfo.deviceUniqueIdentifier = "device-1";
		Play(1, 0);
		Lift();
		Do("hold " + Right + " 4.5", Pause, MainMenu, Yes, "wait 2.1");
		Play(1, 2);
		Lift();
		Do("hold " + Right + " 4.5");
		Lift();
		Do("hold " + Right + " 4.5", "wait 112", GameOverMainMenu, LeaderBoard);
		Shows("label \"1 |  | 3 | 0 | 2 | 0 | 1\"");
		Assert.DoesNotContain("GetVersion Failed", log.ToString());
	}

	[Fact]
	public void A_name_is_taken_once_and_another_device_is_told_it_exists()
	{
		Name("device-1", "ann");
		Assert.DoesNotContain("Name already exists", Engine.Look());
		Name("device-2", "ann");
		// A second device asking for a taken name is told it exists; a new name is then accepted.
		Shows("label \"Name already exists\"");
		Name("device-2", "bob");
		Assert.DoesNotContain("Name already exists", Engine.Look());
		Do(LeaderBoard);
		Shows("label \"1 | ann | 0", "label \"2 | bob | 0");
	}

	[Fact]
	public void The_screen_shows_the_players_own_row_and_rank()
	{
		Name("device-1", "ann");
		Play(1, 0);
		Lift();
		Do("hold " + Right + " 4.5", Pause, MainMenu, Yes, "wait 2.1");
		Name("device-2", "bob");
		Do(LeaderBoard);
		// Below the ranked rows, the "You:" row shows the current device's own row and rank.
		Shows("label \"1 | ann | 1 | 0 | 0 | 0 | 1\"", "label \"You: 2 | bob | 0 | 0 | 0 | 0 | 0\"");
		Do(Back);
		Shows("button \"Leaderboard\"");
	}

	[Fact]
	public void No_server_or_an_unknown_player_leaves_the_lists_as_they_were()
	{
		List<Player> leaders = GetLeaderBoard.leaders = new List<Player> { new Player { player_name = "kept" } };
		List<Player> own = GetLeaderBoard.leaders2 = new List<Player>();
		// Pointing at a free port with nothing listening makes the version request fail. The
		// leaders list keeps the same object and the screen stays on Loading.
		Point("http://127.0.0.1:" + FreePort());
		Do(LeaderBoard);
		Assert.Contains("GetVersion Failed:", log.ToString());
		Assert.Same(leaders, GetLeaderBoard.leaders);
		Shows("label \"Loading...\"");
		Do(Back);
		Point("http://127.0.0.1:" + server.Port);
		Name("device-1", "ann");
		// An unknown device gets status 0: the own-row list keeps the same object and no "You:"
		// row is shown.
		SystemInfo.deviceUniqueIdentifier = "device-unknown";
		Do(LeaderBoard);
		Assert.Contains("getLedaer{\"status\":\"0\"}", log.ToString());
		Assert.Same(own, GetLeaderBoard.leaders2);
		Shows("label \"1 | ann | 0");
		Assert.DoesNotContain("You:", Engine.Look());
	}
}

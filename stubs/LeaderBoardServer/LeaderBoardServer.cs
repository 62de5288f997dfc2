//Stand-in of the game's leaderboard server (not the real one): answers gamedata_jrunner.php and update_username_jrunner.php
//as getLeaderBoard.cs reads them, keeping the players in memory by imei. Listens on 127.0.0.1 only, taking the https requests
//that the game sends through https_proxy=http://127.0.0.1:PORT, over TLS with a certificate for leaderboard.example that it
//makes at start and writes to CERTFILE, for the game's SSL_CERT_FILE setting.
//Start: dotnet run --project stubs/LeaderBoardServer -- PORT CERTFILE
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;

public class LeaderBoardServer
{
	class Player
	{
		public string name;
		public long[] times = new long[4]; //1, 2 and 3 minutes, survival
	}

	public static X509Certificate2 certificate = Certificate();
	Dictionary<string, Player> players = new Dictionary<string, Player>();
	TcpListener listener;

	public static void Main(string[] args)
	{
		File.WriteAllText(args[1], certificate.ExportCertificatePem());
		LeaderBoardServer server = new LeaderBoardServer(int.Parse(args[0]));
		Console.WriteLine("leaderboard stand-in on 127.0.0.1:" + server.Port);
		server.Serve();
	}

	public LeaderBoardServer(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public void Stop() { listener.Stop(); }

	static X509Certificate2 Certificate()
	{
		CertificateRequest request = new CertificateRequest("CN=leaderboard.example", ECDsa.Create(), HashAlgorithmName.SHA256);
		SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
		names.AddDnsName("leaderboard.example");
		request.CertificateExtensions.Add(names.Build());
		return request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
	}

	//The proxy's part: the CONNECT request is taken, then the tunnel to leaderboard.example carries TLS. Plain http is not served.
	static SslStream Tunnel(NetworkStream stream)
	{
		StreamReader reader = new StreamReader(stream, Encoding.ASCII);
		if (!reader.ReadLine().StartsWith("CONNECT "))
			throw new IOException("only https is served");
		while (reader.ReadLine() != "") { }
		byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
		stream.Write(established, 0, established.Length);
		SslStream tls = new SslStream(stream);
		tls.AuthenticateAsServer(certificate);
		return tls;
	}

	//One request a connection, until stopped; a client that fails or leaves gets no answer.
	public void Serve()
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = listener.AcceptTcpClient();
			}
			catch (SocketException)
			{
				return;
			}
			using (client)
			try
			{
				using (SslStream stream = Tunnel(client.GetStream()))
				{
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					string target = reader.ReadLine().Split(' ')[1];
					int length = 0;
					string header;
					while ((header = reader.ReadLine()) != "")
						if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
							length = int.Parse(header.Substring(15).Trim());
					char[] body = new char[length];
					for (int read = 0; read < length; )
						read += reader.Read(body, read, length - read);
					string answer = Answer(target, Form(new string(body)));
					string status = answer == null ? "404 Not Found" : "200 OK";
					byte[] content = Encoding.UTF8.GetBytes(answer ?? "");
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/json\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(content, 0, content.Length);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("not served: " + e.Message);
			}
		}
	}

	static Dictionary<string, string> Form(string body)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = pair.Split('=', 2);
			form[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
		}
		return form;
	}

	Player Get(string imei)
	{
		if (!players.ContainsKey(imei))
			players[imei] = new Player();
		return players[imei];
	}

	//Every player, ranked by the sum of the four bests.
	List<KeyValuePair<string, Player>> Ranked()
	{
		return players.OrderByDescending(p => p.Value.times.Sum()).ToList();
	}

	static Dictionary<string, object> Row(Player player, int rank)
	{
		return new Dictionary<string, object>
		{
			{ "player_name", player.name }, { "total_survival", player.times.Sum() }, { "time_1", player.times[0] }, { "time_2", player.times[1] },
			{ "time_3", player.times[2] }, { "survival_mode", player.times[3] }, { "rank", rank }
		};
	}

	static string Status(string status, string key = null, object value = null)
	{
		Dictionary<string, object> answer = new Dictionary<string, object> { { "status", status } };
		if (key != null)
			answer[key] = value;
		return JsonSerializer.Serialize(answer);
	}

	string Answer(string path, Dictionary<string, string> form)
	{
		string action = form.GetValueOrDefault("action"), imei = form.GetValueOrDefault("imei", "");
		if (path == "/globalLeaderBoard/gamedata_jrunner.php" && action == "add")
		{
			int time = int.Parse(form["survivaltime"]);
			Get(imei).times[time == 0 ? 3 : time - 1] = long.Parse(form["survivals"]);
			return Status("1");
		}
		if (path == "/globalLeaderBoard/gamedata_jrunner.php" && action == "leaderboard")
		{
			List<KeyValuePair<string, Player>> ranked = Ranked();
			return Status("1", "records", ranked.Select((p, i) => Row(p.Value, i + 1)).ToList());
		}
		if (path == "/globalLeaderBoard/gamedata_jrunner.php" && action == "get")
		{
			int rank = Ranked().FindIndex(p => p.Key == imei) + 1;
			return rank == 0 ? Status("0") : Status("1", "records1", Row(players[imei], rank));
		}
		if (path == "/globalLeaderBoard/update_username_jrunner.php" && action == "add")
		{
			string name = form["player_name"];
			if (players.Any(p => p.Key != imei && p.Value.name == name))
				return Status("4");
			Get(imei).name = name;
			return Status("1");
		}
		return null;
	}
}

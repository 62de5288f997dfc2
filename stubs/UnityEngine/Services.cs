//Stand-in of Unity's UnityEngine (not Unity): time, randomness, saved settings, resources, screen, device, application, web and log.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace UnityEngine
{
	//Both scaled by timeScale; a frame is a fixed step of Engine.step seconds.
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// NextDouble is below 1, so this never returns max; Unity's float Range can.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	//Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { return values.ContainsKey(key) ? (int)values[key] : 0; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	//What the host set up under the path, else a blank placeholder named after it.
	public static class Resources
	{
		/// <summary>
		/// A missing path gives a placeholder here, where Unity's Resources.Load gives null.
		/// </summary>
		public static Object Load(string path)
		{
			Object asset;
			if (!Engine.assets.TryGetValue(path, out asset))
			{
				string name = path.Substring(path.LastIndexOf('/') + 1);
				if (path.StartsWith("Prefabs/"))
					asset = Engine.Asset(path, new GameObject(name));
				else
					asset = Engine.assets[path] = path.StartsWith("Fonts/") ? (Object)new Font { name = name } : new Texture2D { name = name };
			}
			return asset;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 854 by 480 here; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 854; } }
		public static int height { get { return 480; } }
	}

	//Each run of the stand-in is a new device.
	public static class SystemInfo
	{
		/// <summary>
		/// A writable field here, unlike Unity's read-only property; the tests set it to act as
		/// other devices.
		/// </summary>
		public static string deviceUniqueIdentifier = Guid.NewGuid().ToString("N");
	}

	public static class Application
	{
		public static bool isEditor;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		//The scene is replaced at the end of the frame.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WWWForm
	{
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string name, string value) { fields[name] = value; }
	}

	//Posts at once, through the http_proxy or https_proxy setting, as the url's scheme asks, and trusting the roots of the
	//SSL_CERT_FILE setting in place of the system's, all as they are now; the frame waits for the answer.
	public class WWW
	{
		public string text = "", error;

		public WWW(string url, WWWForm form)
		{
			HttpClientHandler handler = new HttpClientHandler();
			string proxy = Environment.GetEnvironmentVariable(new Uri(url).Scheme + "_proxy"), roots = Environment.GetEnvironmentVariable("SSL_CERT_FILE");
			if (!string.IsNullOrEmpty(proxy))
				handler.Proxy = new WebProxy(proxy);
			if (!string.IsNullOrEmpty(roots))
				handler.ServerCertificateCustomValidationCallback = delegate(HttpRequestMessage request, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors errors)
				{
					chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
					chain.ChainPolicy.CustomTrustStore.ImportFromPemFile(roots);
					return (errors & ~SslPolicyErrors.RemoteCertificateChainErrors) == 0 && chain.Build(certificate);
				};
			using (HttpClient client = new HttpClient(handler))
			{
				try
				{
					HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				catch (Exception e)
				{
					error = e.GetBaseException().Message;
				}
			}
		}
	}
}

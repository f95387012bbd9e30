// The shared harness of the job tests: runs the program as a user starts it, the built server stand-in
// (stubs/Server) and host example (stubs/Player) as child processes, on a free port and a fresh data folder.
//
//   using var play = new Play();                 // starts the server (its own port, GAME_DATA_DIR and GAME_RESOURCES_DIR
//                                                // in a temp folder, deleted on Dispose); new Play(env) sets more settings,
//                                                // e.g. { "GAME_SERVER_MAINTENANCE", "1" }
//   string output = play.Run("wait-scene Title", "tap 640 360", "wait-scene CreateUser", "screen");
//                                                // runs the Player with --fast, feeds these commands (README: stubs/Player)
//                                                // on standard input followed by quit, returns its whole output (standard
//                                                // output and error); a later Run is the same user coming back (same data)
//   play.Output                                  // the output of every Run so far
//   play.ExitCode                                // the last Run's exit code (3: a wait timed out)
//   play.ServerLog                               // what the server printed so far (each API path it answers)
//   play.DataDir                                 // the Player's data folder (playerprefs.txt, save data)
//   play.UserHash                                // the user the Player signed in as (PlayerPrefs UserID)
//   play.Api("pilot/get_ids", "{\"hash\":..}")   // a call to the server's own API (a test's set-up), its reply body
//   play.Frames = 6000;                          // the Player's --frames cap (default 100000)
//   Play.Scenes(output)                          // the scenes entered, in order
//   Play.Screens(output)                         // the blocks printed by each `screen` command
//
// A wait that times out makes the Player print "wait timeout: ..." and exit with code 3 (see README); a tap-layer or
// drag-layer without such a shown layer prints "Warning: no playing Ae layer NAME".
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;
using Xunit;

namespace Game.Tests
{
	public sealed partial class Play : IDisposable
	{
		static readonly TimeSpan Limit = TimeSpan.FromSeconds(120);
		readonly string root_, work_;
		readonly Dictionary<string, string> env_;
		readonly Process server_;
		readonly StringBuilder serverLog_ = new StringBuilder(), output_ = new StringBuilder();

		/// <summary>The Player's --frames cap for each Run.</summary>
		public int Frames = 100000;
		/// <summary>The exit code of the last Run (3: a wait timed out).</summary>
		public int ExitCode { get; private set; }

		/// <summary>Starts the server stand-in; `env` adds or overrides settings (README) for server and Player.</summary>
		public Play(IDictionary<string, string> env = null)
		{
			root_ = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(root_, "src", "Game.csproj"))) root_ = Path.GetDirectoryName(root_.TrimEnd('/', '\\'));
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			work_ = Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(work_);
			env_ = new Dictionary<string, string> {
				{ "GAME_SERVER_PORT", port.ToString() }, { "GAME_EXAMPLE_HOST", "127.0.0.1:" + port }, { "GAME_SERVER_MAINTENANCE", "0" },
				{ "GAME_SRC_DIR", Path.Combine(root_, "src") },
				{ "GAME_RESOURCES_DIR", Path.Combine(work_, "resources") }, { "GAME_DATA_DIR", Path.Combine(work_, "gamedata") },
			};
			if (env != null) foreach (var kv in env) env_[kv.Key] = kv.Value;
			var up = new ManualResetEventSlim();
			server_ = Start("Server", "", line => {
				lock (serverLog_) serverLog_.AppendLine(line);
				if (line.StartsWith("server:")) up.Set();
			});
			if (!up.Wait(Limit)) { Dispose(); Assert.Fail("server did not start:\n" + ServerLog); }
		}

		/// <summary>The Player's data folder (GAME_DATA_DIR: PlayerPrefs, save data).</summary>
		public string DataDir => env_["GAME_DATA_DIR"];

		/// <summary>The user the Player signed in as: PlayerPrefs UserID.</summary>
		public string UserHash => File.ReadAllLines(Path.Combine(DataDir, "playerprefs.txt")).Select(l => l.Split('\t'))
			.Where(p => p.Length == 3 && Uri.UnescapeDataString(p[1]) == "UserID").Select(p => Uri.UnescapeDataString(p[2])).Single();

		/// <summary>Calls the server's API path ("controller/method") with the request body (JSON text); its reply body.</summary>
		public string Api(string path, string body)
		{
			using var http = new HttpClient();
			var post = new StringContent(new JsonData { ["body"] = body }.ToJson());
			var reply = JsonMapper.ToObject(http.PostAsync("http://127.0.0.1:" + env_["GAME_SERVER_PORT"] + "/api/" + path, post).Result.Content.ReadAsStringAsync().Result);
			return (string)reply[1]["body"];
		}

		/// <summary>What the server printed so far.</summary>
		public string ServerLog { get { lock (serverLog_) return serverLog_.ToString(); } }

		/// <summary>The output of every Run so far.</summary>
		public string Output { get { lock (output_) return output_.ToString(); } }

		/// <summary>Runs the Player with --fast, these commands then quit on standard input; returns its output.</summary>
		public string Run(params string[] commands)
		{
			var output = new StringBuilder();
			var p = Start("Player", "--fast --frames " + Frames, line => { lock (output) output.AppendLine(line); });
			foreach (string c in commands) p.StandardInput.WriteLine(c);
			p.StandardInput.WriteLine("quit");
			p.StandardInput.Close();
			if (!p.WaitForExit((int)Limit.TotalMilliseconds)) p.Kill(true);
			p.WaitForExit();
			ExitCode = p.ExitCode;
			string text;
			lock (output) text = output.ToString();
			lock (output_) output_.Append(text);
			return text;
		}

		/// <summary>The scenes the Player entered, in order.</summary>
		public static List<string> Scenes(string output)
		{
			return Lines(output).Where(l => l.StartsWith("scene: ")).Select(l => l.Substring(7).Split(' ')[0]).ToList();
		}

		/// <summary>Each block a `screen` command printed (its lines from "screen:" to "screen end").</summary>
		public static List<string> Screens(string output)
		{
			var screens = new List<string>();
			StringBuilder cur = null;
			foreach (string l in Lines(output)) {
				if (l.StartsWith("screen: ")) cur = new StringBuilder();
				if (cur == null) continue;
				cur.AppendLine(l);
				if (l == "screen end") { screens.Add(cur.ToString()); cur = null; }
			}
			return screens;
		}

		static string[] Lines(string output) { return output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray(); }

		Process Start(string project, string args, Action<string> onLine)
		{
			// This test's output folder is bin/<configuration>/<framework>/; the stand-ins are built the same way.
			var outDir = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/', '\\'));
			string dll = Path.Combine(root_, "stubs", project, "bin", outDir.Parent.Name, outDir.Name, project + ".dll");
			var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", "\"" + dll + "\" " + args) {
				WorkingDirectory = work_, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true, UseShellExecute = false,
			};
			foreach (var kv in env_) info.Environment[kv.Key] = kv.Value;
			var p = new Process { StartInfo = info };
			p.OutputDataReceived += (s, e) => { if (e.Data != null) onLine(e.Data); };
			p.ErrorDataReceived += (s, e) => { if (e.Data != null) onLine(e.Data); };
			p.Start();
			p.BeginOutputReadLine();
			p.BeginErrorReadLine();
			return p;
		}

		public void Dispose()
		{
			if (server_ != null && !server_.HasExited) server_.Kill(true);
			server_?.WaitForExit(10000);
			try { Directory.Delete(work_, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
		}
	}
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Game.Tests
{
	// The program from its start: the server stand-in (stubs/Server) and the host example (stubs/Player), each run as
	// the built program in a child process on a free port and a fresh data folder, as a user starts them.
	public class BootTests
	{
		static readonly TimeSpan Limit = TimeSpan.FromSeconds(120);

		[Fact]
		public void ANewUserBootsToTitleAndATapTakesThemToCreateUser()
		{
			var scenes = Run(false, "CreateUser");
			Assert.Equal(new[] { "_Start_", "Title", "CreateUser" }, scenes);
		}

		[Fact]
		public void AMaintenanceAnswerShowsTheMaintenanceScene()
		{
			var scenes = Run(true, "Maintenance");
			Assert.Equal(new[] { "_Start_", "Maintenance" }, scenes);
		}

		/// <summary>Runs server and player until the player enters scene `until` (tapping the Title screen), returns the scenes entered.</summary>
		static List<string> Run(bool maintenance, string until)
		{
			string root = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "src", "Game.csproj"))) root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
			// This test's output folder is bin/<configuration>/<framework>/; the stand-ins are built the same way.
			var outDir = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/', '\\'));
			string Dll(string project) => Path.Combine(root, "stubs", project, "bin", outDir.Parent.Name, outDir.Name, project + ".dll");

			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			string work = Path.Combine(Path.GetTempPath(), "boot-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(work);
			var env = new Dictionary<string, string> {
				{ "GAME_SERVER_PORT", port.ToString() }, { "GAME_EXAMPLE_HOST", "127.0.0.1:" + port },
				{ "GAME_SERVER_MAINTENANCE", maintenance ? "1" : "0" }, { "GAME_SRC_DIR", Path.Combine(root, "src") },
				{ "GAME_RESOURCES_DIR", Path.Combine(work, "resources") }, { "GAME_DATA_DIR", Path.Combine(work, "gamedata") },
			};

			var scenes = new List<string>();
			var serverUp = new ManualResetEventSlim();
			var done = new ManualResetEventSlim();
			Process server = null, player = null;
			try {
				server = Start(Dll("Server"), "", work, env, line => { if (line.StartsWith("server:")) serverUp.Set(); });
				Assert.True(serverUp.Wait(Limit), "server did not start");
				player = Start(Dll("Player"), "--fast", work, env, line => {
					if (!line.StartsWith("scene: ")) return;
					string name = line.Substring(7).Split(' ')[0];
					lock (scenes) scenes.Add(name);
					if (name == until) done.Set();
				});
				var end = DateTime.UtcNow + Limit;
				while (!done.Wait(200) && DateTime.UtcNow < end && !player.HasExited) {
					lock (scenes) if (scenes.Contains("Title")) player.StandardInput.WriteLine("tap 640 360");	// Title: tap to start
				}
				Assert.True(done.IsSet, "did not reach " + until + "; scenes: " + string.Join(", ", scenes));
			} finally {
				foreach (var p in new[] { player, server }) {
					if (p == null) continue;
					if (!p.HasExited) p.Kill(true);
					p.WaitForExit(10000);
				}
				try { Directory.Delete(work, true); } catch (IOException) { }
			}
			lock (scenes) return new List<string>(scenes);
		}

		static Process Start(string dll, string args, string work, Dictionary<string, string> env, Action<string> onLine)
		{
			var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", "\"" + dll + "\" " + args) {
				WorkingDirectory = work, RedirectStandardOutput = true, RedirectStandardInput = true, UseShellExecute = false,
			};
			foreach (var kv in env) info.Environment[kv.Key] = kv.Value;
			var p = new Process { StartInfo = info };
			p.OutputDataReceived += (s, e) => { if (e.Data != null) onLine(e.Data); };
			p.Start();
			p.BeginOutputReadLine();
			return p;
		}
	}
}

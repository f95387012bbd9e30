// Stand-in for the game server and the asset CDN: one HttpListener on 127.0.0.1.
//   GET  /packages/api_url.json   the server list StartUp reads (entry "1.15" -> this server's /api/)
//   POST /api/<controller>/<method> the game API (Api.cs), reply framed as BaseAPI parses it
//   GET  <assets path>...           hash.unity3d, list.unity3d, each asset (Assets.cs), packed at start
//   GET  .../production/banner/...  the banner CDNs: hash.unity3d, list.unity3d, each banner (Assets.Banner)
// Settings (environment): GAME_SERVER_PORT (8780), GAME_SERVER_MAINTENANCE=1 (answer maintenance),
// GAME_SERVER_PKG_VERSION (default = Define.VERSION_PKG, 1.15), GAME_SERVER_RES_VERSION (1), GAME_SERVER_ASSETS_PATH (the path of
// Define.ASSETS_URL: /packages/assets/<res_version>/),
// GAME_SRC_DIR (the project's src/, found upwards from the working folder when unset), GAME_RESOURCES_DIR (./resources):
// the app's package resources (PkgAe/*, PkgAtlas/*), blank placeholders, are written there at start.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace GameServer
{
	static class Program
	{
		public static int Port;
		public static bool Maintenance;
		public static string PkgVersion;
		public static string ResVersion;
		public static string AssetsPath;
		public static string SrcDir;

		static string Env(string name, string def)
		{
			var v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? def : v;
		}

		static string FindSrc()
		{
			var dir = Env("GAME_SRC_DIR", null);
			if (dir != null) return Path.GetFullPath(dir);
			foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory }) {
				for (var d = new DirectoryInfo(start); d != null; d = d.Parent) {
					if (File.Exists(Path.Combine(d.FullName, "src", "Game.csproj"))) return Path.Combine(d.FullName, "src");
				}
			}
			throw new DirectoryNotFoundException("src/Game.csproj not found; set GAME_SRC_DIR");
		}

		static int Main(string[] args)
		{
			Port = int.Parse(Env("GAME_SERVER_PORT", "8780"));
			Maintenance = Env("GAME_SERVER_MAINTENANCE", "0") == "1";
			PkgVersion = Env("GAME_SERVER_PKG_VERSION", "1.15");
			ResVersion = Env("GAME_SERVER_RES_VERSION", "1");
			AssetsPath = Env("GAME_SERVER_ASSETS_PATH", "/packages/assets/" + ResVersion + "/");
			SrcDir = FindSrc();

			Assets.Build(SrcDir);
			var res = Env("GAME_RESOURCES_DIR", "resources");
			foreach (var p in Assets.Package) {
				var f = Path.Combine(res, p.Key + ".bytes");
				Directory.CreateDirectory(Path.GetDirectoryName(f));
				File.WriteAllBytes(f, p.Value);
			}
			Console.WriteLine("assets: " + Assets.Count + " items, list " + Assets.ListSize + " bytes");

			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			listener.Start();
			Console.WriteLine("server: http://127.0.0.1:" + Port + "/ assets " + AssetsPath + " maintenance=" + (Maintenance ? 1 : 0) + " pkg_version=" + PkgVersion);
			while (true) {
				var ctx = listener.GetContext();
				try {
					Serve(ctx);
				} catch (Exception e) {
					Console.WriteLine("error " + ctx.Request.Url.AbsolutePath + ": " + e.Message);
					ctx.Response.StatusCode = 500;
				}
				ctx.Response.Close();
			}
		}

		static void Serve(HttpListenerContext ctx)
		{
			string path = ctx.Request.Url.AbsolutePath;
			byte[] reply = null;
			string type = "application/octet-stream";
			if (path == "/packages/api_url.json") {
				reply = Encoding.ASCII.GetBytes("[{\"ver\":\"1.15\",\"android_url\":\"http://127.0.0.1:" + Port + "/api/\"}]");
				type = "application/json";
			} else if (path.StartsWith("/api/")) {
				string body;
				using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
				reply = Encoding.UTF8.GetBytes(Api.Handle(path.Substring(5), body));
				type = "application/json";
			} else if (path.StartsWith(AssetsPath)) {
				reply = Assets.Get(path.Substring(AssetsPath.Length));
			} else if (path.Contains("/production/banner/")) {
				reply = Assets.Banner(path.Substring(path.IndexOf("/production/banner/") + 19));
			}
			Console.WriteLine(ctx.Request.HttpMethod + " " + path + (reply == null ? " 404" : ""));
			if (reply == null) {
				ctx.Response.StatusCode = 404;
				return;
			}
			ctx.Response.ContentType = type;
			ctx.Response.ContentLength64 = reply.Length;
			ctx.Response.OutputStream.Write(reply, 0, reply.Length);
		}
	}
}

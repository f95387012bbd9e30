// Stand-in for the game engine: WWW, a real HTTP GET/POST run on a background task; the frame loop sees isDone.
// So that runs repeat, a request made in one frame is finished when the next frame starts: EngineLoop.Frame first
// waits for the requests still running (Settle), and only then do they show isDone.
// Hosts ending in ".example" are sent to http://$GAME_EXAMPLE_HOST (default 127.0.0.1:8780), path and query kept.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		static readonly List<WWW> sPending = new List<WWW>();

		readonly CancellationTokenSource mCancel = new CancellationTokenSource();
		byte[] mBytes = new byte[0];
		string mError;
		Task mTask;
		bool mDone;	// set on the loop thread by Settle

		public string url { get; private set; }
		public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;
		public bool isDone { get { return mDone; } }
		public float progress { get { return mDone ? 1f : 0f; } }
		/// <summary>Null when the request succeeded (2xx), else "status reason" or the transport error.</summary>
		public string error { get { return mDone ? mError : null; } }
		public byte[] bytes { get { return mDone ? mBytes : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public override bool keepWaiting { get { return !mDone; } }

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Uri target;
			try { target = Rewrite(url); }
			catch (UriFormatException e) { mError = e.Message; mTask = Task.CompletedTask; lock (sPending) sPending.Add(this); return; }
			var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, target);
			string contentType = "application/x-www-form-urlencoded";
			if (headers != null)
				foreach (KeyValuePair<string, string> h in headers)
				{
					if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
					else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
			if (postData != null)
			{
				req.Content = new ByteArrayContent(postData);
				req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
			}
			mTask = Task.Run(() => Send(req));
			lock (sPending) sPending.Add(this);
		}

		internal static void Settle()
		{
			WWW[] all;
			lock (sPending) { all = sPending.ToArray(); sPending.Clear(); }
			foreach (WWW w in all) { w.mTask.Wait(); w.mDone = true; }
		}

		async Task Send(HttpRequestMessage req)
		{
			try
			{
				using (HttpResponseMessage res = await sClient.SendAsync(req, mCancel.Token))
				{
					mBytes = await res.Content.ReadAsByteArrayAsync();
					if (!res.IsSuccessStatusCode) mError = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e) { mError = e.Message; }
			finally { req.Dispose(); }
		}

		internal static Uri Rewrite(string url)
		{
			var u = new Uri(url);
			if (!u.Host.EndsWith(".example", StringComparison.OrdinalIgnoreCase)) return u;
			string host = Environment.GetEnvironmentVariable("GAME_EXAMPLE_HOST");
			if (string.IsNullOrEmpty(host)) host = "127.0.0.1:8780";
			return new Uri("http://" + host + u.PathAndQuery);
		}

		public void Dispose() { mCancel.Cancel(); }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}

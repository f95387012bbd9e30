/*
 * Serves fixed HTTP replies on a free loopback port. The constructor starts an HttpListener and
 * queues one asynchronous accept, and each accepted request queues the next before its path is
 * looked up in Replies. Paths that are not in Replies get a 404 with an empty body.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Game.Tests
{
	// A local HTTP endpoint for the tests: answers each path with a fixed status and body, as the game server would.
	sealed class ReplyServer : IDisposable
	{
		readonly HttpListener listener_ = new HttpListener();
		public readonly Dictionary<string, (int status, string body)> Replies = new Dictionary<string, (int, string)>();
		public string Url { get; }

		public ReplyServer()
		{
			// Port 0 lets the system choose a free port; the probe is stopped so the HttpListener
			// can bind it.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port + "/";
			listener_.Prefixes.Add(Url);
			listener_.Start();
			listener_.BeginGetContext(Answer, null);
		}

		void Answer(IAsyncResult ar)
		{
			HttpListenerContext ctx;
			// After Dispose, EndGetContext throws and the callback returns without queueing
			// another accept, so the loop ends.
			try { ctx = listener_.EndGetContext(ar); listener_.BeginGetContext(Answer, null); }
			catch (Exception) { return; }
			(int status, string body) reply;
			// The callback runs on a pool thread, so tests should also lock Replies when they
			// change it.
			lock (Replies) if (!Replies.TryGetValue(ctx.Request.Url.AbsolutePath, out reply)) reply = (404, "");
			byte[] bytes = Encoding.UTF8.GetBytes(reply.body);
			ctx.Response.StatusCode = reply.status;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		public void Dispose() { listener_.Close(); }
	}
}

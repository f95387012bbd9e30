using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// JSONの通信 (WWWでPOSTしてテキストを受け取る)。同時に1本だけ
	/// </summary>
	public static class JSON
	{
		static WWW www_;
		static float start_;
		static float timeout_;

		/// <summary>通信先のURL</summary>
		public static string URL { get; private set; }

		/// <summary>受け取ったテキスト</summary>
		public static string Text { get; private set; }

		/// <summary>エラー内容 (成功なら null)</summary>
		public static string ErrorMsg { get; private set; }

		/// <summary>時間切れで終わったか</summary>
		public static bool IsTimeOut { get; private set; }

		/// <summary>
		/// 通信が終わったか (成功、失敗、時間切れ)。呼ばれるたびに状態を進める
		/// </summary>
		public static bool IsDone
		{
			get
			{
				// With no request open, which includes after completion, this reports done.
				if (www_ == null)
				{
					return true;
				}
				if (www_.isDone)
				{
					ErrorMsg = www_.error;
					// Text is set only when there is no error.
					Text = ErrorMsg == null ? www_.text : null;
					Dispose();
					return true;
				}
				// Uses real time since startup, so Time.timeScale does not stretch the timeout.
				if (Time.realtimeSinceStartup - start_ >= timeout_)
				{
					IsTimeOut = true;
					ErrorMsg = "Timeout";
					Dispose();
					return true;
				}
				return false;
			}
		}

		/// <summary>通信中か</summary>
		public static bool IsBusy
		{
			// Goes through IsDone, so polling IsBusy also finishes or times out the request.
			get { return !IsDone; }
		}

		/// <summary>
		/// POSTで通信を開始する
		/// </summary>
		public static void ReadAsync(string url, byte[] post, float timeout)
		{
			Begin(url, timeout);
			// Begin runs first so the previous request is disposed before www_ is replaced.
			www_ = new WWW(url, post);
		}

		/// <summary>
		/// GETで通信を開始する
		/// </summary>
		public static void ReadAsync(string url, float timeout)
		{
			Begin(url, timeout);
			www_ = new WWW(url);
		}

		/// <summary>
		/// 結果を破棄する
		/// </summary>
		public static void Close()
		{
			Dispose();
			Text = null;
			ErrorMsg = null;
			IsTimeOut = false;
		}

		static void Begin(string url, float timeout)
		{
			Close();
			URL = url;
			timeout_ = timeout;
			start_ = Time.realtimeSinceStartup;
		}

		static void Dispose()
		{
			if (www_ != null)
			{
				www_.Dispose();
				www_ = null;
			}
		}
	}
}	// namespace Garrimex

/*
 * Debug logging helpers written as string extension methods, plus a plain-text log file under
 * File.DataPath. Every method except ReadLogFile and DeleteLogFile carries Conditional for
 * SX_DEBUG and SX_DEBUG_LOG, so the compiler drops calls to them, argument evaluation included,
 * unless the calling code defines one of those symbols. WriteLogFile appends to log.txt, which
 * ReadLogFile returns as text and DeleteLogFile removes; those two work in every build.
 */
using UnityEngine;
using System.Diagnostics;

namespace Garrimex
{
	/// <summary>
	/// ログ用
	/// </summary>
	public static class DebugEx
	{
		/// <summary>
		/// ログ
		/// </summary>
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void Log(this string str)
		{
			// Called as "message".Log(); the string is the receiver.
			UnityEngine.Debug.Log(str);
		}
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void Log(this string format, params object[] param)
		{
		}

		/// <summary>
		/// 警告
		/// </summary>
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void LogWarning(this string str)
		{
			UnityEngine.Debug.LogWarning(str);
		}
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void LogWarning(this string format, params object[] param)
		{
		}

		/// <summary>
		/// エラー
		/// </summary>
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void LogError(this string str)
		{
			UnityEngine.Debug.LogError(str);
		}
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void LogError(this string format, params object[] param)
		{
		}

		/// <summary>
		/// ログ表示を強制的に残す
		/// </summary>
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void Disp(this string str)
		{
		}
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void Disp(this string format, params object[] param)
		{
		}

		/// <summary>
		/// 条件が偽ならエラーを出す
		/// </summary>
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void Assert(this string str, bool flag)
		{
			// Only logs an error when the condition is false; execution continues and nothing is
			// thrown.
			if(!flag)
			{
				UnityEngine.Debug.LogError(str);
			}
		}
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void Assert(this string format, bool flag, params object[] param)
		{
		}

		/// <summary>
		/// ファイルにログを出す(ファイルへの書き込み)
		/// </summary>
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void WriteLogFile(this string str)
		{
			// Same path that ReadLogFile and DeleteLogFile use.
			string filename = File.DataPath + "log.txt";
			// Each entry is a timestamp line followed by the message line.
			string wlog = System.DateTime.Now.ToString() + "\n" + str + "\n";
			byte[] data = System.Text.Encoding.UTF8.GetBytes(wlog);
			// Passing false opens with OpenOrCreate, so an existing log is kept rather than
			// refused as it would be with CreateNew.
			File.Writer writer = new File.Writer(filename, false);
			// Seeking to the current length puts the write position at the end, so entries are
			// appended; Seek only grows the file when the offset exceeds its length, which it does
			// not here.
			writer.Seek(writer.Length);
			writer.Write(data);
			writer.Close();
		}
		[Conditional("SX_DEBUG_LOG")]
		[Conditional("SX_DEBUG")]
		public static void WriteLogFile(this string format, params object[] param)
		{
		}

		/// <summary>
		/// ファイルにログを出す(ファイルの読み込み)
		/// </summary>
		public static string ReadLogFile()
		{
			// File.Read returns null when the file does not exist.
			byte[] data = File.Read(File.DataPath + "log.txt");
			if(data != null)
			{
				return System.Text.Encoding.UTF8.GetString(data);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// ファイルにログを出す(ファイルの削除)
		/// </summary>
		public static void DeleteLogFile()
		{
			File.Delete(File.DataPath + "log.txt");
		}

		/// <summary>
		/// OnGUI初期化
		/// </summary>
		[Conditional("SX_DEBUG_LOG")]
		[Conditional("SX_DEBUG")]
		public static void Init()
		{
		}

		/// <summary>
		/// OnGUI更新(OnGUIでのみ使用する)
		/// </summary>
		[Conditional("SX_DEBUG_LOG")]
		[Conditional("SX_DEBUG")]
		public static void Update()
		{
		}

		/// <summary>
		/// OnGUI描画
		/// </summary>
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void OnGUI()
		{
		}
	};

}	// namespace Garrimex

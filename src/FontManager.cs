/*
 * Loads a font from Resources in a coroutine on the shared Garrimex.Sys instance, polling once per
 * frame, then installs it as the text font. Loading stays true from LoadAsync until that
 * assignment.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// フォント管理クラス
/// </summary>
internal class FontManager
{
	/// <summary>
	/// 非同期でロード
	/// </summary>
	/// <param name="path">ファイル名</param>
	public static void LoadAsync( string path )
	{
		loading_ = true;
		Garrimex.Sys.Instance.StartCoroutine( Load( path ) );
	}

	/// <summary>
	/// ロード中か？
	/// </summary>
	public static bool Loading {
		get { return loading_; }
	}

	private static bool loading_ = false;

	private static IEnumerator Load( string path )
	{
		ResourceRequest rr = Resources.LoadAsync( path );
		while( rr.isDone == false ) {
			yield return null;
		}
		// 読み込み成功
		Font font = rr.asset as Font;
		Garrimex.Text.Font = font;
		loading_ = false;
	}
}

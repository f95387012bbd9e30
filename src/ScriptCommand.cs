using System.Diagnostics;
using Garrimex;

/// <summary>
/// Base for script commands: Start reads parameters once, then Update is called each frame until it
/// returns true.
/// </summary>
public abstract class ScriptCommand
{
	/// <summary>
	/// コマンド開始時に呼ばれるメソッド
	/// </summary>
	/// <param name="scr">スクリプトプレイヤー</param>
	public abstract void Start(ScriptPlayer scr);

	/// <summary>
	/// コマンドが全て終了したらtrueを返すメソッド
	/// </summary>
	/// <param name="scr">スクリプトプレイヤー</param>
	/// <returns>終了フラグ　true:終了　false:未終了</returns>
	public abstract bool Update(ScriptPlayer scr);

	/// <summary>
	/// ログ出力メソッド
	/// </summary>
	/// <param name="log">"文字列"</param>
	[Conditional("SG_SCRIPT_DEBUG")]
	[Conditional("SG_LOG")]
	protected void Log(string log)
	{
	}

	/// <summary>
	/// デバッグ起動用メソッド
	/// </summary>
	[Conditional("SG_SCRIPT_DEBUG")]
	public static void DebugOn()
	{
	}
}

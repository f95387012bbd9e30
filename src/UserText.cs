/*
 * Groups fixed user-facing strings for network errors, maintenance, update prompts and the quit
 * dialog. Because they are const, each value is copied into the code that uses it, so changing one
 * means rebuilding that code.
 */
using UnityEngine;

public static class UserText
{
	/*********************************
	通信周り
	*********************************/
	//通信エラー
	public const string NETWORK_ERROR_TEXT = "\u901a\u4fe1\u30a8\u30e9\u30fc\u304c\u767a\u751f\u3057\u307e\u3057\u305f\u3002\n\u96fb\u6ce2\u72b6\u6cc1\u306e\u826f\u3044\u6240\u3067\u30d7\u30ec\u30a4\u3057\u3066\u304f\u3060\u3055\u3044\u3002\n\u30dc\u30bf\u30f3\u3092\u62bc\u3059\u3068\u518d\u901a\u4fe1\u3057\u307e\u3059\u3002";
	public const string NETWORK_ERROR_OK = "リトライ";
	
	/// <summary>
	/// Each suffix starts with a newline, so it lands on its own line when appended to another
	/// message.
	/// </summary>
	public const string NETWORK_ERROR_TIMEOUT = "\n time out.";
	public const string NETWORK_ERROR_SERVER = "\n server error.";
	public const string NETWORK_ERROR_ETC = "\n E99-00-00";

	//メンテナンス
	public const string MAINTENANCE_BUTTON_TEXT = "アプリ終了";
	
	//アプリ更新
	public const string PKG_VERSION_ERROR_TEXT = "新しいバージョンのアプリがあります。\nストアでアプリを更新してください。";
	public const string PKG_VERSION_ERROR_OK = "はい";
	public const string PKG_URL_GOOGLESTORE	= "market://details?id=YOUR_PACKAGE_ID&hl=ja";	/** GooglePlayストアのリンク */
	public const string PKG_URL_APPSTORE	= "itms-apps://itunes.apple.com/jp/app/idYOUR_APP_ID";   /** AppleStoreのリンク */
	/// <summary>
	/// {0} is a format slot, filled with the version through string.Format.
	/// </summary>
	public const string PKG_VERSION_UNKNOWN = "\nバージョン[ {0} ]のURLが見つかりませんでした";
	
	
	/*********************************
	システムポップアップ
	*********************************/
	public const string QUIT_TEXT	= "アプリケーションを終了しますか？";
	public const string QUIT_YES	= "キャンセル";
	public const string QUIT_NO	= "終了";
	public const string QUIT_CLOSE	= "閉じる";
}

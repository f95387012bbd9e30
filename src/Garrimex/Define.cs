namespace Garrimex
{
	/// <summary>
	/// 接続先とバージョンの定義
	/// </summary>
	public static class Define
	{
		/// <summary>APIサーバーのURL (起動時に api_url.json から設定される)</summary>
		public static string SERVER_URL = string.Empty;

		/// <summary>アセット配信のURL (リソースのバージョンごと)</summary>
		public static string ASSETS_URL
		{
			get { return "https://cdn.game-packages.example/packages/assets/" + VERSION_RES + "/"; }
		}

		/// <summary>パッケージのバージョン (サーバーの pkg_version と比べる)</summary>
		public static string VERSION_PKG = "1.15";

		/// <summary>リソースのバージョン (サーバーから受け取り保存する)</summary>
		public static string VERSION_RES = string.Empty;

		/// <summary>WWW のエラーでファイルが無いことを示す文字列</summary>
		public const string NOT_FOUND = "404";
	}
}	// namespace Garrimex

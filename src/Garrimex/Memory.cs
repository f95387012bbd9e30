using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// メモリ管理
	/// </summary>
	public static class Memory
	{
		/// <summary>
		/// 使われていないアセットを解放してGCを走らせる
		/// </summary>
		public static void Clear()
		{
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}
}	// namespace Garrimex

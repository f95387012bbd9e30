/*
 * Manages five Sound.Player voice channels built on one GameObject and sharing a global Volume.
 * Init must run before Play or Update, and ch in Play must be 0 to 4.
 */
namespace Garrimex
{
	// ボイス再生用チャンネルの管理クラス
	public class Voice
	{
		// ボイスの音量
		public static float Volume{ get; set; }
		// ボイス用チャンネルの再生
		public static Sound.Player
		Play(UnityEngine.AudioClip clip, float vol = 1.0f, int ch = 0)
		{
			player_[ch].Play(clip, vol, Volume, false);
			return player_[ch];
		}

		// 初期化
		public static void
		Init(UnityEngine.GameObject go)
		{
			Volume = 1.0f;
			player_ = new Sound.Player[5];
			for (int i = 0; i < player_.Length; ++i)
				player_[i] = new Sound.Player(go);
		}

		// ボイス用チャンネルの更新
		public static void
		Update()
		{
			foreach (Sound.Player i in player_)
				if (i.Active)
					i.Update(Volume);
		}

		private static Sound.Player[] player_;
	}
}

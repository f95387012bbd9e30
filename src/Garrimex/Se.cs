using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// 効果音 (チャンネルを使い回して鳴らす)
	/// </summary>
	public class Se
	{
		const int CHANNEL = 16;

		/// <summary>効果音の音量</summary>
		public static float Volume { get; set; }

		static Sound.Player[] player_;

		/// <summary>
		/// 再生する。空きが無ければ優先度の一番低いもの (priが同じか大きいもの) を止めて使う。使えなければ null
		/// </summary>
		public static Sound.Player Play(AudioClip clip, int pri, float vol, bool loop)
		{
			Sound.Player use = null;
			foreach (Sound.Player p in player_)
			{
				if (!p.Active)
				{
					use = p;
					break;
				}
				if (p.Pri >= pri && (use == null || p.Pri > use.Pri))
				{
					use = p;
				}
			}
			if (use != null)
			{
				use.Play(clip, vol, Volume, loop, pri);
			}
			return use;
		}

		/// <summary>
		/// 全て停止する
		/// </summary>
		public static void Stop()
		{
			foreach (Sound.Player p in player_)
			{
				p.Stop();
			}
		}

		public static void Init(GameObject go)
		{
			Volume = 1.0f;
			player_ = new Sound.Player[CHANNEL];
			for (int i = 0; i < player_.Length; ++i)
			{
				player_[i] = new Sound.Player(go);
			}
		}

		public static void Update()
		{
			// Volume is reapplied every frame, so muting also affects effects already playing.
			foreach (Sound.Player p in player_)
			{
				if (p.Active)
				{
					p.Update(Volume);
				}
			}
		}
	}
}	// namespace Garrimex

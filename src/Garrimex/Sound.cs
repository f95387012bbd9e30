/*
 * Plays audio on channels that each own an AudioSource added to a GameObject. Play starts a clip
 * at vol times master, Update must run each frame to reapply master and advance the fade that
 * Stop(time) begins, and Active and Pri expose the source state used to choose a channel.
 */
using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// サウンド再生の共通部分
	/// </summary>
	public static class Sound
	{
		/// <summary>
		/// 再生の優先度 (AudioSource.priority と同じく小さいほど優先)
		/// </summary>
		public static class Priority
		{
			public const int Max = 0;
			public const int Normal = 128;
			public const int Min = 256;
		}

		/// <summary>
		/// 1チャンネル分のプレイヤー (GameObjectにAudioSourceを追加して鳴らす)
		/// </summary>
		public class Player
		{
			AudioSource source_;
			float vol_;
			float fade_;		// 音量の倍率 (Stopの時間指定で1→0)
			float fade_time_;	// 0なら停止中のフェードなし

			public Player(GameObject go)
			{
				source_ = go.AddComponent<AudioSource>();
				source_.playOnAwake = false;
			}

			/// <summary>再生中か</summary>
			public bool Active
			{
				get { return source_.isPlaying; }
			}

			/// <summary>再生中の優先度</summary>
			public int Pri
			{
				get { return source_.priority; }
			}

			/// <summary>
			/// 再生する。音量は vol × master
			/// </summary>
			public void Play(AudioClip clip, float vol, float master, bool loop, int pri = Priority.Normal)
			{
				vol_ = vol;
				fade_ = 1.0f;
				// Resetting the fade here means a channel stopped mid-fade starts again at full
				// volume.
				fade_time_ = 0f;
				source_.Stop();
				source_.clip = clip;
				source_.loop = loop;
				source_.priority = pri;
				source_.volume = vol * master;
				source_.Play();
			}

			/// <summary>
			/// 停止する。time 秒かけて音量を下げてから止める
			/// </summary>
			public void Stop(float time = 0f)
			{
				if (time <= 0f)
				{
					fade_time_ = 0f;
					source_.Stop();
				}
				else
				{
					fade_time_ = time;
				}
			}

			/// <summary>
			/// 毎フレームの更新 (音量の反映とフェード)
			/// </summary>
			public void Update(float master)
			{
				if (fade_time_ > 0f)
				{
					// With time 0.5 and 1/60 second frames the multiplier falls by about 0.033 a
					// frame and stops the source after about 30 frames; unscaled time keeps fading
					// while Time.timeScale is zero.
					fade_ -= Time.unscaledDeltaTime / fade_time_;
					if (fade_ <= 0f)
					{
						fade_ = 0f;
						fade_time_ = 0f;
						source_.Stop();
					}
				}
				source_.volume = vol_ * master * fade_;
			}

			/// <summary>
			/// 再生中の波形を取得する
			/// </summary>
			public void GetPlayingData(float[] data)
			{
				source_.GetOutputData(data, 0);
			}
		}
	}
}	// namespace Garrimex

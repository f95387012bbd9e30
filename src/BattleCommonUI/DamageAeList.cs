/*
 * Pops damage numbers from a fixed pool of players, all created from one Ae asset and atlas. Play
 * takes the next pool slot in turn, shifts it by digit count, writes the number and appends it to
 * the draw list. Disp drops finished players and draws the rest. Init needs every asynchronous
 * load to have finished.
 */
namespace BattleCommonUI
{
	using UnityEngine;
	using System.Collections.Generic;
	using Garrimex;

	public class DamageAeList
	{
		/// <summary>
		/// カウンタ.
		/// </summary>
		private int					mCount;
		/// <summary>
		/// ダメージに登録する軍.
		/// </summary>
		private FORCE				mForce;
		/// <summary>
		/// ダメージAe.
		/// </summary>
		private Garrimex.AePlayer[]		mAe;
		/// <summary>
		/// 再生中のダメージAe.
		/// </summary>
		private List<Garrimex.AePlayer>	mDispAe;
		/// <summary>
		/// アトラス.
		/// </summary>
		private Garrimex.Atlas			mAtlas;
		/// <summary>
		/// 元になるレイヤーの名前.
		/// </summary>
		private string				mLayerName;
		/// <summary>
		/// 最大数.
		/// </summary>
		private int					mAeMax;

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public DamageAeList(string _aeId, string _atlas, int _ae_max = 8)
		{
			mCount = 0;
			mAeMax = _ae_max;
			mAe = new Garrimex.AePlayer[mAeMax];
			mDispAe = new List<AePlayer>();
			Loader.Atlas.CreateAsync(_atlas, delegate(Atlas atlas)
			{
				mAtlas = atlas;
			}, true, true);
			for (int i = 0; i < mAe.Length; ++i)
			{
				// Copying i keeps each callback writing its own slot.
				int index = i;
				Loader.AePlayer.CreateAsync(_aeId, _atlas, delegate(AePlayer ap)
				{
					mAe[index] = ap;
				});
			}
		}

		/// <summary>
		/// 初期処理.
		/// </summary>
		public void Init(bool unscale = false)
		{
			for (int i = 0; i < mAe.Length; ++i)
			{
				mAe[i].Loop = false;
				mAe[i].UnscaleTime = unscale;
			}
		}

		/// <summary>
		/// デリート.
		/// </summary>
		public void Delete()
		{
			mAtlas = null;
			mDispAe.Clear();
			mDispAe = null;
			if (mAe != null)
			{
				for (int i = 0; i < mAe.Length; ++i)
				{
					if (mAe[i] != null)
					{
						mAe[i].Delete();
						mAe[i] = null;
					}
				}
				mAe = null;
			}
		}

		public void Play(float x, float y, int damage)
		{
			// The pool is a ring: with the default of 8, the ninth call reuses slot 0 and stops it
			// if it is still running.
			if (mAe[mCount].Active)
			{
				mAe[mCount].Stop();
			}
			// ダメージ量での調整.
			float work = 0.0f;
			// Shorter numbers shift right: 5 draws at x - 24, 42 at x - 16, 350 at x - 8 and 1200
			// at x, 8 units per missing digit up to four.
			if (damage > 999)
			{
				// 4桁.
				work = 0.0f;
			}
			else if (damage > 99)
			{
				work = 8.0f;
			}
			else if (damage > 9)
			{
				work = 16.0f;
			}
			else
			{
				work = 24.0f;
			}
			mAe[mCount].X = x - work;
			mAe[mCount].Y = y;
			mAe[mCount].Play();
			// 数字指定.
			AeNumberUtils.SetAeNumber(mAe[mCount], "Damage", mAtlas, "Damage", 4, damage, true, false, false); 
			/// リストに登録.
			if (mDispAe.FindIndex(delegate(AePlayer a) { return a == mAe[mCount];}) >= 0)
			{
				// Removing before adding moves a reused player to the end, so it is drawn after
				// the others.
				mDispAe.Remove(mAe[mCount]);
			}
			mDispAe.Add(mAe[mCount]);
			/// インクリメント.
			++mCount;
			if (mCount >= mAe.Length)
			{
				mCount = 0;
			}
		}

		/// <summary>
		/// 再生.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="damage"></param>
		public void Play(AePlayer parent, int damage)
		{
			if (parent != null)
			{
				Play(parent.X, parent.Y, damage);
			}
		}

		/// <summary>
		/// 描画.
		/// </summary>
		public void Disp()
		{
			// Walking backward keeps indices valid while finished entries are removed.
			for (int i = mDispAe.Count - 1; i >= 0; --i)
			{
				if (mDispAe[i].EndFrame)
				{
					mDispAe[i].Stop();
					mDispAe.Remove(mDispAe[i]);
				}
			}
			for (int i = 0; i < mDispAe.Count; ++i)
			{
				mDispAe[i].Disp();
			}
		}
	}
}

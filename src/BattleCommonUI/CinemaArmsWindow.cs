/*
 * Shows the support-attack cinema: one representative window per side with a weapon name and up to
 * three skill names, up to five small support windows embedded in it, a rolling total-damage
 * counter, and up to four detail frames. Load only starts asynchronous creation of the atlas and
 * every player. Init then dereferences those players, so it must run only after every load
 * callback has filled the arrays. Play picks mNowAe by side and fills it; PlayDamage and
 * PlayAddEffect then update that same window, Disp draws it each frame, and Stop and Delete end
 * it.
 */
namespace BattleCommonUI
{
	using UnityEngine;
	using Garrimex;

	/// <summary>
	/// 援護攻撃専用のWindow.
	/// シネマの1つという扱いになっています.
	/// </summary>
	public class CinemaArmsWindow
	{
		///////////////////////////////////////////////////////////////////
		// 定数.
		private const int WIN_SMALL_NUM = 5;			// 援護キャラの数.
		/// <summary>
		/// Detail frames per side; PlayAddEffect shows at most this many effects and stacks them
		/// downward.
		/// </summary>
		private const int WIN_ADD_EFFECT_NUM = 4;		// 詳細追加枠の数.
		///////////////////////////////////////////////////////////////////
		// メンバ変数.
		Garrimex.AePlayer[] mAe;						// 代表扱いのAe. 0:味方 1:敵.
		/// <summary>
		/// Set by either Play overload; PlayDamage writes into whichever side this points to, so it
		/// has meaning only after a Play.
		/// </summary>
		Garrimex.AePlayer mNowAe;						// 代表扱いの、現在のAe.
		/// <summary>
		/// Supplies the digit frames TotalDamage0 to TotalDamage9 that the rolling counter swaps
		/// onto each digit layer.
		/// </summary>
		Garrimex.Atlas mAtlas;						// ダメージ加算用のAtlas.
		/// <summary>
		/// Indexed [side][slot] with five slots per side; slot cnt is attached to layer
		/// ArmsWinS(cnt + 1) of the representative.
		/// </summary>
		Garrimex.AePlayer[][] mWinSmall;				// 援護相手のAe. 
		Garrimex.AePlayer[][] mAddEffect;				// 詳細枠の追加Ae.
		///////////////////////////////////////////////////////////////////
		// ダメージ関係レイヤー
		bool IsDamageDisp;				// 最初に呼んだか
		/// <summary>
		/// Running total across PlayDamage calls; both Play overloads reset it to zero.
		/// </summary>
		int mNowDamage;					// ダメージ累計用.
		Task mAddTask;					// ダメージ加算用.
		/// <summary>
		/// Seconds left in the roll animation; each PlayDamage call resets it to 0.6, so rolling
		/// ends 0.6 s after the latest hit.
		/// </summary>
		float mAddTimer;				// ダメージ加算用.
		/// <summary>
		/// Cycles 0 to 9 once per task tick and decides which digit frame each layer shows.
		/// </summary>
		int mAddCnt;					// 加算カウンタ.
		///////////////////////////////////////////////////////////////////
		// 前のエフェクト結果
		string[] mSPActs;
		///////////////////////////////////////////////////////////////////
		// 何処の軍の情報を出すか
		FORCE mForce;
		///////////////////////////////////////////////////////////////////

		// ============================================== //
		// コンストラクタ
		// ============================================== //
		public CinemaArmsWindow()
		{
			// Index 0 is ALLY and index 1 every other force, matching force_num in Play.
			mAe = new Garrimex.AePlayer[2];
			mWinSmall = new Garrimex.AePlayer[][] { new Garrimex.AePlayer[WIN_SMALL_NUM], new Garrimex.AePlayer[WIN_SMALL_NUM] };
			mAddEffect = new Garrimex.AePlayer[][] { new Garrimex.AePlayer[WIN_ADD_EFFECT_NUM], new Garrimex.AePlayer[WIN_ADD_EFFECT_NUM] };
			///////////////////////////////////////////////////////////////////
			// ダメージ関係
			IsDamageDisp = false;			// 最初に呼んだか
			mNowDamage = 0;					// ダメージ累計用.
			mAddTask = null;				// ダメージ加算用.
			mAddTimer = 0f;					// ダメージ加算用.
		}

		// ============================================== //
		// ロード
		// ============================================== //
		public void Load()
		{
			// atlas setup.
			Loader.Atlas.CreateAsync("Atlas/BattleMain", delegate(Atlas atlas)
			{
				// This callback may arrive later than the players; the final SetAeNumber in
				// PlayDamage reads mAtlas.
				mAtlas = atlas;
			}, true, true);

			// ae setup.
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaPArms", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mAe[0] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaEArms", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mAe[1] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaPArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				// Five identical small windows per side; each callback writes its own fixed slot.
				mWinSmall[0][0] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaPArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mWinSmall[0][1] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaPArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mWinSmall[0][2] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaPArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mWinSmall[0][3] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaPArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mWinSmall[0][4] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaEArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mWinSmall[1][0] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaEArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mWinSmall[1][1] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaEArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mWinSmall[1][2] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaEArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mWinSmall[1][3] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaEArmsWinS", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mWinSmall[1][4] = ap;
			});
			///////////////////////////////////////////////////////////////////
			// 追加枠
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaDetail_Girls", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				// Frames loaded from CinemaDetail_Girls fill row 0 and those from
				// CinemaDetail_Enemy fill row 1; PlayAddEffect picks the row from mForce.
				mAddEffect[0][0] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaDetail_Girls", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mAddEffect[0][1] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaDetail_Girls", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mAddEffect[0][2] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaDetail_Girls", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mAddEffect[0][3] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaDetail_Enemy", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mAddEffect[1][0] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaDetail_Enemy", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mAddEffect[1][1] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaDetail_Enemy", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mAddEffect[1][2] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/Battle/CinemaDetail_Enemy", "Atlas/BattleMain", delegate(AePlayer ap)
			{
				mAddEffect[1][3] = ap;
			});
		}

		// ============================================== //
		// イニット
		// ============================================== //
		public void Init()
		{
			// Both sides are prepared because either can become mNowAe later.
			for (int i = 0; i < 2; ++i)
			{
				#region 援護総合ダメージ表記関係の初期化.
				mAe[i]["TotalBase"].Visible = false;
				mAe[i]["TotalDamage1"].Visible = false;
				mAe[i]["TotalDamage10"].Visible = false;
				mAe[i]["TotalDamage100"].Visible = false;
				mAe[i]["TotalDamage1000"].Visible = false;
				mAe[i]["TotalDamage10000"].Visible = false;
				mAe[i]["TotalDamage100000"].Visible = false;
				mAe[i]["TotalDamage1000000"].Visible = false;
				mAe[i]["TotalDamage10000000"].Visible = false;
				mAe[i]["TotalBase"].ZTest = false;
				mAe[i]["TotalDamage1"].ZTest = false;
				mAe[i]["TotalDamage10"].ZTest = false;
				mAe[i]["TotalDamage100"].ZTest = false;
				mAe[i]["TotalDamage1000"].ZTest = false;
				mAe[i]["TotalDamage10000"].ZTest = false;
				mAe[i]["TotalDamage100000"].ZTest = false;
				mAe[i]["TotalDamage1000000"].ZTest = false;
				mAe[i]["TotalDamage10000000"].ZTest = false;
				#endregion
				// WinSの初期化.
				for (int j = 1; j < 6; ++j)
				{
					// Layers ArmsWinS1 to ArmsWinS5 start with an empty player; Play later sets
					// their AePlayer to a loaded small window for each support request.
					mAe[i]["ArmsWinS" + j.ToString()] = new AeLayerAe(null);
				}
			}
		}

		// ============================================== //
		// 削除
		// ============================================== //
		public void Delete()
		{
			// Each array is nulled after its players are deleted, so Disp and Stop, which
			// null-check the arrays, skip them afterwards.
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
			if (mAddEffect != null)
			{
				for (int i = 0; i < mAddEffect.Length; ++i)
				{
					if (mAddEffect[i] != null)
					{
						for (int j = 0; j < mAddEffect[i].Length; ++j)
						{
							if (mAddEffect[i][j] != null)
							{
								mAddEffect[i][j].Delete();
								mAddEffect[i][j] = null;
							}
						}
					}
					mAddEffect[i] = null;
				}
				mAddEffect = null;
			}
			if (mWinSmall != null)
			{
				for (int i = 0; i < mWinSmall.Length; ++i)
				{
					if (mWinSmall[i] != null)
					{
						for (int j = 0; j < mWinSmall[i].Length; ++j)
						{
							if (mWinSmall[i][j] != null)
							{
								mWinSmall[i][j].Delete();
								mWinSmall[i][j] = null;
							}
						}
					}
					mWinSmall[i] = null;
				}
				mWinSmall = null;
			}
			// A roll animation may still be pending; it is cleared and released here.
			if (mAddTask != null)
			{
				mAddTask.Clear();
				mAddTask = null;
			}
		}

		// ============================================== //
		// 開始
		// ============================================== //
		public void Play(CinemaRequest[] reqs)
		{
			// An empty request array leaves the current display untouched.
			if (reqs.Length <= 0)
			{
				return;
			}
			// The previous window is stopped first, since the new request may switch mNowAe to the
			// other side.
			if (mNowAe != null)
			{
				mNowAe.Stop();
			}
			// Clearing the previous detail list lets the first PlayAddEffect of this cinema show
			// every effect.
			mSPActs = null;
			///////////////////////////////////////////////////////////////////
			// 何処の軍かを確かめる.
			mForce = reqs[0].Force;
			// Any force other than ALLY maps to index 1.
			int force_num = (mForce == FORCE.ALLY ? 0 : 1);
			///////////////////////////////////////////////////////////////////
			// 情報をセットする前に初期化する.
			mNowAe = mAe[force_num];
			///////////////////////////////////////////////////////////////////
			// 代表の武器名と、スキル名をセットする.
			mNowAe["ArmsName"].String = reqs[0].Arms.Name;
			// A skill slot holding "NONE" shows an empty string; any other value is an ID looked
			// up in ArmSkills for the display name.
			mNowAe["ArmsSkill1"].String = (OriginData.Arms[reqs[0].Arms.AID].Skill[0] != "NONE") ? OriginData.ArmSkills[OriginData.Arms[reqs[0].Arms.AID].Skill[0]].Name : string.Empty;
			mNowAe["ArmsSkill2"].String = (OriginData.Arms[reqs[0].Arms.AID].Skill[1] != "NONE") ? OriginData.ArmSkills[OriginData.Arms[reqs[0].Arms.AID].Skill[1]].Name : string.Empty;
			mNowAe["ArmsSkill3"].String = (OriginData.Arms[reqs[0].Arms.AID].Skill[2] != "NONE") ? OriginData.ArmSkills[OriginData.Arms[reqs[0].Arms.AID].Skill[2]].Name : string.Empty;
			///////////////////////////////////////////////////////////////////
			// 代表の表示開始.
			mNowAe.Play();
			///////////////////////////////////////////////////////////////////
			// ダメージ関係のリセット.
			mNowAe["TotalBase"].Visible = false;
			mNowDamage = 0;
			// Resets the counter's eight TotalDamage digit layers before the first PlayDamage of
			// this cinema.
			AeNumberUtils.SetAeNumber(mNowAe, "TotalDamage", 8, false);
			///////////////////////////////////////////////////////////////////
			// 援護キャラの情報を入れていく.
			for (int i = 1, cnt = 0; i < reqs.Length; ++i, ++cnt)
			{
				///////////////////////////////////////////////////////////////////
				// 読み込んで、各情報をセットしていく.
				mWinSmall[force_num][cnt]["GirlsHex"].Texture = reqs[i].Mine.GUnit.m_AtlasHex[0];
				mWinSmall[force_num][cnt]["ArmsSmallName"].String = reqs[i].Arms.Name;
				mWinSmall[force_num][cnt]["ArmsSkill1"].String = (OriginData.Arms[reqs[i].Arms.AID].Skill[0] != "NONE") ? OriginData.ArmSkills[OriginData.Arms[reqs[i].Arms.AID].Skill[0]].Name : string.Empty;
				mWinSmall[force_num][cnt]["ArmsSkill2"].String = (OriginData.Arms[reqs[i].Arms.AID].Skill[1] != "NONE") ? OriginData.ArmSkills[OriginData.Arms[reqs[i].Arms.AID].Skill[1]].Name : string.Empty;
				mWinSmall[force_num][cnt]["ArmsSkill3"].String = (OriginData.Arms[reqs[i].Arms.AID].Skill[2] != "NONE") ? OriginData.ArmSkills[OriginData.Arms[reqs[i].Arms.AID].Skill[2]].Name : string.Empty;
				///////////////////////////////////////////////////////////////////
				// 代表に接続する.
				mNowAe["ArmsWinS" + i.ToString()].AePlayer = mWinSmall[force_num][cnt];
				///////////////////////////////////////////////////////////////////
				// 再生.
				mWinSmall[force_num][cnt].Play();
			}
		}

		// ============================================== //
		// 代表のダメージを非表示にする.
		// ============================================== //
		public void PlayDamageOff()
		{
			// Hides the counter on both sides, whichever is current.
			for (int i = 0; i < 2; ++i)
			{
				mAe[i]["TotalBase"].Visible = false;
				mAe[i]["TotalDamage1"].Visible = false;
				mAe[i]["TotalDamage10"].Visible = false;
				mAe[i]["TotalDamage100"].Visible = false;
				mAe[i]["TotalDamage1000"].Visible = false;
				mAe[i]["TotalDamage10000"].Visible = false;
				mAe[i]["TotalDamage100000"].Visible = false;
				mAe[i]["TotalDamage1000000"].Visible = false;
				mAe[i]["TotalDamage10000000"].Visible = false;
			}
		}

		// ============================================== //
		// 代表のダメージ数値変更.
		// ============================================== //
		public void PlayDamage(int add_damage)
		{
			// The sound and the TotalBase backdrop are turned on in this branch, which runs while
			// IsDamageDisp is false.
			if (!IsDamageDisp)
			{
				SePlayer.Play("Se/sysse0040", 100, 1.0f, false);
				mNowAe["TotalBase"].Visible = true;
			}
			mNowDamage += add_damage;
			// 加算する桁数.
			bool[] keta_move = new bool[8];
			// Marks one entry per digit of the new total: for 12345 the loop divides to 1234, 123,
			// 12 and 1 and stops, marking indices 0 to 4, so the five lowest digit layers roll.
			int i = 0, damage = mNowDamage;
			keta_move[i++] = true;
			do { damage /= 10; keta_move[i++] = true; } while (damage > 9);

			// Each hit restarts the 0.6 s roll, so rapid hits keep the counter spinning until 0.6
			// s after the last one.
			mAddTimer = 0.6f;

			// Only one roll task exists at a time; a call while it runs just adds to mNowDamage
			// and resets the timer, and the task keeps the digit mask captured when it was
			// created.
			if (mAddTask == null)
			{
				mAddTask = new Task(delegate()
				{
					mAddTimer -= Time.deltaTime;
					// mAddCnt advances one step per tick, wrapping from 9 back to 0.
					mAddCnt = (mAddCnt >= 9) ? 0 : mAddCnt + 1;
					for (int j = 0; j < keta_move.Length; ++j)
					{
						// 桁移動をするインデックスの時.
						if (keta_move[j])
						{
							#region 文字列を作る.
							// j zeros are appended to build the layer name, so j = 3 targets
							// TotalDamage1000.
							string index = string.Empty;
							for (int k = 0; k < j; ++k)
							{
								index += "0";
							}
							#endregion
							// Offsetting by j makes neighbouring digits show different frames:
							// with mAddCnt 7, digit 4 shows frame (7 + 4) % 10 = 1.
							int apply_cnt = (mAddCnt + j) % 10;
							mNowAe["TotalDamage1" + index].Visible = true;
							mNowAe["TotalDamage1" + index].Texture = mAtlas["TotalDamage" + apply_cnt];
						}
					}

					// Once the timer runs out, the real total is written to the eight digit layers
					// from mAtlas, the task removes itself, and mAddTask is cleared so the next
					// PlayDamage starts a new task.
					if (mAddTimer < 0)
					{
						AeNumberUtils.SetAeNumber(mNowAe, "TotalDamage", mAtlas, "TotalDamage", 8, mNowDamage, true, false, false);
						Task.ClearSelf();
						mAddTask = null;
					}
				}, Priority.USER_SCENE_MAIN);
			}
		}

		// ============================================== //
		// 追加枠を表記する.
		// ============================================== //
		public void PlayAddEffect(string[] effects)
		{
			// An empty list returns before anything is stopped, so frames from the previous call
			// stay on screen and mSPActs is kept.
			if (effects.Length == 0)
			{
				return;
			}
			// With mForce ALLY the row-1 frames are used, otherwise row 0; mForce comes from the
			// last Play(reqs).
			Garrimex.AePlayer[] add_ae = (mForce == FORCE.ALLY ? mAddEffect[1] : mAddEffect[0]);
			// 枠の座標を下げる.
			int add_cnt = 0;
			for (int i = 0; i < effects.Length; ++i)
			{
				// Only the first four entries of effects are considered, even when some of them
				// are skipped below.
				if (i >= WIN_ADD_EFFECT_NUM)
				{
					break;
				}
				// 前に同じのがあったらさせない.
				if ((mSPActs != null) && (System.Array.Exists<string>(mSPActs, delegate(string a){ return a == effects[i]; })))
				{
					// An effect that was in the previous call's list is skipped and does not take
					// a frame.
					continue;
				}
				add_ae[add_cnt]["Detail"].String = OriginData.ArmsSPActs[effects[i]];
				add_ae[add_cnt].Play();
				add_ae[add_cnt].LoopCount = 1;
				// Frames stack downward 85 units apart: Y is 100, 15, -70 and -155 for add_cnt 0
				// to 3.
				add_ae[add_cnt].Y = 100.0f + add_cnt * -85.0f;
				++add_cnt;
			}
			// 使っていないのを消していく.
			for (int i = add_cnt; i < add_ae.Length; ++i)
			{
				// Frames beyond those filled in this call are stopped if running, so only the
				// newly listed effects stay visible.
				if (add_ae[i].Active)
				{
					add_ae[i].Stop();
				}
			}
			// The whole input, including entries past four and skipped ones, becomes the list the
			// next call compares against.
			mSPActs = effects;
		}

		// ============================================== //
		// 単体表示
		// ============================================== //
		public void Play(string spId, FORCE force)
		{
			// Shows only the representative window for a star weapon given by ID, with no support
			// windows; unlike the other overload it leaves mForce and mSPActs as they were.
			if (mNowAe != null)
			{
				mNowAe.Stop();
			}
			///////////////////////////////////////////////////////////////////
			// 何処の軍かを確かめる.
			int force_num = (force == FORCE.ALLY ? 0 : 1);
			///////////////////////////////////////////////////////////////////
			// 情報をセットする前に初期化する.
			mNowAe = mAe[force_num];
			///////////////////////////////////////////////////////////////////
			// 代表の武器名と、スキル名をセットする.
			mNowAe["ArmsName"].String = OriginData.StarWeapons[spId].Name;
			// Same NONE rule as the request overload, but the names come from StarWeapons[spId].
			mNowAe["ArmsSkill1"].String = (OriginData.StarWeapons[spId].Skill[0] != "NONE") ? OriginData.ArmSkills[OriginData.StarWeapons[spId].Skill[0]].Name : string.Empty;
			mNowAe["ArmsSkill2"].String = (OriginData.StarWeapons[spId].Skill[1] != "NONE") ? OriginData.ArmSkills[OriginData.StarWeapons[spId].Skill[1]].Name : string.Empty;
			mNowAe["ArmsSkill3"].String = (OriginData.StarWeapons[spId].Skill[2] != "NONE") ? OriginData.ArmSkills[OriginData.StarWeapons[spId].Skill[2]].Name : string.Empty;
			///////////////////////////////////////////////////////////////////
			// 代表の表示開始.
			mNowAe.Play();
			///////////////////////////////////////////////////////////////////
			// ダメージ関係のリセット.
			mNowAe["TotalBase"].Visible = false;
			mNowDamage = 0;
			AeNumberUtils.SetAeNumber(mNowAe, "TotalDamage", 8, false);
		}

		// ============================================== //
		// 描画.
		// ============================================== //
		public void Disp()
		{
			// Only the current side's window is drawn directly, while the detail frames of both
			// rows are drawn.
			if (mNowAe != null)
			{
				mNowAe.Disp();
			}
			if (mAddEffect != null)
			{
				for (int i = 0; i < mAddEffect.Length; ++i)
				{
					if (mAddEffect[i] != null)
					{
						for (int j = 0; j < mAddEffect[i].Length; ++j)
						{
							if (mAddEffect[i][j] != null)
							{
								mAddEffect[i][j].Disp();
							}
						}
					}
				}
			}
		}

		// ============================================== //
		// ストップ
		// ============================================== //
		public void Stop()
		{
			// Stops every player of both sides, including the small windows that Disp reaches only
			// through mNowAe.
			if (mNowAe != null)
			{
				mNowAe.Stop();
			}
			if (mAddEffect != null)
			{
				for (int i = 0; i < mAddEffect.Length; ++i)
				{
					if (mAddEffect[i] != null)
					{
						for (int j = 0; j < mAddEffect[i].Length; ++j)
						{
							if (mAddEffect[i][j] != null)
							{
								mAddEffect[i][j].Stop();
							}
						}
					}
				}
			}
			if (mWinSmall != null)
			{
				for (int i = 0; i < mWinSmall.Length; ++i)
				{
					if (mWinSmall[i] != null)
					{
						for (int j = 0; j < mWinSmall[i].Length; ++j)
						{
							if (mWinSmall[i][j] != null)
							{
								mWinSmall[i][j].Stop();
							}
						}
					}
				}
			}
		}
	}
}

/*
 * Tracks up to four touches from Unity's input and answers per-frame queries about them. The
 * static Update reads UnityEngine.Input.touches and puts each touch into the data_ slot matching
 * its fingerId. Slots that got no touch this frame are cleared, and then Pinch.Update runs on
 * slots 0 and 1. Each Data slot keeps one-frame flags, virtual-space positions, and two counters
 * (LongTapTime and Over) that tell taps, long taps, flicks and drags apart. Update must run once
 * per frame before any query, because every query only reads the stored slots.
 */
using UnityEngine;

namespace Garrimex
{
	// タッチ
	public class Touch
	{
		// 有効なら true
		public static bool
		Enable = true;

		// 1つのタッチの情報
		private struct Data
		{
			public bool
			Push,		// タッチ中なら true
						// タッチしてる間フラグが立つ
			Edge,		// タッチしたときに1フレームのみフラグが立つ
			Move,		// 指が動いた時に１フレーム立つ
			End;		// タッチ終了時に1フレームフラグが立つ

			/// <summary>
			/// Over starts at 64 and loses the sum of absolute x and y movement each held frame;
			/// while it stays positive the touch still counts as a tap, and once it reaches zero or
			/// below it counts as a flick or drag.
			/// </summary>
			public float
			X,			// 現在のｘ座標
			Y,			// 現在のｙ座標
			Dx,			// 前回とのｘ座標の差
			Dy,			// 同じくｙ座標の差
			Sx,			// タッチ開始時のｘ
			Sy,			// 同じくｙ座標
			LongTapTime,// ロングタップ判定用
			Over;		// 現在地 - タッチ開始位置

			public bool
			Flag;		// タッチ情報が更新されていたら1フレームtrueになる
						// 毎フレーム情報が更新されてるか調べてない情報はクリア

			private bool push_;

			/// <summary>
			/// Touch.Update calls this at most once per frame, passing the Unity touch whose
			/// fingerId equals this slot's index. push_ holds the previous frame's held state, so
			/// Edge and End come from the change between frames.
			/// </summary>
			public void
			Update(ref UnityEngine.Touch uet)
			{
				// 前回のタッチ状態
				bool pb = push_;

				// Marks the slot as seen this frame so that Touch.Update does not Clear it after
				// its loop.
				Flag = true;

				// 今回のタッチ状態
				push_ = uet.phase != TouchPhase.Canceled &&
						uet.phase != TouchPhase.Ended;

				// タッチ情報の作成
				Edge = (!pb) &&  push_;
				End  = (!push_ && pb);
				// Push also covers the release frame: on Ended or Canceled push_ turns false, but
				// End keeps Push true for that frame, so the release position is still stored
				// below.
				Push = End || push_;

				// タッチしてる時は座標の更新
				if (Push)
				{
					float px = uet.position.x;
					float py = uet.position.y;
					// Every stored coordinate is in the virtual space returned by
					// Graphic.ChangePositionOrginalToVirtual, not raw screen pixels.
					Graphic.ChangePositionOrginalToVirtual(ref px, ref py);

					// Compared against X and Y before they are overwritten, so Move means the
					// position changed since last frame; it is forced false on the first frame,
					// whose old coordinates belong to an earlier touch.
					Move = (!Edge) && Push && (X != px || Y != py);

					Dx = px - X;
					Dy = py - Y;
					X  = px;
					Y  = py;

					// 最初に触った
					if (Edge)
					{
						// On the first frame Dx and Dy would be measured from a previous touch, so
						// they are zeroed; the start point is recorded, and the long-tap timer and
						// movement allowance are reset.
						Dx = Dy = 0;
						Sx = X;
						Sy = Y;

						LongTapTime = 0.5f;
						Over        = 64;
					}
					else
					{
						// Example: Over is 64 and the finger moves by Dx=30, Dy=-40, so Over
						// becomes 64-70=-6; tap checks now fail and flick and drag checks can
						// pass. Unscaled time keeps the long-tap timer independent of
						// Time.timeScale.
						Over -= (Dx >= 0 ? Dx : -Dx) +
								(Dy >= 0 ? Dy : -Dy);
						LongTapTime -= UnityEngine.Time.unscaledDeltaTime;
					}
				}
				// 指が離されている場合は移動フラグなし
				else
				{
					Move = false;
				}
			}
			// タッチ情報のクリア
			public void
			Clear()
			{
				// Coordinates are left as they were, so X and Y keep returning the last position
				// after the touch ends; resetting LongTapTime and Over makes LongTap false again.
				Push = false;
				Edge = false;
				End  = false;
				Move = false;

				LongTapTime = 0.5f;
				Over        = 64;
			}
		}

		// タッチ配列
		// タッチ数に上限（最大4）
		private static Data[]
		data_ = new Data[4];

		// タッチしてる数
		private static int
		count_ = 0;

		// タッチ直後1フレーム以降は常にtrueが返る
		public static bool
		Push(int no = 0)
		{
			// no indexes data_, which has four slots, so a value outside 0 to 3 throws
			// IndexOutOfRangeException in this and every other query.
			return !Enable? false: data_[no].Push;
		}
		// タッチ直後の１フレームのみtrue
		public static bool
		Edge(int no = 0)
		{
			return !Enable? false: data_[no].Edge;
		}
		// 0.5秒以上触り続けていたら true
		public static bool
		LongTap(int no = 0)
		{
			// True once 0.5 s of unscaled time has passed since the touch began while total
			// movement stayed under 64; because LongTapTime is kept on the release frame, it is
			// still true then.
			return !Enable? false: (data_[no].LongTapTime <= 0 && data_[no].Over > 0);
		}
		// タッチして指が動いている途中付近は常に true
		public static bool
		Move(int no = 0)
		{
			return !Enable? false: data_[no].Move;
		}
		// タッチを離した時の瞬間だけ true が返る
		public static bool
		End(int no = 0)
		{
			return !Enable? false: data_[no].End;
		}
		// x 座標( 離した時の場合は最終位置を返す )
		public static float
		X(int no = 0)
		{
			// The coordinate getters ignore Enable and return the stored value even while input is
			// disabled.
			return data_[no].X;
		}
		// y 座標( 離した時の場合は最終位置を返す )
		public static float
		Y(int no = 0)
		{
			return data_[no].Y;
		}
		// 前回のタッチした位置からの差、ｘ
		public static float
		DeltaX(int no = 0)
		{
			return data_[no].Dx;
		}
		// 前回の同上、ｙ
		public static float
		DeltaY(int no = 0)
		{
			return data_[no].Dy;
		}
		// 最初にタッチした位置、ｘ
		public static float
		StartX(int no = 0)
		{
			return data_[no].Sx;
		}
		// 最初にタッチした位置、ｙ
		public static float
		StartY(int no = 0)
		{
			return data_[no].Sy;
		}
		// タッチしてる数を返す
		public static int
		Count()
		{
			// This is the highest fingerId below 4 plus one, not the number of fingers: with
			// fingers 0 and 2 down it returns 3.
			return count_;
		}

		// タッチの位置が矩形の中ならtrue
		public static bool
		CheckPush(float x, float y, float w, float h, int no = 0)
		{
			if (!Enable)			return false;
			if (!data_[no].Push)	return false;

			// x and y are the centre and w and h the full size: x=100, w=40 accepts 80 to 120. The
			// y upper bound is exclusive, while the x bounds are both inclusive.
			w *= 0.5f;
			h *= 0.5f;

			return x-w <= data_[no].X && data_[no].X <= x+w && y-h <= data_[no].Y && data_[no].Y < y+h;
		}
		public static bool
		CheckPush(Rect rect, int no = 0)
		{
			if (!Enable)			return false;
			if (!data_[no].Push)	return false;

			// This overload treats rect.X and rect.Y as the minimum corner and W and H as the
			// size, unlike the centre-based float overload.
			float l = rect.X;
			float r = rect.X + rect.W;
			float u = rect.Y;
			float d = rect.Y + rect.H;

			return l <= data_[no].X && data_[no].X <= r && u <= data_[no].Y && data_[no].Y < d;
		}
		public static bool
		CheckPush(ref Position4 pos, int no = 0)
		{
			if (!Enable)			return false;
			if (!data_[no].Push)	return false;

			// Hit testing of the current position is left to pos.CheckHit.
			return pos.CheckHit(data_[no].X, data_[no].Y);
		}
		public static bool
		CheckPush(float x, float y, float r, int no = 0)
		{
			if (!Enable)			return false;
			if (!data_[no].Push)	return false;

			x -= data_[no].X;
			y -= data_[no].Y;

			// Compares squared distances, so no square root is needed: with r=10 and an offset of
			// (6,8), 100 <= 100 is a hit.
			return x*x + y*y <= r*r;
		}

		// タッチした瞬間にだけ位置が矩形の中ならtrue
		public static bool
		CheckEdge(float x, float y, float w, float h, int no = 0)
		{
			if (!Enable)		return false;
			// Same shapes as CheckPush, but only on the first frame of a touch.
			if (!data_[no].Edge)return false;

			w *= 0.5f;
			h *= 0.5f;

			return x-w <= data_[no].X && data_[no].X <= x+w && y-h <= data_[no].Y && data_[no].Y < y+h;
		}
		public static bool
		CheckEdge(Rect rect, int no = 0)
		{
			if (!Enable)		return false;
			if (!data_[no].Edge)return false;

			float l = rect.X;
			float r = rect.X + rect.W;
			float u = rect.Y;
			float d = rect.Y + rect.H;

			return l <= data_[no].X && data_[no].X <= r && u <= data_[no].Y && data_[no].Y < d;
		}
		public static bool
		CheckEdge(ref Position4 pos, int no = 0)
		{
			if (!Enable)		return false;
			if (!data_[no].Edge)return false;

			return pos.CheckHit(data_[no].X, data_[no].Y);
		}
		// タッチの位置が円の中ならtrue
		public static bool
		CheckEdge(float x, float y, float r, int no = 0)
		{
			if (!Enable)		return false;
			if (!data_[no].Edge)return false;

			x -= data_[no].X;
			y -= data_[no].Y;

			return x*x + y*y <= r*r;
		}

		// 指を離した時、あまり動いていなければ位置を問わずtrue
		public static bool
		CheckTap(int no = 0)
		{
			// A tap is a release whose total movement stayed under the 64 allowance, wherever it
			// happened.
			return !Enable? false: (data_[no].End && data_[no].Over > 0);
		}
		// 指を離した時の指の位置が矩形の中ならtrue
		public static bool
		CheckTap(float x, float y, float w, float h, int no = 0)
		{
			if (!Enable)	return false;

			w *= 0.5f;
			h *= 0.5f;
			float l = x-w;
			float r = x+w;
			float u = y-h;
			float d = y+h;

			// Both the release point and the start point must lie inside, so a touch that starts
			// outside and slides in is not a tap on this area.
			if (
				data_[no].End &&
				data_[no].Over > 0 &&
				l <= data_[no].X && data_[no].X <= r && u <= data_[no].Y && data_[no].Y < d &&
				l <= data_[no].Sx && data_[no].Sx <= r && u <= data_[no].Sy && data_[no].Sy < d
			)	return true;

			return false;
		}
		public static bool
		CheckTap(Rect rect, int no = 0)
		{
			if (!Enable)	return false;

			float l = rect.X;
			float r = rect.X + rect.W;
			float u = rect.Y;
			float d = rect.Y + rect.H;

			if (
				data_[no].End &&
				data_[no].Over > 0 &&
				l <= data_[no].X && data_[no].X <= r && u <= data_[no].Y && data_[no].Y < d &&
				l <= data_[no].Sx && data_[no].Sx <= r && u <= data_[no].Sy && data_[no].Sy < d
			)	return true;

			return false;
		}
		public static bool
		CheckTap(ref Position4 pos, int no = 0)
		{
			if (!Enable)	return false;

			if (
				data_[no].End &&
				data_[no].Over > 0 &&
				pos.CheckHit(data_[no].X, data_[no].Y) &&
				pos.CheckHit(data_[no].Sx, data_[no].Sy)
			)	return true;

			return false;
		}
		// 指を離した時の指の位置が円の中ならtrue
		public static bool
		CheckTap(float x, float y, float r, int no = 0)
		{
			if (!Enable)	return false;

			if (data_[no].End && data_[no].Over > 0)
			{
				// r is squared once and used for both the release-point test and the start-point
				// test.
				r *= r;
				float dx = x - data_[no].X;
				float dy = y - data_[no].Y;
				if (dx*dx+dy*dy <= r)
				{
					x = x - data_[no].Sx;
					y = y - data_[no].Sy;
					if (x*x+y*y <= r)
						return true;
				}
			}

			return false;
		}

		// タッチした位置と現在の指の位置の両方が矩形の中ならtrue
		public static bool
		CheckTapPush(float x, float y, float w, float h, int no = 0)
		{
			if (!Enable)	return false;

			w *= 0.5f;
			h *= 0.5f;
			float l = x-w;
			float r = x+w;
			float u = y-h;
			float d = y+h;

			// Unlike CheckTap this needs no release and no Over check: the finger may move while
			// held, as long as it and the start point stay inside.
			if (
				data_[no].Push &&
				l <= data_[no].X && data_[no].X <= r && u <= data_[no].Y && data_[no].Y < d &&
				l <= data_[no].Sx && data_[no].Sx <= r && u <= data_[no].Sy && data_[no].Sy < d
			)	return true;

			return false;
		}
		public static bool
		CheckTapPush(Rect rect, int no = 0)
		{
			if (!Enable)	return false;

			float l = rect.X;
			float r = rect.X + rect.W;
			float u = rect.Y;
			float d = rect.Y + rect.H;

			if (
				data_[no].Push &&
				l <= data_[no].X && data_[no].X <= r && u <= data_[no].Y && data_[no].Y < d &&
				l <= data_[no].Sx && data_[no].Sx <= r && u <= data_[no].Sy && data_[no].Sy < d
			)	return true;

			return false;
		}
		public static bool
		CheckTapPush(ref Position4 pos, int no = 0)
		{
			if (!Enable)	return false;

			if (
				data_[no].Push &&
				pos.CheckHit(data_[no].X, data_[no].Y) &&
				pos.CheckHit(data_[no].Sx, data_[no].Sy)
			)	return true;

			return false;
		}
		// タッチした位置と現在の指の位置の両方が円の中ならtrue
		public static bool
		CheckTapPush(float x, float y, float r, int no = 0)
		{
			if (!Enable)	return false;

			if (data_[no].Push)
			{
				r *= r;
				float dx = x - data_[no].X;
				float dy = y - data_[no].Y;
				if (dx*dx+dy*dy <= r)
				{
					x = x - data_[no].Sx;
					y = y - data_[no].Sy;
					if (x*x+y*y <= r)
						return true;
				}
			}
			return false;
		}

		// タッチして所定の時間以上経った時だけ true
		public static bool
		CheckLongTap(float x, float y, float w, float h, int no = 0)
		{
			if (!Enable)	return false;

			// Combines the long-tap timer with CheckTapPush, so both the start point and the
			// current point must be inside the area.
			return LongTap(no) && CheckTapPush(x, y, w, h, no);
		}
		public static bool
		CheckLongTap(Rect rect, int no = 0)
		{
			if (!Enable)	return false;

			return LongTap(no) && CheckTapPush(rect, no);
		}
		public static bool
		CheckLongTap(ref Position4 pos, int no = 0)
		{
			if (!Enable)	return false;

			return LongTap(no) && CheckTapPush(ref pos, no);
		}
		// タッチして所定の時間以上経った時だけ true
		public static bool
		CheckLongTap(float x, float y, float r, int no = 0)
		{
			if (!Enable)	return false;

			return LongTap(no) && CheckTapPush(x, y, r, no);
		}

		// 指の位置が矩形の中ならtrue
		public static bool
		CheckFlick(float x, float y, float w, float h, int no = 0)
		{
			if (!Enable)	return false;

			// A flick is a release after the movement allowance ran out; only the start point is
			// tested, so the area is where the flick began.
			if (data_[no].End && data_[no].Over <= 0)
			{
				w *= 0.5f;
				h *= 0.5f;
				return x-w <= data_[no].Sx && data_[no].Sx <= x+w && y-h <= data_[no].Sy && data_[no].Sy < y+h;
			}
			return false;
		}
		public static bool
		CheckFlick(Rect rect, int no = 0)
		{
			if (!Enable)	return false;

			if (data_[no].End && data_[no].Over <= 0)
			{
				float l = rect.X;
				float r = rect.X + rect.W;
				float u = rect.Y;
				float d = rect.Y + rect.H;

				return l <= data_[no].Sx && data_[no].Sx <= r && u <= data_[no].Sy && data_[no].Sy < d;
			}
			return false;
		}
		public static bool
		CheckFlick(ref Position4 pos, int no = 0)
		{
			if (!Enable)	return false;

			if (data_[no].End && data_[no].Over <= 0)
			{
				return pos.CheckHit(data_[no].Sx, data_[no].Sy);
			}
			return false;
		}
		// 指の位置が円の中ならtrue
		public static bool
		CheckFlick(float x, float y, float r, int no = 0)
		{
			if (!Enable)	return false;

			if (data_[no].End && data_[no].Over <= 0)
			{
				x -= data_[no].Sx;
				y -= data_[no].Sy;
				return x*x + y*y <= r*r;
			}
			return false;
		}

		// 指の位置が矩形の中ならtrue
		public static bool
		CheckDrag(float x, float y, float w, float h, int no = 0)
		{
			if (!Enable)	return false;

			// A drag is a held touch that has used up its allowance; the test uses the start
			// point, so a drag that began on the area keeps returning true wherever the finger
			// goes.
			if (data_[no].Push && data_[no].Over <= 0)
			{
				w *= 0.5f;
				h *= 0.5f;
				return x-w <= data_[no].Sx && data_[no].Sx <= x+w && y-h <= data_[no].Sy && data_[no].Sy < y+h;
			}
			return false;
		}
		public static bool
		CheckDrag(Rect rect, int no = 0)
		{
			if (!Enable)	return false;

			if (data_[no].Push && data_[no].Over <= 0)
			{
				float l = rect.X;
				float r = rect.X + rect.W;
				float u = rect.Y;
				float d = rect.Y + rect.H;

				return l <= data_[no].Sx && data_[no].Sx <= r && u <= data_[no].Sy && data_[no].Sy < d;
			}
			return false;
		}
		public static bool
		CheckDrag(ref Position4 pos, int no = 0)
		{
			if (!Enable)	return false;

			if (data_[no].Push && data_[no].Over <= 0)
			{
				return pos.CheckHit(data_[no].Sx, data_[no].Sy);
			}
			return false;
		}
		// 指の位置が円の中ならtrue
		public static bool
		CheckDrag(float x, float y, float r, int no = 0)
		{
			if (!Enable)	return false;

			if (data_[no].Push && data_[no].Over <= 0)
			{
				x -= data_[no].Sx;
				y -= data_[no].Sy;
				return x*x + y*y <= r*r;
			}
			return false;
		}

//***************************************************
		// ピンチインアウト
		public static class Pinch
		{
			private static bool
			check_ = false;

			/// <summary>
			/// len_, x_ and y_ hold the previous frame's finger distance and midpoint; rx_, ry_ and
			/// scale_ are the changes since that frame.
			/// </summary>
			private static float
			len_,
			rx_,
			x_,
			ry_,
			y_,
			scale_ = 1.0f;

			// タッチしてる間だけ true
			public static bool
			Check
			{
				get
				{
					// Only Check honours Enable; Scale, X and Y return their stored values
					// regardless.
					if (!Enable)	return false;
					return check_;
				}
			}
			// 拡大率
			public static float
			Scale
			{
				get
				{
					return scale_;
				}
			}
			// x動いた量
			public static float
			X
			{
				get
				{
					return rx_;
				}
			}
			// y動いた量
			public static float
			Y
			{
				get
				{
					return ry_;
				}
			}

			public static void
			Update()
			{
				// Only slots 0 and 1 are used, and count_ is the highest fingerId+1, so both
				// slots must also be held for this test to pass.
				if (count_ >= 2 && data_[0].Push && data_[1].Push)
				{
					float x0  = (data_[0].X  + data_[1].X ) * 0.5f;
					float y0  = (data_[0].Y  + data_[1].Y ) * 0.5f;
					float xx0 = (data_[1].X - data_[0].X);
					float yy0 = (data_[1].Y - data_[0].Y);
					// The distance is Manhattan (|dx|+|dy|), not Euclidean, so Scale is a ratio of
					// these sums.
					float len = (xx0 >= 0 ? xx0 : -xx0) + (yy0 >= 0 ? yy0 : -yy0);

					if (!check_)
					{
						// On the first pinch frame there is no previous distance or midpoint, so
						// Scale is 1 and the movement is zero.
						check_ = true;
						scale_ = 1;
						rx_ = ry_ = 0;
					}
					else
					{
						// Scale and movement are per frame, not cumulative: a distance going from
						// 100 to 110 gives 1.1, and a following frame at 110 gives 1.
						scale_ = len/len_;
						rx_ = x0 - x_;
						ry_ = y0 - y_;
					}
					len_ = len;
					x_   = x0;
					y_   = y0;
				}
				else
				{
					// When the pinch stops, Scale, X and Y keep their last values; only Check
					// turns false.
					check_ = false;
				}
			}
		}

		// タッチ情報の更新
		// このクラスのすべての要素を使う前に必ずこれ一回呼ぶ
		public static void
		Update()
		{
			// 更新フラグのリセット
			for (int i = 0; i < 4; ++i)	data_[i].Flag = false;
			// Flags were reset first, so only slots updated in this loop escape the clearing pass
			// below.
			UnityEngine.Touch[] uet = UnityEngine.Input.touches;

			// 指がタッチしている数の更新
			count_ = 0;

			for (int i = 0; i < uet.Length; ++i)
			{
				// タッチ番号
				int no = uet[i].fingerId;
				// 配列内のタッチの情報の更新
				if (no < 4)
				{
					// Touches with fingerId 4 or more are ignored entirely.
					if (count_ < no+1)	count_ = no+1;
					data_[no].Update(ref uet[i]);
				}
			}
			// タッチ情報が更新されていなかったらクリアする
			// クリアされる可能性が高いのは Push の解除
			// つまり指を放した瞬間付近
			for (int i = 0; i < 4; ++i)
				if (!data_[i].Flag)
					data_[i].Clear();

			// Runs last because it reads the slot positions just updated this frame.
			Pinch.Update();
		}
	}
}

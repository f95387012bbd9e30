/*
 * Plays a one-shot damage number or miss animation at a given screen point. The constructor loads
 * its atlas and animation asynchronously, so Init and Play need both load callbacks to have
 * completed.
 */
using Garrimex;

namespace BattleCommonUI
{
	public class CinemaDamageAe
	{
		private int  mCount;
		private FORCE mForce;
		private AePlayer mAe;
		private Atlas    mAtlas;

		public CinemaDamageAe( string _aeId , string _atlas)
		{
			Loader.Atlas.CreateAsync( _atlas,((atlas) => {mAtlas = atlas;}), true, true);
            Loader.AePlayer.CreateAsync(_aeId, _atlas, ((ap) => { mAe = ap; }));
		}

		public void Init()
		{
			mAe.LoopCount = 1;
		}

		public void Delete()
		{
			mAtlas = null;
			if ( mAe != null )
			{
				mAe.Delete();
				mAe = null;
			}
		}

		public void Play( float x , float y ,int damage ,bool miss = false)
		{
			// Shifts the number left by 8 for each digit fewer than four. Damage 7 moves 24 left,
			// 150 moves 8, and 1000 or more stays put.
			float w = 0;
			if ( damage > 999 )
			{
				w = 0;
			}
			else if ( damage > 99 )
			{
				w = 8;
			}
			else if ( damage > 9 )
			{
				w = 16;
			}
			else
			{
				w = 24;
			}
			mAe.X = x  - w;
			mAe.Y = y;
			// A miss uses a different number-setting overload and shows the Miss layer. A hit
			// shows the damage digits and hides that layer.
			if ( miss )
			{
				mAe.Play();
				mAe.LoopCount = 1;
                AeNumberUtils.SetAeNumber(mAe, "Damage", 4, false);
				mAe["Miss"].Visible = true;
			}
			else
			{
				mAe.Play();
				mAe.LoopCount = 1;
				AeNumberUtils.SetAeNumber(mAe, "Damage", mAtlas, "Damage", 4, damage, true, false, false);
				mAe["Miss"].Visible = false;
			}
		}

		public void Disp()
		{
            mAe.Disp();
		}
	}
}

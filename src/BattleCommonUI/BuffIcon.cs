/*
 * Shows a unit's displayed buffs on a fixed number of icon layers named Buff1, Buff2 and so on,
 * paging through them when there are more buffs than layers. The constructor binds the layers and
 * hides them. Update, called each frame, advances the page on a timer and maps each buff on the
 * current page to an atlas texture through GetIcon. Delete drops the references.
 */
using System;

using UnityEngine;
using Garrimex;

namespace BattleCommonUI
{
	public class BuffIcon
	{
		Atlas mAtlas;
		GirlsUnit GUnit;

		AeLayerAtlas[] mBuffIcons;

		private const float ICON_CHANGE_TIME = 3.0f;

		int mLayerNum;
		int mPage;

        /// <summary>
        /// Ceiling of buff count divided by layer count. For example, 7 buffs on 6 layers gives 1 +
        /// 1 = 2 pages.
        /// </summary>
        private int MaxPage
		{
			get
			{
				return GUnit != null ? GUnit.m_DispBuff.Count / mLayerNum + (GUnit.m_DispBuff.Count % mLayerNum == 0 ? 0 : 1) : 0;
			}
		}

		float mChangeTime;

		public BuffIcon( AePlayer ae , Atlas atlas , GirlsUnit gunit, int num )
		{
			mLayerNum = num;

			mPage = 0;
			mChangeTime = ICON_CHANGE_TIME;

			GUnit = gunit;
			mAtlas = atlas;

			mBuffIcons = new AeLayerAtlas[mLayerNum];
			for ( int i = 0; i < mLayerNum; i++ )
			{
				mBuffIcons[i] = ae["Buff" + ( i + 1 ).ToString()] as AeLayerAtlas;
				mBuffIcons[i].Visible = false;
			}
		}

		public void Delete()
		{
			mAtlas = null;
			GUnit = null;
			mBuffIcons = null;
		}

		public void Update()
		{
			// A missing or dead unit hides every slot and leaves the paging state as it is.
			if ( GUnit == null || GUnit.IsDead )
			{
				for ( int i = 0; i < mBuffIcons.Length; i++ )
				{
					mBuffIcons[i].Visible = false;
				}
				return;
			}

			if ( MaxPage > 1 )
			{
				// The page flips every ICON_CHANGE_TIME seconds and wraps to 0 after the last
				// page.
				mChangeTime -= Time.deltaTime;
				if ( mChangeTime < 0.0f )
				{
					mChangeTime = ICON_CHANGE_TIME;
					mPage++;
					if ( mPage == MaxPage )
					{
						mPage = 0;
					}
				}
			}
			else
			{
				// With one page or none, the paging state is reset, so a later overflow starts
				// from page 0 with a full delay.
				mPage = 0;
				mChangeTime = ICON_CHANGE_TIME;
			}

			string icon;
			int num;
			for ( int i = 0; i < mBuffIcons.Length; i++ )
			{
				// Slot i shows buff page * layers + i. For example, on page 1 of 7 buffs with 6
				// layers, only slot 0 (buff 6) is visible.
				num = mPage * mLayerNum + i;
				if ( num < GUnit.m_DispBuff.Count )
				{
					icon = GetIcon( GUnit.m_DispBuff[num].mBuffer );
					mBuffIcons[i].Texture = mAtlas[icon];
					mBuffIcons[i].Visible = true;
				}
				else
				{
					mBuffIcons[i].Visible = false;
				}
			}
		}

		private string GetIcon( BUFFER buf )
		{
			switch ( buf )
			{
				case BUFFER.DMG_UP_P:   // 攻撃力上昇:人間
				case BUFFER.DMG_UP_E:   // 攻撃力上昇:機械
				case BUFFER.DMG_UP_G:   // 攻撃力上昇:全体
					return "DMG_UP";
				case BUFFER.HIT_UP:     // 命中率上昇
					return "HIT_UP";
				case BUFFER.HIT_DOWN:   // 命中率低下
					return "HIT_DOWN";
				case BUFFER.DEF_UP:     // 防御力上昇
					return "DEF_UP";
				case BUFFER.DEF_DOWN:   // 防御力低下
					return "DEF_DOWN";
				case BUFFER.DMG_DOWN_P: // 攻撃力低下:人間
				case BUFFER.DMG_DOWN_E: // 攻撃力低下:機械
				case BUFFER.DMG_DOWN_G: // 攻撃力低下:全体
					return "DMG_DOWN";
				case BUFFER.DMG_NONE_P: // 攻撃力無効:人間
				case BUFFER.DMG_NONE_E: // 攻撃力無効:機械
				case BUFFER.DMG_NONE_G: // 攻撃力無効:全体
					return "DMG_NONE";
				case BUFFER.GUTS:       // ガッツ
					return "GUTS";
				case BUFFER.HEAT:       // 異常発熱
					return "HEAT";
				case BUFFER.SYSERROR:   // システムエラー
					return "SYSERROR";
				case BUFFER.NOISE:      // ノイズ
					return "NOISE";
				case BUFFER.FEAR:       // 恐怖
					return "FEAR";
			}
			// Buffs not listed above map to the NONE icon name.
			return "NONE";
		}
	}
}

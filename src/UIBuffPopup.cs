/*
 * Shows a one-shot popup naming a battle buff. Load creates the Ae player asynchronously. SetBuff
 * sets the buff's name and plays the marker chosen from MarkerName. Disp draws the popup at a
 * position until the animation ends.
 */
using Garrimex;
using System;
using System.Collections.Generic;

public class UIBuffPopup {
	private AePlayer		mAe;
	private BUFFER			mBuff = BUFFER.NONE;

	/// <summary>
	/// DMG_DOWN and DMG_NONE buffs also use the "Up" marker.
	/// </summary>
	static private Dictionary< BUFFER, string > MarkerName = new Dictionary<BUFFER, string>(){
		{ BUFFER.DMG_UP_P,	"Up"		},
		{ BUFFER.DMG_UP_E,	"Up"		},
		{ BUFFER.DMG_UP_G,	"Up"		},
		{ BUFFER.HIT_UP,	"Up"		},
		{ BUFFER.HIT_DOWN,	"Down"		},
		{ BUFFER.DEF_UP,	"Up"		},
		{ BUFFER.DEF_DOWN,	"Down"		},
		{ BUFFER.DMG_DOWN_P,"Up"		},
		{ BUFFER.DMG_DOWN_E,"Up"		},
		{ BUFFER.DMG_DOWN_G,"Up"		},
		{ BUFFER.DMG_NONE_P,"Up"		},
		{ BUFFER.DMG_NONE_E,"Up"		},
		{ BUFFER.DMG_NONE_G,"Up"		},
		{ BUFFER.GUTS,		"Up"		},
		{ BUFFER.HEAT,		"Abnormal"	},
		{ BUFFER.SYSERROR,	"Abnormal"	},
		{ BUFFER.NOISE,		"Abnormal"	},
		{ BUFFER.FEAR,		"Abnormal"	},
	};

	public void Load() {
		Loader.AePlayer.CreateAsync( "Ae/Battle/Buff", "Atlas/BattleMain", ( AePlayer ae ) => {
			mAe = ae;
		});
	}

	public void Delete() {
		if( mAe != null ) {
			mAe.Delete();
			mAe = null;
		}
	}

	public void SetBuff( BUFFER buff ) {
		if( mAe != null ) {
			// Repeating the current buff does nothing until Disp resets mBuff to NONE after the
			// animation ends.
			if( mBuff != buff ) {
				mBuff = buff;
				mAe[ "Buff" ].String = OriginData.ArmsBuffers[ mBuff.ToString() ].Name;
				// A buff missing from MarkerName, such as NONE, makes this lookup throw
				// KeyNotFoundException.
				mAe.Play( MarkerName[ mBuff ] );
				mAe.Loop = false;
			}
		}
	}

	public void Disp( float x, float y ) {
		if( ( mAe == null ) || ( mAe.EndFrame ) ) {
			// Resetting mBuff lets the same buff be shown again.
			mBuff = BUFFER.NONE;
			return;
		}
		mAe.X = x;
		mAe.Y = y;
		mAe.Disp();
	}
}

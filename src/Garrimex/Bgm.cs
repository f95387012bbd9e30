/*
 * Static wrapper around one Sound.Player for background music. Init must run before Play or
 * Update, and Update passes the current Volume to the player on each call while it is active.
 */
using UnityEngine;

namespace Garrimex {
public class Bgm
{
	public static float Volume { get; set; }

	static Sound.Player player_;
	
	public static Sound.Player Play( AudioClip clip, bool loop = true )
	{
		player_.Play( clip, 1.0f, Volume, loop, 255 );
		return player_;
	}

	public static void Init( GameObject go )
	{
		Volume = 1.0f;
		player_ = new Sound.Player( go );
	}

	public static void Update()
	{
		if ( player_.Active ) {
			player_.Update( Volume );
		}
	}
}

}

/*
 * Plays a voice line from DataVoices through VoicePlayer on channel ch and returns the line's
 * text, for example for a caption.
 */
using UnityEngine;
using Garrimex;

public class SoundUtil {
	public SoundUtil() {
	}

	public static string PlayGirlsVoice( string gid, string voice_id, int ch = 0 ) {
		var v = DataVoices.List[ gid ][ voice_id ];
		VoicePlayer.Play( OriginData.GetVoicePath( v.Voice, gid ), ch );
		return v.Text;
	}

	public static string PlaySysVoice( string voice_id, int ch = 0 ) {
		// System voices use the fixed "SUBCAPTAIN" key in place of a girl id.
		var v = DataVoices.List[ "SUBCAPTAIN" ][ voice_id ];
		VoicePlayer.Play( OriginData.GetVoicePath( v.Voice, "SUBCAPTAIN" ), ch );
		return v.Text;
	}
}

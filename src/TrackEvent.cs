/*
 * Collects key/value pairs for one AppsFlyer rich event and sends them. Open names the event and
 * empties the parameters, Add sets them, Push sends them, and Close or OnDestroy releases the
 * dictionary. Every method carries Conditional("SG_TRACK_ON"), so calls to it are compiled away
 * unless that symbol is defined.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrackEvent {
	static string af_event;
	static Dictionary<string, string> Event = null;

	/// <summary>
	/// Init must run first to configure AppsFlyer; Event is created here if a previous Close released it.
	/// </summary>
	[System.Diagnostics.Conditional("SG_TRACK_ON")]
	public static void Open( string id ) {
		af_event = id;
		if( Event == null ) {
			Event = new Dictionary<string, string>();
		}
		Event.Clear();
	}

	[System.Diagnostics.Conditional("SG_TRACK_ON")]
	public static void Close() {
		if( Event != null ) {
			Event.Clear();
			Event = null;
		}
	}

	[System.Diagnostics.Conditional("SG_TRACK_ON")]
	public static void Add( string key, string ev ) {
		// Adding a key again overwrites its value; Add needs the dictionary that Init or Open
		// creates.
		if( Event.ContainsKey( key ) ) {
			Event[ key ] = ev;
		}
		else {
			Event.Add( key, ev );
		}
	}

	[System.Diagnostics.Conditional("SG_TRACK_ON")]
	public static void Push() {
		// Push leaves the parameters in place, so a second Push resends the same set.
		AppsFlyer.trackRichEvent( af_event, Event );
	}

	[System.Diagnostics.Conditional("SG_TRACK_ON")]
	public static void Init() {
		AppsFlyer.setAppsFlyerKey( "YOUR_APPSFLYER_DEV_KEY" );
		AppsFlyer.setAppID( "YOUR_APP_ID" );
		if( Event == null ) {
			Event = new Dictionary<string, string>();
		}
	}

	[System.Diagnostics.Conditional("SG_TRACK_ON")]
	public static void OnDestroy() {
		if( Event != null ) {
			Event.Clear();
			Event = null;
		}
	}
}

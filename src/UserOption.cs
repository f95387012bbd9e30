/// <summary>
/// Holds the player's option settings (cinema, battle, gacha, resolution, bloom, volumes and push
/// toggles) and moves them between this object, UnityEngine.PlayerPrefs and a Garrimex binary
/// stream. The constructor runs Init for defaults, and a later LoadVer call reads a stream written
/// in that method's layout. Each loader prefers PlayerPrefs whenever the "Option" string key is
/// non-empty, but still consumes its full count of ints from the reader so the stream stays aligned
/// for whatever reads next. SaveVer0001 writes every setting both to PlayerPrefs and to the stream,
/// and every loader finishes by setting the three Garrimex audio volumes.
/// </summary>
public class UserOption
{
	/// <summary>
	/// Enum values are stored as plain ints in PlayerPrefs and the stream, so HIGH is 0 and NORMAL
	/// is 1; renumbering members changes what already saved data means.
	/// </summary>
	public enum RESOLUTION : int
	{
		HIGH = 0,
		NORMAL = 1,
	}

	/// <summary>
	/// Stored as its int value, so a missing PlayerPrefs key reads as 0, which is CONTINUITY.
	/// </summary>
	public enum SPRESERVATION : int
	{
		CONTINUITY = 0,
		ONCE = 1,
	}

	public enum SPEED : int
	{
		NORMAL = 0,
		FAST = 1,
	}

	/// <summary>
	/// Only Init runs here; stream values arrive only when one of the LoadVer methods is called
	/// afterwards.
	/// </summary>
	public UserOption ()
	{
		Init ();
	}

	public bool CinemaSkip {
		get;
		set;
	}

	public bool CinemaUIDisp {
		get;
		set;
	}

	public SPRESERVATION SPRepeat {
		get;
		set;
	}

	public SPEED BattleSpeedLow {
		get;
		set;
	}

	public SPEED BattleSpeedHigh {
		get;
		set;
	}

	public bool BattleAuto {
		get;
		set;
	}

	public bool BattleAutoSp {
		get;
		set;
	}

	public bool AutoBattleOff {
		get;
		set;
	}

	/// <summary>
	/// A plain int, unlike the SPEED-typed BattleSpeedLow and BattleSpeedHigh; Init sets 0 and
	/// loaders copy the stored number without any range check.
	/// </summary>
	public int BattleSpeed {
		get;
		set;
	}

	public bool GachaSkip {
		get;
		set;
	}

	public bool PowerUpSkip {
		get;
		set;
	}

	public bool BloomOff {
		get;
		set;
	}

	public RESOLUTION ResolutionLevel {
		get;
		set;
	}

	/// <summary>
	/// The setter is private, so only Init and the LoadVer methods change it; Init sets true and
	/// each loader overwrites it from PlayerPrefs or the stream.
	/// </summary>
	public bool ResolutionOn {
		get;
		private set;
	}

	/// <summary>
	/// Volumes are whole percents: the loaders divide by 100 to get the Garrimex channel level, so
	/// 50 becomes 0.5f and 100 becomes 1.0f, with no clamping.
	/// </summary>
	public int BgmVolume {
		get;
		set;
	}

	public int SeVolume {
		get;
		set;
	}

	public int VoiceVolume {
		get;
		set;
	}

	public bool NoticePush {
		get;
		set;
	}

	/// <summary>
	/// Init assigns neither this nor InstantMissionPush nor GachaEventPush, so all three hold the
	/// auto-property default false until a loader sets them.
	/// </summary>
	public bool EventMissionPush {
		get;
		set;
	}

	public bool InstantMissionPush {
		get;
		set;
	}

	public bool GachaEventPush {
		get;
		set;
	}

	public bool ProbePush {
		get;
		set;
	}

	public bool RepairPush {
		get;
		set;
	}

	public bool ObservationPush {
		get;
		set;
	}

	public bool BattlePointPush {
		get;
		set;
	}

	/// <summary>
	/// Sets defaults before any load; ResolutionLevel is the only value Init reads from
	/// PlayerPrefs, so a level stored by an earlier SaveVer0001 takes effect even before a stream
	/// is loaded.
	/// </summary>
	void Init ()
	{
		CinemaSkip = false;
		GachaSkip = false;
		PowerUpSkip = false;
		AutoBattleOff = true;
		ResolutionOn = true;
		// Passing -1 as the default makes an absent key return -1, which this negative check maps
		// to NORMAL; a stored 0 gives HIGH and a stored 1 gives NORMAL.
		if (UnityEngine.PlayerPrefs.GetInt ("ResolutionLevel", -1) < 0) {
			ResolutionLevel = RESOLUTION.NORMAL;
		} else {
			// The key exists here because the check above returned 0 or more; the cast does not
			// check range, so a stored 2 would yield an unnamed RESOLUTION value.
			ResolutionLevel = (RESOLUTION)UnityEngine.PlayerPrefs.GetInt ("ResolutionLevel");
		}
		BgmVolume = 50;
		SeVolume = 100;
		VoiceVolume = 100;
		ObservationPush = true;
		RepairPush = true;
		NoticePush = true;
		ProbePush = true;
		BattlePointPush = true;
		BattleAuto = false;
		BattleAutoSp = false;
		BattleSpeed = 0;
		BattleSpeedLow = SPEED.NORMAL;
		BattleSpeedHigh = SPEED.NORMAL;
		// BloomOff starts true; LoadVer0005 forces it false, and LoadVer0006 is the only loader
		// that reads it from storage.
		BloomOff = true;
		CinemaUIDisp = false;
		SPRepeat = SPRESERVATION.CONTINUITY;
	}

	/// <summary>
	/// Reads the oldest layout of 18 ints. CinemaUIDisp, SPRepeat, BattleSpeedLow, BattleSpeedHigh,
	/// BattleAutoSp, BattlePointPush and BloomOff are not touched, so they keep their Init or
	/// earlier values.
	/// </summary>
	public void LoadVer0001 (Garrimex.BinaryReader reader)
	{
		// load stays true only when PlayerPrefs hold no option set; it chooses between copying the
		// stream into fields and merely skipping past the stream's values.
		bool load = true;
		// SaveVer0001 stores a non-empty marker under this key, and PlayerPrefs returns an empty
		// string for a missing key, so a non-empty value means options were saved to PlayerPrefs
		// on this device.
		string id = UnityEngine.PlayerPrefs.GetString ("Option");
		if (string.IsNullOrEmpty (id) == false) {
			// Booleans are stored as ints and any non-zero value reads as true, so 1 and 7 both
			// give true; a missing key reads as 0 and so false.
			CinemaSkip = UnityEngine.PlayerPrefs.GetInt ("CinemaSkip") == 0 ? false : true;
			GachaSkip = UnityEngine.PlayerPrefs.GetInt ("GachaSkip") == 0 ? false : true;
			PowerUpSkip = UnityEngine.PlayerPrefs.GetInt ("PowerUpSkip") == 0 ? false : true;
			AutoBattleOff = UnityEngine.PlayerPrefs.GetInt ("AutoBattleOff") == 0 ? false : true;
			ResolutionOn = UnityEngine.PlayerPrefs.GetInt ("ResolutionOn") == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)UnityEngine.PlayerPrefs.GetInt ("ResolutionLevel");
			// Volume keys pass explicit defaults of 50 and 100, matching Init, so a missing volume
			// key does not mute the channel; the other ints fall back to 0.
			BgmVolume = UnityEngine.PlayerPrefs.GetInt ("BgmVolume", 50);
			SeVolume = UnityEngine.PlayerPrefs.GetInt ("SeVolume", 100);
			VoiceVolume = UnityEngine.PlayerPrefs.GetInt ("VoiceVolume", 100);
			NoticePush = UnityEngine.PlayerPrefs.GetInt ("NoticePush") == 0 ? false : true;
			EventMissionPush = UnityEngine.PlayerPrefs.GetInt ("EventMissionPush") == 0 ? false : true;
			InstantMissionPush = UnityEngine.PlayerPrefs.GetInt ("InstantMissionPush") == 0 ? false : true;
			GachaEventPush = UnityEngine.PlayerPrefs.GetInt ("GachaEventPush") == 0 ? false : true;
			ProbePush = UnityEngine.PlayerPrefs.GetInt ("ProbePush") == 0 ? false : true;
			RepairPush = UnityEngine.PlayerPrefs.GetInt ("RepairPush") == 0 ? false : true;
			ObservationPush = UnityEngine.PlayerPrefs.GetInt ("ObservationPush") == 0 ? false : true;
			BattleAuto = UnityEngine.PlayerPrefs.GetInt ("BattleAuto") == 0 ? false : true;
			BattleSpeed = UnityEngine.PlayerPrefs.GetInt ("BattleSpeed");
			load = false;
		}

		if (load) {
			// Field order here defines this layout: three skip flags, AutoBattleOff, ResolutionOn
			// and ResolutionLevel, three volumes, seven push toggles, BattleAuto and BattleSpeed.
			CinemaSkip = reader.GetInt () == 0 ? false : true;
			GachaSkip = reader.GetInt () == 0 ? false : true;
			PowerUpSkip = reader.GetInt () == 0 ? false : true;
			AutoBattleOff = reader.GetInt () == 0 ? false : true;
			ResolutionOn = reader.GetInt () == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)reader.GetInt ();
			BgmVolume = reader.GetInt ();
			SeVolume = reader.GetInt ();
			VoiceVolume = reader.GetInt ();
			NoticePush = reader.GetInt () == 0 ? false : true;
			EventMissionPush = reader.GetInt () == 0 ? false : true;
			InstantMissionPush = reader.GetInt () == 0 ? false : true;
			GachaEventPush = reader.GetInt () == 0 ? false : true;
			ProbePush = reader.GetInt () == 0 ? false : true;
			RepairPush = reader.GetInt () == 0 ? false : true;
			ObservationPush = reader.GetInt () == 0 ? false : true;
			BattleAuto = reader.GetInt () == 0 ? false : true;
			BattleSpeed = reader.GetInt ();
		} else {
			// Exactly 18 reads, one per field assigned in the other branch, so the reader ends at
			// the same position either way; changing either count shifts every later read.
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
		}

		// Runs after both branches so audio matches whichever source supplied the values; for
		// example BgmVolume 50 sets Garrimex.Bgm.Volume to 0.5f.
		Garrimex.Bgm.Volume = BgmVolume / 100.0f;
		Garrimex.Se.Volume = SeVolume / 100.0f;
		Garrimex.Voice.Volume = VoiceVolume / 100.0f;
	}

	/// <summary>
	/// Same layout as LoadVer0001 with BattleSpeedLow and BattleSpeedHigh appended, making 20 ints;
	/// the PlayerPrefs branch reads the same two keys.
	/// </summary>
	public void LoadVer0002 (Garrimex.BinaryReader reader)
	{
		bool load = true;
		string id = UnityEngine.PlayerPrefs.GetString ("Option");
		if (string.IsNullOrEmpty (id) == false) {
			CinemaSkip = UnityEngine.PlayerPrefs.GetInt ("CinemaSkip") == 0 ? false : true;
			GachaSkip = UnityEngine.PlayerPrefs.GetInt ("GachaSkip") == 0 ? false : true;
			PowerUpSkip = UnityEngine.PlayerPrefs.GetInt ("PowerUpSkip") == 0 ? false : true;
			AutoBattleOff = UnityEngine.PlayerPrefs.GetInt ("AutoBattleOff") == 0 ? false : true;
			ResolutionOn = UnityEngine.PlayerPrefs.GetInt ("ResolutionOn") == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)UnityEngine.PlayerPrefs.GetInt ("ResolutionLevel");
			BgmVolume = UnityEngine.PlayerPrefs.GetInt ("BgmVolume", 50);
			SeVolume = UnityEngine.PlayerPrefs.GetInt ("SeVolume", 100);
			VoiceVolume = UnityEngine.PlayerPrefs.GetInt ("VoiceVolume", 100);
			NoticePush = UnityEngine.PlayerPrefs.GetInt ("NoticePush") == 0 ? false : true;
			EventMissionPush = UnityEngine.PlayerPrefs.GetInt ("EventMissionPush") == 0 ? false : true;
			InstantMissionPush = UnityEngine.PlayerPrefs.GetInt ("InstantMissionPush") == 0 ? false : true;
			GachaEventPush = UnityEngine.PlayerPrefs.GetInt ("GachaEventPush") == 0 ? false : true;
			ProbePush = UnityEngine.PlayerPrefs.GetInt ("ProbePush") == 0 ? false : true;
			RepairPush = UnityEngine.PlayerPrefs.GetInt ("RepairPush") == 0 ? false : true;
			ObservationPush = UnityEngine.PlayerPrefs.GetInt ("ObservationPush") == 0 ? false : true;
			BattleAuto = UnityEngine.PlayerPrefs.GetInt ("BattleAuto") == 0 ? false : true;
			BattleSpeed = UnityEngine.PlayerPrefs.GetInt ("BattleSpeed");
			// Enum casts take the stored int unchecked; a missing key gives 0, which is
			// SPEED.NORMAL.
			BattleSpeedLow = (SPEED)UnityEngine.PlayerPrefs.GetInt ("BattleSpeedLow");
			BattleSpeedHigh = (SPEED)UnityEngine.PlayerPrefs.GetInt ("BattleSpeedHigh");
			load = false;
		}

		if (load) {
			CinemaSkip = reader.GetInt () == 0 ? false : true;
			GachaSkip = reader.GetInt () == 0 ? false : true;
			PowerUpSkip = reader.GetInt () == 0 ? false : true;
			AutoBattleOff = reader.GetInt () == 0 ? false : true;
			ResolutionOn = reader.GetInt () == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)reader.GetInt ();
			BgmVolume = reader.GetInt ();
			SeVolume = reader.GetInt ();
			VoiceVolume = reader.GetInt ();
			NoticePush = reader.GetInt () == 0 ? false : true;
			EventMissionPush = reader.GetInt () == 0 ? false : true;
			InstantMissionPush = reader.GetInt () == 0 ? false : true;
			GachaEventPush = reader.GetInt () == 0 ? false : true;
			ProbePush = reader.GetInt () == 0 ? false : true;
			RepairPush = reader.GetInt () == 0 ? false : true;
			ObservationPush = reader.GetInt () == 0 ? false : true;
			BattleAuto = reader.GetInt () == 0 ? false : true;
			BattleSpeed = reader.GetInt ();
			BattleSpeedLow = (SPEED)reader.GetInt ();
			BattleSpeedHigh = (SPEED)reader.GetInt ();
		} else {
			// Twenty skipped reads, matching the twenty fields the other branch assigns.
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt (); // BattleSpeedLow
			reader.GetInt (); // BattleSpeedHigh
		}

		Garrimex.Bgm.Volume = BgmVolume / 100.0f;
		Garrimex.Se.Volume = SeVolume / 100.0f;
		Garrimex.Voice.Volume = VoiceVolume / 100.0f;
	}

	/// <summary>
	/// Extends the LoadVer0002 layout with BattlePointPush, placed between ObservationPush and
	/// BattleAuto, for 21 ints in total.
	/// </summary>
	public void LoadVer0004 (Garrimex.BinaryReader reader)
	{
		bool load = true;
		string id = UnityEngine.PlayerPrefs.GetString ("Option");
		if (string.IsNullOrEmpty (id) == false) {
			CinemaSkip = UnityEngine.PlayerPrefs.GetInt ("CinemaSkip") == 0 ? false : true;
			GachaSkip = UnityEngine.PlayerPrefs.GetInt ("GachaSkip") == 0 ? false : true;
			PowerUpSkip = UnityEngine.PlayerPrefs.GetInt ("PowerUpSkip") == 0 ? false : true;
			AutoBattleOff = UnityEngine.PlayerPrefs.GetInt ("AutoBattleOff") == 0 ? false : true;
			ResolutionOn = UnityEngine.PlayerPrefs.GetInt ("ResolutionOn") == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)UnityEngine.PlayerPrefs.GetInt ("ResolutionLevel");
			BgmVolume = UnityEngine.PlayerPrefs.GetInt ("BgmVolume", 50);
			SeVolume = UnityEngine.PlayerPrefs.GetInt ("SeVolume", 100);
			VoiceVolume = UnityEngine.PlayerPrefs.GetInt ("VoiceVolume", 100);
			NoticePush = UnityEngine.PlayerPrefs.GetInt ("NoticePush") == 0 ? false : true;
			EventMissionPush = UnityEngine.PlayerPrefs.GetInt ("EventMissionPush") == 0 ? false : true;
			InstantMissionPush = UnityEngine.PlayerPrefs.GetInt ("InstantMissionPush") == 0 ? false : true;
			GachaEventPush = UnityEngine.PlayerPrefs.GetInt ("GachaEventPush") == 0 ? false : true;
			ProbePush = UnityEngine.PlayerPrefs.GetInt ("ProbePush") == 0 ? false : true;
			RepairPush = UnityEngine.PlayerPrefs.GetInt ("RepairPush") == 0 ? false : true;
			ObservationPush = UnityEngine.PlayerPrefs.GetInt ("ObservationPush") == 0 ? false : true;
			BattlePointPush = UnityEngine.PlayerPrefs.GetInt ("BattlePointPush") == 0 ? false : true;
			BattleAuto = UnityEngine.PlayerPrefs.GetInt ("BattleAuto") == 0 ? false : true;
			BattleSpeed = UnityEngine.PlayerPrefs.GetInt ("BattleSpeed");
			BattleSpeedLow = (SPEED)UnityEngine.PlayerPrefs.GetInt ("BattleSpeedLow");
			BattleSpeedHigh = (SPEED)UnityEngine.PlayerPrefs.GetInt ("BattleSpeedHigh");
			load = false;
		}

		if (load) {
			CinemaSkip = reader.GetInt () == 0 ? false : true;
			GachaSkip = reader.GetInt () == 0 ? false : true;
			PowerUpSkip = reader.GetInt () == 0 ? false : true;
			AutoBattleOff = reader.GetInt () == 0 ? false : true;
			ResolutionOn = reader.GetInt () == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)reader.GetInt ();
			BgmVolume = reader.GetInt ();
			SeVolume = reader.GetInt ();
			VoiceVolume = reader.GetInt ();
			NoticePush = reader.GetInt () == 0 ? false : true;
			EventMissionPush = reader.GetInt () == 0 ? false : true;
			InstantMissionPush = reader.GetInt () == 0 ? false : true;
			GachaEventPush = reader.GetInt () == 0 ? false : true;
			ProbePush = reader.GetInt () == 0 ? false : true;
			RepairPush = reader.GetInt () == 0 ? false : true;
			ObservationPush = reader.GetInt () == 0 ? false : true;
			// BattlePointPush sits here in the stream, before BattleAuto; moving it would shift
			// BattleAuto and both speeds by one slot.
			BattlePointPush = reader.GetInt () == 0 ? false : true;
			BattleAuto = reader.GetInt () == 0 ? false : true;
			BattleSpeed = reader.GetInt ();
			BattleSpeedLow = (SPEED)reader.GetInt ();
			BattleSpeedHigh = (SPEED)reader.GetInt ();
		} else {
			// 21 skips, one per field in the load branch including BattlePointPush.
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt (); // BattleSpeedLow
			reader.GetInt (); // BattleSpeedHigh
		}

		Garrimex.Bgm.Volume = BgmVolume / 100.0f;
		Garrimex.Se.Volume = SeVolume / 100.0f;
		Garrimex.Voice.Volume = VoiceVolume / 100.0f;
	}

	/// <summary>
	/// Adds BattleAutoSp after BattleAuto, giving 22 ints, and ends by forcing BloomOff to false
	/// whichever source supplied the rest.
	/// </summary>
	public void LoadVer0005 (Garrimex.BinaryReader reader)
	{
		bool load = true;
		string id = UnityEngine.PlayerPrefs.GetString ("Option");
		if (string.IsNullOrEmpty (id) == false) {
			CinemaSkip = UnityEngine.PlayerPrefs.GetInt ("CinemaSkip") == 0 ? false : true;
			GachaSkip = UnityEngine.PlayerPrefs.GetInt ("GachaSkip") == 0 ? false : true;
			PowerUpSkip = UnityEngine.PlayerPrefs.GetInt ("PowerUpSkip") == 0 ? false : true;
			AutoBattleOff = UnityEngine.PlayerPrefs.GetInt ("AutoBattleOff") == 0 ? false : true;
			ResolutionOn = UnityEngine.PlayerPrefs.GetInt ("ResolutionOn") == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)UnityEngine.PlayerPrefs.GetInt ("ResolutionLevel");
			BgmVolume = UnityEngine.PlayerPrefs.GetInt ("BgmVolume", 50);
			SeVolume = UnityEngine.PlayerPrefs.GetInt ("SeVolume", 100);
			VoiceVolume = UnityEngine.PlayerPrefs.GetInt ("VoiceVolume", 100);
			NoticePush = UnityEngine.PlayerPrefs.GetInt ("NoticePush") == 0 ? false : true;
			EventMissionPush = UnityEngine.PlayerPrefs.GetInt ("EventMissionPush") == 0 ? false : true;
			InstantMissionPush = UnityEngine.PlayerPrefs.GetInt ("InstantMissionPush") == 0 ? false : true;
			GachaEventPush = UnityEngine.PlayerPrefs.GetInt ("GachaEventPush") == 0 ? false : true;
			ProbePush = UnityEngine.PlayerPrefs.GetInt ("ProbePush") == 0 ? false : true;
			RepairPush = UnityEngine.PlayerPrefs.GetInt ("RepairPush") == 0 ? false : true;
			ObservationPush = UnityEngine.PlayerPrefs.GetInt ("ObservationPush") == 0 ? false : true;
			BattlePointPush = UnityEngine.PlayerPrefs.GetInt ("BattlePointPush") == 0 ? false : true;
			BattleAuto = UnityEngine.PlayerPrefs.GetInt ("BattleAuto") == 0 ? false : true;
			// BattleAutoSp is read only by this loader and LoadVer0006; older layouts leave it at
			// Init's false.
			BattleAutoSp = UnityEngine.PlayerPrefs.GetInt ("BattleAutoSp") == 0 ? false : true;
			BattleSpeed = UnityEngine.PlayerPrefs.GetInt ("BattleSpeed");
			BattleSpeedLow = (SPEED)UnityEngine.PlayerPrefs.GetInt ("BattleSpeedLow");
			BattleSpeedHigh = (SPEED)UnityEngine.PlayerPrefs.GetInt ("BattleSpeedHigh");
			load = false;
		}

		if (load) {
			CinemaSkip = reader.GetInt () == 0 ? false : true;
			GachaSkip = reader.GetInt () == 0 ? false : true;
			PowerUpSkip = reader.GetInt () == 0 ? false : true;
			AutoBattleOff = reader.GetInt () == 0 ? false : true;
			ResolutionOn = reader.GetInt () == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)reader.GetInt ();
			BgmVolume = reader.GetInt ();
			SeVolume = reader.GetInt ();
			VoiceVolume = reader.GetInt ();
			NoticePush = reader.GetInt () == 0 ? false : true;
			EventMissionPush = reader.GetInt () == 0 ? false : true;
			InstantMissionPush = reader.GetInt () == 0 ? false : true;
			GachaEventPush = reader.GetInt () == 0 ? false : true;
			ProbePush = reader.GetInt () == 0 ? false : true;
			RepairPush = reader.GetInt () == 0 ? false : true;
			ObservationPush = reader.GetInt () == 0 ? false : true;
			BattlePointPush = reader.GetInt () == 0 ? false : true;
			BattleAuto = reader.GetInt () == 0 ? false : true;
			BattleAutoSp = reader.GetInt () == 0 ? false : true;
			BattleSpeed = reader.GetInt ();
			BattleSpeedLow = (SPEED)reader.GetInt ();
			BattleSpeedHigh = (SPEED)reader.GetInt ();
		} else {
			// 22 skips, matching the load branch including BattleAutoSp.
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();// BattleSpeedLow
			reader.GetInt ();// BattleSpeedHigh
		}

		Garrimex.Bgm.Volume = BgmVolume / 100.0f;
		Garrimex.Se.Volume = SeVolume / 100.0f;
		Garrimex.Voice.Volume = VoiceVolume / 100.0f;
		// Runs after both branches, so BloomOff ends false for this layout even though neither
		// PlayerPrefs nor the stream carries a value for it here.
		BloomOff = false;
	}

	/// <summary>
	/// Reads the 25-int layout that adds CinemaUIDisp, SPRepeat and BloomOff and orders every field
	/// exactly as SaveVer0001 writes them.
	/// </summary>
	public void LoadVer0006 (Garrimex.BinaryReader reader)
	{
		bool load = true;
		string id = UnityEngine.PlayerPrefs.GetString ("Option");
		if (string.IsNullOrEmpty (id) == false) {
			CinemaSkip = UnityEngine.PlayerPrefs.GetInt ("CinemaSkip") == 0 ? false : true;
			CinemaUIDisp = UnityEngine.PlayerPrefs.GetInt ("CinemaUIDisp") == 0 ? false : true;
			// A missing key reads as 0, SPRESERVATION.CONTINUITY, the same value Init sets.
			SPRepeat = (SPRESERVATION)UnityEngine.PlayerPrefs.GetInt ("SPRepeat");
			BattleSpeedLow = (SPEED)UnityEngine.PlayerPrefs.GetInt ("BattleSpeedLow");
			BattleSpeedHigh = (SPEED)UnityEngine.PlayerPrefs.GetInt ("BattleSpeedHigh");
			BattleAuto = UnityEngine.PlayerPrefs.GetInt ("BattleAuto") == 0 ? false : true;
			BattleAutoSp = UnityEngine.PlayerPrefs.GetInt ("BattleAutoSp") == 0 ? false : true;
			AutoBattleOff = UnityEngine.PlayerPrefs.GetInt ("AutoBattleOff") == 0 ? false : true;
			BattleSpeed = UnityEngine.PlayerPrefs.GetInt ("BattleSpeed");
			GachaSkip = UnityEngine.PlayerPrefs.GetInt ("GachaSkip") == 0 ? false : true;
			PowerUpSkip = UnityEngine.PlayerPrefs.GetInt ("PowerUpSkip") == 0 ? false : true;
			ResolutionOn = UnityEngine.PlayerPrefs.GetInt ("ResolutionOn") == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)UnityEngine.PlayerPrefs.GetInt ("ResolutionLevel");
			// This layout is the only one that reads BloomOff from storage; a missing key gives 0
			// and so false.
			BloomOff = UnityEngine.PlayerPrefs.GetInt ("BloomOff") == 0 ? false : true;
			BgmVolume = UnityEngine.PlayerPrefs.GetInt ("BgmVolume", 50);
			SeVolume = UnityEngine.PlayerPrefs.GetInt ("SeVolume", 100);
			VoiceVolume = UnityEngine.PlayerPrefs.GetInt ("VoiceVolume", 100);
			NoticePush = UnityEngine.PlayerPrefs.GetInt ("NoticePush") == 0 ? false : true;
			EventMissionPush = UnityEngine.PlayerPrefs.GetInt ("EventMissionPush") == 0 ? false : true;
			InstantMissionPush = UnityEngine.PlayerPrefs.GetInt ("InstantMissionPush") == 0 ? false : true;
			GachaEventPush = UnityEngine.PlayerPrefs.GetInt ("GachaEventPush") == 0 ? false : true;
			ProbePush = UnityEngine.PlayerPrefs.GetInt ("ProbePush") == 0 ? false : true;
			RepairPush = UnityEngine.PlayerPrefs.GetInt ("RepairPush") == 0 ? false : true;
			ObservationPush = UnityEngine.PlayerPrefs.GetInt ("ObservationPush") == 0 ? false : true;
			BattlePointPush = UnityEngine.PlayerPrefs.GetInt ("BattlePointPush") == 0 ? false : true;
			load = false;
		}

		// This order must stay identical to the writer.Add sequence in SaveVer0001; for example
		// the ninth int is BattleSpeed in both.
		if (load) {
			CinemaSkip = reader.GetInt () == 0 ? false : true;
			CinemaUIDisp = reader.GetInt () == 0 ? false : true;
			SPRepeat = (SPRESERVATION)reader.GetInt ();
			BattleSpeedLow = (SPEED)reader.GetInt ();
			BattleSpeedHigh = (SPEED)reader.GetInt ();
			BattleAuto = reader.GetInt () == 0 ? false : true;
			BattleAutoSp = reader.GetInt () == 0 ? false : true;
			AutoBattleOff = reader.GetInt () == 0 ? false : true;
			BattleSpeed = reader.GetInt ();
			GachaSkip = reader.GetInt () == 0 ? false : true;
			PowerUpSkip = reader.GetInt () == 0 ? false : true;
			ResolutionOn = reader.GetInt () == 0 ? false : true;
			ResolutionLevel = (RESOLUTION)reader.GetInt ();
			BloomOff = reader.GetInt () == 0 ? false : true;
			BgmVolume = reader.GetInt ();
			SeVolume = reader.GetInt ();
			VoiceVolume = reader.GetInt ();
			NoticePush = reader.GetInt () == 0 ? false : true;
			EventMissionPush = reader.GetInt () == 0 ? false : true;
			InstantMissionPush = reader.GetInt () == 0 ? false : true;
			GachaEventPush = reader.GetInt () == 0 ? false : true;
			ProbePush = reader.GetInt () == 0 ? false : true;
			RepairPush = reader.GetInt () == 0 ? false : true;
			ObservationPush = reader.GetInt () == 0 ? false : true;
			BattlePointPush = reader.GetInt () == 0 ? false : true;
		} else {
			// 25 skips, one for each field assigned in the load branch.
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
			reader.GetInt ();
		}

		Garrimex.Bgm.Volume = BgmVolume / 100.0f;
		Garrimex.Se.Volume = SeVolume / 100.0f;
		Garrimex.Voice.Volume = VoiceVolume / 100.0f;
	}

	/// <summary>
	/// Writes every setting twice: to PlayerPrefs under the key names the loaders read, and to the
	/// stream as 25 ints. Booleans become 1 or 0 and enums their int value.
	/// </summary>
	public void SaveVer0001 (Garrimex.BinaryBuilder writer)
	{
		// Setting this marker makes every later LoadVer call take its PlayerPrefs branch, because
		// the loaders test only whether this string is non-empty.
		UnityEngine.PlayerPrefs.SetString ("Option", "Option");
		UnityEngine.PlayerPrefs.SetInt ("CinemaSkip", CinemaSkip ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("CinemaUIDisp", CinemaUIDisp ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("SPRepeat", (int)SPRepeat);
		UnityEngine.PlayerPrefs.SetInt ("BattleSpeedLow", (int)BattleSpeedLow);
		UnityEngine.PlayerPrefs.SetInt ("BattleSpeedHigh", (int)BattleSpeedHigh);
		UnityEngine.PlayerPrefs.SetInt ("BattleAuto", BattleAuto ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("BattleAutoSp", BattleAutoSp ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("AutoBattleOff", AutoBattleOff ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("BattleSpeed", BattleSpeed);
		UnityEngine.PlayerPrefs.SetInt ("GachaSkip", GachaSkip ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("PowerUpSkip", PowerUpSkip ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("ResolutionOn", ResolutionOn ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("ResolutionLevel", (int)ResolutionLevel);
		UnityEngine.PlayerPrefs.SetInt ("BloomOff", BloomOff ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("BgmVolume", BgmVolume);
		UnityEngine.PlayerPrefs.SetInt ("SeVolume", SeVolume);
		UnityEngine.PlayerPrefs.SetInt ("VoiceVolume", VoiceVolume);
		UnityEngine.PlayerPrefs.SetInt ("NoticePush", NoticePush ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("EventMissionPush", EventMissionPush ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("InstantMissionPush", InstantMissionPush ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("GachaEventPush", GachaEventPush ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("ProbePush", ProbePush ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("RepairPush", RepairPush ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("ObservationPush", ObservationPush ? 1 : 0);
		UnityEngine.PlayerPrefs.SetInt ("BattlePointPush", BattlePointPush ? 1 : 0);

		// Stream order follows LoadVer0006 field for field; inserting or moving a value here needs
		// the same change in that method's load branch and its skip count.
		writer.Add (CinemaSkip ? 1 : 0);
		writer.Add (CinemaUIDisp ? 1 : 0);
		writer.Add ((int)SPRepeat);
		writer.Add ((int)BattleSpeedLow);
		writer.Add ((int)BattleSpeedHigh);
		writer.Add (BattleAuto ? 1 : 0);
		writer.Add (BattleAutoSp ? 1 : 0);
		writer.Add (AutoBattleOff ? 1 : 0);
		writer.Add (BattleSpeed);
		writer.Add (GachaSkip ? 1 : 0);
		writer.Add (PowerUpSkip ? 1 : 0);
		writer.Add (ResolutionOn ? 1 : 0);
		writer.Add ((int)ResolutionLevel);
		writer.Add (BloomOff ? 1 : 0);
		writer.Add (BgmVolume);
		writer.Add (SeVolume);
		writer.Add (VoiceVolume);
		writer.Add (NoticePush ? 1 : 0);
		writer.Add (EventMissionPush ? 1 : 0);
		writer.Add (InstantMissionPush ? 1 : 0);
		writer.Add (GachaEventPush ? 1 : 0);
		writer.Add (ProbePush ? 1 : 0);
		writer.Add (RepairPush ? 1 : 0);
		writer.Add (ObservationPush ? 1 : 0);
		writer.Add (BattlePointPush ? 1 : 0);
	}

	public void OnDestroy ()
	{
	}
}

/*
 * Holds the player's whole game state in static collections and syncs it both with a binary save
 * file and with the game server. ROOT keeps the account identity, balances and capacity caps, and
 * each nested holder class wraps a dictionary keyed by the server's DUID. Server calls go through
 * BaseAPI.AddQueue and apply each response in a callback; list refreshes snapshot the old holder,
 * clear it and reuse objects whose DUID comes back. Init must run first, because loaders read into
 * the Root, Option, UserSort and UserOvservation objects it creates, and Save does nothing until a
 * load or NewData has set FirstLoaded. A save payload starts with a version id that picks its
 * loader from a parallel table, and current saves end with a 4-byte checksum over every earlier
 * byte.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using LitJson;
using System.Linq;
using System;

/// <summary>
/// セーブ・ロードを行ってデータを保管する。
/// 作成済みのデータが存在しない場合は、新規作成を行って返す。
/// </summary>
public class UserData
{
	/// <summary>
	/// Marker for the "new" badge on held entries. The NewFlagRead methods move NEW to READ and the
	/// NewFlagOff methods move READ to NONE, so an entry needs both calls, in that order, to lose
	/// its mark.
	/// </summary>
	public enum NEW_FLAG
	{
		NEW = 0,
		READ = 1,
		NONE = 2,
	}

	// 開始時の所持数限界値
	public const int	START_GIRLS_MAX			= 100;	// 開始時の女の子数
	public const int	START_ROBOTS_MAX		= 100;	// 開始時のロボット数
	public const int	START_ARMS_MAX			= 200;	// 開始時の武装数
	public const int	START_MATERIALS_MAX		= 200;	// 開始時の強化素材数
	/// <summary>
	/// Sizes the TEAMS array that NewData creates; a loaded save instead uses the team count stored
	/// in the file.
	/// </summary>
	public const int	START_TEAM_MAX			= 4;	// 開始時の部隊数
	public const int	START_FRIEND_MAX		= 30;	// 開始時のフレンド数

	// DISP = 表示上の限界値
	public const int	STARBATCH_DISP_MAX		= 9999; // スターバッチ表示上の最大値
	public const int	RESOURCE_LIMIT			= 9999999;  // リソースの本体の最大値
	/// <summary>
	/// Upper bound applied through ROOT.CreditLimit when credit comes from the save file, login,
	/// battle results or the credit API.
	/// </summary>
	public const int	CREDIT_LIMIT			= 999999999; // クレジットの本体の最大値
	public const int	FRIEND_REQ_MAX			= 30;		// フレンド申請の最大値
	public const int 	ITEM_DISP_LIMIT 		= 9999;
	public const int 	FOOD_DISP_LIMIT 		= 9999;

	public	const	int		BGM_VOLUME_INI	= 50;	// BGMボリューム初期値
	public	const	int		SE_VOLUME_INI	= 100;	// SEのボリューム初期値
	public	const	int		VOICE_VOLUME_INI= 100;	// ボイスのボリューム初期値
	public	const	float	SUBARMS_VOLUME	= 0.8f;

	/// <summary>
	/// Index into VERSION_ID and SaveFunc used by Save. Value 0 selects the "VR01.15" id and
	/// SaveVer0001, whose layout LoadVer0009 reads back.
	/// </summary>
	private const int VersionNow = 0;

	// フレンド
	public class FRIENDS
	{
		/// <summary>
		/// Keyed by the user DUID taken from the ID field of each friend's user JSON.
		/// </summary>
		private Dictionary<int, HoldFriend> Holder;

		/// <summary>
		/// Virtual so FRIEND_REQS can substitute the fixed request limit; here it follows the
		/// account's friend cap, which login and battle results can change.
		/// </summary>
		public virtual int HOLDER_MAX {
			get { return UserData.Root.FriendHolderMax; }
		}
		public int HOLDER_CNT {
			get { return Holder.Count; }
		}
		/// <summary>
		/// True once the count reaches the cap, so a cap of 30 with 30 entries already counts as
		/// full.
		/// </summary>
		public bool IsMaxOver
		{
			get { return HOLDER_CNT >= HOLDER_MAX; }
		}
		/// <summary>
		/// Returns null for an unknown DUID instead of throwing.
		/// </summary>
		public HoldFriend this[int duid] {
			get { return Holder.ContainsKey(duid) ? Holder[duid] : null; }
		}
		public Dictionary<int, HoldFriend>.KeyCollection Keys
		{
			get { return Holder.Keys; }
		}
		public Dictionary<int, HoldFriend>.ValueCollection Values
		{
			get { return Holder.Values; }
		}

		public FRIENDS()
		{
			Holder = new Dictionary<int, HoldFriend>();
		}

		//!< フレンドの削除
		public void Delete(int duid)
		{
			if (Holder[duid] != null) {
				Holder[duid].Clear();
				Holder.Remove(duid);
			}
		}

		// 解放
		public void OnDestroy()
		{
			// Holder is set to null, so this object must not be used after OnDestroy;
			// UserData.Clear discards it right after calling this.
			if (Holder != null) {
				foreach (var h in Holder.Values) {
					if (h != null) { h.Clear(); }
				}
				Holder = null;
			}
		}

		//!< サーバデータ -> フレンド用
		public void Set(	
			JsonData user, JsonData pilot, JsonData robot, JsonData arms1, JsonData arms2, int request_id, int friend_id)
		{
			// A DUID already present is updated in place, so references other code holds stay
			// valid; otherwise a new HoldFriend is added.
			int duid = BaseAPI.getInt(user, BaseAPI.DATA.ID);
			if (Holder.ContainsKey(duid)) {
				Holder[duid].SetServerData(user, pilot, robot, arms1, arms2, request_id, friend_id);
			} else {
				Holder.Add(duid, new HoldFriend(user, pilot, robot, arms1, arms2, request_id, friend_id));
			}
		}

		//!< New表示の終了
		public void NewFlagOff()
		{
			// Only READ entries are cleared here; entries still NEW keep their badge until
			// NewFlagRead has run.
			foreach (var h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.READ) { h.NewState = NEW_FLAG.NONE; }
			}
		}

		//!< Newの開封
		public void NewFlagRead()
		{
			foreach (var h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.NEW) { h.NewState = NEW_FLAG.READ; }
			}
		}

		public void LoadVer0001(Garrimex.BinaryReader reader)
		{
			// The layout is a count followed by that many HoldFriend records, matching
			// SaveVer0001; a duplicate DUID in the data would make Dictionary.Add throw.
			int length = reader.GetInt();
			for (int i = 0; i < length; i++) {
				HoldFriend friend = HoldFriend.LoadVer0001(reader);
				Holder.Add(friend.UserDUID, friend);
			}
		}

		public void SaveVer0001(Garrimex.BinaryBuilder writer)
		{
			// 端末内の物だけを保存
			writer.Add(HOLDER_CNT);
			// The count written just before lets LoadVer0001 know how many records follow.
			foreach (var h in Holder.Values) {
				HoldFriend.SaveVer0001(h, writer);
			}
		}

		/// <summary>
		/// Mark-and-sweep refresh: every friend is unmarked now, the first queued step re-marks
		/// each friend the server list returns, and the second queued step deletes the unmarked
		/// rest and then calls cb. It works on UserData.Friends rather than on this instance.
		/// </summary>
		public virtual void ServerRead(System.Action cb = null)
		{
			foreach (HoldFriend f in UserData.Friends.Values) {
				f.IsUpdate = false;
			}

			BaseAPI.AddQueue(() => {
				WebAPI.Friend.get_list(() => {
					for (int i = 0; i < BaseAPI.Length; i++) {
						JsonData user = BaseAPI.getData(i, BaseAPI.DATA.USER);
						// The request id is passed as -1 because these entries are friends, while
						// the friend id comes from the list.
						UserData.Friends.Set(
							user,
							BaseAPI.getData(i, BaseAPI.DATA.PILOT),
							BaseAPI.getData(i, BaseAPI.DATA.ROBOT),
							BaseAPI.getData(i, BaseAPI.DATA.ARMS1),
							BaseAPI.getData(i, BaseAPI.DATA.ARMS2),
							-1,
							BaseAPI.getInt(i, BaseAPI.DATA.FRIEND_ID));
						int duid = BaseAPI.getInt(user, BaseAPI.DATA.ID);
						// Indexing succeeds here because Set has just added or updated this DUID.
						UserData.Friends[duid].IsUpdate = true;
					}
				});
			});

			BaseAPI.AddQueue(() => {
				// The values are copied to a list first because Delete removes from the
				// dictionary, which cannot change while it is being enumerated.
				List<HoldFriend> list = new List<HoldFriend>(UserData.Friends.Values);
				foreach (HoldFriend f in list) {
					if (!f.IsUpdate) {
						UserData.Friends.Delete(f.UserDUID);
					}
				}

				if (cb != null) { cb(); }
			});
			return;
		}
	}

	// フレンド申請
	public class FRIEND_REQS : UserData.FRIENDS
	{
		/// <summary>
		/// Requests use the fixed FRIEND_REQ_MAX instead of the account's friend cap.
		/// </summary>
		public override int HOLDER_MAX {
			get { return UserData.FRIEND_REQ_MAX; }
		}

		/// <summary>
		/// Unlike the base class, the whole mark-and-sweep runs inside ServerRead_Recv in the same
		/// callback as the response, and cb runs after it.
		/// </summary>
		public override void ServerRead(System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Friend.get_request_list(() => {
					ServerRead_Recv(BaseAPI.MethodData);
					if (cb != null) { cb(); }
				});
			});
		}

		/// <summary>
		/// Same mark-and-sweep as FRIENDS.ServerRead, applied to UserData.FriendRequests, with the
		/// request list passed in as an argument.
		/// </summary>
		public void ServerRead_Recv(JsonData data)
		{
			foreach (HoldFriend f in UserData.FriendRequests.Values) {
				f.IsUpdate = false;
			}

			// Null or a JSON boolean is taken as no requests, so nothing is re-marked and the
			// sweep below deletes every stored request.
			if (data != null && !data.IsBoolean) {
				for (int i = 0 ; i < data.Count ; i++) {
					JsonData user = BaseAPI.getData(data, i, BaseAPI.DATA.USER);
					// The friend id is passed as -1 because these are requests, while the request
					// id comes from the list.
					UserData.FriendRequests.Set(
						user,
						BaseAPI.getData(data, i, BaseAPI.DATA.PILOT),
						BaseAPI.getData(data, i, BaseAPI.DATA.ROBOT),
						BaseAPI.getData(data, i, BaseAPI.DATA.ARMS1),
						BaseAPI.getData(data, i, BaseAPI.DATA.ARMS2),
						BaseAPI.getInt(data, i, BaseAPI.DATA.REQUEST_ID),
						-1);
					int duid = BaseAPI.getInt(user, BaseAPI.DATA.ID);
					UserData.FriendRequests[duid].IsUpdate = true;
				}
			}

			List<HoldFriend> list = new List<HoldFriend>(UserData.FriendRequests.Values);
			foreach (HoldFriend f in list) {
				if (!f.IsUpdate) {
					UserData.FriendRequests.Delete(f.UserDUID);
				}
			}
		}
	}

	//!< 宇宙地図画面データ
	public class UNIVERSEMAP_DATA
	{
		/// <summary>
		/// Field initializers have created the arrays before this body runs. Empty strings mark
		/// free favorite slots, which GetFreeFavoriteMissionSpace and IndexOfFavoriteMission depend
		/// on.
		/// </summary>
		public UNIVERSEMAP_DATA()
		{
			AngleY = 180.0f;
			for (int i = 0 ; i < FavoriteMission.Length ; i++) {
				FavoriteMission[i] = string.Empty;
			}
			for (int i = 0 ; i < 2 ; i++) {
				MainMissionHistory[i] = string.Empty;
				ProveMissionHistory[i] = string.Empty;
			}
		}

		public	void	OnDestroy()
		{
		}

		/// <summary>
		/// Returns the slot holding this mission id, or -1 when it is not a favorite, as
		/// Array.IndexOf does.
		/// </summary>
		public int IndexOfFavoriteMission(string mission)
		{
			return Array.IndexOf<string>(FavoriteMission, mission);
		}

		/// <summary>
		/// Emptying rather than removing keeps all ten slots, so other favorites keep their
		/// indexes.
		/// </summary>
		public void DeleteFavoriteMission(int i)
		{
			FavoriteMission[i] = string.Empty;
		}

		/// <summary>
		/// First empty slot, or -1 when all ten are taken; callers must check for -1 before writing
		/// into the array.
		/// </summary>
		public int GetFreeFavoriteMissionSpace()
		{
			return Array.IndexOf<string>(FavoriteMission, string.Empty);
		}

		/// <summary>
		/// Two-entry history, newest first: with [A, B] and mission C the result is [C, A] and B is
		/// dropped.
		/// </summary>
		public void SetMainMissionHistory(string mission)
		{
			MainMissionHistory[1] = MainMissionHistory[0];
			MainMissionHistory[0] = mission;
		}

		public void SetProveMissionHistory(string mission)
		{
			ProveMissionHistory[1] = ProveMissionHistory[0];
			ProveMissionHistory[0] = mission;
		}

		/// <summary>
		/// Read order must match SaveVer0001: the flag as an int, the angle, then 10 favorite
		/// strings, 2 main history strings and 2 prove history strings.
		/// </summary>
		public void LoadVer0001(Garrimex.BinaryReader reader)
		{
			AllwaysShow		= reader.GetInt() == 1;
			AngleY			= reader.GetFloat();
			for (int i = 0 ; i < FavoriteMission.Length ; i++) {
				FavoriteMission[i] = reader.GetString();
			}
			for (int i = 0 ; i < MainMissionHistory.Length ; i++) {
				MainMissionHistory[i] = reader.GetString();
			}
			for (int i = 0 ; i < ProveMissionHistory.Length ; i++) {
				ProveMissionHistory[i] = reader.GetString();
			}
		}

		public void SaveVer0001(Garrimex.BinaryBuilder writer)
		{
			// The bool is stored as the int 1 or 0 and read back by comparing with 1.
			writer.Add(AllwaysShow ? 1 : 0);
			writer.Add(AngleY);
			for (int i = 0 ; i < FavoriteMission.Length ; i++) {
				writer.Add(FavoriteMission[i]);
			}
			for (int i = 0 ; i < MainMissionHistory.Length ; i++) {
				writer.Add(MainMissionHistory[i]);
			}
			for (int i = 0 ; i < ProveMissionHistory.Length ; i++) {
				writer.Add(ProveMissionHistory[i]);
			}
		}

		public bool			AllwaysShow;
		public float		AngleY;
		public string[]		FavoriteMission = new string[10];
		public string[]		MainMissionHistory = new string[2];
		public string[]		ProveMissionHistory = new string[2];
	}

	//!< アカウント
	public class ROOT
	{
		public bool IsNewUser = false;	//!< 新規ユーザー

		/// <summary>
		/// Fills every field with new-account defaults, then lets NewGame restore the identity from
		/// PlayerPrefs when they were written for this PROJECT.
		/// </summary>
		public ROOT()
		{
			// 新規作成時に初期化される値を適切に設定しておく
			UserID = string.Empty;
			UserName = string.Empty;
			TakeoverId = string.Empty;
			UserLevel = 1;
			UserExperienceLast = 0;
			UserExperience = 0;
			StarBatch = 0;
			StarBatchBuy = 0;
			ObservatoryMax	= 2;
			RepairDockMax	= 2;
			RobotHolderMax	= START_ROBOTS_MAX;
			PilotHolderMax	= START_GIRLS_MAX;
			ArmsHolderMax	= START_ARMS_MAX;
			FriendHolderMax = START_FRIEND_MAX;
			MaterialHolderMax = START_MATERIALS_MAX;
			TeamListMax = 1;
			CookingActive = new COOKING_ACTIVE();
			CookingGirlDUID = -1;
			StarBadgeGachaDiscount = true;
			Credit = 0;
			FriendSearchId = string.Empty;
			IsNewUser = false;
			VoteTicket = 0;
			ExpUp = new EXP_UP();

			// 今はセーブデータが開始時、必ず始めから
			NewGame(false);
		}

		/// <summary>
		/// Written first in the save payload and into PlayerPrefs; ProjectCheck and NewGame compare
		/// against it to reject data that was stored for something else.
		/// </summary>
		public string PROJECT {
			get { return "SELVATO"; }
		}
		public string VERSION_PKG {
			get { return Garrimex.Define.VERSION_PKG; }
		}
		public string VERSION_RES {
			get { return Garrimex.Define.VERSION_RES; }
		}
		public string UserID {
			get;
			private set;
		}
		public string TakeoverId {
			get;
			private set;
		}
		public string UserName {
			get;
			private set;
		}
		public int UserLevel {
			get;
			private set;
		}
		public int UserExperienceLast {
			get;
			private set;
		}
		public int UserExperience {
			get;
			private set;
		}
		public int StarBatch {
			get;
			private set;
		}
		public int StarBatchBuy {
			get;
			private set;
		}
		/// <summary>
		/// Combined badge count from both sources; SetServerData_StarBatch reports spending from
		/// the change in each part.
		/// </summary>
		public int StarBatchSum {
			get { return StarBatch + StarBatchBuy; }
		}
		/// <summary>
		/// Clamped copy for display only: 8000 free plus 3000 bought gives a sum of 11000, shown as
		/// 9999.
		/// </summary>
		public int StarBatchDisp {
			get { return StarBatchSum <= STARBATCH_DISP_MAX
					? StarBatchSum : STARBATCH_DISP_MAX; }
		}
		public int ObservatoryMax {
			get;
			private set;
		}
		public int RepairDockMax {
			get;
			private set;
		}
		public int RobotHolderMax {
			get;
			private set;
		}
		public int PilotHolderMax {
			get;
			private set;
		}
		public int ArmsHolderMax {
			get;
			private set;
		}
		public int FriendHolderMax {
			get;
			private set;
		}
		public int MaterialHolderMax {
			get;
			private set;
		}
		public int TeamListMax {
			get;
			private set;
		}
		/// <summary>
		/// Public setter. Login sets it from the server's tutorial flag, and
		/// GIRLS.FatigueLocalRecovery does nothing while it is true.
		/// </summary>
		public bool IsTutorial {
			get;
			set;
		}
		public COOKING_ACTIVE CookingActive {
			get;
			private set;
		}
		public int CookingGirlDUID	{ get; set; }
		public bool StarBadgeGachaDiscount {
			get;
			private set;
		}
		public string FriendSearchId {
			get;
			private set;
		}
		public int Credit {
			get;
			set;
		}	// クレジット
		public int VoteTicket {
			get;
			set;
		}	// 投票チケット数
		public EXP_UP ExpUp {
			get;
			private set;
		}

		/// <summary>
		/// Compiled into calls only when SG_LOG is defined; otherwise the compiler drops every call
		/// to it.
		/// </summary>
		[System.Diagnostics.Conditional("SG_LOG")]
		private void DumpPlayerPrefs()
		{
		}

		// 解放
		public void OnDestroy()
		{
			CookingActive = null;
			ExpUp = null;
		}

		/// <summary>
		/// 新規アカウント
		/// </summary>
		public void NewGame(bool reset = false)
		{
			// A missing key gives null, which counts as a mismatch below, just as a different
			// stored value does.
			string project = PlayerPrefs.HasKey("PROJECT") ? PlayerPrefs.GetString("PROJECT") : null;
			// On reset, or when PlayerPrefs belong to another project, the identity is wiped and
			// PROJECT is stored as an empty string, so later calls keep taking this branch until
			// SaveVer0001 writes the real PROJECT.
			if (reset || project == null || project != PROJECT) {
				// 新しく始めるときのデータと違うなら初期化を行う
				UserID = string.Empty;
				UserName = string.Empty;
				TakeoverId = string.Empty;
				PlayerPrefs.SetString("PROJECT",	string.Empty);
				// VERSION_RES falls back to the package version with ".000" appended, so "1.2"
				// becomes "1.2.000", and the result is persisted.
				if (string.IsNullOrEmpty(Garrimex.Define.VERSION_RES)) {
					// 起動時での指定がないとき、ストアのバージョンで作成する
					Garrimex.Define.VERSION_RES = Garrimex.Define.VERSION_PKG + ".000";
					PlayerPrefs.SetString("VERSION_RES", Garrimex.Define.VERSION_RES);
				}
				PlayerPrefs.SetString("UserID",		UserID);
				PlayerPrefs.SetString("TakeoverId",	TakeoverId);
				PlayerPrefs.SetString("UserName",	UserName);
			} else {
				// On a matching project, identity and resource version come from PlayerPrefs,
				// which SaveVer0001 writes before each save.
				Garrimex.Define.VERSION_RES = PlayerPrefs.GetString("VERSION_RES");
				UserID = PlayerPrefs.GetString("UserID");
				TakeoverId = PlayerPrefs.GetString("TakeoverId");
				UserName = PlayerPrefs.GetString("UserName");
			}
			// 端末にUserIDが存在しないなら新規ユーザ
			if (UserID == null || UserID.Length <= 0) {
				// An empty or missing UserID means the device has no account yet.
				IsNewUser = true;
			} else {
				IsNewUser = false;
			}
		}

		/// <summary>
		/// Consumes the first string of the payload, so it must run before Root.LoadVer0001 reads
		/// the rest.
		/// </summary>
		public bool	ProjectCheck(Garrimex.BinaryReader reader)
		{
			string project = reader.GetString();
			if (project == PROJECT) { return true; }
			return false;
		}

		/// <summary>
		/// PlayerPrefs win over the save data for the four identity strings; the save data's copy
		/// is used only when the PlayerPrefs value is empty.
		/// </summary>
		public void LoadVer0001(Garrimex.BinaryReader reader)
		{
			// 端末に保存された値を先に読み込む
			Garrimex.Define.VERSION_RES	= PlayerPrefs.GetString("VERSION_RES");
			UserID			= PlayerPrefs.GetString("UserID");
			TakeoverId		= PlayerPrefs.GetString("TakeoverId");
			UserName		= PlayerPrefs.GetString("UserName");

			if (string.IsNullOrEmpty(Garrimex.Define.VERSION_RES)) {
				Garrimex.Define.VERSION_RES	= reader.GetString();
			} else {
				// The string is still consumed so the reader stays aligned with the fields that
				// follow.
				reader.GetString();
			}
			if (string.IsNullOrEmpty(UserID)) {
				UserID			= reader.GetString();
			} else {
				reader.GetString();
			}
			if (string.IsNullOrEmpty(TakeoverId)) {
				TakeoverId		= reader.GetString();
			} else {
				reader.GetString();
			}
			if (string.IsNullOrEmpty(UserName)) {
				UserName		= reader.GetString();
			} else {
				reader.GetString();
			}
			// The remaining fields come straight from the data, in the order SaveVer0001 writes
			// them.
			UserLevel			= reader.GetInt();
			UserExperienceLast	= reader.GetInt();
			UserExperience	= reader.GetInt();
			StarBatch		= reader.GetInt();
			StarBatchBuy	= reader.GetInt();
			ObservatoryMax	= reader.GetInt();
			RepairDockMax	= reader.GetInt();
			RobotHolderMax	= reader.GetInt();
			PilotHolderMax	= reader.GetInt();
			ArmsHolderMax	= reader.GetInt();
			FriendHolderMax	= reader.GetInt();
			MaterialHolderMax = reader.GetInt();
			TeamListMax = reader.GetInt();
			// C# evaluates arguments left to right, so the cooking id string is read before the
			// remaining-ticks long, matching the save order.
			CookingActive.Load(reader.GetString(), reader.GetLong());
			CookingGirlDUID = reader.GetInt();
			StarBadgeGachaDiscount = reader.GetInt() == 1 ? true : false;
			// Clamped to CREDIT_LIMIT in case the stored value exceeds it.
			Credit	= CreditLimit(reader.GetInt());	// クレジット
			FriendSearchId = reader.GetString();
			VoteTicket = reader.GetInt();
		}
		/// <summary>
		/// Persists the identity to PlayerPrefs first, then calls NewGame, which now finds a
		/// matching PROJECT, reloads identity and VERSION_RES from those prefs and updates
		/// IsNewUser, all before the binary record is written.
		/// </summary>
		public void SaveVer0001(Garrimex.BinaryBuilder writer)
		{
			// 次の起動用にオンメモリ内に保存する
			PlayerPrefs.SetString("PROJECT",		PROJECT);
			PlayerPrefs.SetString("VERSION_RES",	Garrimex.Define.VERSION_RES);
			PlayerPrefs.SetString("UserID",			UserID);
			PlayerPrefs.SetString("TakeoverId",		TakeoverId);
			PlayerPrefs.SetString("UserName",		UserName);

			NewGame();	// 必要な初期データなどを構築する
			
			// The field order here defines the layout that LoadVer0001 reads; reordering one side
			// without the other misaligns every later read.
			writer.Add(PROJECT);
			writer.Add(Garrimex.Define.VERSION_RES);
			writer.Add(UserID);
			writer.Add(TakeoverId);
			writer.Add(UserName);
			writer.Add(UserLevel);
			writer.Add(UserExperienceLast);
			writer.Add(UserExperience);
			writer.Add(StarBatch);
			writer.Add(StarBatchBuy);
			writer.Add(ObservatoryMax);
			writer.Add(RepairDockMax);
			writer.Add(RobotHolderMax);
			writer.Add(PilotHolderMax);
			writer.Add(ArmsHolderMax);
			writer.Add(FriendHolderMax);
			writer.Add(MaterialHolderMax);
			writer.Add(TeamListMax);
			writer.Add(CookingActive.ID);
			// Cooking is saved as its id plus the ticks remaining at save time.
			writer.Add(CookingActive.GetRemainTicks());
			writer.Add(CookingGirlDUID);
			writer.Add(StarBadgeGachaDiscount ? 1 : 0);
			writer.Add(Credit);	// クレジット
			writer.Add(FriendSearchId);
			writer.Add(VoteTicket);
		}

		//!< ユーザー登録(新規作成)
		public void UserRegist(string username)
		{
			UserName = username;
		}

		//!< バックアップデータを作成
		public void BackUp(string tid)
		{
			TakeoverId = tid;
		}

		//!< サーバーから取得した値の格納
		public void SetResult(int lv, int exp, int credit, int friend_max)
		{
			// The old level is kept so the level-up tracking event fires only when the new level
			// is higher; the old experience moves to UserExperienceLast.
			int LastLevel = UserLevel;
			
			UserLevel = lv;
			UserExperienceLast = UserExperience;
			UserExperience = exp;
			Credit = CreditLimit(credit);	// クレジット
			FriendHolderMax = friend_max;
			
			if (LastLevel < UserLevel)
			{
				TrackEvent.Open("af_level_achieved");
				TrackEvent.Add("af_level", UserData.Root.UserLevel.ToString());
				TrackEvent.Push();
			}
		}

		//!< ユーザーの次のレベルまでの経験値を取得
		public int GetNextExp()
		{
			// Reads the table at the next level: at level 5 the result is ExpUser[6] minus the
			// current experience. From next level 100 on it reads index next_lv - 1, so level 99
			// reads ExpUser[99].
			int next_lv = UserLevel + 1;
			int max_exp = 0;
			max_exp = (next_lv >= 100 ? OriginData.ExpUser[next_lv - 1] : OriginData.ExpUser[next_lv]);
			return max_exp - UserExperience;
		}

		//!< 現在所有してるクレジットが上限を超えていた場合、上限に丸める
		public int CreditLimit(int value)
		{
			// Only the upper bound is enforced; a negative value is returned unchanged.
			if (value > UserData.CREDIT_LIMIT) {
				value = UserData.CREDIT_LIMIT;
			}
			return value;
		}

		//!< スターバッチのガチャ時、通常時の値段切り替え
		public void	SetStarBadgeGachaDiscount(bool flag)
		{
			StarBadgeGachaDiscount = flag;
		}

		//!< 新規＆復帰ログイン時専用
		public void Login(System.Action cb = null)
		{
			// ユーザー情報(可変リスト)を取得
			BaseAPI.AddQueue(() => {
				// Login queues the login request, which fills profile and caps, then sets the
				// device token, queues LoginAll, checks pending purchases and drop history, and
				// queues cb last, after everything this method queues.
				WebAPI.User.login(() => {
					UserName = BaseAPI.getString(BaseAPI.DATA.NICKNAME);
					FriendSearchId = BaseAPI.getString(BaseAPI.DATA.FRIEND_SEARCH_ID);
					UserLevel = BaseAPI.getInt(BaseAPI.DATA.LV);
					UserExperience = BaseAPI.getInt(BaseAPI.DATA.EXP);
					RobotHolderMax = BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_ROBOT);
					PilotHolderMax = BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_PILOT);
					ArmsHolderMax = BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_ARMS);
					FriendHolderMax = BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_FRIEND);
					MaterialHolderMax = BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_MATERIALS);
					TeamListMax = BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_TEAM);
					ObservatoryMax = BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_OBSERVE);
					RepairDockMax = BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_REPAIR);
					// The tutorial flag arrives as an int; only 1 counts as true.
					IsTutorial = BaseAPI.getInt(BaseAPI.DATA.TUTORIAL) == 1 ? true : false;
				});
			});

			// デバイストークンをセットする
			UserData.Device.SetDeviceToken();

			// ログインAPI関連をまとめて取得
			BaseAPI.AddQueue(LoginAll);

			// データの古いインターラプトが溜まるのを防ぐため、現状は残ってたら閉じていく
			CheckIncompleteTransaction();

			// 依頼履歴
			UserData.DropList.CheckServerDataExist();
			UserData.DropList.ServerRead();

			BaseAPI.AddQueue(cb);
		}
		/// <summary>
		/// Runs as a queued step of Login. Shallow copies of the girl, robot and arms holders are
		/// taken before the request so that objects already loaded can be reused by DUID once the
		/// holders are cleared.
		/// </summary>
		private void LoginAll()
		{
			// 前ロボット情報を退避する
			Dictionary<int, HoldGirl> old_girls_holder = new Dictionary<int, HoldGirl>(UserData.Girls.Holder);
			Dictionary<int, HoldRobot> old_robots_holder = new Dictionary<int, HoldRobot>(UserData.Robots.Holder);
			Dictionary<int, HoldArms> old_arms_holder = new Dictionary<int, HoldArms>(UserData.Arms.Holder);

			// 固定リストの取得
			BaseAPI.AddQueue(() => {
				WebAPI.User.login_all(() => {
					// 女の子IDを取得
					JsonData girls = BaseAPI.getData(BaseAPI.DATA.GIRL_ID);
					// Clearing and then re-adding drops any held girl the server no longer lists,
					// while reused objects keep the details already loaded.
					UserData.Girls.Holder.Clear();
					for (int i=0; i < girls.Count; i++) {
						int duid = BaseAPI.getInt(girls, i, BaseAPI.DATA.ID);
						HoldGirl girl = old_girls_holder.ContainsKey(duid) ? old_girls_holder[duid] : new HoldGirl();
						girl.SetListData(duid, BaseAPI.getString(girls, i, BaseAPI.DATA.TYPE));
						girl.UpdateVGID();
						UserData.Girls.Set(girl);
					}
					// ロボットIDを取得
					JsonData robots = BaseAPI.getData(BaseAPI.DATA.ROBOT_ID);
					UserData.Robots.Holder.Clear();
					for (int i=0; i < robots.Count; i++) {
						int duid = BaseAPI.getInt(robots, i, BaseAPI.DATA.ID);
						HoldRobot robot = old_robots_holder.ContainsKey(duid) ? old_robots_holder[duid] : new HoldRobot();
						robot.SetListData(duid, BaseAPI.getString(robots, i, BaseAPI.DATA.TYPE));
						UserData.Robots.Set(robot);
					}
					// 武装IDを取得
					JsonData arms_list = BaseAPI.getData(BaseAPI.DATA.ARMS_IDS);
					UserData.Arms.Holder.Clear();
					for (int i=0; i < arms_list.Count; i++) {
						int duid = BaseAPI.getInt(arms_list, i, BaseAPI.DATA.ID);
						HoldArms arms = old_arms_holder.ContainsKey(duid) ? old_arms_holder[duid] : new HoldArms();
						arms.SetListData(duid, BaseAPI.getString(arms_list, i, BaseAPI.DATA.TYPE));
						UserData.Arms.Set(arms);
					}

					// 自然回復している分のリソースを取得
					JsonData timeover = BaseAPI.getData(BaseAPI.DATA.TIMEOVER);
					// Resource totals including natural recovery are applied through
					// RESOURCE.ServerRead_Recv.
					UserData.Resource.ServerRead_Recv(timeover);

					// クレジットを取得する
					JsonData credit = BaseAPI.getData(BaseAPI.DATA.CREDIT);
					Credit = CreditLimit(BaseAPI.getInt(credit, BaseAPI.DATA.AMAOUNT));
					
					// スターバッチの取得
					JsonData star = BaseAPI.getData(BaseAPI.DATA.STAR);
					// Free and bought badges are stored separately; StarBatchSum adds them.
					StarBatch = BaseAPI.getInt(star, BaseAPI.DATA.STAR_DISTRIBUTE);
					StarBatchBuy = BaseAPI.getInt(star, BaseAPI.DATA.STAR_BUY);
					
					// フラグリストの取得
					JsonData flags = BaseAPI.getData(BaseAPI.DATA.FLAG);
					UserData.UFlag.ServerRead_Recv(flags);

					// 評議会報告書 作成済みフラグ ONの取り込み
					JsonData arms_data = BaseAPI.getData(BaseAPI.DATA.ARMS_DATA);
					// The recipe field is a comma-separated id list paired by position with the
					// status int array. Status 1 enables a recipe and sets its log flag, any other
					// value clears both, and ids missing from ArmsRecipe.Data are skipped.
					string recipe =  BaseAPI.getString(arms_data,BaseAPI.DATA.RECIPE);
					if( ! string.IsNullOrEmpty( recipe)) {
						var recipeArray = recipe.Split( ',' );
						var statusArray = BaseAPI.getIntArray(arms_data,BaseAPI.DATA.STATUS);
						for( int i = 0 ; i < recipeArray.Length ; ++ i){
							if( UserData.ArmsRecipe.Data.ContainsKey(  recipeArray[i])) {
								UserData.ArmsRecipe.Data[  recipeArray[i]].Enable = ( statusArray[i] == 1) ? true : false;
								UserData.ArmsRecipe.Data[  recipeArray[i]].IsCCCLog =  ( statusArray[i] == 1) ? true : false;
							}
						}
					}

					// 探査状態の取得
					JsonData probe_state = BaseAPI.getData(BaseAPI.DATA.GET_PROBE_STATE);
					// Every team's probe data is reset before the listed teams are filled in, so a
					// team absent from the response ends up with none.
					if (probe_state != null) {
						// GetMyUnits2がディフォルトでその機能を受け持つまでプローブデータを初期化する
						foreach(TeamData data in UserData.Teams.Fleet) {
							if (data != null) {
								data.mProbeData = null;
							}
						}
						for (int i = 0; i < probe_state.Count; i++) {
							int team_no = BaseAPI.getInt(probe_state, i, BaseAPI.DATA.NO);
							// The team number from the response indexes Teams directly.
							UserData.Teams[team_no].mProbeData = new TeamData.ProbeData(
								BaseAPI.getString(probe_state, i, BaseAPI.DATA.PROBE_AREA_ID),
								BaseAPI.getString(probe_state, i, BaseAPI.DATA.SERVER_AT),
								BaseAPI.getString(probe_state, i, BaseAPI.DATA.PROBE_AT),
								BaseAPI.getInt   (probe_state, i, BaseAPI.DATA.PROBE_STATE));
						}
					}

					// 素材情報の取得
					JsonData materials = BaseAPI.getData(BaseAPI.DATA.GET_MATERIAL);
					if (materials != null) {
						for(int i = 0 ; i < materials.Count;++ i){
							int duid = BaseAPI.getInt(materials, i, BaseAPI.DATA.ID);
							// Materials are merged rather than replaced: known DUIDs are updated,
							// new ones added, and held entries absent from the response stay.
							if( UserData.Materials.Holder.ContainsKey(duid) == false){
								var holdData = new HoldMaterial();
								holdData.SetServerData(materials[i]);
								UserData.Materials.Set(holdData);
							} else {
								UserData.Materials.Holder[duid].SetServerData(materials[i]);
							}
						}
					}

					// アイテムのデータを取得
					JsonData items = BaseAPI.getData(BaseAPI.DATA.ITEM);
					if (items != null) {
						for (int i=0; i < items.Count; i++) {
							string type = BaseAPI.getString(items, i, BaseAPI.DATA.TYPE);
							int quantity = BaseAPI.getInt(items, i, BaseAPI.DATA.QUANTITY);
							// Items are addressed by type string; each listed type gets its count
							// and the Get flag set.
							UserData.Items[type].Count = quantity;
							UserData.Items[type].Get = true;
						}
					}
			  		
					// フードのデータを取得
					JsonData foods = BaseAPI.getData(BaseAPI.DATA.FOOD);
					if (foods != null) {
						for (int i=0; i < foods.Count; i++) {
							string type = BaseAPI.getString(foods, i, BaseAPI.DATA.TYPE);
							int quantity = BaseAPI.getInt(foods, i, BaseAPI.DATA.QUANTITY);
							UserData.Foods.Data[type].Count = quantity;
						}
					}

					// 戦闘スコアを取得
					JsonData scores = BaseAPI.getData(BaseAPI.DATA.SCORE);
					// Scores are rebuilt from scratch. The JSON object maps to a dictionary keyed
					// by stage id text, and each key goes through int.Parse, so a non-numeric key
					// throws.
					UserData.StageScore.Data.Clear();
					var score = LitJson.JsonMapper.ToObject<Dictionary<string , object[] >>( scores.ToJson());
					foreach( KeyValuePair<string,object[]> kv in score) {
						int stageID = int.Parse( kv.Key);
						StageScoreData data = new StageScoreData(  stageID, kv.Value);
						UserData.StageScore.Data.Add( data.ID, data);
					}

					// 自分チーム情報(join2)の取得
					// UserData.Teams他、スカウトからチーム2名所属用
					JsonData join_data = BaseAPI.getData(BaseAPI.DATA.GETUNITS);
					// Only unlocked teams, 0 to TeamListMax - 1, are read from the units data and
					// set up.
					for (int i = 0; i < UserData.Root.TeamListMax; i++) {
						UserData.Teams[i].ServerRead_Recv2(join_data,i);
						UserData.Teams[i].SetupMember();
					}
					// 予備ユニーット取得
					JsonData reserve = BaseAPI.getData(BaseAPI.DATA.RESERVE);
					ServerRead_ReserveRecv(reserve);

					// 中断バトル
					JsonData interrupt = BaseAPI.getData(BaseAPI.DATA.INTERRUPT_RESULT);
					// The interrupted-battle result sits nested under a key of the same name; when
					// present it is applied the same way as in ServerRead_ArenaInterrupt.
					JsonData interrupt_result = BaseAPI.getData(interrupt, BaseAPI.DATA.INTERRUPT_RESULT);
					if (interrupt_result != null) {
						UserData.Root.SetResult(BaseAPI.getInt(interrupt_result, BaseAPI.DATA.LV),
												BaseAPI.getInt(interrupt_result, BaseAPI.DATA.EXP),
												BaseAPI.getInt(interrupt_result, BaseAPI.DATA.CREDIT),
												BaseAPI.getInt(interrupt_result, BaseAPI.DATA.HOLDER_MAX_FRIEND));

						// pilot（レベルと経験値）を更新
						JsonData pilot_exp2 = BaseAPI.getData(interrupt_result, BaseAPI.DATA.PILOT);
						if (pilot_exp2 != null) {
							for (int i = 0; i < pilot_exp2.Count; i++) {
								int duid = BaseAPI.getInt(pilot_exp2, i, BaseAPI.DATA.ID);
								// Girls are looked up by DUID among those loaded above; fatigue is
								// kept and only level and experience change.
								HoldGirl girl = UserData.Girls[duid];
								int new_lv = BaseAPI.getInt(pilot_exp2, i, BaseAPI.DATA.LV);
								int new_exp = BaseAPI.getInt(pilot_exp2, i, BaseAPI.DATA.EXP);
								girl.SetResult(new_exp, new_lv, girl.Fatigue);
							}
						}

						// pilot, robot, item配列取得
						// material 素材の一括
						JsonData others = BaseAPI.getData(interrupt_result, BaseAPI.DATA.OTHER_NEW);
						if (others != null) {
							for (int i = 0; i < others.Count; i++) {
								string type = BaseAPI.getString(others[i], BaseAPI.DATA.REWARD_TYPE);
								JsonData reward = BaseAPI.getData(others[i], BaseAPI.DATA.REWARD);
								// Reward types other than the three listed are ignored.
								switch (type) {
									case "REWARD_MATERIAL" :
										HoldMaterial material = new HoldMaterial();
										material.SetServerData(reward);
										UserData.Materials.Set(material);
										break;
									case "REWARD_FOOD" :
										UserData.Foods.SetServerData(reward);
										break;
									case "REWARD_ITEM" :
										UserData.Items.SetServerData(reward);
										break;
								}
							}
						}
						JsonData robot_new = BaseAPI.getData(interrupt_result, BaseAPI.DATA.ROBOT_NEW);
						if (robot_new != null) {
							for (int i = 0; i < robot_new.Count; i++) {
								HoldRobot robot = new HoldRobot();
								robot.SetServerData(robot_new[i]);
								UserData.Robots.Set(robot);
							}
						}
						JsonData pilot_new = BaseAPI.getData(interrupt_result, BaseAPI.DATA.PILOT_NEW);
						if (pilot_new != null) {
							// Only the first entry of the new-pilot array is taken.
							HoldGirl girl = new HoldGirl();
							girl.SetServerData(pilot_new[0]);
							UserData.Girls.Set(girl);
						}
					}
				},
				() => {
				});
			});

			// Queued after login_all so the snapshots are released once the response has been
			// applied.
			BaseAPI.AddQueue(() => {
				old_girls_holder.Clear();
				old_robots_holder.Clear();
				old_arms_holder.Clear();
			});
		}

		//!< アカウント作成
		public void Create(string userName, string selectGirl, System.Action cb = null)
		{
			// On success the server hash becomes UserID, level and free badges are reset,
			// BaseAPI's data is cleared and the game is saved before cb runs.
			BaseAPI.AddQueue(() => {
				WebAPI.User.create(
					UserData.Device.DUID, userName,
					UserData.Device.DeviceModel, UserData.Device.OS,
					UserData.Device.DeviceToken, selectGirl,
					() => {
						// 新規作成処理を行う
						UserID = BaseAPI.getString(BaseAPI.DATA.HASH);
						UserName = userName;
						UserLevel = 1;
						StarBatch = 0;
						BaseAPI.Clear();
						// Save does nothing unless FirstLoaded has already been set by a load or
						// NewData.
						UserData.Save();
						if (cb != null) { cb(); }
					});
			});
		}

		//!< 引き継ぎID取得
		public void CreateTakeoverId(System.Action cb = null)
		{
			// Stores the takeover code from the response in TakeoverId; nothing is saved here, so
			// it reaches disk with the next Save.
			BaseAPI.AddQueue(() => {
				WebAPI.ChangeLog.create(
					() => {
						TakeoverId = BaseAPI.getString(BaseAPI.DATA.CODE);
						BaseAPI.Clear();
						if (cb != null) { cb(); }
					});
			});
		}

		//!< ユーザーの引継ぎ情報を更新する
		public void UserUpdate(string userID, string takeoverID, string userName, string pass = null, System.Action cb = null)
		{
			// Re-binds this device to the account given by userID and takeoverID; the UserID from
			// the response replaces the current one and the game is saved.
			BaseAPI.AddQueue(() => {
				WebAPI.ChangeLog.update(
					userID,
					takeoverID,
					UserData.Device.DUID,
					UserData.Device.DeviceModel,
					pass,
					() => {
						UserID = BaseAPI.getString(BaseAPI.DATA.HASH);
						UserName = userName;
						UserData.Save();
						if (cb != null) { cb(); }
					});
			});
		}

		//!< 部隊解放
		public void UnlockTeam(System.Action cb = null)
		{
			// Only TeamListMax is updated here; the TEAMS array keeps its size.
			BaseAPI.AddQueue(() => {
				WebAPI.User.team_open(() => {
					TeamListMax = BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_TEAM);
					if (cb != null) { cb(); }
				});
			});
		}

		//!< 調理場でかける調理の種類をサーバから取得する
		public void ServerReadCook(System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Cook.get_cook(() => {
					CookingActive.Set(BaseAPI.MethodData);
					if (cb != null) { cb(); }
				});
			});
		}

		//!< リペアドッグの拡張数のセット
		public void SetServerData_RepairDock(JsonData data)
		{
			// A null payload leaves the cap unchanged; the five cap setters that follow use the
			// same guard.
			if (data == null) { return; }

			RepairDockMax = BaseAPI.getInt(data, BaseAPI.DATA.HOLDER_MAX_REPAIR);
		}

		//!< データの解放等 -> オブザーバ
		public void SetServerData_Observatory(JsonData data)
		{
			if (data == null) { return; }

			ObservatoryMax = BaseAPI.getInt(data, BaseAPI.DATA.HOLDER_MAX_OBSERVE);
		}

		//!< データの解放等 -> ハンガー
		public void SetServerData_hangar(JsonData data)
		{
			if (data == null) { return; }

			RobotHolderMax = BaseAPI.getInt(data, BaseAPI.DATA.HOLDER_MAX_ROBOT);
		}

		//!< データの解放等 -> 武器保管庫
		public void SetServerData_Armory(JsonData data)
		{
			if (data == null) { return; }

			ArmsHolderMax = BaseAPI.getInt(data, BaseAPI.DATA.HOLDER_MAX_ARMS);
		}

		//!< データの解放等 -> スターロビー
		public void SetServerData_StarLobby(JsonData data)
		{
			if (data == null) { return; }

			PilotHolderMax = BaseAPI.getInt(data, BaseAPI.DATA.HOLDER_MAX_PILOT);
		}

		//!< データの解放等 -> 素材保管庫
		public void SetServerData_Warehouse(JsonData data)
		{
			if (data == null) { return; }

			MaterialHolderMax = BaseAPI.getInt(data, BaseAPI.DATA.HOLDER_MAX_MATERIALS);
		}

		//!< リペアドッグの解放
		public void UnlockRepairDock(Shop.Product _product, System.Action cb)
		{
			// The six purchase methods differ only in name: each buys the given product id and
			// lets Shop.SetServerData_Buy apply the response before cb.
			BaseAPI.AddQueue(() => {
				WebAPI.Shop.buy( _product.ID, 	// 商品ID
					() => {
						Shop.SetServerData_Buy();
						if (cb != null) { cb(); }
					});
			});
		}

		//!< オブザーバの解放
		public void UnlockObservatory(Shop.Product _product, System.Action cb)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Shop.buy(_product.ID,	// 商品ID
					() => {
						Shop.SetServerData_Buy();
						if (cb != null) { cb(); }
					});
			});
		}

		//!< ハンガー容量の拡張
		public void HangerExpand(Shop.Product _product, System.Action cb)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Shop.buy(_product.ID,	// 商品ID
					() => {
						Shop.SetServerData_Buy();
						if (cb != null) { cb(); }
					});
			});
		}

		//!< ウェポンストラージの拡張
		public void ArmsExpand(Shop.Product _product, System.Action cb)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Shop.buy(_product.ID,	// 商品ID
					() => {
						Shop.SetServerData_Buy();
						if (cb != null) { cb(); }
					});
			});
		}

		//!< スターロビー容量の拡張
		public void StarRobbyExpand(Shop.Product _product, System.Action cb)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Shop.buy(_product.ID,	// 商品ID
					() => {
						Shop.SetServerData_Buy();
						if (cb != null) { cb(); }
					});
			});
		}

		//!< マテリアルストレージの拡張
		public void MaterialExpand(Shop.Product _product, System.Action cb)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Shop.buy(_product.ID,	// 商品ID
					() => {
						Shop.SetServerData_Buy();
						if (cb != null) { cb(); }
					});
			});
		}

		//!< 拡張アイテムを使った際のユーザーの変化部分
		public void SetUserExpandItem( string item ,JsonData use_ietem_data)
		{
			// The item id picks which cap to take from the response; ids not listed leave every
			// cap unchanged.
			switch (item)
			{
				case "DOPEN_REPAIR" :
					RepairDockMax = BaseAPI.getInt(use_ietem_data, BaseAPI.DATA.HOLDER_MAX_REPAIR);
					break;
				case "DOPEN_OBSERVE" :
					ObservatoryMax = BaseAPI.getInt(use_ietem_data, BaseAPI.DATA.HOLDER_MAX_OBSERVE);
					break;
				case "DOPEN_HANGAR" :
					RobotHolderMax = BaseAPI.getInt(use_ietem_data, BaseAPI.DATA.HOLDER_MAX_ROBOT);
					break;
				case "DOPEN_ARMS" :
					ArmsHolderMax = BaseAPI.getInt(use_ietem_data, BaseAPI.DATA.HOLDER_MAX_ARMS);
					break;
				case "DOPEN_ROBBY" :
					PilotHolderMax = BaseAPI.getInt(use_ietem_data, BaseAPI.DATA.HOLDER_MAX_PILOT);
					break;
				case "DOPEN_MATERIAL" :
					MaterialHolderMax = BaseAPI.getInt(use_ietem_data, BaseAPI.DATA.HOLDER_MAX_MATERIALS);
					break;
				case "DOPEN_TEAM" :
					TeamListMax = BaseAPI.getInt(use_ietem_data, BaseAPI.DATA.HOLDER_MAX_TEAM);
					break;
			}
		}

		//!< スターバッヂの取得
		public void ServerReadStarBadge(System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Star.get_data(
					() => {
						StarBatch = BaseAPI.getInt(BaseAPI.DATA.STAR_DISTRIBUTE);
						StarBatchBuy = BaseAPI.getInt(BaseAPI.DATA.STAR_BUY);
						if (cb != null) { cb(); }
					});
			});
		}

		//!< スタッバッヂの消費時の反映
		public void SetServerData_StarBatch(JsonData data)
		{
			if (data == null) { return; }

			// The reported spend is the drop in both balances: 50 free and 20 bought becoming 40
			// and 20 reports 10, and then the new values are stored.
			int sum = 0;
			sum += StarBatch - BaseAPI.getInt(data, BaseAPI.DATA.STAR_DISTRIBUTE);
			sum += StarBatchBuy - BaseAPI.getInt(data, BaseAPI.DATA.STAR_BUY);

			TrackEvent.Open("af_spent_credits");
			TrackEvent.Add("af_content_id", "Badge");
			TrackEvent.Add("af_price", sum.ToString());
			TrackEvent.Push();

			StarBatch = BaseAPI.getInt(data, BaseAPI.DATA.STAR_DISTRIBUTE);
			StarBatchBuy = BaseAPI.getInt(data, BaseAPI.DATA.STAR_BUY);
		}

		//!< スタッバッヂの消費時の反映(pro_data同梱の場合)
		public void SetServerData_StarBatch()
		{
			// Same as the overload above, but reads the balances from the current BaseAPI response
			// instead of a passed object.
			int sum = 0;
			sum += StarBatch - BaseAPI.getInt(BaseAPI.DATA.STAR_DISTRIBUTE);
			sum += StarBatchBuy - BaseAPI.getInt(BaseAPI.DATA.STAR_BUY);
			
			TrackEvent.Open("af_spent_credits");
			TrackEvent.Add("af_content_id", "Badge");
			TrackEvent.Add("af_price", sum.ToString());
			TrackEvent.Push();
			
			StarBatch = BaseAPI.getInt(BaseAPI.DATA.STAR_DISTRIBUTE);
			StarBatchBuy = BaseAPI.getInt(BaseAPI.DATA.STAR_BUY);
		}

		//!< クレジットの取得
		public void ServerReadCredit(System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Credit.get_credit(
					() => {
						// 現在クレジットを更新
						Credit = CreditLimit(BaseAPI.getInt(BaseAPI.DATA.AMAOUNT));
						if (cb != null) { cb(); }
					});
			});
		}

		//!< クレジットの消費時の反映
		public void SetServerData_Credit(JsonData data)
		{
			if (data == null) { return; }

			Credit = BaseAPI.getInt(data, BaseAPI.DATA.AMAOUNT);
		}

		//!< 未完了の課金トランザクションがないかを調べて、あった時の対処
		public void CheckIncompleteTransaction()
		{
			// A stored unfinished purchase is replayed to the purchase log; once the server
			// accepts it, the transaction is closed and the badge balances are read from that
			// response.
			if (SelvaToIAP.CheckIncompleteTransaction()) {
				// 保管された未完了のトランザクションがあった
				BaseAPI.AddQueue(() => {
					var splited = SelvaToIAP.IncompleteTransaction;
					// The stored parts are passed in the order 0, 2, 1, 3.
					WebAPI.PurchaseLog.purchase(
						splited[0],
						splited[2],
						splited[1],
						splited[3],
						() => {
							SelvaToIAP.CompleteTransaction();
							UserData.Root.SetServerData_StarBatch();
						});
				});
			}
		}

		//!< データの解放等 -> バトル類
		public void ServerRead_ArenaInterrupt()
		{
			// Applies an interrupted arena battle: the account result, pilot levels and
			// experience, loose rewards, new robots and at most one new pilot.
			BaseAPI.AddQueue(() => {
				WebAPI.Arena.battle_interrupt(() => {
					JsonData interrupt = BaseAPI.getData(BaseAPI.DATA.INTERRUPT_RESULT);
					if (interrupt != null) {
						UserData.Root.SetResult(BaseAPI.getInt(interrupt, BaseAPI.DATA.LV),
												BaseAPI.getInt(interrupt, BaseAPI.DATA.EXP),
												BaseAPI.getInt(interrupt, BaseAPI.DATA.CREDIT),
												BaseAPI.getInt(interrupt, BaseAPI.DATA.HOLDER_MAX_FRIEND));
						
						// pilot（レベルと経験値）を更新
						JsonData pilot_exp2 = BaseAPI.getData(interrupt, BaseAPI.DATA.PILOT);
						if (pilot_exp2 != null) {
							for (int i = 0; i < pilot_exp2.Count; i++) {
								int duid = BaseAPI.getInt(pilot_exp2, i, BaseAPI.DATA.ID);
								HoldGirl girl = UserData.Girls[duid];
								int new_lv = BaseAPI.getInt(pilot_exp2, i, BaseAPI.DATA.LV);
								int new_exp = BaseAPI.getInt(pilot_exp2, i, BaseAPI.DATA.EXP);
								girl.SetResult(new_exp, new_lv, girl.Fatigue);
							}
						}
						
						// その他の戦利品を取得する
						JsonData others = BaseAPI.getData(interrupt, BaseAPI.DATA.OTHER_NEW);
						if (others != null) {
							for (int i = 0; i < others.Count; i++) {
								// キーを確認する
								string type = BaseAPI.getString(others[i], BaseAPI.DATA.REWARD_TYPE);
								// データの場所を変える
								JsonData reward = BaseAPI.getData(others[i], BaseAPI.DATA.REWARD);
								
								switch (type)
								{
									// 素材
									case "REWARD_MATERIAL" :
										HoldMaterial material = new HoldMaterial();
										material.SetServerData(reward);
										UserData.Materials.Set(material);
										break;
									
									// フード
									case "REWARD_FOOD" :
										UserData.Foods.SetServerData(reward);
										break;
									
									// アイテム
									case "REWARD_ITEM" :
										UserData.Items.SetServerData(reward);
										break;
								}
							}
						}
						
						// ロボット
						JsonData robot_new = BaseAPI.getData(interrupt, BaseAPI.DATA.ROBOT_NEW);
						if (robot_new != null) {
							for (int i = 0; i < robot_new.Count; i++) {
								HoldRobot robot = new HoldRobot();
								robot.SetServerData(robot_new[i]);
								UserData.Robots.Set(robot);
							}
						}
						
						// 女の子
						JsonData girl_new = BaseAPI.getData(interrupt, BaseAPI.DATA.PILOT_NEW);
						if (girl_new != null) {
							HoldGirl girl = new HoldGirl();
							girl.SetServerData(girl_new[0]);
							UserData.Girls.Set(girl);
						}
					}
				});
			});
		}
	}

	//!< リソース
	public class RESOURCE
	{
		/// <summary>
		/// Keyed by the four mixed-case names in Types.
		/// </summary>
		private Dictionary<string, HoldResource> Holder;
		/// <summary>
		/// Maps the upper-case ids to the mixed-case names, so both spellings work in the indexer
		/// and in ContainsKey.
		/// </summary>
		private Dictionary<string, string> KeyConvert;

		public RESOURCE()
		{
			// Order matters: index i is cast to RESOURCE_TYPE i, so Types[0] belongs to enum value
			// 0, and the save data holds resources in this order.
			Types = new string[4] {
				"Graviton", "Photon", "Raremetal", "Nanomachine"
			};

			// 初期は0を所持
			Holder = new Dictionary<string, HoldResource>();
			for (int i=0; i < 4; i++) {
				Holder.Add(Types[i], new HoldResource( Types[i], (RESOURCE_TYPE)i, 0 ));
			}

			// '_'用
			KeyConvert = new Dictionary<string, string>();
			KeyConvert.Add("GRAVITON", Types[0]);
			KeyConvert.Add("PHOTON", Types[1]);
			KeyConvert.Add("RAREMETAL", Types[2]);
			KeyConvert.Add("NANOMACHINE", Types[3]);
		}

		public string[] Types {
			get; private set;
		}
		/// <summary>
		/// The count of resource types, four after construction; loaders use it as the fixed number
		/// of resource records.
		/// </summary>
		public int HOLDER_MAX {
			get { return Holder.Keys.Count; }
		}

		public HoldResource this[string type]
		{
			// Upper-case ids are converted first; any other string must be an exact key, or the
			// dictionary lookup throws.
			get { return KeyConvert.ContainsKey(type) ? Holder[KeyConvert[type]] : Holder[type]; }
		}

		public HoldResource this[RESOURCE_TYPE type]
		{
			// Turns the enum value into a name through Types, then goes through the string
			// indexer.
			get { return this[Types[(int)type]]; }
		}

		/// <summary>
		/// Accepts either spelling, checking the name lists rather than Holder.
		/// </summary>
		public bool ContainsKey(string _id)
		{
			foreach (string type in Types) {
				if (type == _id) { return true; }
			}
			foreach (var key in KeyConvert) {
				if (key.Key == _id) { return true; }
			}
			return false;
		}

		public void OnDestroy()
		{
			if (Holder != null) {
				foreach (var h in Holder.Values) {
					h.Clear();
				}
				Holder.Clear();
				Holder = null;
			}
		}

		//!< セット
		public void Set(string type, int now)
		{
			// Takes the mixed-case name only, because it indexes Holder directly without the
			// conversion.
			Holder[type].Set(now);
		}
		public void Set(HoldResource resource)
		{
			if (resource == null) { return; }
			
			// An id that is not one of the four names is ignored.
			if (Holder.ContainsKey(resource.ID)) {
				Holder[resource.ID].Set(resource);
			}
		}

		// データをサーバーから取得 疲労回復などの自然現象による変動などに関してはオフライン時のみに取得
		public void SetServerData(JsonData data)
		{
			int[] value = new int[] {
				BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_GRAVITY),
				BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_PHOTON),
				BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_RAREMETAL),
				BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_NANOMACHINE)
			};

			foreach (var type in UserData.Resource.Types) {
				// Each holder's TYPE picks its slot in the array, which is ordered gravity,
				// photon, raremetal, nanomachine to match the enum order set in the constructor.
				Holder[type].Set(value[(int)Holder[type].TYPE]);
			}
		}

		//!< 外部にリソースが結果として保存してある分についてその更新操作を行う
		public void ServerRead(System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				// Both the success and the error callback run cb, so a failed request does not
				// stall the caller.
				WebAPI.Resource.timeover(
					() => {
						ServerRead_Recv(BaseAPI.MethodData);
						if (cb != null) { cb(); }
					},
					() => {
						if (cb != null) { cb(); }
					});
			});
		}

		//!< データの解放等 -> リソース
		public void ServerRead_Recv(JsonData data)
		{
			Set("Graviton",	BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_GRAVITY));
			Set("Photon",	BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_PHOTON));
			Set("Raremetal",	BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_RAREMETAL));
			Set("Nanomachine",	BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_NANOMACHINE));
		}

		//!< リソースを消費する
		public void ServerUse(int[] value, System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				// value must hold at least four amounts in graviton, photon, raremetal,
				// nanomachine order; the lambda reads them when the queued step runs, not when
				// ServerUse is called.
				int _g = value[0];
				int _p = value[1];
				int _r = value[2];
				int _n = value[3];

				WebAPI.Resource.reduce(_g, _p, _r, _n, () => {
					// The balances after the reduction come from the server response rather than
					// from local subtraction.
					Holder["Graviton"]
						.Set(BaseAPI.getInt(BaseAPI.DATA.RESOURCE_GRAVITY));
					Holder["Photon"]
						.Set(BaseAPI.getInt(BaseAPI.DATA.RESOURCE_PHOTON));
					Holder["Raremetal"]
						.Set(BaseAPI.getInt(BaseAPI.DATA.RESOURCE_RAREMETAL));
					Holder["Nanomachine"]
						.Set(BaseAPI.getInt(BaseAPI.DATA.RESOURCE_NANOMACHINE));
					if (cb != null) { cb(); }
				});
			});
		}
	}

	//!< 女の子リストの保存と操作
	public class GIRLS
	{
		/// <summary>
		/// Public so login code can snapshot and clear it directly.
		/// </summary>
		public Dictionary<int, HoldGirl> Holder;
		/// <summary>
		/// Seconds accumulated by FatigueLocalRecovery since the last local or server fatigue
		/// update.
		/// </summary>
		public float UpdateTime;

		public GIRLS()
		{
			Holder = new Dictionary<int, HoldGirl>();
			UpdateTime = 0.0f;
		}

		public int HOLDER_MAX {
			get {
				return UserData.Root.PilotHolderMax;
			}
		}
		public int HOLDER_CNT {
			get { return Holder.Count; }
		}
		public bool IsMaxOver
		{
			get {
				return HOLDER_CNT >= HOLDER_MAX;
			}
		}

		public HoldGirl	this[int duid]
		{
			get {
				if (!Holder.ContainsKey(duid)) {
					return null;
				}
				return Holder[duid];
			}
		}
		public Dictionary<int, HoldGirl>.KeyCollection Keys
		{
			get { return Holder.Keys; }
		}
		public Dictionary<int, HoldGirl>.ValueCollection Values
		{
			get { return Holder.Values; }
		}

		public void OnDestroy()
		{
			if (Holder != null) {
				foreach (var h in Holder.Values) {
					if (h != null) { h.Clear(); }
				}
				Holder = null;
			}
		}

		//!< 条件に合致する女の子のデータを返す
		public List<HoldGirl> GetHoldGirl(System.Predicate<HoldGirl> match)
		{
			List<HoldGirl> _lHG = new List<HoldGirl>();
			
			// すべての女の子のデータを取ってきて条件に合うものだけを返す
			foreach (HoldGirl hg in Holder.Values) {	// Dictionaryの中をループして、
				if (match(hg) == true) {	// もしわたしたいMethod(hg)に該当したら、真っ直ぐ放り投げる
					// リストに入れる
					_lHG.Add(hg);
				}
			}
			return _lHG;
		}

		public bool ContainsKey(int key) { return Holder.ContainsKey(key); }

		//!< 女の子のデータの入力
		public void Set(HoldGirl girl)
		{
			if (girl == null) { return; }

			// Girls whose GID is not in the master data are dropped without error.
			if (!OriginData.Girls.List.ContainsKey(girl.GID)) { return; }

			// Duid確認
			if (Holder.ContainsKey(girl.DUID)) {
				// An existing entry under the same DUID is cleared and removed by Delete before
				// the new object takes its place, so an object passed in that is already stored is
				// cleared as well.
				Delete(girl.DUID);
				Holder[girl.DUID] = girl;
			} else {
				Holder.Add(girl.DUID, girl);
			}
			// 図鑑に投入・レベル表示もあるが、入手日付ではなく初取得で固定
			UserData.ULog.GirlsBook[girl.GID].Flag |= 2;
		}

		//!< サーバデータ -> 女の子用
		public HoldGirl SetServerData(JsonData girl)
		{
			// Returns null for null input or an unknown GID; otherwise it returns the stored
			// object, updated in place when the DUID is already held.
			if (girl == null) { return null; }

			int duid = BaseAPI.getInt(girl, BaseAPI.DATA.ID);
			string gid = BaseAPI.getString(girl, BaseAPI.DATA.TYPE);
			
			if (!OriginData.Girls.List.ContainsKey(gid)) { return null; }
			
			if (Holder.ContainsKey(duid)) {
				Holder[duid].SetServerData(girl);
			} else {
				HoldGirl new_girl = new HoldGirl();
				new_girl.SetServerData(girl);
				Holder.Add(new_girl.DUID, new_girl);
			}
			// 図鑑に投入・レベル表示もあるが、入手日付ではなく初取得で固定
			UserData.ULog.GirlsBook[gid].Flag |= 2;
			
			return Holder[duid];
		}

		//!< 女の子の削除
		public void Delete(int duid)
		{
			if (Holder[duid] != null) {
				Holder[duid].Clear();
				Holder.Remove(duid);
			}
		}

		//!< 自然回復
		public void FatigueLocalRecovery()
		{
			// Paused during the tutorial; otherwise, every 240 seconds of frame time, each girl
			// gets one local recovery step.
			if (UserData.Root.IsTutorial) { return; }

			UpdateTime += Time.deltaTime;
			if (UpdateTime < 240f) { return; }

			// The timer restarts at zero, so time past 240 seconds in the frame that crossed it is
			// dropped.
			UpdateTime = 0f;
			foreach (HoldGirl girl in Holder.Values) {
				if (girl == null) { continue; }
				girl.FatigueAutoRecovery();
			}
		}
		public void FatigueUpdate(System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Pilot.timeover(
					() => {
						// Server fatigue replaces the local estimate, so the local timer restarts.
						UpdateTime = 0f;
						
						for (int i = 0; i < BaseAPI.Length; i++) {
							int duid = BaseAPI.getInt(BaseAPI.MethodData[i], BaseAPI.DATA.ID);
							// Each returned DUID must already be held, since Holder is indexed
							// directly.
							Holder[duid].Fatigue = BaseAPI.getInt(BaseAPI.MethodData[i], BaseAPI.DATA.FATIGUE);
						}
						
						if (cb != null) { cb(); }
					},
					() => {
						// cb also runs on failure.
						if (cb != null) { cb(); }
					});
			});
		}

		//!< リストの一括入力
		public void ServerReadList(System.Action cb = null)
		{
			// Shallow copy taken when the call is made, so objects already held can be reused by
			// DUID after Holder is cleared in the response.
			Dictionary<int, HoldGirl> old_holder = new Dictionary<int, HoldGirl> (Holder);

			BaseAPI.AddQueue(() => {
				WebAPI.Pilot.get_ids(
					() => {
						Holder.Clear();
						for (int i = 0; i < BaseAPI.Length; i++) {
							int duid = BaseAPI.getInt(i, BaseAPI.DATA.ID);
							HoldGirl data = old_holder.ContainsKey(duid) ? old_holder[duid] : new HoldGirl();
							data.SetListData(duid, BaseAPI.getString(i, BaseAPI.DATA.TYPE));
							data.UpdateVGID();
							Set(data);
						}
					});
			});

			BaseAPI.AddQueue(() => {
				// Runs after the list step and releases the snapshot before cb.
				old_holder.Clear();
				if (cb != null) { cb(); }
			});
		}

		//!< 女の子のデータ全取得
		public void ServerReadData(int[] duids, System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Pilot.get_data(duids, () => {
					for (int i = 0; i < BaseAPI.Length; i++) {
						int duid = BaseAPI.getInt(i, BaseAPI.DATA.ID);
						// Updates only girls already in Holder; the ids come from the response.
						HoldGirl data = Holder[duid];
						data.SetServerData(BaseAPI.MethodData[i]);
					}
				});
			});

			BaseAPI.AddQueue(() => {
				if (cb != null) { cb(); }
			});
		}

		//!< 女の子のデータをサーバから取得
		public void ServerReadAll(bool forceUpdate = false, System.Action cb = null)
		{
			// Collects DUIDs above zero that have no full data yet, or all of them when
			// forceUpdate is set.
			List<int> list = new List<int>();

			foreach (HoldGirl data in Holder.Values) {
				if (data == null) { continue; }
				if (data.DUID <= 0) { continue; }
				if (forceUpdate || !data.IsReadAll) {
					list.Add(data.DUID);
				}
			}

			// サーバから取得
			if (list.Count > 0) {
				// When nothing needs fetching, no request is made and cb is not called.
				ServerReadData(list.ToArray(), cb);
			}
		}

		public void ServerReadTeam(int TeamNo, bool forceUpdate = false, System.Action cb = null)
		{
			List<int> list = new List<int>();

			// Same selection, limited to the girls placed in one team's units.
			foreach (var u in UserData.Teams[TeamNo].Unit) {
				if (u == null || u.Girl == null) { continue; }
				if (u.Girl.DUID <= 0) { continue; }
				if (forceUpdate || !u.Girl.IsReadAll) {
					list.Add(u.Girl.DUID);
				}
			}

			// サーバから取得
			if (list.Count > 0) {
				ServerReadData(list.ToArray(), cb);
			}
		}

		//!< New表示の終了
		public void NewFlagOff()
		{
			foreach (HoldGirl h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.READ) { h.NewState = NEW_FLAG.NONE; }
			}
		}

		//!< Newの開封
		public void NewFlagRead()
		{
			foreach (HoldGirl h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.NEW) { h.NewState = NEW_FLAG.READ; }
			}
		}
	}

	//!< ロボットリストの保存と操作
	public class ROBOTS
	{
		public Dictionary<int, HoldRobot> Holder;

		public ROBOTS()
		{
			Holder = new Dictionary<int, HoldRobot>();
		}

		public int HOLDER_MAX {
			get {
				return UserData.Root.RobotHolderMax;
			}
		}
		public int HOLDER_CNT {
			get { return Holder.Count; }
		}
		public bool IsMaxOver
		{
			get {
				return HOLDER_CNT >= HOLDER_MAX;
			}
		}
		public HoldRobot this[int duid]
		{
			get {
				if (!Holder.ContainsKey(duid)) {
					return null;
				}
				return Holder[duid];
			}
		}
		public Dictionary<int, HoldRobot>.KeyCollection Keys
		{
			get { return Holder.Keys; }
		}
		public Dictionary<int, HoldRobot>.ValueCollection Values
		{
			get { return Holder.Values; }
		}
		public void OnDestroy()
		{
			if (Holder != null) {
				foreach (var h in Holder.Values) {
					if (h != null) { h.Clear(); }
				}
				Holder = null;
			}
		}

		//!< 条件に合致するロボットのデータを返す
		public List<HoldRobot> GetHoldRobot(System.Predicate<HoldRobot> match)
		{
			List<HoldRobot> _lHR = new List<HoldRobot>();
			
			// すべてのロボットのデータを取ってきて条件に合うものだけを返す
			foreach (HoldRobot hr in Holder.Values) {	// Dictionaryの中をループして、
				if (match(hr) == true) {	// もしわたしたいMethod(hr)に該当したら、真っ直ぐ放り投げる
					_lHR.Add(hr);	// リストに入れる
				}
			}
			return _lHR;
		}

		//!< ロボットのデータの入力
		public void Set(HoldRobot robot)
		{
			if (robot == null) { return; }

			// Robots whose RID is missing from the master data are dropped; a replaced DUID is
			// cleared through Delete first, as in GIRLS.Set.
			if (!OriginData.Robots.List.ContainsKey(robot.RID)) { return; }

			// Duid確認
			if (Holder.ContainsKey(robot.DUID)) {
				Delete(robot.DUID);
				Holder[robot.DUID] = robot;
			} else {
				Holder.Add(robot.DUID, robot);
			}
			// 図鑑に投入・レベル表示もあるが、入手日付ではなく初取得で固定
			UserData.ULog.RobotsBook[robot.RID].Flag |= 2;
		}

		//!< サーバデータ -> ロボット用
		public HoldRobot SetServerData(JsonData robot)
		{
			// Returns null for null input or an RID not in the master data; otherwise it returns
			// the stored object.
			if (robot == null) { return null; }

			int duid = BaseAPI.getInt(robot, BaseAPI.DATA.ID);
			string rid = BaseAPI.getString(robot, BaseAPI.DATA.TYPE);
			
			if (!OriginData.Robots.List.ContainsKey(rid)) { return null; }
			
			if (Holder.ContainsKey(duid)) {
				Holder[duid].SetServerData(robot);
			} else {
				HoldRobot new_robot = new HoldRobot();
				new_robot.SetServerData(robot);
				Holder.Add(new_robot.DUID, new_robot);
			}
			// 図鑑に投入・レベル表示もあるが、入手日付ではなく初取得で固定
			UserData.ULog.RobotsBook[rid].Flag |= 2;

			return Holder[duid];
		}

		//!< ロボットの削除
		public void Delete(int duid)
		{
			if (Holder[duid] != null) {
				Holder[duid].Clear();
				Holder.Remove(duid);
			}
		}

		//!< リストの一括入力
		public void ServerReadList(System.Action cb = null)
		{
			// Snapshot for reusing robot objects by DUID after the clear in the response.
			var old_holder = new Dictionary<int, HoldRobot> (Holder);

			BaseAPI.AddQueue(() => {
				WebAPI.Robot.get_ids(
					() => {
						Holder.Clear();
						for (int i = 0; i < BaseAPI.Length; i++) {
							int duid = BaseAPI.getInt(i, BaseAPI.DATA.ID);
							HoldRobot data = old_holder.ContainsKey(duid) ? old_holder[duid] : new HoldRobot();
							data.SetListData(duid, BaseAPI.getString(i, BaseAPI.DATA.TYPE));
							Set(data);
						}
					});
			});

			BaseAPI.AddQueue(() => {
				old_holder.Clear();
				if (cb != null) { cb(); }
			});
		}

		//!< ロボットのデータ全取得
		public void ServerReadData(int[] duids, System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Robot.get_data(duids, () => {
					for (int i = 0; i < BaseAPI.Length; i++) {
						int duid = BaseAPI.getInt(i, BaseAPI.DATA.ID);
						HoldRobot data = Holder[duid];
						data.SetServerData(BaseAPI.MethodData[i]);
					}
				});
			});

			BaseAPI.AddQueue(() => {
				if (cb != null) { cb(); }
			});
		}

		//!< ロボットのデータをサーバから取得
		public void ServerReadAll(bool forceUpdate = false, System.Action cb = null)
		{
			List<int> list = new List<int>();

			foreach (HoldRobot data in Holder.Values) {
				if (data == null) { continue; }
				if (data.DUID <= 0) { continue; }
				if (forceUpdate || !data.IsReadAll) {
					list.Add(data.DUID);
				}
			}

			// サーバから取得
			if (list.Count > 0) {
				ServerReadData(list.ToArray(), cb);
			}
		}

		public void ServerReadTeam(int TeamNo, bool forceUpdate = false, System.Action cb = null)
		{
			List<int> list = new List<int>();

			foreach (var u in UserData.Teams[TeamNo].Unit) {
				if (u == null || u.Robot == null) { continue; }
				if (u.Robot.DUID <= 0) { continue; }
				if (forceUpdate || !u.Robot.IsReadAll) {
					list.Add(u.Robot.DUID);
				}
			}

			// サーバから取得
			if (list.Count > 0) {
				ServerReadData(list.ToArray(), cb);
			}
		}

		//!< CCC時の体力、武装残量の回復
		public void CCCReturnRepair()
		{
			// On success each returned robot gets the server's HP. On failure every robot with
			// nonzero HP is set to HpMax, and robots at 0 HP stay at 0.
			BaseAPI.AddQueue(() => {
				WebAPI.Robot.robot_recovery(
					() => {
						for (int i = 0; i < BaseAPI.Length; i++) {
							int index = i;
							HoldRobot robot = UserData.Robots[BaseAPI.getInt(index, BaseAPI.DATA.ID)];
							robot.HpNow = BaseAPI.getInt(index, BaseAPI.DATA.HP);
						}
					},
					() => {
						// 失敗時は体力MAX
						foreach (HoldRobot r in UserData.Robots.Values) {
							if (r.HpNow == 0) { continue; }
							r.HpNow = r.HpMax;
						}
					});
			});
		}

		//!< New表示の終了
		public void NewFlagOff()
		{
			foreach (HoldRobot h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.READ) { h.NewState = NEW_FLAG.NONE; }
			}
		}

		//!< Newの開封
		public void NewFlagRead()
		{
			foreach (HoldRobot h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.NEW) { h.NewState = NEW_FLAG.READ; }
			}
		}
	}

	//!< 武装リストの保存と操作
	public class ARMS
	{
		public Dictionary<int, HoldArms> Holder;

		public ARMS()
		{
			Holder = new Dictionary<int, HoldArms>();
		}

		public int HOLDER_MAX {
			get {
				return UserData.Root.ArmsHolderMax;
			}
		}
		public int HOLDER_CNT {
			get { return Holder.Count; }
		}
		public bool IsMaxOver
		{
			get {
				return HOLDER_CNT >= HOLDER_MAX;
			}
		}
		public HoldArms this[int duid]
		{
			get {
				if (!Holder.ContainsKey(duid)) {
					return null;
				}
				return Holder[duid];
			}
		}
		public Dictionary<int, HoldArms>.KeyCollection Keys
		{
			get { return Holder.Keys; }
		}
		public Dictionary<int, HoldArms>.ValueCollection Values
		{
			get { return Holder.Values; }
		}

		public void OnDestroy()
		{
			if (Holder != null) {
				foreach (var h in Holder.Values) {
					if (h != null) { h.Clear(); }
				}
				Holder = null;
			}
		}

		//!< 条件に合致する武装のデータを返す
		public List<HoldArms> GetHoldArms(System.Predicate<HoldArms> match)
		{
			List<HoldArms> _lHA = new List<HoldArms>();
			
			// すべての武装のデータを取ってきて条件に合うものだけを返す
			foreach (HoldArms ha in Holder.Values) {	// Dictionaryの中をループして、
				if (match(ha) == true) {	// もしわたしたいMethod(ha)に該当したら、真っ直ぐ放り投げる
					_lHA.Add(ha);	// リストに入れる
				}
			}
			return _lHA;
		}

		//!< 武装のデータの入力
		public void Set(HoldArms arms)
		{
			if (arms == null) { return; }
			
			// Arms whose AID is missing from the master data are dropped; a replaced DUID is
			// cleared through Delete first.
			if (!OriginData.Arms.List.ContainsKey(arms.AID)) { return; }
			
			// Duid確認
			if (Holder.ContainsKey(arms.DUID)) {
				Delete(arms.DUID);
				Holder[arms.DUID] = arms;
			} else {
				Holder.Add(arms.DUID, arms);
			}
			// 図鑑に投入・レベル表示もあるが、入手日付ではなく初取得で固定
			UserData.ULog.ArmsBook[arms.AID].Flag |= 2;
		}
		
		//!< サーバデータ -> 武具用
		public HoldArms SetServerData(JsonData arms)
		{
			if (arms == null) { return null; }

			int duid = BaseAPI.getInt(arms, BaseAPI.DATA.ID);
			string aid = BaseAPI.getString(arms, BaseAPI.DATA.TYPE);
			
			if (!OriginData.Arms.List.ContainsKey(aid)) { return null; }
			
			if (Holder.ContainsKey(duid)) {
				Holder[duid].SetServerData(arms);
			} else {
				HoldArms new_arms = new HoldArms();
				new_arms.SetServerData(arms);
				Holder.Add(new_arms.DUID, new_arms);
			}
			// 図鑑に投入・レベル表示もあるが、入手日付ではなく初取得で固定
			UserData.ULog.ArmsBook[aid].Flag |= 2;
			
			return Holder[duid];
		}

		//!< 武具の削除
		public void Delete(int duid)
		{
			if (Holder[duid] != null) {
				Holder[duid].Clear();
				Holder.Remove(duid);
			}
		}

		//!< リストの一括入力
		public void ServerReadList(System.Action cb = null)
		{
			var old_holder = new Dictionary<int, HoldArms> (Holder);

			BaseAPI.AddQueue(() => {
				WebAPI.Arms.get_ids(
					() => {
						Holder.Clear();
						for (int i = 0; i < BaseAPI.Length; i++) {
							int duid = BaseAPI.getInt(i, BaseAPI.DATA.ID);
							HoldArms data = old_holder.ContainsKey(duid) ? old_holder[duid] : new HoldArms();
							data.SetListData(duid, BaseAPI.getString(i, BaseAPI.DATA.TYPE));
							Set(data);
						}
					});
			});

			BaseAPI.AddQueue(() => {
				old_holder.Clear();
				if (cb != null) { cb(); }
			});
		}

		//!< 武具のデータ全取得
		public void ServerReadData(int[] duids, System.Action cb = null)
		{
			BaseAPI.AddQueue(() => {
				WebAPI.Arms.get_data(duids, () => {
					for (int i = 0; i < BaseAPI.Length; i++) {
						int duid = BaseAPI.getInt(i, BaseAPI.DATA.ID);
						HoldArms data = Holder[duid];
						data.SetServerData(BaseAPI.MethodData[i]);
					}
				});
			});

			BaseAPI.AddQueue(() => {
				if (cb != null) { cb(); }
			});
		}

		//!< 武具のデータをサーバから取得
		public void ServerReadAll(bool forceUpdate = false, System.Action cb = null)
		{
			List<int> list = new List<int>();

			foreach (HoldArms data in Holder.Values) {
				if (data == null) { continue; }
				if (data.DUID <= 0) { continue; }
				if (forceUpdate || !data.IsReadAll) {
					list.Add(data.DUID);
				}
			}

			// サーバから取得
			if (list.Count > 0) {
				ServerReadData(list.ToArray(), cb);
			}
		}

		//!< ユニット情報総取得
		public void ServerReadTeam(int TeamNo, bool forceUpdate = false, System.Action cb = null)
		{
			List<int> list = new List<int>();
			int[] duids;

			// Both weapon slots of every unit are checked; an empty slot or a DUID of 0 or less is
			// skipped.
			foreach (var u in UserData.Teams[TeamNo].Unit) {
				if (u == null || u.Arms == null) { continue; }
				if (u.Arms[0] != null && u.Arms[0].DUID > 0) {
					if (forceUpdate || !u.Arms[0].IsReadAll) {
						list.Add(u.Arms[0].DUID);
					}
				}
				if (u.Arms[1] != null && u.Arms[1].DUID > 0) {
					if (forceUpdate || !u.Arms[1].IsReadAll) {
						list.Add(u.Arms[1].DUID);
					}
				}
			}

			// サーバから取得
			if (list.Count > 0) {
				duids = list.ToArray();
				ServerReadData(duids, cb);
			}
		}

		//!< New表示の終了
		public void NewFlagOff()
		{
			foreach (HoldArms h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.READ) { h.NewState = NEW_FLAG.NONE; }
			}
		}

		//!< Newの開封
		public void NewFlagRead()
		{
			foreach (HoldArms h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.NEW) { h.NewState = NEW_FLAG.READ; }
			}
		}
	}

	//!< 素材リストの保存と操作
	public class MATERIALS
	{
		public Dictionary<int, HoldMaterial>	Holder;

		public MATERIALS()
		{
			Holder = new Dictionary<int, HoldMaterial>();
		}
		public int HOLDER_MAX {
			get { return UserData.Root.MaterialHolderMax; }
		}
		/// <summary>
		/// The number of stored material records, used as the record count in the save data, unlike
		/// HOLDER_CNT, which counts stack slots.
		/// </summary>
		public int HOLDER_SAVE_CNT {
			get { return Holder.Count; }
		}

		/// <summary>
		/// Compares the stack-slot count, not the number of records, with the cap.
		/// </summary>
		public bool IsMaxOver
		{
			get	{ return HOLDER_CNT >= HOLDER_MAX;	}
		}

		/// <summary>
		/// Counts slots of up to 99 each: a count of 250 takes 250/99 = 2 full slots plus 1 for the
		/// remaining 52, giving 3; a count of 99 gives 1; a zero count takes no slot.
		/// </summary>
		public int HOLDER_CNT {
			get
			{
				int count = 0;
				foreach(var item in Holder.Values){
					if( item.Count == 0){
						continue;
					}
					count += item.Count / 99;
					count += (item.Count % 99) > 0 ? 1 : 0;
				}
				return count;
			}
		}
		public HoldMaterial this[int duid]
		{
			get {
				if (!Holder.ContainsKey(duid)) {
					return null;
				}
				return Holder[duid];
			}
		}
		public Dictionary<int, HoldMaterial>.KeyCollection Keys
		{
			get { return Holder.Keys; }
		}
		public Dictionary<int, HoldMaterial>.ValueCollection Values
		{
			get { return Holder.Values; }
		}

		public void OnDestroy()
		{
			if (Holder != null) {
				foreach (var h in Holder.Values) {
					if (h != null) { h.Clear(); }
				}
				Holder = null;
			}
		}

		public List<HoldMaterial> GetHoldMaterials(System.Predicate<HoldMaterial> match)
		{
			List<HoldMaterial> _lHA = new List<HoldMaterial>();
			
			// すべての素材のデータを取ってきて条件に合うものだけを返す
			foreach (HoldMaterial hm in Holder.Values) {	// Dictionaryの中をループして、
				if (match(hm) == true) {	// もしわたしたいMethod(hm)に該当したら、真っ直ぐ放り投げる
					_lHA.Add(hm);	// リストに入れる
				}
			}
			return _lHA;
		}
		/// <summary>
		/// Calls the debug API directly rather than through the queue; the returned object stays
		/// empty until the response fills it and Set stores it.
		/// </summary>
		public HoldMaterial	Create(string id , int quantity = 1)
		{
			HoldMaterial material = new HoldMaterial();

			WebAPI.Debug.material_increase( id, quantity , () =>
			{
				material.SetServerData(BaseAPI.MethodData);			
				UserData.Materials.Set(material);
			});
			return material;
		}

		/// <summary>
		/// ローカルでの素材データの作成。追加リストなどに利用される。
		/// </summary>
		/// <param name="id">MasterData.OriginMaterialの素材ID。nullの場合は乱数の値を使う</param>
		/// <param name="ignore_max">スタックのMaxを無視するかどうか</param>
		/// <returns>素材データ</returns>
		public HoldMaterial CreateLocal(string id = null, bool ignore_max = false)
		{
			// Without an id a random master material is picked; Random.Range with int arguments
			// excludes the upper bound, so any index from 0 to Length - 1 can come up.
			if( string.IsNullOrEmpty( id)) {
				var keys = OriginData.Materials.GetKeys();
				int randomValue = UnityEngine.Random.Range( 0 , keys.Length);
				id = keys[ randomValue];
			}

			// An existing record of the same material is raised by one instead of a new record
			// being made.
			HoldMaterial material = FindSameMaterial( id);
			if( material != null) {
				material.AddLocal(1);
				return material;
			}

			material = new HoldMaterial( 0 , id);
			Set(material);

			return material;
		}

		//!< 素材のデータの入力
		public void Set(HoldMaterial material)
		{
			if (material == null) { return; }

			// Materials unknown to the master data are ignored.
			if (!OriginData.Materials.List.ContainsKey(material.MID)) { return; }
			
			// Duid確認
			if (Holder.ContainsKey(material.DUID)) {
				// Unlike the other holders, a replaced entry is overwritten without Delete, so the
				// old object is not cleared.
				Holder[material.DUID] = material;
			} else {
				Holder.Add(material.DUID, material);
			}
			// Each stored material goes to ULog.ArmsGetCheck and is marked in the materials book.
			UserData.ULog.ArmsGetCheck(material.MID);
			UserData.ULog.MaterialsBook[material.MID].Flag |= 2;
		}

		//!< サーバデータ -> 素材用
		public HoldMaterial SetServerData(JsonData material)
		{
			if (material == null) { return null; }

			int duid = BaseAPI.getInt(material, BaseAPI.DATA.ID);
			string mid = BaseAPI.getString(material, BaseAPI.DATA.TYPE);
			
			if (!OriginData.Materials.List.ContainsKey(mid)) { return null; } // 独自データにないID
			
			if (Holder.ContainsKey(duid))
			{
				// 所持済み
				Holder[duid].SetServerData(material);
			} else {
				HoldMaterial new_material = new HoldMaterial();
				new_material.SetServerData(material);
				Holder.Add(new_material.DUID, new_material);
			}
			UserData.ULog.ArmsGetCheck(mid);
			UserData.ULog.MaterialsBook[mid].Flag |= 2;
			
			return Holder[duid];
		}

		//!< 素材の削除
		public void Delete(int duid)
		{
			if (Holder[duid] != null) {
				Holder[duid].Clear();
				Holder.Remove(duid);
			}
		}

		/// <summary>
		/// Linear search returning the first record with this MID, or null.
		/// </summary>
		public HoldMaterial FindSameMaterial(string mid)
		{
			foreach( var item in Holder.Values){
				if(item != null && item.MID == mid ){
					return item;
				}
			}
			return null;
		}

		//!< 素材取得
		public void ServerRead(System.Action cb = null)
		{
			// Holder is emptied when ServerRead is called, before the request runs, so the
			// material list is empty until the response arrives.
			Holder.Clear();
			
			BaseAPI.AddQueue(() => {
				WebAPI.Material.get_material(
					() => {
						for (int i = 0; i < BaseAPI.Length; i++) {
							int duid = BaseAPI.getInt(i, BaseAPI.DATA.ID);
							if (!Holder.ContainsKey(duid))
							{
								// 存在しないことだけ確認したので、新規で追加
								HoldMaterial data = new HoldMaterial();
								data.SetServerData(BaseAPI.MethodData[i]);
								Set(data);
							} else {
								Holder[duid].SetServerData(BaseAPI.MethodData[i]);
							}
						}
						if (cb != null) { cb(); }
					});
			});
		}

		//!< New表示の終了
		public void NewFlagOff()
		{
			foreach (HoldMaterial h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.READ) { h.NewState = NEW_FLAG.NONE; }
			}
		}

		//!< Newの開封
		public void NewFlagRead()
		{
			foreach (HoldMaterial h in Holder.Values) {
				if (h == null) { continue; }
				if (h.NewState == NEW_FLAG.NEW) { h.NewState = NEW_FLAG.READ; }
			}
		}
	}

	//!< 部隊データ
	public class TEAMS
	{
		/// <summary>
		/// Indexed by team number; Set keeps each team at its TNO slot.
		/// </summary>
		public	TeamData[] Fleet;

		/// <summary>
		/// Every slot gets a TeamData numbered by its index.
		/// </summary>
		public TEAMS(int length)
		{
			Fleet = new TeamData[length];
			for (int i = 0; i < Fleet.Length; i++) {
				Fleet[i] = new TeamData(i);
			}
		}

		//!< 解放
		public void OnDestroy()
		{
			if (Fleet != null) {
				for (int i = 0; i < Fleet.Length; i++) {
					if (Fleet[i] != null) {
						Fleet[i].Clear();
						Fleet[i] = null;
					}
				}
				Fleet = null;
			}
		}

		public int LIST_MAX
		{
			get { return Fleet.Length; } }

		//!< 解放状況による表示テーブルの確保数を更新
		public void TeamsUpdate(int length)
		{
			// Resizes only when the length differs: existing teams keep their index, new slots
			// stay null, and teams beyond a smaller length are dropped. Growing from 4 to 6 keeps
			// 0 to 3 and leaves 4 and 5 null.
			if (Fleet != null && Fleet.Length != length) {
				TeamData[] new_fleet = new TeamData[length];
				for (int i = 0; i < new_fleet.Length; i++) {
					if (i < Fleet.Length && Fleet[i] != null) {
						new_fleet[i] = Fleet[i];
						Fleet[i] = null;
					}
				}
				Fleet = new_fleet;
				new_fleet = null;
			}
		}

		public	TeamData this[int tno]
		{
			get { return Fleet[tno]; }
		}

		//!< 読み込み
		public void Set(TeamData team)
		{
			// A TNO outside the array is ignored; a team already in that slot is cleared first.
			if (team.TNO < 0 || team.TNO >= Fleet.Length) { return; }
			if (Fleet[team.TNO] != null) {
				Fleet[team.TNO].Clear();
				Fleet[team.TNO] = null;
			}

			Fleet[team.TNO] = team;
			Fleet[team.TNO].SetupMember();
		}

		public HoldGirl GetTopGirl()
		{
			HoldGirl girl = Fleet[0].Unit[0].Girl;
			return girl;
		}

		/// <summary>
		/// 各部隊の探査状態をすべて取得する.
		/// </summary> 
		public void GetProbeState()
		{
			// Calls the API directly, not through BaseAPI's queue; every team's probe data is
			// reset before the listed teams are filled in.
			WebAPI.Unit.get_probe_state(
				() =>{
					// GetMyUnits2がディフォルトでその機能を受け持つまでプローブデータを初期化する
					foreach(TeamData data in Fleet) {
						if (data != null) {
							data.mProbeData = null;
						}
					}
					for (int i = 0; i < BaseAPI.Length; i++) {
						int team_no = BaseAPI.getInt(i, BaseAPI.DATA.NO);
						this[team_no].mProbeData = new TeamData.ProbeData(
							BaseAPI.getString(i, BaseAPI.DATA.PROBE_AREA_ID),
							BaseAPI.getString(i, BaseAPI.DATA.SERVER_AT),
							BaseAPI.getString(i, BaseAPI.DATA.PROBE_AT),
							BaseAPI.getInt   (i, BaseAPI.DATA.PROBE_STATE));
					}
				});
		}

		/// <summary>
		/// Takes the team number from the nested team object and lets that TeamData parse the whole
		/// payload.
		/// </summary>
		public void	ServerRead_Recv(JsonData data)
		{
			JsonData team = BaseAPI.getData(data, BaseAPI.DATA.TEAM);
			int no = BaseAPI.getInt(team, BaseAPI.DATA.NO);
			UserData.Teams[no].ServerRead_Recv(data);
		}

		//!< 部隊全体の保存
		public void ServerWrite(System.Action cb = null)
		{
			// Sends every team together with the unlocked count; cb goes to the API call.
			BaseAPI.AddQueue(() => {
				WebAPI.Unit.update_all(Fleet, UserData.Root.TeamListMax, cb);
			});
		}
	}

	// 唯一持つとしたユーザーデータ
	public static ROOT		Root		{ get; private set; }	//!< アカウント
	public	static	FRIENDS		Friends	{ get; private set; }	//!< フレンド
	public static	FRIEND_REQS FriendRequests	{ get; private set; }	//!< フレンド申請
	public	static	UNIVERSEMAP_DATA	UniverseMapData	{ get; private set; } //!< 宇宙地図画面データ
	/// <summary>
	/// Reserve unit that ServerRead_ReserveRecv fills and ServerWrite_Reserve sends; Init creates
	/// it and NewData does not replace it.
	/// </summary>
	public	static	TeamUnit	Reserve	{ get; private set; } //!< 予備

	//!< 予備の受信パース処理
	public	static	void	ServerRead_ReserveRecv(JsonData data)
	{
		JsonData ju, jd;
		int duid;

		// Each part is looked up among the already-held girls, robots and arms by DUID, refreshed
		// from the payload and placed in the reserve; a part absent from the data leaves that slot
		// as it was.
		ju = BaseAPI.getData(data, BaseAPI.DATA.PILOT);
		if( ju != null) {
			duid = BaseAPI.getInt(ju, BaseAPI.DATA.ID);
			Girls[duid].SetServerData(ju);
			Reserve.SetGirl( Girls[duid]);
		}

		jd = BaseAPI.getData(data, BaseAPI.DATA.ROBOT);
		if( jd != null) {
			duid = BaseAPI.getInt(jd, BaseAPI.DATA.ID);
			Robots[duid].SetServerData(jd);
			Reserve.SetRobot( Robots[duid], false);
		}

		jd = BaseAPI.getData(data, BaseAPI.DATA.ARMS1);
		if( jd != null) {
			duid = BaseAPI.getInt(jd, BaseAPI.DATA.ID);
			Arms[duid].SetServerData(jd);
			Reserve.SetArms( 0 , Arms[duid]);
		}

		jd = BaseAPI.getData(data, BaseAPI.DATA.ARMS2);
		if( jd != null) {
			duid = BaseAPI.getInt(jd, BaseAPI.DATA.ID);
			Arms[duid].SetServerData(jd);
			Reserve.SetArms( 1 , Arms[duid]);
		}
	}

	public	static	void	ServerRead_Reserve(System.Action cb = null)
	{
		BaseAPI.AddQueue(() => {
			WebAPI.Friend.get_reserve_unit(() => {
				ServerRead_ReserveRecv(BaseAPI.MethodData);
				if (cb != null) { cb(); }
			});
		});
	}

	public	static	void	ServerWrite_Reserve(System.Action cb = null)
	{
		BaseAPI.AddQueue(() => {
			// -1 marks an empty reserve slot.
			WebAPI.Friend.set_reserve_unit(Reserve.Girl != null ? Reserve.Girl.DUID : -1,
			                               Reserve.Robot != null ? Reserve.Robot.DUID : -1,
			                               Reserve.Arms[0] != null ? Reserve.Arms[0].DUID : -1,
			                               Reserve.Arms[1] != null ? Reserve.Arms[1].DUID : -1,
			                               cb);
		});
	}


	// 端末情報
	public static DeviceInfo		Device		{ get; private set; }	//!< 端末情報

	// ユーザー固有情報
	public static UserOption		Option		{ get; private set; }	//!< オプション
	public static UserSortInfo		UserSort	{ get; private set; }	//!< ソート
	public static UserOvservation	UserOvservation { get; private set;}//!< データ確認場所の表示テーブル

	// 可変データ
	public static RESOURCE	Resource	{ get; private set; }	//!< リソース
	public static	StrategyData	Strategy	{ get; private set; }	//!< 以下の5項目を含む戦略タグ
	public static GIRLS		Girls		{ get; private set; }	//!< 女の子リスト
	public static ROBOTS	Robots		{ get; private set; }	//!< ロボットリスト
	public static ARMS		Arms		{ get; private set; }	//!< 武装　リスト
	public static MATERIALS	Materials	{ get; private set; }	//!< 素材　リスト
	public static TEAMS		Teams		{ get; private set; }	//!< 自分チームデータ
	public static	FOODS	Foods		{ get; private set; }	//!< フード
	public static	ReceipData Receip		{ get; private set; }	//!< レシピ
	public static	UserLog ULog		{ get; private set; }	//!< 図鑑
	public static	UserFlag UFlag		{ get; set; }			//!< 各オブジェクトで使われうるフラグ
	public static	StoryEventFlag StoryFlag	{ get; set; }	//!< イベントフラグ
	public static ArmsRecipeData ArmsRecipe	{ get; private set; }	//!< ストーリー展開後レシピ
	public static	ITEMS	Items		{ get; private set; }	//!< アイテム
	public static	DropLog DropList	{ get; private set; }	//!< ドロップ報告

	//!< お知らせLIST
	public	static	MAILS	Mails		{ get; private set;}	//!< お知らせ
	// よく使うので直参照しちゃいましょう
	public	static	STAGE_SCORES StageScore	{get; private set;}	//!< スコア／言葉は「戦果」で

	/// <summary>
	/// Forwards to the BATTLE_POINT singleton instead of keeping a field.
	/// </summary>
	public	static BATTLE_POINT BattlePoint	{  get { return BATTLE_POINT.Instance; } }

	//!< 掲示板
	public static	QUESTS	Quest		{ get; private set;}

	public	static TEAMSETS TeamSets	{ get; private set;}	//!< チーム編成の保存

	//!< 初期化
	public static void Init()
	{
		// Creates the objects that loaders read into in place (Root, Option, UserSort,
		// UserOvservation), plus Reserve, Device, Quest and TeamSets; the per-account collections
		// stay null until NewData or a loader builds them.
		Root = new ROOT();
		Reserve = new TeamUnit(false, false, false);
		Device = new DeviceInfo();
		Option = new UserOption();
		UserSort = new UserSortInfo();
		UserOvservation = new UserOvservation();
		Quest = new QUESTS();

		// Teamに関してはFriend等でUpdate前に動く可能性を潰す必要がある
		TeamSets = new TEAMSETS();

		// ユーザーリストは、アカウント取得後に作る――それまで不明なのでnullなんだ！
		Resource = null;
		Strategy = null;
		Girls = null;
		Robots = null;
		Arms = null;
		Items = null;
		Materials = null;
		Teams = null;
		Friends = null;
		UniverseMapData = null;
		ULog = null;
		UFlag = null;
		StoryFlag = null;
		Receip = null;
		Foods = null;
		ArmsRecipe = null;
		DropList = null;
		Mails = null;
		StageScore = null;
		// Blocks Save until a load or NewData finishes.
		FirstLoaded = false;
	}

	//!< 解放
	public static void OnDestroy()
	{
		// Destroys the device-level objects here, then the account data through Clear.
		if (Root != null) { Root.OnDestroy(); Root = null; }
		if (Device != null) { Device.OnDestroy(); Device = null; }
		if (Option != null) {Option.OnDestroy(); Option = null; }
		if (UserSort != null) {UserSort.OnDestroy(); UserSort = null;}
		if (UserOvservation != null) {UserOvservation.OnDestroy(); UserOvservation = null;}

		// データの削除ここから
		Clear();
		// データの削除ここまで
	}

	//!< 部分領域の解放
	public static void Clear()
	{
		// データの制御OBJECTの削除ここから
		if (ULog != null) { ULog.OnDestroy(); ULog = null; }
		// Releases the per-account collections, Quest and TeamSets, and resets FirstLoaded so Save
		// stays idle until the next load or NewData; Root, Device, Option and the other
		// device-level objects are kept.
		if (Resource != null) { Resource.OnDestroy(); Resource = null; }
		if (Strategy != null) { Strategy.Clear(); Strategy = null; }
		if (Girls != null) { Girls.OnDestroy(); Girls = null; }
		if (Robots != null) { Robots.OnDestroy(); Robots = null; }
		if (Arms != null) { Arms.OnDestroy(); Arms = null; }
		if (Items != null) { Items.OnDestroy(); Items = null;}
		if (Materials != null) { Materials.OnDestroy(); Materials = null; }	//!< 素材　リスト
		if (Teams != null) { Teams.OnDestroy(); Teams = null; }
		if (Friends != null) { Friends.OnDestroy(); Friends = null; }
		if (UniverseMapData != null) { UniverseMapData.OnDestroy(); UniverseMapData = null; }
		if (StoryFlag != null) { StoryFlag.OnDestroy(); StoryFlag = null; }
		if (Foods != null) { Foods.OnDestroy(); Foods = null; }
		if (Receip != null) { Receip.OnDestroy(); Receip = null; }
		if (UFlag != null) { UFlag.OnDestroy(); UFlag = null; }
		if (ArmsRecipe != null) { ArmsRecipe.OnDestroy(); ArmsRecipe = null; }
		if (DropList != null) { DropList.OnDestroy(); DropList = null; }
		if (Mails != null) { Mails.OnDestroy(); Mails = null; }
		if (StageScore != null) { StageScore.OnDestroy(); StageScore = null; }
		// データの制御OBJECTの削除ここまで。Rootなどのローカルデータの領域はセーブデータのシステムの管轄
		if (Quest != null) { Quest.OnDestroy(); Quest = null;}
		if (TeamSets != null) { TeamSets.OnDestroy(); TeamSets = null; }
		FirstLoaded = false;

	}

	//!< 新規ユーザー
	public static void NewData(bool reset = false)
	{
		// アカウント
		Root.NewGame(reset);
		//
		Resource = new RESOURCE();
		// Builds empty collections after NewGame and sets FirstLoaded, so a later Save writes this
		// empty state over save.dat.
		Strategy = new StrategyData();
		
		// 今からはポインターなしで使う
		Girls = new GIRLS();
		Robots = new ROBOTS();
		Arms = new ARMS();
		Items = new ITEMS();
		Materials = new MATERIALS();
		// Starts with START_TEAM_MAX team slots.
		Teams = new TEAMS(START_TEAM_MAX);
		Friends = new FRIENDS();
		FriendRequests = new FRIEND_REQS();
		UniverseMapData = new UNIVERSEMAP_DATA();
		
		ULog = new UserLog();
		UFlag = new UserFlag();
		StoryFlag = new StoryEventFlag();
		Receip = new ReceipData();
		Foods = new FOODS();
		ArmsRecipe = new ArmsRecipeData();
		//ドロップ報告
		DropList = new DropLog();
		Mails = new MAILS();
		StageScore = new STAGE_SCORES();
		
		// 念のため毎回
		Quest = new QUESTS();

		// 各処理の橋渡し的な存在TEAMSETS
		// ログインの度に裏でサーバーから取得する
		TeamSets = new TEAMSETS();

		// オプション　BGM SEの音量設定
		Garrimex.Bgm.Volume = ((float)Option.BgmVolume / 100.0f);
		// Option volumes run from 0 to 100 and are scaled to 0 to 1, so 50 becomes 0.5.
		Garrimex.Se.Volume = ((float)Option.SeVolume / 100.0f);
		Garrimex.Voice.Volume = ((float)Option.VoiceVolume / 100.0f);

		// フラグ立て終了
		FirstLoaded = true;
	}

	public static void NewFlagReset()
	{
		// Clears READ marks in every collection, so every collection must already exist, after
		// NewData or a load.
		Girls.NewFlagOff();
		Robots.NewFlagOff();
		Arms.NewFlagOff();
		Materials.NewFlagOff();
		Foods.NewFlagOff();
		Receip.NewFlagOff();
		ArmsRecipe.NewFlagOff();
		Items.NewFlagOff();
		Friends.NewFlagOff();
		FriendRequests.NewFlagOff();
		Quest.NewFlagOff();
	}

	/// <summary>
	/// Set by a loader or by LoadBackUp when data is rejected; Load checks it after each attempt.
	/// </summary>
	public static	bool	LoadFailed	{ get; private set; }

	//!< セーブデータのロード
	public static void Load()
	{
		// Needs Init to have created Root.
		if (Root == null) { return; }
		
		LoadFailed = false;
		
		// A missing main save is handled by trying the backup, then by falling back to NewData.
		byte[] data = Garrimex.File.Read(Garrimex.File.DataPath + "save.dat");
		if (data == null) {
			// データなし、バックアップからロード試行
			LoadBackUp();
			if (!LoadFailed) {
				FirstLoaded = true;
				return ;
			}
			NewData();		// 新規生成
		} else {
			Garrimex.BinaryReader reader = new Garrimex.BinaryReader(data);
			string verid = reader.GetString();
			
			// The version id picks the loader at the same index in LoadFunc: "VR01.15" runs
			// LoadVer0009 and "VR01.07" runs LoadVer0001; an unknown id leaves the loop and falls
			// through to NewData.
			for (int i=0; i < VERSION_ID.Length; i++) {
				if (verid == VERSION_ID[i]) {
					LoadFunc[i](reader);
					if (LoadFailed) {
						// A rejected main file is retried from the backup; if that also fails, the
						// break leads to NewData.
						LoadBackUp();
						if (!LoadFailed) {
							FirstLoaded = true;
							return;
						}
					} else {
						FirstLoaded = true;
						return;
					}
					break;
				}
			}
			NewData();
		}
	}
	public static	void	LoadBackUp()
	{
		string BackupFilePath = Garrimex.File.DataPath + "save_backup.dat";	// ダメ元でバックアップからデータを読む
		if (System.IO.File.Exists(BackupFilePath)) {
			// LoadFailed is reset only when a backup exists; every path that does not return below
			// ends with it set to true.
			LoadFailed = false;

			byte[] data = Garrimex.File.Read(BackupFilePath);

			if (data != null) {
				Garrimex.BinaryReader reader = new Garrimex.BinaryReader(data);
				string verid = reader.GetString();
				
				for (int i=0; i < VERSION_ID.Length; i++) {
					if (verid == VERSION_ID[i]) {
						LoadFunc[i](reader);	// ロード
						if (LoadFailed) {	// バージョン古い用に新規作成規定
							break;
						} else {
							FirstLoaded = true;	// ちゃんとしたら、1回ロード完了
							return;
						}
					}
				}
			}
		}

		LoadFailed = true;
	}
		
	//!< セーブデータのセーブ
	public static void Save()
	{
		if (Root == null) { return; }
		// ロード完了していないならセーブしない
		if (!FirstLoaded) { return; }


		// The payload begins with the current version id, so Load later picks LoadVer0009 for it.
		Garrimex.BinaryBuilder writer = new Garrimex.BinaryBuilder();
		writer.Add(VERSION_ID[VersionNow]);

		// SaveFunc appends the checksum of everything written so far and sets SumUpdate when it
		// differs from the last checksum saved or loaded.
		SaveFunc[VersionNow](writer);

		// データ改変のあるときだけバックアップファイルの更新
		if (SumUpdate) {
			string SaveFilePath = Garrimex.File.DataPath + "save.dat";
			// Only when the content changed is the existing save.dat copied to save_backup.dat
			// before being overwritten, so the backup holds the previous distinct state.
			if (System.IO.File.Exists(SaveFilePath)) {
				string BackupFilePath = Garrimex.File.DataPath + "save_backup.dat";
				if (System.IO.File.Exists(BackupFilePath)) {
					System.IO.File.Delete(BackupFilePath);	// 古いのを削除
				}
				System.IO.File.Copy(SaveFilePath, BackupFilePath);	// 必ずバックアップ
			}
		  	SumOld = SumNew; // 次のセーブの更新チェック用
			SumUpdate = false;	// 消去
		}
		// The main file is rewritten on every Save that gets past the two guards, whether or not
		// the content changed.
		Garrimex.File.Write(Garrimex.File.DataPath + "save.dat", writer.GetArray());
	}

	private delegate void DataLoadFunc(Garrimex.BinaryReader reader);
	private delegate void DataSaveFunc(Garrimex.BinaryBuilder writer);

	/// <summary>
	/// Parallel to LoadFunc; index 0 is the newest id and also the one Save writes.
	/// </summary>
	private static readonly string[] VERSION_ID = new string[]{
		"VR01.15", "VR01.14", "VR01.13", "VR01.12", "VR01.11", "VR01.10", "VR01.09", "VR01.08", "VR01.07"
	};

	private static readonly DataLoadFunc[] LoadFunc = new DataLoadFunc[]{
		LoadVer0009, LoadVer0008, LoadVer0007, LoadVer0006, LoadVer0005, LoadVer0004, LoadVer0003, LoadVer0002, LoadVer0001
	};
	/// <summary>
	/// There is one writer, and VersionNow selects it.
	/// </summary>
	private static readonly DataSaveFunc[] SaveFunc = new DataSaveFunc[]{
		SaveVer0001
	};

	// ゲーム開始時からのデータ
	private static bool	FirstLoaded = false;
	/// <summary>
	/// SumOld holds the checksum of the last data loaded or written; SumNew holds the latest one
	/// computed.
	/// </summary>
	private static uint	SumNew = 0, SumOld = 0;
	private static	bool	SumUpdate = false;
	
	// チェックサム
	private static	bool	CheckSum(uint sum, byte[] data , int length)
	{
		// Recomputes the checksum over the first length bytes and compares it with the stored
		// value.
		uint _CheckSum = MakeSum(data , length);
		return (sum == _CheckSum);
	}
	private static	uint	MakeSum(byte[] data , int length)
	{
		// For each byte, code is Series XOR (byte minus Prev), cut to a byte. Sum is multiplied by
		// 435 through the shifts (1 + 2 + 16 + 32 + 128 + 256) modulo 2^32 and then XORed with
		// code, since + binds tighter than ^. Series becomes the byte just read, and Prev grows by
		// a fixed step that wraps at 256.
		byte Prev = 0;
		byte Series = 0x39;
		uint Sum = 0xCBF29CE4;
		for (int i=0 ;i < length; i++) {
			byte value = (byte)data[i];
			byte code = (byte)((Series ^ (value - Prev)));
			Sum = Sum + (Sum << 1) + (Sum << 4) + (Sum << 5) + (Sum << 7) + (Sum << 8)
				^ (code);
			Series = value;
			Prev += 0xB2;
		}
		return Sum;
	}

	// ロード関数
	private static void LoadVer0001(Garrimex.BinaryReader reader)
	{
		// Reads the layout tagged "VR01.07" field by field, in write order; the project string
		// comes first, and a mismatch rejects the data.
		if (!Root.ProjectCheck(reader)) { LoadFailed = true; return; }
		
		// ユーザー情報
		Root.LoadVer0001(reader);
		
		// システム周り

		// オプション
		Option.LoadVer0001(reader);
		// ユーザーデータの名前の並びの格納バッファー
		UserSort.LoadVer0001(reader);
		UserOvservation.LoadVer0001(reader);
		
		// 図鑑
		ULog = new UserLog();
		ULog.LoadVer0001(reader);
		
		// 可変データ
		// ユーザー情報（可変リスト）
		Resource = new RESOURCE();
		// Exactly HOLDER_MAX, four, resource records are read, with no count stored before them.
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			var data = HoldResource.LoadVer0001(reader);
			Resource.Set(data);
		}
		
		Strategy = StrategyData.LoadVer0001(reader);

		Girls = new GIRLS();
		int girls_num = reader.GetInt();
		// Girls.Set drops records whose GID is no longer in the master data, but each record is
		// still consumed from the reader.
		for (int i = 0; i < girls_num; i++) {
			Girls.Set(HoldGirl.LoadVer0001(reader));
		}
		
		Robots = new ROBOTS();
		int robot_num = reader.GetInt();
		for (int i = 0 ; i < robot_num ; i++) {
			Robots.Set(HoldRobot.LoadVer0001(reader));
		}
		
		Arms = new ARMS();
		int arms_num = reader.GetInt();
		for (int i = 0 ; i < arms_num ; i++) {
			Arms.Set(HoldArms.LoadVer0001(reader));
		}
		
		Items = new ITEMS();
		Items.LoadVer0001(reader);
		
		Materials = new MATERIALS();
		int material_num = reader.GetInt();
		for( int i = 0 ; i < material_num ; ++ i){
			Materials.Set( HoldMaterial.LoadVer0001( reader));
		}
		
		// The stored team count sizes the array, then one TeamData is read per slot.
		Teams = new TEAMS(reader.GetInt());
		for (int i = 0 ; i < Teams.LIST_MAX ; i++) {
			Teams.Set(TeamData.LoadVer0001(reader));
		}

		// フレンドリストの大きさまではルート内で読んどこう
		Friends = new FRIENDS();
		Friends.LoadVer0001(reader);
		FriendRequests = new FRIEND_REQS();
		FriendRequests.LoadVer0001(reader);

		UniverseMapData = new UNIVERSEMAP_DATA();
		UniverseMapData.LoadVer0001(reader);
		
		UFlag = new UserFlag();
		int flag_num = reader.GetInt();
		for (int i = 0 ; i < flag_num ; i++) {
			UFlag.Set(UserFlagData.LoadVer0001(reader));
		}
		
		StoryFlag = new StoryEventFlag();
		StoryFlag.LoadVer0001(reader);

		// フード
		Foods = new FOODS();
		Foods.LoadVer0001(reader);
		// レシピ
		Receip = new ReceipData();
		Receip.LoadVer0001(reader);

		// (ストーリー開放後)レシピ
		ArmsRecipe = new ArmsRecipeData();
		ArmsRecipe.LoadVer0001( reader);

		// ドロップリスト
		DropList = new DropLog();
		DropList.LoadVer0001(reader);
		Mails = new MAILS();
		Mails.LoadVer0001(reader);

		StageScore = new STAGE_SCORES();
		StageScore.LoadVer0001(reader);
	}


	/// <summary>
	/// Same layout as LoadVer0001, except that options are read with Option.LoadVer0002.
	/// </summary>
	private static	void	LoadVer0002(Garrimex.BinaryReader reader)
	{
		if (!Root.ProjectCheck(reader)) { LoadFailed = true; return; }
		
		// ユーザー情報
		Root.LoadVer0001(reader);
		
		// システム周り

		// オプション
		Option.LoadVer0002(reader);
		// ユーザーデータの名前の並びの格納バッファー
		UserSort.LoadVer0001(reader);
		UserOvservation.LoadVer0001(reader);
		
		// 図鑑
		ULog = new UserLog();
		ULog.LoadVer0001(reader);
		
		// 可変データ
		// ユーザー情報（可変リスト）
		Resource = new RESOURCE();
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			var data = HoldResource.LoadVer0001(reader);
			Resource.Set(data);
		}
		
		Strategy = StrategyData.LoadVer0001(reader);

		Girls = new GIRLS();
		int girls_num = reader.GetInt();
		for (int i = 0; i < girls_num; i++) {
			Girls.Set(HoldGirl.LoadVer0001(reader));
		}
		
		Robots = new ROBOTS();
		int robot_num = reader.GetInt();
		for (int i = 0 ; i < robot_num ; i++) {
			Robots.Set(HoldRobot.LoadVer0001(reader));
		}
		
		Arms = new ARMS();
		int arms_num = reader.GetInt();
		for (int i = 0 ; i < arms_num ; i++) {
			Arms.Set(HoldArms.LoadVer0001(reader));
		}
		
		Items = new ITEMS();
		Items.LoadVer0001(reader);
		
		Materials = new MATERIALS();
		int material_num = reader.GetInt();
		for( int i = 0 ; i < material_num ; ++ i){
			Materials.Set( HoldMaterial.LoadVer0001( reader));
		}
		
		Teams = new TEAMS(reader.GetInt());
		for (int i = 0 ; i < Teams.LIST_MAX ; i++) {
			Teams.Set(TeamData.LoadVer0001(reader));
		}

		// フレンドリストの大きさまではルート内で読んどこう
		Friends = new FRIENDS();
		Friends.LoadVer0001(reader);
		FriendRequests = new FRIEND_REQS();
		FriendRequests.LoadVer0001(reader);

		UniverseMapData = new UNIVERSEMAP_DATA();
		UniverseMapData.LoadVer0001(reader);
		
		UFlag = new UserFlag();
		int flag_num = reader.GetInt();
		for (int i = 0 ; i < flag_num ; i++) {
			UFlag.Set(UserFlagData.LoadVer0001(reader));
		}
		
		StoryFlag = new StoryEventFlag();
		StoryFlag.LoadVer0001(reader);

		// フード
		Foods = new FOODS();
		Foods.LoadVer0001(reader);
		// レシピ
		Receip = new ReceipData();
		Receip.LoadVer0001(reader);

		// (ストーリー開放後)レシピ
		ArmsRecipe = new ArmsRecipeData();
		ArmsRecipe.LoadVer0001( reader);

		// ドロップリスト
		DropList = new DropLog();
		DropList.LoadVer0001(reader);
		Mails = new MAILS();
		Mails.LoadVer0001(reader);

		StageScore = new STAGE_SCORES();
		StageScore.LoadVer0001(reader);
	}
	/// <summary>
	/// Differs from LoadVer0002 in the girl records, read with HoldGirl.LoadVer0003, and in the
	/// mail block, read with Mails.LoadVer0003.
	/// </summary>
	private static	void	LoadVer0003(Garrimex.BinaryReader reader)
	{
		if (!Root.ProjectCheck(reader)) { LoadFailed = true; return; }
		
		// ユーザー情報
		Root.LoadVer0001(reader);
		
		// システム周り

		// オプション
		Option.LoadVer0002(reader);
		// ユーザーデータの名前の並びの格納バッファー
		UserSort.LoadVer0001(reader);
		UserOvservation.LoadVer0001(reader);
		
		// 図鑑
		ULog = new UserLog();
		ULog.LoadVer0001(reader);
		
		// 可変データ
		// ユーザー情報（可変リスト）
		Resource = new RESOURCE();
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			var data = HoldResource.LoadVer0001(reader);
			Resource.Set(data);
		}
		
		Strategy = StrategyData.LoadVer0001(reader);

		Girls = new GIRLS();
		int girls_num = reader.GetInt();
		for (int i = 0; i < girls_num; i++) {
			Girls.Set(HoldGirl.LoadVer0003(reader));
		}
		
		Robots = new ROBOTS();
		int robot_num = reader.GetInt();
		for (int i = 0 ; i < robot_num ; i++) {
			Robots.Set(HoldRobot.LoadVer0001(reader));
		}
		
		Arms = new ARMS();
		int arms_num = reader.GetInt();
		for (int i = 0 ; i < arms_num ; i++) {
			Arms.Set(HoldArms.LoadVer0001(reader));
		}
		
		Items = new ITEMS();
		Items.LoadVer0001(reader);
		
		Materials = new MATERIALS();
		int material_num = reader.GetInt();
		for( int i = 0 ; i < material_num ; ++ i){
			Materials.Set( HoldMaterial.LoadVer0001( reader));
		}
		
		Teams = new TEAMS(reader.GetInt());
		for (int i = 0 ; i < Teams.LIST_MAX ; i++) {
			Teams.Set(TeamData.LoadVer0001(reader));
		}

		// フレンドリストの大きさまではルート内で読んどこう
		Friends = new FRIENDS();
		Friends.LoadVer0001(reader);
		FriendRequests = new FRIEND_REQS();
		FriendRequests.LoadVer0001(reader);

		UniverseMapData = new UNIVERSEMAP_DATA();
		UniverseMapData.LoadVer0001(reader);
		
		UFlag = new UserFlag();
		int flag_num = reader.GetInt();
		for (int i = 0 ; i < flag_num ; i++) {
			UFlag.Set(UserFlagData.LoadVer0001(reader));
		}
		
		StoryFlag = new StoryEventFlag();
		StoryFlag.LoadVer0001(reader);

		// フード
		Foods = new FOODS();
		Foods.LoadVer0001(reader);
		// レシピ
		Receip = new ReceipData();
		Receip.LoadVer0001(reader);

		// (ストーリー開放後)レシピ
		ArmsRecipe = new ArmsRecipeData();
		ArmsRecipe.LoadVer0001( reader);

		// ドロップリスト
		DropList = new DropLog();
		DropList.LoadVer0001(reader);
		Mails = new MAILS();
		Mails.LoadVer0003(reader);

		StageScore = new STAGE_SCORES();
		StageScore.LoadVer0001(reader);
	}
	
	/// <summary>
	/// Differs from LoadVer0003 only in reading options with Option.LoadVer0004.
	/// </summary>
	private static	void	LoadVer0004(Garrimex.BinaryReader reader)
	{
		if (!Root.ProjectCheck(reader)) { LoadFailed = true; return; }
		
		// ユーザー情報
		Root.LoadVer0001(reader);
		
		// システム周り

		// オプション
		Option.LoadVer0004(reader);
		// ユーザーデータの名前の並びの格納バッファー
		UserSort.LoadVer0001(reader);
		UserOvservation.LoadVer0001(reader);
		
		// 図鑑
		ULog = new UserLog();
		ULog.LoadVer0001(reader);
		
		// 可変データ
		// ユーザー情報（可変リスト）
		Resource = new RESOURCE();
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			var data = HoldResource.LoadVer0001(reader);
			Resource.Set(data);
		}
		
		Strategy = StrategyData.LoadVer0001(reader);

		Girls = new GIRLS();
		int girls_num = reader.GetInt();
		for (int i = 0; i < girls_num; i++) {
			Girls.Set(HoldGirl.LoadVer0003(reader));
		}
		
		Robots = new ROBOTS();
		int robot_num = reader.GetInt();
		for (int i = 0 ; i < robot_num ; i++) {
			Robots.Set(HoldRobot.LoadVer0001(reader));
		}
		
		Arms = new ARMS();
		int arms_num = reader.GetInt();
		for (int i = 0 ; i < arms_num ; i++) {
			Arms.Set(HoldArms.LoadVer0001(reader));
		}
		
		Items = new ITEMS();
		Items.LoadVer0001(reader);
		
		Materials = new MATERIALS();
		int material_num = reader.GetInt();
		for( int i = 0 ; i < material_num ; ++ i){
			Materials.Set( HoldMaterial.LoadVer0001( reader));
		}
		
		Teams = new TEAMS(reader.GetInt());
		for (int i = 0 ; i < Teams.LIST_MAX ; i++) {
			Teams.Set(TeamData.LoadVer0001(reader));
		}

		// フレンドリストの大きさまではルート内で読んどこう
		Friends = new FRIENDS();
		Friends.LoadVer0001(reader);
		FriendRequests = new FRIEND_REQS();
		FriendRequests.LoadVer0001(reader);

		UniverseMapData = new UNIVERSEMAP_DATA();
		UniverseMapData.LoadVer0001(reader);
		
		UFlag = new UserFlag();
		int flag_num = reader.GetInt();
		for (int i = 0 ; i < flag_num ; i++) {
			UFlag.Set(UserFlagData.LoadVer0001(reader));
		}
		
		StoryFlag = new StoryEventFlag();
		StoryFlag.LoadVer0001(reader);

		// フード
		Foods = new FOODS();
		Foods.LoadVer0001(reader);
		// レシピ
		Receip = new ReceipData();
		Receip.LoadVer0001(reader);

		// (ストーリー開放後)レシピ
		ArmsRecipe = new ArmsRecipeData();
		ArmsRecipe.LoadVer0001( reader);

		// ドロップリスト
		DropList = new DropLog();
		DropList.LoadVer0001(reader);
		Mails = new MAILS();
		Mails.LoadVer0003(reader);

		StageScore = new STAGE_SCORES();
		StageScore.LoadVer0001(reader);
	}
	
	/// <summary>
	/// Before any field is read, a hash of the whole buffer must match the text stored under
	/// SAVE_DATA_HASH in PlayerPrefs, or the data is rejected; the layout is otherwise that of
	/// LoadVer0004.
	/// </summary>
	private static	void	LoadVer0005(Garrimex.BinaryReader reader)
	{
		var HashValue = SecretCode.GetHash( reader.Data);
		if( HashValue.ToString() != PlayerPrefs.GetString( "SAVE_DATA_HASH")) { LoadFailed = true; return;}
		
		if (!Root.ProjectCheck(reader)) { LoadFailed = true; return; }
		
		// ユーザー情報
		Root.LoadVer0001(reader);
		
		// システム周り

		// オプション
		Option.LoadVer0004(reader);
		// ユーザーデータの名前の並びの格納バッファー
		UserSort.LoadVer0001(reader);
		UserOvservation.LoadVer0001(reader);
		
		// 図鑑
		ULog = new UserLog();
		ULog.LoadVer0001(reader);
		
		// 可変データ
		// ユーザー情報（可変リスト）
		Resource = new RESOURCE();
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			var data = HoldResource.LoadVer0001(reader);
			Resource.Set(data);
		}
		
		Strategy = StrategyData.LoadVer0001(reader);

		Girls = new GIRLS();
		int girls_num = reader.GetInt();
		for (int i = 0; i < girls_num; i++) {
			Girls.Set(HoldGirl.LoadVer0003(reader));
		}
		
		Robots = new ROBOTS();
		int robot_num = reader.GetInt();
		for (int i = 0 ; i < robot_num ; i++) {
			Robots.Set(HoldRobot.LoadVer0001(reader));
		}
		
		Arms = new ARMS();
		int arms_num = reader.GetInt();
		for (int i = 0 ; i < arms_num ; i++) {
			Arms.Set(HoldArms.LoadVer0001(reader));
		}
		
		Items = new ITEMS();
		Items.LoadVer0001(reader);
		
		Materials = new MATERIALS();
		int material_num = reader.GetInt();
		for( int i = 0 ; i < material_num ; ++ i){
			Materials.Set( HoldMaterial.LoadVer0001( reader));
		}
		
		Teams = new TEAMS(reader.GetInt());
		for (int i = 0 ; i < Teams.LIST_MAX ; i++) {
			Teams.Set(TeamData.LoadVer0001(reader));
		}

		// フレンドリストの大きさまではルート内で読んどこう
		Friends = new FRIENDS();
		Friends.LoadVer0001(reader);
		FriendRequests = new FRIEND_REQS();
		FriendRequests.LoadVer0001(reader);

		UniverseMapData = new UNIVERSEMAP_DATA();
		UniverseMapData.LoadVer0001(reader);
		
		UFlag = new UserFlag();
		int flag_num = reader.GetInt();
		for (int i = 0 ; i < flag_num ; i++) {
			UFlag.Set(UserFlagData.LoadVer0001(reader));
		}
		
		StoryFlag = new StoryEventFlag();
		StoryFlag.LoadVer0001(reader);

		// フード
		Foods = new FOODS();
		Foods.LoadVer0001(reader);
		// レシピ
		Receip = new ReceipData();
		Receip.LoadVer0001(reader);

		// (ストーリー開放後)レシピ
		ArmsRecipe = new ArmsRecipeData();
		ArmsRecipe.LoadVer0001( reader);

		// ドロップリスト
		DropList = new DropLog();
		DropList.LoadVer0001(reader);
		Mails = new MAILS();
		Mails.LoadVer0003(reader);

		StageScore = new STAGE_SCORES();
		StageScore.LoadVer0001(reader);
	}
	
	
	
	/// <summary>
	/// Same hash check as LoadVer0005; options use Option.LoadVer0005, mails are created empty
	/// without reading, and a quest block follows the scores.
	/// </summary>
	private static	void	LoadVer0006(Garrimex.BinaryReader reader)
	{
		var HashValue = SecretCode.GetHash( reader.Data);
		if( HashValue.ToString() != PlayerPrefs.GetString( "SAVE_DATA_HASH")) { LoadFailed = true; return;}
		if (!Root.ProjectCheck(reader)) { LoadFailed = true; return; }
		
		// ユーザー情報
		Root.LoadVer0001(reader);
		
		// システム周り

		// オプション
		Option.LoadVer0005(reader);
		// ユーザーデータの名前の並びの格納バッファー
		UserSort.LoadVer0001(reader);
		UserOvservation.LoadVer0001(reader);
		
		// 図鑑
		ULog = new UserLog();
		ULog.LoadVer0001(reader);
		
		// 可変データ
		// ユーザー情報（可変リスト）
		Resource = new RESOURCE();
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			var data = HoldResource.LoadVer0001(reader);
			Resource.Set(data);
		}
		
		Strategy = StrategyData.LoadVer0001(reader);

		Girls = new GIRLS();
		int girls_num = reader.GetInt();
		for (int i = 0; i < girls_num; i++) {
			Girls.Set(HoldGirl.LoadVer0003(reader));
		}
		
		Robots = new ROBOTS();
		int robot_num = reader.GetInt();
		for (int i = 0 ; i < robot_num ; i++) {
			Robots.Set(HoldRobot.LoadVer0001(reader));
		}
		
		Arms = new ARMS();
		int arms_num = reader.GetInt();
		for (int i = 0 ; i < arms_num ; i++) {
			Arms.Set(HoldArms.LoadVer0001(reader));
		}
		
		Items = new ITEMS();
		Items.LoadVer0001(reader);
		
		Materials = new MATERIALS();
		int material_num = reader.GetInt();
		for( int i = 0 ; i < material_num ; ++ i){
			Materials.Set( HoldMaterial.LoadVer0001( reader));
		}
		
		Teams = new TEAMS(reader.GetInt());
		for (int i = 0 ; i < Teams.LIST_MAX ; i++) {
			Teams.Set(TeamData.LoadVer0001(reader));
		}

		// フレンドリストの大きさまではルート内で読んどこう
		Friends = new FRIENDS();
		Friends.LoadVer0001(reader);
		FriendRequests = new FRIEND_REQS();
		FriendRequests.LoadVer0001(reader);

		UniverseMapData = new UNIVERSEMAP_DATA();
		UniverseMapData.LoadVer0001(reader);
		
		UFlag = new UserFlag();
		int flag_num = reader.GetInt();
		for (int i = 0 ; i < flag_num ; i++) {
			UFlag.Set(UserFlagData.LoadVer0001(reader));
		}
		
		StoryFlag = new StoryEventFlag();
		StoryFlag.LoadVer0001(reader);

		// フード
		Foods = new FOODS();
		Foods.LoadVer0001(reader);
		// レシピ
		Receip = new ReceipData();
		Receip.LoadVer0001(reader);

		// (ストーリー開放後)レシピ
		ArmsRecipe = new ArmsRecipeData();
		ArmsRecipe.LoadVer0001( reader);

		// ドロップリスト
		DropList = new DropLog();
		DropList.LoadVer0001(reader);
		// This layout stores no mail data, so an empty MAILS is created.
		Mails = new MAILS();

		StageScore = new STAGE_SCORES();
		StageScore.LoadVer0001(reader);

		Quest.LoadVer0006( reader);
	}

	/// <summary>
	/// Uses the checksum trailer instead of the hash check: the last 4 bytes hold MakeSum of every
	/// byte before them, version id included. The layout is otherwise that of LoadVer0006.
	/// </summary>
	private static	void	LoadVer0007(Garrimex.BinaryReader reader)
	{
		// チェックサム読み取り
		var prev_point = reader.Pos;
		// The reader jumps to the trailer, reads it and returns to where the project string
		// starts.
		reader.Pos = reader.Size-4;
		var prev_point2 = reader.Pos;
		var data = reader.Data;
		SumNew = (uint)reader.GetInt();
		// Recording the loaded checksum as SumOld means that saving unchanged data later does not
		// rotate the backup.
		SumOld = SumNew;
		if (!CheckSum(SumNew , data , prev_point2)) { LoadFailed = true; return; }
		reader.Pos = prev_point;
		
		if (!Root.ProjectCheck(reader)) { LoadFailed = true; return; }
		
		// ユーザー情報
		Root.LoadVer0001(reader);
		
		// システム周り

		// オプション
		Option.LoadVer0005(reader);
		// ユーザーデータの名前の並びの格納バッファー
		UserSort.LoadVer0001(reader);
		UserOvservation.LoadVer0001(reader);
		
		// 図鑑
		ULog = new UserLog();
		ULog.LoadVer0001(reader);
		
		// 可変データ
		// ユーザー情報（可変リスト）
		Resource = new RESOURCE();
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			var data_value = HoldResource.LoadVer0001(reader);
			Resource.Set(data_value);
		}
		
		Strategy = StrategyData.LoadVer0001(reader);

		Girls = new GIRLS();
		int girls_num = reader.GetInt();
		for (int i = 0; i < girls_num; i++) {
			Girls.Set(HoldGirl.LoadVer0003(reader));
		}
		
		Robots = new ROBOTS();
		int robot_num = reader.GetInt();
		for (int i = 0 ; i < robot_num ; i++) {
			Robots.Set(HoldRobot.LoadVer0001(reader));
		}
		
		Arms = new ARMS();
		int arms_num = reader.GetInt();
		for (int i = 0 ; i < arms_num ; i++) {
			Arms.Set(HoldArms.LoadVer0001(reader));
		}
		
		Items = new ITEMS();
		Items.LoadVer0001(reader);
		
		Materials = new MATERIALS();
		int material_num = reader.GetInt();
		for( int i = 0 ; i < material_num ; ++ i){
			Materials.Set( HoldMaterial.LoadVer0001( reader));
		}
		
		Teams = new TEAMS(reader.GetInt());
		for (int i = 0 ; i < Teams.LIST_MAX ; i++) {
			Teams.Set(TeamData.LoadVer0001(reader));
		}

		// フレンドリストの大きさまではルート内で読んどこう
		Friends = new FRIENDS();
		Friends.LoadVer0001(reader);
		FriendRequests = new FRIEND_REQS();
		FriendRequests.LoadVer0001(reader);
		
		UniverseMapData = new UNIVERSEMAP_DATA();
		UniverseMapData.LoadVer0001(reader);
		
		UFlag = new UserFlag();
		int flag_num = reader.GetInt();
		for (int i = 0 ; i < flag_num ; i++) {
			UFlag.Set(UserFlagData.LoadVer0001(reader));
		}
		
		StoryFlag = new StoryEventFlag();
		StoryFlag.LoadVer0001(reader);

		// フード
		Foods = new FOODS();
		Foods.LoadVer0001(reader);
		// レシピ
		Receip = new ReceipData();
		Receip.LoadVer0001(reader);
		// (ストーリー開放後)レシピ
		ArmsRecipe = new ArmsRecipeData();
		ArmsRecipe.LoadVer0001( reader);
		// ドロップリスト
		DropList = new DropLog();
		DropList.LoadVer0001(reader);
		Mails = new MAILS();
		StageScore = new STAGE_SCORES();
		StageScore.LoadVer0001(reader);

		Quest.LoadVer0006( reader);
	}


	/// <summary>
	/// Same as LoadVer0007, except that options are read with Option.LoadVer0006.
	/// </summary>
	private static	void	LoadVer0008(Garrimex.BinaryReader reader)
	{
		// チェックサム読み取り
		var prev_point = reader.Pos;
		reader.Pos = reader.Size-4;
		var prev_point2 = reader.Pos;
		var data = reader.Data;
		SumNew = (uint)reader.GetInt();
		SumOld = SumNew;
		if (!CheckSum(SumNew , data , prev_point2)) { LoadFailed = true; return; }
		reader.Pos = prev_point;
		
		if (!Root.ProjectCheck(reader)) { LoadFailed = true; return; }
		
		// ユーザー情報
		Root.LoadVer0001(reader);

		Option.LoadVer0006(reader);
		// ユーザーデータの名前の並びの格納バッファー
		UserSort.LoadVer0001(reader);
		UserOvservation.LoadVer0001(reader);
		
		// 図鑑
		ULog = new UserLog();
		ULog.LoadVer0001(reader);
		
		// 可変データ
		// ユーザー情報（可変リスト）
		Resource = new RESOURCE();
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			var data_value = HoldResource.LoadVer0001(reader);
			Resource.Set(data_value);
		}
		
		Strategy = StrategyData.LoadVer0001(reader);

		Girls = new GIRLS();
		int girls_num = reader.GetInt();
		for (int i = 0; i < girls_num; i++) {
			Girls.Set(HoldGirl.LoadVer0003(reader));
		}
		
		Robots = new ROBOTS();
		int robot_num = reader.GetInt();
		for (int i = 0 ; i < robot_num ; i++) {
			Robots.Set(HoldRobot.LoadVer0001(reader));
		}
		
		Arms = new ARMS();
		int arms_num = reader.GetInt();
		for (int i = 0 ; i < arms_num ; i++) {
			Arms.Set(HoldArms.LoadVer0001(reader));
		}
		
		Items = new ITEMS();
		Items.LoadVer0001(reader);
		
		Materials = new MATERIALS();
		int material_num = reader.GetInt();
		for( int i = 0 ; i < material_num ; ++ i){
			Materials.Set( HoldMaterial.LoadVer0001( reader));
		}
		
		Teams = new TEAMS(reader.GetInt());
		for (int i = 0 ; i < Teams.LIST_MAX ; i++) {
			Teams.Set(TeamData.LoadVer0001(reader));
		}

		// フレンドリストの大きさまではルート内で読んどこう
		Friends = new FRIENDS();
		Friends.LoadVer0001(reader);
		FriendRequests = new FRIEND_REQS();
		FriendRequests.LoadVer0001(reader);
		
		UniverseMapData = new UNIVERSEMAP_DATA();
		UniverseMapData.LoadVer0001(reader);
		
		UFlag = new UserFlag();
		int flag_num = reader.GetInt();
		for (int i = 0 ; i < flag_num ; i++) {
			UFlag.Set(UserFlagData.LoadVer0001(reader));
		}
		
		StoryFlag = new StoryEventFlag();
		StoryFlag.LoadVer0001(reader);

		// フード
		Foods = new FOODS();
		Foods.LoadVer0001(reader);
		// レシピ
		Receip = new ReceipData();
		Receip.LoadVer0001(reader);

		// (ストーリー開放後)レシピ
		ArmsRecipe = new ArmsRecipeData();
		ArmsRecipe.LoadVer0001( reader);

		// ドロップリスト
		DropList = new DropLog();
		DropList.LoadVer0001(reader);
		Mails = new MAILS();

		StageScore = new STAGE_SCORES();
		StageScore.LoadVer0001(reader);

		Quest.LoadVer0006( reader);
	}


	/// <summary>
	/// The current layout, written by SaveVer0001: LoadVer0008 plus the team sets block at the end.
	/// </summary>
	private static	void	LoadVer0009(Garrimex.BinaryReader reader)
	{
		// チェックサム読み取り
		var prev_point = reader.Pos;
		reader.Pos = reader.Size-4;
		var prev_point2 = reader.Pos;
		var data = reader.Data;
		SumNew = (uint)reader.GetInt();
		SumOld = SumNew;
		if (!CheckSum(SumNew , data , prev_point2)) { LoadFailed = true; return; }
		reader.Pos = prev_point;
		
		if (!Root.ProjectCheck(reader)) { LoadFailed = true; return; }
		
		// ユーザー情報
		Root.LoadVer0001(reader);

		Option.LoadVer0006(reader);

		// ユーザーデータの名前の並びの格納バッファー
		UserSort.LoadVer0001(reader);
		UserOvservation.LoadVer0001(reader);
		
		// 図鑑
		ULog = new UserLog();
		ULog.LoadVer0001(reader);
		
		// 可変データ
		// ユーザー情報（可変リスト）
		Resource = new RESOURCE();
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			var data_value = HoldResource.LoadVer0001(reader);
			Resource.Set(data_value);
		}
		
		Strategy = StrategyData.LoadVer0001(reader);

		Girls = new GIRLS();
		int girls_num = reader.GetInt();
		for (int i = 0; i < girls_num; i++) {
			Girls.Set(HoldGirl.LoadVer0003(reader));
		}
		
		Robots = new ROBOTS();
		int robot_num = reader.GetInt();
		for (int i = 0 ; i < robot_num ; i++) {
			Robots.Set(HoldRobot.LoadVer0001(reader));
		}
		
		Arms = new ARMS();
		int arms_num = reader.GetInt();
		for (int i = 0 ; i < arms_num ; i++) {
			Arms.Set(HoldArms.LoadVer0001(reader));
		}
		
		Items = new ITEMS();
		Items.LoadVer0001(reader);
		
		Materials = new MATERIALS();
		int material_num = reader.GetInt();
		for( int i = 0 ; i < material_num ; ++ i){
			Materials.Set( HoldMaterial.LoadVer0001( reader));
		}
		
		Teams = new TEAMS(reader.GetInt());
		for (int i = 0 ; i < Teams.LIST_MAX ; i++) {
			Teams.Set(TeamData.LoadVer0001(reader));
		}

		// フレンドリストの大きさまではルート内で読んどこう
		Friends = new FRIENDS();
		Friends.LoadVer0001(reader);
		FriendRequests = new FRIEND_REQS();
		FriendRequests.LoadVer0001(reader);
		
		UniverseMapData = new UNIVERSEMAP_DATA();
		UniverseMapData.LoadVer0001(reader);
		
		UFlag = new UserFlag();
		int flag_num = reader.GetInt();
		for (int i = 0 ; i < flag_num ; i++) {
			UFlag.Set(UserFlagData.LoadVer0001(reader));
		}
		
		StoryFlag = new StoryEventFlag();
		StoryFlag.LoadVer0001(reader);

		// フード
		Foods = new FOODS();
		Foods.LoadVer0001(reader);
		// レシピ
		Receip = new ReceipData();
		Receip.LoadVer0001(reader);

		// (ストーリー開放後)レシピ
		ArmsRecipe = new ArmsRecipeData();
		ArmsRecipe.LoadVer0001( reader);

		// ドロップリスト
		DropList = new DropLog();
		DropList.LoadVer0001(reader);
		Mails = new MAILS();

		StageScore = new STAGE_SCORES();
		StageScore.LoadVer0001(reader);

		Quest.LoadVer0006( reader);
	
		// TeamSets is replaced here, while older layouts keep the TEAMSETS that Init created.
		TeamSets = new TEAMSETS();
		TeamSets.LoadVer0009( reader);
	}

	// セーブ関数
	private static void SaveVer0001(Garrimex.BinaryBuilder writer)
	{
		// ユーザー情報
		Root.SaveVer0001(writer);

		// オプション
		Option.SaveVer0001(writer);
		// ソートバッファー
		UserSort.SaveVer0001( writer);
		// SaveVer0001 writes the blocks in the order LoadVer0009 reads them, so a change to either
		// side needs the matching change in the other.
		UserOvservation.SaveVer0001(writer);

		// 図鑑
		ULog.SaveVer0001(writer);
		
		// ユーザー情報（可変リスト）
		for (int i=0; i < Resource.HOLDER_MAX; i++) {
			// Resources are written by enum index 0 to 3 with no count, matching the four fixed
			// reads on load.
			HoldResource.SaveVer0001(Resource[(RESOURCE_TYPE)i], writer);
		}
		StrategyData.SaveVer0001(Strategy, writer);

		writer.Add(Girls.HOLDER_CNT);
		foreach (HoldGirl girl in Girls.Values) {
			// Girls are written in the format that HoldGirl.LoadVer0003 reads.
			HoldGirl.SaveVer0003(girl, writer);
		}

		writer.Add(Robots.HOLDER_CNT);
		foreach (HoldRobot robot in Robots.Values) {
			HoldRobot.SaveVer0001(robot, writer);
		}
		
		writer.Add(Arms.HOLDER_CNT);
		foreach (HoldArms arms in Arms.Values) {
			HoldArms.SaveVer0001(arms, writer);
		}

		Items.SaveVer0001(writer);

		// Materials use the record count, not the stack-slot HOLDER_CNT, because one record is
		// written per entry.
		writer.Add(Materials.HOLDER_SAVE_CNT);
		foreach (HoldMaterial material in Materials.Values) {
			HoldMaterial.SaveVer0001(material, writer);
		}

		// The team count comes before the teams so the loader can size TEAMS.
		writer.Add(Teams.LIST_MAX);
		for (int i = 0; i < Teams.LIST_MAX; i++) {
			TeamData.SaveVer0001(Teams[i], writer);
		}

		// その他	

		// フレンド
		Friends.SaveVer0001(writer);

		// フレンド申請
		FriendRequests.SaveVer0001(writer);

		//　宇宙地図
		UniverseMapData.SaveVer0001(writer);

		// フラグ
		writer.Add(UFlag.DATA_MAX);
		// DATA_MAX, written just before, is the count the loader uses for the flag records that
		// follow.
		foreach (UserFlagData data in UFlag.List.Values) {
			UserFlagData.SaveVer0001(data, writer);
		}
		
		StoryFlag.SaveVer0001(writer);
		
		// フード
		Foods.SaveVer0001(writer);
		// レシピ
		Receip.SaveVer0001(writer);
		// (ストーリー開放後)レシピ
		ArmsRecipe.SaveVer0001(writer);
		// 戦果
		DropList.SaveVer0001(writer);

		StageScore.SaveVer0001(writer);
		Quest.SaveVer0001( writer);
		TeamSets.SaveVer0001( writer);
	
		// The checksum covers every byte so far, including the version id written by Save, and is
		// appended as the last 4 bytes.
		byte[] checkWriter = writer.GetArray();
		SumNew = MakeSum(checkWriter , checkWriter.Length);
		writer.Add(SumNew);
		if (SumNew != SumOld) {	// 今回にいれた値とやっと保存する今を比較
			SumUpdate = true;	// 更新が必要
		}
	}

	/// <summary>
	/// プロジェクトと異なるVer_resをローカルに保存する。クライアントの中側での指定と居う意味
	/// </summary>
	public	static	void	VersionResUpdate(string new_ver_res)
	{
		// Updates the in-memory resource version and persists it, so NewGame and Root.LoadVer0001
		// pick it up at the next start.
		Garrimex.Define.VERSION_RES = new_ver_res;
		PlayerPrefs.SetString("VERSION_RES", Garrimex.Define.VERSION_RES);
	}

	/// <summary>
	/// サーバーに記載して置いたバージョンの確認（アプリの起動処理の一番最初などに利用、仕組み上baseapiのクエリは作れない、これrestに対してポストして、返って来た返事だけわかればいいので。
	/// </summary>
	public 	static	void	CheckVersion(System.Action<bool> cb)
	{
		BaseAPI.AddQueue(() => {
			// The response's version replaces VERSION_RES before the package check, so it is
			// stored whether or not the package matches.
			WebAPI.Sys.check_version_first(
				() => {
					// サーバーからCDNまで通しで確認する
					// CODE = ver_res, SMARTPHON = ver_pkgが返ってくる
					VersionResUpdate(BaseAPI.getString(BaseAPI.DATA.VERSION));
					// cb gets true only when the package version equals the one the server
					// returns.
					bool result = (Garrimex.Define.VERSION_PKG == BaseAPI.getString(BaseAPI.DATA.PKG));
					if (cb != null) { cb(result); }
				});
		});
	}
}

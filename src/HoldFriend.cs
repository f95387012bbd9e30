/*
 * Holds one friend or friend-request entry: profile fields plus a TeamUnit with a girl, a robot
 * and arms slots. An entry can be built empty, copied from another entry, filled from server JSON,
 * or read from and written to a binary stream. LoadVer0001 and SaveVer0001 must read and write the
 * same fields in the same order, or every field after a mismatch is misread. Both the copy and the
 * server path fill empty arms slots with the robot's fixed weapon for that slot.
 */
using Dalrenex;
using System;
using DATA = BaseAPI.DATA;

/// <summary>
/// フレンドホルダー
/// </summary>
public class HoldFriend
{
	public bool IsUpdate;

	/// <summary>
	/// The -1 and empty-string values mark fields not yet set. Unit stays null until a copy, a load
	/// or SetServerData assigns one.
	/// </summary>
	public HoldFriend()
	{
		UserDUID		= -1;
		Name			= string.Empty;
		Level			= -1;
		LastLoginTime	= new TimeSpan(0);
		IsFriend		= false;
		CosmicPoint		= -1;
		FriendSearchID	= string.Empty;
		RequestID		= -1;
		FriendID		= -1;
		NewState		= UserData.NEW_FLAG.NEW;
		Unit			= null;
	}


	public HoldFriend(HoldFriend _friend)
	{
		UserDUID		= _friend.UserDUID;
		Name			= _friend.Name;
		Level			= _friend.Level;
		LastLoginTime	= _friend.LastLoginTime;
		IsFriend		= _friend.IsFriend;
		CosmicPoint		= _friend.CosmicPoint;
		FriendSearchID	= _friend.FriendSearchID;
		RequestID		= _friend.RequestID;
		FriendID		= _friend.FriendID;
		NewState		= _friend.NewState;
		// IsFriend must already be copied at this point, because the new unit is built from it.
		Unit			= new TeamUnit(false, true, IsFriend);

		// The girl and robot are set as new HoldGirl and HoldRobot instances built from the
		// source's, not as the source's own objects.
		HoldGirl girl		= new HoldGirl(_friend.Unit.Girl);
		HoldRobot robot		= new HoldRobot(_friend.Unit.Robot);
		Unit.SetGirl(girl);
		Unit.SetRobot(robot, true);

		// A null source slot falls back to the fixed weapon that the robot's data lists at the
		// same index. An empty string or "NONE" there leaves the slot empty.
		for(int i=0; i < _friend.Unit.Arms.Length; ++i)
		{
			HoldArms arms = (_friend.Unit.Arms[i] != null) ? new HoldArms(_friend.Unit.Arms[i]) : null;
			if(arms == null)
			{
				string fixedWeapon = OriginData.Robots[_friend.Unit.Robot.RID].FixedWeapon[i];
				if(!string.IsNullOrEmpty(fixedWeapon) && fixedWeapon != "NONE") arms = new HoldArms(fixedWeapon);
			}

			if(arms != null) Unit.SetArms(i, arms);
		}
	}


	/// <summary>
	/// Chaining to the default constructor sets the sentinel values before SetServerData overwrites
	/// the fields it reads.
	/// </summary>
	public HoldFriend(LitJson.JsonData user, LitJson.JsonData pilot, LitJson.JsonData robot, LitJson.JsonData arms1, LitJson.JsonData arms2, int request_id, int friend_id) :
		this()
	{
		SetServerData( user, pilot, robot, arms1, arms2, request_id, friend_id);
	}


	/// <summary>
	/// ユーザーID
	/// </summary>
	public int UserDUID{ get; private set; }


	/// <summary>
	/// ユーザー名
	/// </summary>
	public string Name{ get; private set; }


	/// <summary>
	/// レベル
	/// </summary>
	public int Level{ get; private set; }


	/// <summary>
	/// 最終アクセス日時
	/// </summary>
	public TimeSpan LastLoginTime{ get; private set; }


	/// <summary>
	/// フレンドかどうか
	/// true:フレンド
	/// false:申請者
	/// </summary>
	public bool IsFriend{ get; private set; }


	/// <summary>
	/// コスモポイント
	/// </summary>
	public int CosmicPoint{ get; private set; }


	/// <summary>
	/// フレンド検索ID
	/// </summary>
	public string FriendSearchID{ get; private set; }


	/// <summary>
	/// フレンドリクエストのID
	/// </summary>
	public int RequestID{ get; private set; }


	/// <summary>
	/// フレンドテーブルのID
	/// </summary>
	public int FriendID{ get; private set; }


	/// <summary>
	/// NewState
	/// </summary>
	public UserData.NEW_FLAG NewState{ get; set; }


	/// <summary>
	/// 編成ユニット
	/// </summary>
	public TeamUnit Unit{ get; private set; }

	/// <summary>
	/// New
	/// </summary>
	public bool IsNew { get{return NewState != UserData.NEW_FLAG.NONE;} }


	/// <summary>
	/// データ情報読み込み
	/// </summary>
	/// <param name="reader">Reader.</param>
	public static HoldFriend LoadVer0001(Garrimex.BinaryReader reader)
	{
		HoldFriend friend 		= new HoldFriend();
		friend.UserDUID			= reader.GetInt();
		friend.Name				= reader.GetString();
		friend.Level			= reader.GetInt();
		friend.LastLoginTime	= new TimeSpan(reader.GetLong());
		friend.IsFriend			= (reader.GetInt() == 1) ? true : false;
		friend.CosmicPoint		= reader.GetInt();
		friend.FriendSearchID	= reader.GetString();
		friend.RequestID		= reader.GetInt();
		friend.FriendID			= reader.GetInt();
		friend.NewState			= (UserData.NEW_FLAG)reader.GetInt();
		friend.Unit				= new TeamUnit(false, true, false);
		friend.Unit.SetGirl(HoldGirl.LoadVer0001(reader));
		friend.Unit.SetRobot(HoldRobot.LoadVer0001(reader), true);
		// Each slot starts with an int marker. SaveVer0001 writes the slot index when an arm is
		// present and -1 when the slot is empty, so any value of 0 or more means a HoldArms record
		// follows. For example, with only slot 1 filled the stream holds -1, then 1 followed by
		// that arm's record.
		for(int i=0; i < friend.Unit.Arms.Length; ++i)
		{
			int flag = reader.GetInt();
			if(flag >= 0)
			{
				friend.Unit.SetArms(i, HoldArms.LoadVer0001(reader));
			}
		}
		return friend;
	}


	/// <summary>
	/// データ情報書き込み
	/// </summary>
	/// <param name="friend">Friend.</param>
	/// <param name="writer">Writer.</param>
	public static void SaveVer0001(HoldFriend friend, Garrimex.BinaryBuilder writer)
	{
		if(friend == null) friend = new HoldFriend();
		writer.Add(friend.UserDUID);
		writer.Add(friend.Name);
		writer.Add(friend.Level);
		// LastLoginTime is stored as its tick count, and LoadVer0001 rebuilds it with new
		// TimeSpan(GetLong()).
		writer.Add(friend.LastLoginTime.Ticks);
		writer.Add((friend.IsFriend == true) ? 1 : 0);
		writer.Add(friend.CosmicPoint);
		writer.Add(friend.FriendSearchID);
		writer.Add(friend.RequestID);
		writer.Add(friend.FriendID);
		writer.Add((int)friend.NewState);
		// The girl and robot records come before the arms markers, the same order LoadVer0001
		// reads them.
		HoldGirl.SaveVer0001(friend.Unit.Girl, writer);
		HoldRobot.SaveVer0001(friend.Unit.Robot, writer);
		for(int i=0; i < friend.Unit.Arms.Length; ++i)
		{
			if(friend.Unit.Arms[i] != null){
				writer.Add(i);
				HoldArms.SaveVer0001(friend.Unit.Arms[i], writer);
			}
			else{
				writer.Add(-1);
			}
		}
	}


	// ここから サーバ通信

	/// <summary>
	/// サーバから取得
	/// </summary>
	/// <param name="user"></param>
	/// <param name="pilot"></param>
	/// <param name="robot"></param>
	/// <param name="arms1"></param>
	/// <param name="arms2"></param>
	/// <param name="request_id"></param>
	/// <param name="friend_id"></param>
	public void SetServerData(LitJson.JsonData user, LitJson.JsonData pilot, LitJson.JsonData robot, LitJson.JsonData arms1, LitJson.JsonData arms2, int request_id, int friend_id)
	{
		// ユーザー
		UserDUID			= BaseAPI.getInt(user, DATA.ID);
		Name				= BaseAPI.getString(user, DATA.NICKNAME);
		Level				= BaseAPI.getInt(user, DATA.LV);
		LastLoginTime		= BaseAPI.getString(user, DATA.ELAPSED_AT).ToTimeSpan();
		string friend_type	= BaseAPI.getString(user, DATA.CLASS);
		// Only the class string "FRIEND" sets IsFriend; any other value marks the entry as a
		// requester.
		IsFriend			= friend_type == "FRIEND";
		CosmicPoint			= BaseAPI.getInt(user, DATA.CP);
		FriendSearchID		= BaseAPI.getString(user, DATA.FRIEND_SEARCH_ID);
		RequestID			= request_id;
		FriendID			= friend_id;
		// A new unit replaces any earlier one. It is built after IsFriend is set, because the unit
		// takes that value.
		Unit				= new TeamUnit(false, true, IsFriend);
		{
			// The girl is set unconditionally, while robot, arms1 and arms2 are each applied only
			// when present.
			HoldGirl girl	= new HoldGirl();
			girl.SetServerData(pilot);
			Unit.SetGirl(girl);
		}
		if(robot != null)
		{
			HoldRobot hd_robot	= new HoldRobot();
			hd_robot.SetServerData(robot);
			Unit.SetRobot(hd_robot, true);
		}
		// arms1 always goes to slot 0 and arms2 to slot 1.
		if(arms1 != null)
		{
			HoldArms arms		= new HoldArms();
			arms.SetServerData(arms1);
			Unit.SetArms(0, arms);
		}
		if(arms2 != null)
		{
			HoldArms arms		= new HoldArms();
			arms.SetServerData(arms2);
			Unit.SetArms(1, arms);
		}
		// After the server arms are set, empty slots get the robot's fixed weapon. With no robot
		// set, empty slots stay empty.
		for(int i=0; i < Unit.Arms.Length; ++i)
		{
			HoldArms arms = Unit.Arms[i];
			if(arms == null && Unit.Robot != null)
			{
				string fixedWeapon = OriginData.Robots[Unit.Robot.RID].FixedWeapon[i];
				if(!string.IsNullOrEmpty(fixedWeapon) && fixedWeapon != "NONE") arms = new HoldArms(fixedWeapon);
			}

			// Slots that already held an arm are passed back to SetArms with the same object.
			if(arms != null) Unit.SetArms(i, arms);
		}
	}


	// ここから インスタンスメソッド

	/// <summary>
	/// 情報クリア
	/// </summary>
	public void Clear()
	{
		// Unit must be non-null here. Both arms slots 0 and 1 are released along with the girl and
		// robot, and Unit is null afterwards.
		Unit.DelGirl(true);
		Unit.DelRobot(true);
		Unit.DelArms(0, true);
		Unit.DelArms(1, true);
		Unit = null;
	}
}

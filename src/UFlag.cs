/*
 * Tracks per-user event flag state keyed by flag ID. UserFlag starts with one entry for each flag
 * in OriginData.EventFlags, using its InitStatus, and then updates entries from queued WebAPI.Flag
 * responses. UserFlagData holds one flag's state, count and two booleans, reads its category and
 * success parameter from master data by ID, and saves and loads itself in a fixed binary record
 * layout.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class UserFlagData
{

	/// <summary>フラグ状態タイプ.</summary>
	public enum STATE
	{
		NONE = 0,
		DISP,
		CLEAR,
		END,
	}

	public string ID;
	public int Count;
	public bool IsNew;

	public UserFlagData (string id = "", STATE state = STATE.NONE)
	{
		ID = id;
		State = state;
		IsNew = true;
		Count = 0;
		IsCCCLog = false;
	}

	public STATE State { get; set; }

	public bool IsCCCLog { get; set; }

	public bool None { get { return State == STATE.NONE; } }

	public bool Disp { get { return State == STATE.DISP; } }

	public bool Clear { get { return State == STATE.CLEAR; } }

	public bool End { get { return State == STATE.END; } }

	/// <summary>
	/// Each access looks up the master entry by ID, so the ID must exist in OriginData.EventFlags.
	/// </summary>
	public bool IsChallenge { get { return OriginData.EventFlags [ID].Type == FLAG_TYPE.FG_TR || OriginData.EventFlags [ID].Type == FLAG_TYPE.FG_MT || OriginData.EventFlags [ID].Type == FLAG_TYPE.FG_DL || OriginData.EventFlags [ID].Type == FLAG_TYPE.FG_TR; } }

	public bool IsMission { get { return OriginData.EventFlags [ID].Type == FLAG_TYPE.FG_MM || OriginData.EventFlags [ID].Type == FLAG_TYPE.FG_PM; } }

	public bool IsCharaEvent { get { return OriginData.EventFlags[ID].Type == FLAG_TYPE.FG_CE; } }

	/// <summary>成功条件のパラメータ.</summary>
	public int SuccessParam
	{
		get { return OriginData.EventFlags[ID].SuccessParam; }
	}

	public static UserFlagData LoadVer0001 (Garrimex.BinaryReader reader)
	{
		// Reads fields in the same order SaveVer0001 writes them. The booleans are stored as ints,
		// where 1 means true and any other value reads as false.
		return new UserFlagData (string.Empty, STATE.NONE) {
			ID = reader.GetString (),
			State = (STATE)reader.GetInt (),
			Count = reader.GetInt (),
			IsNew = reader.GetInt()==1?true:false,
			IsCCCLog = reader.GetInt()==1?true:false,
		};
	}

	public static void SaveVer0001 (UserFlagData qflag, Garrimex.BinaryBuilder writer)
	{
		// A null flag is written as a default record (empty ID, NONE, count 0, IsNew 1, IsCCCLog
		// 0), so the record is always the same size.
		if (qflag == null) {
			qflag = new UserFlagData (string.Empty, STATE.NONE);
		}
		writer.Add (qflag.ID);
		writer.Add ((int)qflag.State);
		writer.Add (qflag.Count);
		writer.Add (qflag.IsNew ? 1 : 0);
		writer.Add (qflag.IsCCCLog ? 1 : 0);
	}
}

public class UserFlag
{
	/// <summary>フラグデータ.</summary>
	public Dictionary<string, UserFlagData> Data;

	public UserFlag ()
	{
		Data = new Dictionary<string, UserFlagData> ();
		foreach (string key in OriginData.EventFlags.List.Keys) {
			// The key set comes only from master data; Set ignores IDs that are not already
			// present.
			Data.Add (key, new UserFlagData (key, (UserFlagData.STATE)OriginData.EventFlags [key].InitStatus));
		}
	}

	/// <summary>フラグデータ数.</summary>
	public int DATA_MAX { get { return Data.Count; } }

	public UserFlagData this [string key] { get { return Data [key]; } }

	public Dictionary<string, UserFlagData> List { get { return Data; } }

	/// <summary>フラグ状態変更.</summary>
	public void Set (UserFlagData data)
	{
		if (data == null)
			return;
		if (Data.ContainsKey (data.ID)) {
			// Replaces the stored object, so holders of the old instance will not see later
			// updates.
			Data [data.ID] = data;
		}
	}

	public void Set (string id, int state)
	{
		if (Data.ContainsKey (id))
			Data [id].State = (UserFlagData.STATE)state;
	}

	public void Report (string id)
	{
		// Only CLEAR moves to END; other states are left as they are. An unknown id throws
		// KeyNotFoundException from the dictionary.
		if (Data [id].Clear)
			Data [id].State = UserFlagData.STATE.END;
	}

	public void Clear (string id)
	{
		Data [id].State = UserFlagData.STATE.CLEAR;
	}

	/// <summary>
	/// After this, Data is null and the indexer, Set and Report throw NullReferenceException.
	/// </summary>
	public void OnDestroy ()
	{
		if (Data != null) {
			Data.Clear ();
			Data = null;
		}
	}

	/// <summary>情報更新.</summary>
	public void ServerRead (Action cb = null)
	{
		// The request is queued through BaseAPI; on response the parsed BaseAPI.MethodData is
		// applied, then cb runs.
		BaseAPI.AddQueue (() => WebAPI.Flag.get_list (() => {
			ServerRead_Recv (BaseAPI.MethodData);
			if(cb != null)
				cb();
		}, null));
	}

	/// <summary>情報更新受信.</summary>
	public void ServerRead_Recv (LitJson.JsonData data)
	{
		string flag = BaseAPI.getString (data, BaseAPI.DATA.FLAG);
		if (!string.IsNullOrEmpty (flag)) {
			// The server sends comma-separated IDs with status and count arrays aligned by index.
			// For example, "A,B" with status [1,2] sets A to DISP and B to CLEAR. Unknown IDs are
			// skipped but still use up their index.
			string[] flgs = flag.Split (',');
			int[] status = BaseAPI.getIntArray (data, BaseAPI.DATA.STATUS);
			int[] count = BaseAPI.getIntArray (data, BaseAPI.DATA.COUNT);
			for (int i = 0; i < flgs.Length; i++) {
				if (Data.ContainsKey (flgs [i])) {
					var state = Data [flgs [i]].State;
					Data [flgs [i]].State = (UserFlagData.STATE)status[i];
					Data[flgs[i]].Count = count[i];
					// IsCCCLog is reset only when the server actually changes the state.
					if(Data[flgs[i]].State != state)
						Data[flgs[i]].IsCCCLog = false;
				}
			}
		}
	}

	/// <summary>ミッション判定.</summary>
	public void MissionCheck (Action cb = null)
	{
		BaseAPI.AddQueue (() => WebAPI.Flag.check_mission (() => {
			string flag = BaseAPI.getString (BaseAPI.DATA.FLAG);
			if (!string.IsNullOrEmpty (flag)) {
				string[] flgs = flag.Split (',');
				for (int i = 0; i < flgs.Length; i++) {
					// Marks each returned ID CLEAR through the UserData.UFlag instance, and Clear
					// does not check the key first.
					UserData.UFlag.Clear (flgs [i]);
				}
			}
			if(cb != null)
				cb();
		}, null));
	}

	/// <summary>ミッションクリア判定.</summary>
	public void MissionClearCheck (Action cb = null)
	{
		BaseAPI.AddQueue (() => WebAPI.Flag.complete_mission (() => {
			string flag = BaseAPI.getString (BaseAPI.DATA.FLAG);
			if (!string.IsNullOrEmpty (flag)) {
				string[] flgs = flag.Split (',');
				int[] status = BaseAPI.getIntArray (BaseAPI.DATA.STATUS);
				for (int i = 0; i < flgs.Length; i++) {
					// Same index-aligned ID and status lists as ServerRead_Recv, but Count is not
					// updated here.
					if (Data.ContainsKey (flgs [i]))
						Data [flgs [i]].State = (UserFlagData.STATE)status[i];
				}
			}
			if(cb != null)
				cb();
		}, null));
	}
}

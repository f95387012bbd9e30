using System.Collections.Generic;
using Garrimex;
using UnityEngine;

/// <summary>
/// フラグ情報.
/// </summary>
public class StoryEventFlag
{
	#region FlagData

	/// <summary>
	/// フラグ情報.
	/// </summary>
	public class FlagData
	{
		/// <summary>
		/// Bit values: 1 means enabled, and 3 means enabled and complete.
		/// </summary>
		private const int FLAG_ENABLE = 1;
		private const int FLAG_COMPLETE = 2;

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public FlagData()
		{
			ID = null;
			Flag = 0;
		}

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="id">フラグ名.</param>
		/// <param name="value">フラグ値.</param>
		public FlagData(string id, int value = 0)
		{
			ID = id;
			Flag = value;
		}

		/// <summary>キー.</summary>
		public string ID   { get; private set; }
		/// <summary>値.</summary>
		public int    Flag { get; private set; }

		/// <summary>フラグ値.</summary>
		/// <param name="value">値.</param>
		public void Set(int value)
		{
			Flag = value;
		}

		/// <summary>値を 0 に戻す.</summary>
		public void Clear()
		{
			Flag = 0;
		}

		/// <summary>有効フラグ.</summary>
		public bool Enable
		{
			// True only when the value is exactly 1, so a completed flag (3) reads as not enabled.
			get { return Flag == FLAG_ENABLE; }
			set
			{
				if (value) Flag = FLAG_ENABLE;
				else       Flag = 0;
			}
		}

		/// <summary>完了フラグ.</summary>
		public bool Complete
		{
			// Complete requires both bits; setting it to false clears only bit 2, so 3 goes back
			// to 1.
			get { return Flag == (FLAG_ENABLE | FLAG_COMPLETE); }
			set
			{
				if (value) Flag = FLAG_ENABLE | FLAG_COMPLETE;
				else       Flag &= ~FLAG_COMPLETE;
			}
		}

		/// <summary>
		/// ロード.
		/// </summary>
		/// <param name="reader">リーダー.</param>
		/// <returns>フラグ情報.</returns>
		public static FlagData LoadVer0001(BinaryReader reader)
		{
			return new FlagData()
			{
				ID = reader.GetString(),
				Flag = reader.GetInt(),
			};
		}
		
		/// <summary>
		/// セーブ.
		/// </summary>
		/// <param name="fd">フラグ情報.</param>
		/// <param name="writer">ライター.</param>
		public static void SaveVer0001(FlagData fd, BinaryBuilder writer)
		{
			writer.Add(fd.ID);
			writer.Add(fd.Flag);
		}
	}
	#endregion

	/// <summary>フラグデータ.</summary>
	private Dictionary<string, FlagData> flag_;


	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public StoryEventFlag()
	{
		// フラグ情報を生成する
		flag_ = new Dictionary<string, FlagData>();
	}


	#region アクセサ

	/// <summary>
	/// アクセサ.
	/// </summary>
	/// <param name="key">キー.</param>
	/// <returns>フラグ情報.</returns>
	public FlagData this[string key] { get { return flag_[key]; } }

	/// <summary>フラグ数.</summary>
	public int MAX { get { return flag_.Count; } }

	/// <summary>フラグ情報のリストを取得する.</summary>
	public Dictionary<string, FlagData> List { get { return flag_; } }
	#endregion

	#region ステータスのセット
	/// <summary>
	/// フラグをセットする.
	/// </summary>
	/// <param name="name">対象キー.</param>
	/// <param name="value">値.</param>
	public void FlagSet(string name, int value)
	{
		// Every change saves right away, so a batch of calls saves once per call.
		if (flag_ != null)
		{
			if (flag_.ContainsKey(name))
			{
				flag_[name].Set(value);
			}
			else
			{
				var d = new FlagData(name, value);
				flag_.Add(name, d);
			}

			//セーブ
			UserData.Save();
		}
	}

	/// <summary>
	/// 第一フラグ(有効フラグ：未発動)をセットする.
	/// </summary>
	/// <param name="name">対象キー.</param>
	/// <param name="value">値.</param>
	public void FlagSetEnable(string name, bool value)
	{
		if (flag_ != null)
		{
			if (flag_.ContainsKey(name))
			{
				flag_[name].Enable = value;
			}
			else
			{
				var d = new FlagData(name);
				d.Enable = value;
				flag_.Add(name, d);
			}

			//セーブ
			UserData.Save();
		}
	}

	/// <summary>
	/// 第二フラグ(完了フラグ：発動済)をセットする.
	/// </summary>
	/// <param name="name">対象キー.</param>
	/// <param name="value">値.</param>
	public void FlagSetComplete(string name, bool value)
	{
		if (flag_ != null)
		{
			if (flag_.ContainsKey(name))
			{
				flag_[name].Complete = value;
			}
			else
			{
				var d = new FlagData(name);
				d.Complete = value;
				flag_.Add(name, d);
			}

			//セーブ
			UserData.Save();
		}
	}
	#endregion

	#region ステータスのチェック

	/// <summary>
	/// 第一フラグ(有効フラグ：未発動)値と比較する.
	/// </summary>
	/// <param name="name">対象キー.</param>
	/// <param name="value">値.</param>
	public bool FlagIsEnable(string name, bool value)
	{
		if (flag_ != null)
		{
			if (flag_.ContainsKey(name))
			{
				if (flag_[name].Enable == value) return true;
			}
			else
			{
				// Checking an unknown key adds it with value 0, so "not enabled" is true and the
				// new key is kept.
				var d = new FlagData(name);
				flag_.Add(name, d);
				if (flag_[name].Enable == value) return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 第二フラグ(完了フラグ：発動済)値と比較する.
	/// </summary>
	/// <param name="name">対象キー.</param>
	/// <param name="value">値.</param>
	public bool FlagIsComplete(string name, bool value)
	{
		if (flag_ != null)
		{
			if (flag_.ContainsKey(name))
			{
				if (flag_[name].Complete == value) return true;
			}
			else
			{
				// As with FlagIsEnable, checking an unknown key creates it at 0, so asking for
				// false returns true.
				var d = new FlagData(name);
				flag_.Add(name, d);
				if (flag_[name].Complete == value) return true;
			}
		}

		return false;
	}
	#endregion

	#region メソッド

	/// <summary>
	/// 初期化.
	/// </summary>
	public void FlagInit()
	{
		if (flag_ != null)
		{
			foreach (var d in flag_.Values)
			{
				// Keys are kept and only values go back to 0, so saves still list every flag.
				d.Clear();
			}
		}
	}
	/// <summary>
	/// デストラクタ.
	/// </summary>
	public void OnDestroy()
	{
		if (flag_ != null)
		{
			flag_.Clear();
			flag_ = null;
		}
	}

	#endregion

	#region セーブ・ロード

	/// <summary>
	/// User.Datファイルのバージョン : 0001 でのロード.
	/// </summary>
	/// <param name="reader">リーダー.</param>
	public void LoadVer0001(BinaryReader reader)
	{
		if (flag_ != null)
		{
			int num = reader.GetInt();
			for (int i = 0; i < num; ++i)
			{
				var fd = FlagData.LoadVer0001(reader);
				// A loaded flag replaces any entry with the same ID instead of merging with it.
				if (flag_.ContainsKey(fd.ID))
				{
					flag_[fd.ID] = fd;
				}
				else
				{
					flag_.Add(fd.ID, fd);
				}
			}
		}
	}

	/// <summary>
	/// User.Datファイルのバージョン : 0001 でのセーブ.
	/// </summary>
	/// <param name="writer">ライター.</param>
	public void SaveVer0001(BinaryBuilder writer)
	{
		if (flag_ != null)
		{
			// Nothing is written when flag_ is null, so the stream then holds no count for the
			// loader to read.
			writer.Add(flag_.Count);
			foreach (var d in flag_.Values)
			{
				FlagData.SaveVer0001(d, writer);
			}
		}
	}
	#endregion

}

/*
 * Caches raw byte arrays by name as entries in the shared BaseLoader list. CreateDirect reads a
 * file synchronously through Garrimex.BinaryReader, and Create reads synchronously through
 * AssetManager from the DATA_ASSET source. CreateAsync and CreateInsertAsync only register an
 * entry with null data, which Load then advances: it starts ReadAsync while the status is SET and
 * IsRead holds, polls CheckAsync while BUSY, stores the bytes, marks OK, fires the chained
 * callbacks and releases the read slot. Repeated requests for one name share a single entry, and
 * the Clear overloads remove entries by name, by id or by the AutoDelete flag.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Loader
{
	public class AeBinary : BaseLoader
	{
		private System.Action<byte[]>	callback_;
		private byte[]					data_;
		private string					name_;

		/// <summary>
		/// Starts at -1; whatever value it holds at call time is the source used by every read and
		/// id-to-name lookup in this class.
		/// </summary>
		private static int data_asset_ = -1;
		static public int DATA_ASSET
		{
			get { return data_asset_; }
			set { data_asset_ = value; }
		}
		/// <summary>
		/// Sets the static AutoGauge flag to false. If an entry for the name exists but is still
		/// pending, it returns null without reading. A new entry defaults to AutoDelete false,
		/// unlike the other creators.
		/// </summary>
		static public byte[] CreateDirect(string name, bool autodelete = false)
		{
			AutoGauge = false;
			AeBinary aebin = FindData(name);
			if (null != aebin)
			{
				if (aebin.IsLoaded)
					return aebin.data_;
			}
			else
			{
				Garrimex.BinaryReader reader = new Garrimex.BinaryReader(name);
				if (reader.Data != null)
				{
					aebin = new AeBinary();
					aebin.AutoDelete = autodelete;
					aebin.name_ = name;
					aebin.Size = reader.Size;
					aebin.data_ = reader.Data;
					AddLoader(aebin);
					return aebin.data_;
				}
			}
			return null;
		}

		static public byte[] Create(string name, bool autodelete = true)
		{
			AeBinary aebin = FindData(name);
			if (null != aebin)
			{
				if (aebin.IsLoaded)
					return aebin.data_;
			}
			else
			{
				// This warning is logged each time a new synchronous read happens, not when a
				// cached entry is returned.
				Debug.LogWarning("Loader.AeBinary: Create Name=" + name + " has been blocked load.");
				byte[] data = AssetManager.Read(DATA_ASSET, name);
				if (data != null)
				{
					aebin = new AeBinary();
					aebin.AutoDelete = autodelete;
					aebin.name_ = name;
					aebin.Size = data.Length;
					aebin.data_ = data;
					AddLoader(aebin);
					return aebin.data_;
				}
			}
			return null;
		}

		static public byte[] Create(Id id, bool autodelete = true)
		{
			return Create(AssetManager.IdToName(DATA_ASSET, id), autodelete);
		}

		/// <summary>
		/// Returns the bytes at once if they are already loaded and null otherwise. With a loaded
		/// entry the callback runs synchronously before this method returns. A new entry has Size 0
		/// until Load completes.
		/// </summary>
		static public byte[] CreateAsync(string name, System.Action<byte[]> callback = null, bool autodelete = true)
		{
			AeBinary aebin = FindData(name);
			if (null == aebin)
			{
				aebin = new AeBinary();
				aebin.AutoDelete = autodelete;
				aebin.name_ = name;
				aebin.Size = 0;
				aebin.data_ = null;
				aebin.callback_ = callback;
				AddLoader(aebin);
			}
			else
			{
				// 読み込み要求を重複して発行したら、
				// 一度でもautodeleteがfalseならfalseに
				if (!autodelete)
					aebin.AutoDelete = autodelete;
				if (aebin.IsLoaded)
				{
					if (null != callback)
						callback(aebin.data_);
				}
				else
				{
					// Adds to any callbacks already waiting, so every caller that asked while the
					// load was pending is notified.
					aebin.Callback = callback;
				}
			}
			return aebin.Value;
		}

		static public byte[] CreateAsync(Id id, System.Action<byte[]> callback = null, bool autodelete = true)
		{
			return CreateAsync(AssetManager.IdToName(DATA_ASSET, id), callback, autodelete);
		}

		// キューの先頭に挿入する
		static public byte[] CreateInsertAsync(string name, System.Action<byte[]> callback = null, bool autodelete = true)
		{
			// Same as CreateAsync except that a new entry is registered through InsertLoader
			// instead of AddLoader.
			AeBinary aebin = FindData(name);
			if (null == aebin)
			{
				aebin = new AeBinary();
				aebin.AutoDelete = autodelete;
				aebin.name_ = name;
				aebin.Size = 0;
				aebin.data_ = null;
				aebin.callback_ = callback;
				InsertLoader(aebin);
			}
			else
			{
				// 読み込み要求を重複して発行したら、
				// 一度でもautodeleteがfalseならfalseに
				if (!autodelete)
					aebin.AutoDelete = autodelete;
				if (aebin.IsLoaded)
				{
					if (null != callback)
						callback(aebin.data_);
				}
				else
				{
					aebin.Callback = callback;
				}
			}
			return aebin.Value;
		}

		static public bool Contains(string name)
		{
			return BaseLoader.Contains(
				(BaseLoader a) => { 
					return (a is AeBinary && (a as AeBinary).name_ == name); });
		}

		static public bool Contains(Id id)
		{
			return BaseLoader.Contains(
				(BaseLoader a) => { 
					// The id is converted to a name inside the predicate, so IdToName runs once
					// for each entry tested.
					return (a is AeBinary && (a as AeBinary).name_ == AssetManager.IdToName(DATA_ASSET, id)); });
		}

		static public byte[] Find(string name)
		{
			AeBinary aebin = FindData(name);
			return (null != aebin) ? aebin.Value : null;
		}

		static public byte[] Find(Id id)
		{
			AeBinary aebin = FindData(id);
			return (null != aebin) ? aebin.Value : null;
		}

		static public void Clear(string name)
		{
			BaseLoader.Remove(
				(BaseLoader a) => {
					return (a is AeBinary && (a as AeBinary).name_ == name); });
		}

		static public void Clear(Id id)
		{
			Clear(AssetManager.IdToName(DATA_ASSET, id));
		}

		/// <summary>
		/// True removes only AeBinary entries flagged AutoDelete; false removes every AeBinary
		/// entry whatever its flag.
		/// </summary>
		static public void Clear(bool autodelete = true)
		{
			if (autodelete)
			{
				BaseLoader.Remove(
					(BaseLoader a) => { 
						return (a is AeBinary && (a as AeBinary).AutoDelete); });
			}
			else
			{
				BaseLoader.Remove(
					(BaseLoader a) => { 
						return (a is AeBinary); });
			}
		}

		/// <summary>
		/// Loaded means only that data_ is non-null, so a zero-length array still counts as loaded.
		/// </summary>
		override public bool IsLoaded { get { return (null != data_); } }
		public byte[] Value { get { return data_; } }
		public System.Action<byte[]> Callback
		{
			get { return callback_; }
			set
			{
				// The first callback is stored and later ones are combined into it; a multicast
				// delegate calls them in the order they were added.
				if (null == callback_) callback_ = value;
				else callback_ += value;
			}
		}
		static public AeBinary FindData(string name)
		{
			return Find((BaseLoader a) => { 
				return (a is AeBinary && (a as AeBinary).name_ == name); }) as AeBinary;
		}

		static public AeBinary FindData(Id id)
		{
			return FindData(AssetManager.IdToName(DATA_ASSET, id));
		}
		/// <summary>
		/// Two-phase poll: it returns true after starting a read and while the read is pending, and
		/// false once finished, when the read could not start, or when nothing is to be done.
		/// </summary>
		override protected bool Load()
		{
			if (!IsLoaded)
			{
				if (Status == STATUS.SET && IsRead)
				{
					RNo = ReadAsync(DATA_ASSET, name_);
					// A negative handle means the read did not start; the status stays SET, so the
					// next call to Load tries again.
					if (RNo < 0)
					{
						return false;
					}
					Status = STATUS.BUSY;
					return true;
				}
				else if (Status == STATUS.BUSY)
				{
					// CheckAsync yields null until the read has finished.
					byte[] data = CheckAsync(RNo);
					if (null != data)
					{
						Size = data.Length;
						this.data_ = data;
						// Data and status are set before the callbacks run, so a callback that
						// looks up this entry already sees it as loaded.
						Status = STATUS.OK;
						if (null != callback_)
							callback_(data);
						// The read slot is released only after the callbacks have run.
						ReadClear(RNo);
						return false;
					}
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Only the reference is dropped; nothing else is released here.
		/// </summary>
		override protected void Delete()
		{
			if (null != this.data_)
			{
				this.data_ = null;
			}
		}
	}
}

/*
 * Loads Garrimex.Atlas objects by name and caches them as BaseLoader entries, following the same
 * sync and async paths as the byte loader. Async loading has three stages: start ReadAsync, turn
 * the returned bytes into an atlas with Garrimex.Atlas.CreateAsync, then wait for that atlas to
 * report Ready before marking the entry loaded and calling back. Size is estimated from the first
 * texture page alone at four bytes per pixel. DestroyOn decides whether Delete also calls the
 * atlas's own Delete, and a single request with false keeps it false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Loader
{
	public class Atlas : BaseLoader
	{
		private System.Action<Garrimex.Atlas>	callback_;
		private Garrimex.Atlas				atlas_;
		private string					name_;
		private bool					ready_;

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
		/// Sets the static AutoGauge flag to false, and a new entry defaults to AutoDelete false. A
		/// pending entry for the name gives null without reading.
		/// </summary>
		static public Garrimex.Atlas CreateDirect(string name, bool autodelete = false, bool destroy = true)
		{
			AutoGauge = false;
			Atlas atlas = FindData(name);
			if (null != atlas)
			{
				if (atlas.IsLoaded)
					return atlas.atlas_;
			}
			else
			{
				Garrimex.BinaryReader reader = new Garrimex.BinaryReader(name);
				if (reader.Data != null)
				{
					atlas = new Atlas();
					atlas.AutoDelete = autodelete;
					atlas.DestroyOn = destroy;
					atlas.name_ = name;
					atlas.atlas_ = Garrimex.Atlas.Create(reader.Data);
					// Only page 0 is counted: for example, a 1024x512 first texture gives 1024 *
					// 512 * 4 = 2,097,152.
					atlas.Size = atlas.atlas_[0].Tex.width * atlas.atlas_[0].Tex.height * 4;
					// A synchronously built atlas is marked ready at once, with no wait on its
					// Ready flag.
					atlas.ready_ = true;
					AddLoader(atlas);
					return atlas.atlas_;
				}
			}
			return null;
		}

		static public Garrimex.Atlas Create(string name, bool autodelete = true, bool destroy = true)
		{
			Atlas atlas = FindData(name);
			if (null != atlas)
			{
				if (atlas.IsLoaded)
					return atlas.atlas_;
			}
			else
			{
				// This warning is logged each time a new synchronous read happens, not when a
				// cached entry is returned.
				Debug.LogWarning("Loader.Atlas: Create Name=" + name + " has been blocked load.");
				byte[] data = AssetManager.Read(DATA_ASSET, name);
				if (data != null)
				{
					atlas = new Atlas();
					atlas.AutoDelete = autodelete;
					atlas.DestroyOn = destroy;
					atlas.name_ = name;
					atlas.atlas_ = Garrimex.Atlas.Create(data);
					atlas.Size = atlas.atlas_[0].Tex.width * atlas.atlas_[0].Tex.height * 4;
					atlas.ready_ = true;
					AddLoader(atlas);
					return atlas.atlas_;
				}
			}
			return null;
		}

		static public Garrimex.Atlas Create(Id id, bool autodelete = true, bool destroy = true)
		{
			return Create(AssetManager.IdToName(DATA_ASSET, id), autodelete, destroy);
		}

		static public Garrimex.Atlas CreateAsync(string name, System.Action<Garrimex.Atlas> callback = null, bool autodelete = true, bool destroy = true)
		{
			Atlas atlas = FindData(name);
			if (null == atlas)
			{
				atlas = new Atlas();
				atlas.AutoDelete = autodelete;
				atlas.DestroyOn = destroy;
				atlas.name_ = name;
				atlas.Size = 0;
				atlas.atlas_ = null;
				atlas.callback_ = callback;
				AddLoader(atlas);
			}
			else
			{
				// 読み込み要求を重複して発行したら、
				// 一度でもfalseで要求されたらfalseに
				if (!autodelete)
					atlas.AutoDelete = autodelete;
				// DestroyOn sticks the same way as AutoDelete: once any caller asks for false it
				// stays false.
				if (!destroy)
					atlas.DestroyOn = destroy;
				if (atlas.IsLoaded)
				{
					if (null != callback)
						callback(atlas.Value);
				}
				else
				{
					atlas.Callback = callback;
				}
			}
			// During BUSY, atlas_ can already be set while it is not yet Ready, so this may return
			// a non-null atlas before IsLoaded is true.
			return atlas.Value;
		}

		static public Garrimex.Atlas CreateAsync(Id id, System.Action<Garrimex.Atlas> callback = null, bool autodelete = true, bool destroy = true)
		{
			return CreateAsync(AssetManager.IdToName(DATA_ASSET, id), callback, autodelete, destroy);
		}

		// キューの先頭に挿入する
		static public Garrimex.Atlas CreateInsertAsync(string name, System.Action<Garrimex.Atlas> callback = null, bool autodelete = true, bool destroy = true)
		{
			Atlas atlas = FindData(name);
			if (null == atlas)
			{
				atlas = new Atlas();
				atlas.AutoDelete = autodelete;
				atlas.DestroyOn = destroy;
				atlas.name_ = name;
				atlas.Size = 0;
				atlas.atlas_ = null;
				atlas.callback_ = callback;
				InsertLoader(atlas);
			}
			else
			{
				// 読み込み要求を重複して発行したら、
				// 一度でもfalseで要求されたらfalseに
				if (!autodelete)
					atlas.AutoDelete = autodelete;
				if (!destroy)
					atlas.DestroyOn = destroy;
				if (atlas.IsLoaded)
				{
					if (null != callback)
						callback(atlas.Value);
				}
				else
				{
					atlas.Callback = callback;
				}
			}
			return atlas.Value;
		}

		/// <summary>
		/// Does nothing if no entry has this name.
		/// </summary>
		static public void SetAutoDelete(string name, bool autodelete)
		{
			Atlas atlas = FindData(name);
			if (null != atlas)
			{
				atlas.AutoDelete = autodelete;
			}
		}

		static public bool Contains(string name)
		{
			return BaseLoader.Contains(
				(BaseLoader a) => { 
					return (a is Atlas && (a as Atlas).name_ == name); });
		}

		static public bool Contains(Id id)
		{
			return Contains(AssetManager.IdToName(DATA_ASSET, id));
		}
		static public Garrimex.Atlas Find(string name)
		{
			Atlas atlas = FindData(name);
			return (null != atlas) ? atlas.Value : null;
		}

		static public Garrimex.Atlas Find(Id id)
		{
			Atlas atlas = FindData(id);
			return (null != atlas) ? atlas.Value : null;
		}

		static public void Clear(string name)
		{
			BaseLoader.Remove(
				(BaseLoader a) => { return (a is Atlas && (a as Atlas).name_ == name); });
		}

		static public void Clear(Id id)
		{
			Clear(AssetManager.IdToName(DATA_ASSET, id));
		}

		/// <summary>
		/// True removes only Atlas entries flagged AutoDelete; false removes every Atlas entry.
		/// </summary>
		static public void Clear(bool autodelete = true)
		{
			if (autodelete)
			{
				BaseLoader.Remove(
					(BaseLoader a) => { return (a is Atlas && (a as Atlas).AutoDelete); });
			}
			else
			{
				BaseLoader.Remove(
					(BaseLoader a) => { return (a is Atlas); });
			}
		}

		/// <summary>
		/// Based on ready_ rather than atlas_, because atlas_ exists before its textures are
		/// usable.
		/// </summary>
		override public bool IsLoaded { get { return this.ready_; } }
		public Garrimex.Atlas Value { get { return this.atlas_; } }
		public System.Action<Garrimex.Atlas> Callback
		{
			get { return callback_; }
			set
			{
				if (null == callback_) callback_ = value;
				else callback_ += value;
			}
		}
		static public Atlas FindData(string name)
		{
			return Find(
				(BaseLoader a) => { 
					return (a is Atlas && (a as Atlas).name_ == name); }) as Atlas;
		}

		static public Atlas FindData(Id id)
		{
			return FindData(AssetManager.IdToName(DATA_ASSET, id));
		}

		override protected bool Load()
		{
			if (!IsLoaded)
			{
				if (Status == STATUS.SET && IsRead)
				{
					RNo = ReadAsync(DATA_ASSET, name_);
					if (RNo < 0)
					{
						return false;
					}
					Status = STATUS.BUSY;
					return true;
				}
				else if (Status == STATUS.BUSY)
				{
					// Remote Assetでテクスチャがまだだと失敗するので
					// テクスチャが出来てからAtlasを作るように処理を変更
					if (null == this.atlas_)
					{
						byte[] data = CheckAsync(RNo);
						if (null != data)
						{
							this.atlas_ = Garrimex.Atlas.CreateAsync(data);
						}
					}
					// Checked on every BUSY call, including the call that first created the atlas.
					if (null != this.atlas_ && this.atlas_.Ready)
					{
						// Size is known only at this point and stays 0 until then.
						Size = this.atlas_[0].Tex.width * this.atlas_[0].Tex.height * 4;
						this.ready_ = true;
						Status = STATUS.OK;
						if (null != this.callback_)
							this.callback_(this.atlas_);
						// The read slot is kept until the atlas is ready and released only after
						// the callbacks have run.
						ReadClear(RNo);
						return false;
					}
					return true;
				}
			}
			return false;
		}
		override protected void Delete()
		{
			if (null != this.atlas_)
			{
				// With DestroyOn false only the reference is dropped and the atlas itself is not
				// deleted.
				if (DestroyOn) this.atlas_.Delete();
				this.atlas_ = null;
			}
		}
	}
}

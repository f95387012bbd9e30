/*
 * Loads AudioClips by name, each packed as the first asset of an AssetBundle built from bytes, and
 * caches them as BaseLoader entries. The bundle is kept alongside the clip so that Delete can
 * unload it. Create loads synchronously, while CreateAsync and CreateInsertAsync register an entry
 * that Load advances. Load first reads the bytes, then builds the bundle and clip, then waits for
 * the clip's loadState to reach Loaded before calling back. GetLoadList reports the names of all
 * Audio entries currently held.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Loader
{
	public class Audio : BaseLoader
	{
		private System.Action<UnityEngine.AudioClip>	callback_;
		private AudioClip								audio_;
		private AssetBundle								bundle_;
		private string									name_;
		private bool									ready_;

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
		static public AudioClip Create(string name, bool autodelete = true, bool destroy = true)
		{
			Audio s = FindData(name);
			if (null != s)
			{
				if (s.IsLoaded)
					return s.Value;
			}
			else
			{
				// This warning is logged each time a new synchronous read happens, not when a
				// cached entry is returned.
				Debug.LogWarning("Loader.Audio: Create Name=" + name + " has been blocked load.");
				byte[] data = AssetManager.Read(DATA_ASSET, name);
				if (data != null)
				{
					s = new Audio();
					s.AutoDelete = autodelete;
					s.DestroyOn = destroy;
					s.name_ = name;
					s.Size = data.Length;
					s.bundle_ = AssetBundle.LoadFromMemory(data);
					// Whichever asset name the bundle lists first is used, so each bundle is
					// expected to carry one clip.
					s.audio_ = s.bundle_.LoadAsset(s.bundle_.GetAllAssetNames()[0]) as AudioClip;
					// The clip is renamed to the request name, so clip.name matches the key used
					// for lookups.
					s.audio_.name = name;
					// The sync path marks the clip ready without checking its loadState.
					s.ready_ = true;
					AddLoader(s);
					return s.Value;
				}
			}
			return null;
		}

		static public AudioClip Create(Id id, bool autodelete = true, bool destroy = true)
		{
			return Create(AssetManager.IdToName(DATA_ASSET, id), autodelete, destroy);
		}

		static public AudioClip CreateAsync(string name, System.Action<UnityEngine.AudioClip> callback = null, 
										bool autodelete = true, bool destroy = true)
		{
			Audio s = FindData(name);
			if (null == s)
			{
				s = new Audio();
				s.AutoDelete = autodelete;
				s.DestroyOn = destroy;
				s.name_ = name;
				s.Size = 0;
				s.audio_ = null;
				s.bundle_ = null;
				s.callback_ = callback;
				AddLoader(s);
			}
			else
			{
				// 読み込み要求を重複して発行したら、
				// 一度でもfalseで要求されたらfalseに
				if (!autodelete)
					s.AutoDelete = autodelete;
				// DestroyOn sticks the same way as AutoDelete: once any caller asks for false it
				// stays false.
				if (!destroy)
					s.DestroyOn = destroy;
				if (s.IsLoaded)
				{
					if (null != callback)
						callback(s.Value);
				}
				else
				{
					s.Callback = callback;
				}
			}
			return s.Value;
		}

		static public AudioClip CreateAsync(Id id, System.Action<UnityEngine.AudioClip> callback = null, 
										bool autodelete = true, bool destroy = true)
		{
			return CreateAsync(AssetManager.IdToName(DATA_ASSET, id), callback, autodelete, destroy);
		}

		static public AudioClip CreateInsertAsync(string name, System.Action<UnityEngine.AudioClip> callback = null, 
										bool autodelete = true, bool destroy = true)
		{
			Audio s = FindData(name);
			if (null == s)
			{
				s = new Audio();
				s.AutoDelete = autodelete;
				s.DestroyOn = destroy;
				s.name_ = name;
				s.Size = 0;
				s.audio_ = null;
				s.bundle_ = null;
				s.callback_ = callback;
				InsertLoader(s);
			}
			else
			{
				// 読み込み要求を重複して発行したら、
				// 一度でもfalseで要求されたらfalseに
				if (!autodelete)
					s.AutoDelete = autodelete;
				if (!destroy)
					s.DestroyOn = destroy;
				if (s.IsLoaded)
				{
					if (null != callback)
						callback(s.Value);
				}
				else
				{
					s.Callback = callback;
				}
			}
			return s.Value;
		}

		static public bool Contains(string name)
		{
			return BaseLoader.Contains(
				(BaseLoader a) => {
					return (a is Audio && (a as Audio).name_  == name); });
		}
		static public bool Contains(Id id)
		{
			return Contains(AssetManager.IdToName(DATA_ASSET, id));
		}
		static public AudioClip Find(string name)
		{
			Audio s = FindData(name);
			return (null != s) ? s.Value : null;
		}

		static public AudioClip Find(Id id)
		{
			Audio s = FindData(id);
			return (null != s) ? s.Value : null;
		}
		/// <summary>
		/// Includes entries that are still loading as well as loaded ones.
		/// </summary>
		static public string[] GetLoadList()
		{
			BaseLoader[] Loaders = GetLoadList(
				(BaseLoader a) => { return (a is Audio); });
			string[] names = new string[Loaders.Length];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = (Loaders[i] as Audio).name_;
			}
			return names;
		}
		static public void Clear(string name)
		{
			BaseLoader.Remove(
				(BaseLoader a) => { return (a is Audio && (a as Audio).name_ == name); });
		}

		static public void Clear(Id id)
		{
			Clear(AssetManager.IdToName(DATA_ASSET, id));
		}

		static public void Clear(bool autodelete = true)
		{
			if (autodelete)
			{
				BaseLoader.Remove(
					(BaseLoader a) => { return (a is Audio && (a as Audio).AutoDelete); });
			}
			else
			{
				BaseLoader.Remove(
					(BaseLoader a) => { return (a is Audio); });
			}
		}

		override public bool IsLoaded { get { return this.ready_; } }
		public AudioClip Value { get { return this.audio_; } }
		public System.Action<UnityEngine.AudioClip> Callback
		{
			get { return callback_; }
			set
			{
				if (null == callback_) callback_ = value;
				else callback_ += value;
			}
		}
		static public Audio FindData(string name)
		{
			return Find(
				(BaseLoader a) => { 
					return (a is Audio && (a as Audio).name_ == name); }) as Audio;
		}

		static public Audio FindData(Id id)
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
					// There is no return here, so the BUSY branch below runs in the same call and
					// polls straight away.
					Status = STATUS.BUSY;
				}
				if (Status == STATUS.BUSY)
				{
					// First stage: once the bytes arrive, the bundle and clip are built, and the
					// call still returns true.
					if (null == this.audio_)
					{
						byte[] data = CheckAsync(RNo);
						if (null != data)
						{
							Size = data.Length;
							this.bundle_ = AssetBundle.LoadFromMemory(data);
							this.audio_ = this.bundle_.LoadAsset(this.bundle_.GetAllAssetNames()[0]) as AudioClip;
							this.audio_.name = this.name_;
						}
					}
					else
					{
						// Second stage, reached on a later call: the callback fires only when the
						// clip data has fully loaded.
						if (this.audio_.loadState == AudioDataLoadState.Loaded)
						{
							this.ready_ = true;
							Status = STATUS.OK;
							if (null != this.callback_)
								this.callback_(this.audio_);
							ReadClear(RNo);
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}
		override protected void Delete()
		{
			// Uses Unity's object truth test, which is also false for a clip that has already been
			// destroyed.
			if (this.audio_)
			{
				// Unload(true) also destroys the loaded clip; with DestroyOn false only the bundle
				// is unloaded and the clip is kept.
				if (DestroyOn) this.bundle_.Unload(true);
				else this.bundle_.Unload(false);
				// The bundle reference is kept; only the clip reference is cleared.
				this.audio_ = null;
			}
		}
	}
}

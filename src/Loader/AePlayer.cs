/*
 * Builds Garrimex.AePlayer objects from an AeBinary byte array plus an optional Atlas.
 * CreateDirect and Create build a player at once from the matching synchronous Atlas and AeBinary
 * loaders. CreateAsync and CreateInsertAsync request the atlas and binary as separate loader
 * entries with no callback, then register a player entry whose Load waits until both report
 * loaded, calls Garrimex.AePlayer.CreateAsync and then polls Ready before calling back. Player
 * entries are never looked up by name, so each async call makes a new one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Loader
{
	public class AePlayer : BaseLoader
	{
		private System.Action<Garrimex.AePlayer>	callback_;
		private string						name_ae_;
		private string						name_atlas_;
		private Garrimex.AePlayer					aeplayer_;
		private bool						ready_;

		static public Garrimex.AePlayer CreateDirect(string name_ae, string name_atlas)
		{
			// Sets the static AutoGauge flag to false. The atlas is requested with AutoDelete
			// false and the binary with AutoDelete true.
			AutoGauge = false;
			Garrimex.Atlas atlas = null;
			if (null != name_atlas)
				atlas = Loader.Atlas.CreateDirect(name_atlas, false, true);
			byte[] ae_buf = Loader.AeBinary.CreateDirect(name_ae, true);
			// If the binary cannot be read the result is null, even though the atlas may already
			// have been loaded and registered.
			if (null == ae_buf)
				return null;
			Garrimex.AePlayer aeplayer = Garrimex.AePlayer.Create(ae_buf, atlas, false);
			aeplayer.name = name_ae;
			return aeplayer;
		}
		/// <summary>
		/// A null atlas name skips the atlas; if the named atlas cannot be read, a null atlas is
		/// passed on to the player.
		/// </summary>
		static public Garrimex.AePlayer Create(string name_ae, string name_atlas)
		{
			Garrimex.Atlas atlas = null;
			if (null != name_atlas)
				atlas = Loader.Atlas.Create(name_atlas);
			byte[] ae_buf = Loader.AeBinary.Create(name_ae);
			if (null == ae_buf)
				return null;
			Garrimex.AePlayer aeplayer = Garrimex.AePlayer.Create(ae_buf, atlas, false);
			aeplayer.name = name_ae;

			return aeplayer;
		}
		static public Garrimex.AePlayer Create(Id id_ae, Id id_atlas)
		{
			return Create(AssetManager.IdToName(AeBinary.DATA_ASSET, id_ae), 
										AssetManager.IdToName(Atlas.DATA_ASSET, id_atlas));
		}

		static public void CreateAsync(string name_ae, string name_atlas, System.Action<Garrimex.AePlayer> callback)
		{
			// A fresh entry is made on every call; no existing entry for the same names is reused.
			AePlayer aeplayer = new AePlayer();
			aeplayer.AutoDelete = true;
			if (null != name_atlas)
				Atlas.CreateAsync(name_atlas, null, true, true);
			// The dependencies are only requested here; the player entry reads nothing itself and
			// simply waits for them in Load.
			Loader.AeBinary.CreateAsync(name_ae, null, true);
			aeplayer.name_ae_ = name_ae;
			aeplayer.Size = 0;
			aeplayer.name_atlas_ = name_atlas;
			aeplayer.callback_ = callback;
			AddLoader(aeplayer);
		}
		static public void CreateAsync(Id id_ae, Id id_atlas, System.Action<Garrimex.AePlayer> callback)
		{
			CreateAsync(AssetManager.IdToName(AeBinary.DATA_ASSET, id_ae), 
										AssetManager.IdToName(Atlas.DATA_ASSET, id_atlas), callback);
		}

		// キューの先頭に挿入する
		static public void CreateInsertAsync(string name_ae, string name_atlas, System.Action<Garrimex.AePlayer> callback)
		{
			AePlayer aeplayer = new AePlayer();
			aeplayer.AutoDelete = true;
			if (null != name_atlas)
				Atlas.CreateInsertAsync(name_atlas, null, true, true);
			AeBinary.CreateInsertAsync(name_ae, null, true);
			aeplayer.name_ae_ = name_ae;
			aeplayer.Size = 0;
			aeplayer.name_atlas_ = name_atlas;
			aeplayer.callback_ = callback;
			InsertLoader(aeplayer);
		}

		static public void Clear()
		{
			BaseLoader.Remove(
				(BaseLoader a) => {
					return (a is AePlayer); });
		}

		/// <summary>
		/// Ready only after the created player reports Ready, not when its inputs arrive.
		/// </summary>
		override public bool IsLoaded { get { return this.ready_; } }

		override protected bool Load()
		{
			if (!IsLoaded)
			{
				// Unlike the byte loaders, this state does not check IsRead, because nothing is
				// read here.
				if (Status == STATUS.SET)
				{
					Atlas atlas = null;
					AeBinary ae = null;
					if (null != this.name_atlas_)
					{
						atlas = Loader.Atlas.FindData(this.name_atlas_);
						if (!atlas.IsLoaded)
						{
							// Returning false leaves the status at SET, so the next call checks
							// the dependencies again.
							return false;
						}
					}
					ae = Loader.AeBinary.FindData(this.name_ae_);
					if (!ae.IsLoaded)
					{
						return false;
					}
					// The guard keeps the player from being created twice on repeated calls.
					if (null == this.aeplayer_)
					{
						this.aeplayer_ = Garrimex.AePlayer.CreateAsync(ae.Value, (null != atlas ? atlas.Value : null), false);
						this.aeplayer_.name = this.name_ae_;
						Status = STATUS.BUSY;
						return true;
					}
				}
				else if (Status == STATUS.BUSY)
				{
					// The callback fires once, on the first call that sees Ready.
					if (this.aeplayer_.Ready)
					{
						this.ready_ = true;
						Status = STATUS.OK;
						if (null != this.callback_)
							this.callback_(this.aeplayer_);
						return false;
					}
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Does nothing, so removing this entry leaves the created player and the atlas and binary
		/// entries untouched.
		/// </summary>
		override protected void Delete()
		{
		}
	}
}

/*
 * Tracks a list of streamed files read from binary data, each with a name, an expected size and an
 * installed flag. CheckInstall marks a file installed when a local copy under DataPath/Stream has
 * exactly the expected size. Install starts a coroutine that downloads the file from
 * ServerPath/Stream, retrying after each server error, and writes it locally. name2no_ maps each
 * name to its index for GetNameToNo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

using StreamItem = StreamList.Item;

public class StreamList {
	public struct Item {
		public string			name;
		public int				size;
		public bool				install;
	}

	private StreamItem[]		item_ = null;
	private Dictionary<string, int>		name2no_ = new Dictionary<string, int>();
	public StreamList(Garrimex.BinaryReader reader)
	{
		// If the reader has no bytes left, item_ stays null and no items are parsed.
		if (reader.Pos < reader.Size)
		{
			item_ = new StreamItem[reader.GetInt()];
			for (int i = 0; i < item_.Length; i++)
			{
				item_[i].name = reader.GetStringAscii();
				// Dictionary.Add throws on a repeated name, so names in the list must be unique.
				this.name2no_.Add(this.item_[i].name, i);
				item_[i].size = reader.GetInt();
				item_[i].install = false;
			}
		}
		else
		{
			item_ = null;
		}
	}
	public bool Installed {
		get {
			for (int i = 0; i < item_.Length; i++)
			{
				if (!item_[i].install)
					return false;
			}
			return true;
		}
	}
	public void CheckInstall()
	{
		for (int i = 0; i < item_.Length; i++)
		{
			string name = AssetManager.DataPath + "Stream/" + item_[i].name;
			if (Garrimex.File.Exist(name))
			{
				int size = Garrimex.File.GetSize(name);
				// A local file whose size differs is left not installed and is downloaded again by
				// Install.
				if (item_[i].size == size)
				{
					item_[i].install = true;
				}
			} else
			{
				// For a missing file its parent folder is created, for example
				// ".../Stream/bgm/a.bin" gives ".../Stream/bgm", so a later write has a directory
				// to go into.
				string path = name.Remove(name.LastIndexOf('/'));
				Garrimex.File.CreateDirectory(path);
			}
		}
	}
	public void Install(int no)
	{
		if (item_[no].install)
			return;

		Garrimex.Sys.Instance.StartCoroutine(this.InstallCoroutine(no));
	}

	public IEnumerator InstallCoroutine(int no)
	{
		string name = AssetManager.ServerPath + "Stream/" + item_[no].name;
		byte[] data = null;
		// Retries without limit; after each failure it waits until ServerError.Active clears
		// before making a new request.
		while (true)
		{
			ServerReader www = new ServerReader(name);
			while (true)
			{
				if (www.Error != null)
				{
					ServerError.Set(www.Error);
					www.Close();
					break;
				}
				else if (www.Done)
				{
					data = www.Bytes;
					break;
				}
				else
				{
					yield return null;
				}
			}
			if (data != null)
				break;
			else
			{
				while (ServerError.Active)
				{
					yield return null;
				}
			}
		}

		name = AssetManager.DataPath + "Stream/" + item_[no].name;
		Garrimex.File.Writer writer = new Garrimex.File.Writer(name, true);
		writer.WriteAsync(data);
		while (writer.Writing)
		{
			yield return null;
		}

		// Set only after the asynchronous write has finished.
		item_[no].install = true;
	}
	public int GetNameToNo(string name)
	{
		// An unknown name throws KeyNotFoundException.
		return this.name2no_[name];
	}
	public StreamItem[] ItemList { get { return this.item_; } }
}

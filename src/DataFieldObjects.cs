/*
 * Reads field object definitions (Id, Name and a rotate switch) from Param/DataFieldObject into a
 * dictionary keyed by Id. Load starts the ReadData coroutine only while the table is null.
 * ReadData parses records until the reader reaches the end and then sets Ready. Delete empties and
 * nulls the table so it can be loaded again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DataFieldObjects : BaseOrigin
{
    private Dictionary<string, DataFieldObject> mDataList;

    public DataFieldObjects() { Ready = false; }

    private DataFieldObject ReadData(Garrimex.BinaryReader reader)
	{
		DataFieldObject scg_param = new DataFieldObject();
		scg_param.Id = reader.GetString();
		scg_param.Name = reader.GetString();
		// Rotate is true only for a stored value of exactly 1; 0, 2 or any other value gives
		// false.
		scg_param.Rotate = (reader.GetInt() == 1);

		return scg_param;
	}

    public DataFieldObject this[string key] { get { return mDataList[key]; } }
	public int Length { get { return mDataList.Count; } }

    public Dictionary<string, DataFieldObject> List { get { return mDataList; } }

    public override bool Ready { get; protected set; }

    public override void Load()
    {
        if (mDataList != null) return;
        Ready = false;
        Garrimex.Sys.Instance.StartCoroutine(ReadData());
    }

    public override void Delete()
    {
        if (mDataList != null)
        {
            mDataList.Clear();
            mDataList = null;
        }
        Ready = false;
    }

    IEnumerator ReadData()
    {
		string paramfile = "Param/DataFieldObject";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new Dictionary<string, DataFieldObject>();
		while (reader.Pos < reader.Size) {
			DataFieldObject param = ReadData(reader);
			// Dictionary.Add throws on a repeated Id, which ends the coroutine before Ready is
			// set.
			mDataList.Add(param.Id, param);
		}
		paramBinary = null;
        Ready = true;
    }
}

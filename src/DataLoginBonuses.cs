/*
 * Builds the login bonus table from the server instead of a file, keyed by stamp number. Load
 * creates the dictionary and calls ServerRead, which queues a get_login_bonus_master request
 * through BaseAPI. The request's callback turns each returned row into a DataLoginBonus, then runs
 * the given action, which Load uses to set Ready.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using LitJson;

public class DataLoginBonuses : BaseOrigin
{
    private Dictionary<int, DataLoginBonus> mDataList;

    public DataLoginBonuses() { Ready = false; }

    private DataLoginBonus SetServerData(JsonData data)
	{
		DataLoginBonus scg_param = new DataLoginBonus();
		scg_param.StampNum = BaseAPI.getInt(data, BaseAPI.DATA.STAMP_NUM);
		scg_param.Reward = BaseAPI.getString(data, BaseAPI.DATA.REWARD);
		scg_param.Credit = BaseAPI.getInt(data, BaseAPI.DATA.CREDIT);
		scg_param.Ticket = BaseAPI.getInt(data, BaseAPI.DATA.TICKET);

		return scg_param;
	}

	public DataLoginBonus this[int key] { get { return mDataList[key]; } }
    public int Length { get { return mDataList.Count; } }
    public Dictionary<int, DataLoginBonus> List { get { return mDataList; } }

    public void ServerRead(Action cb)
	{
		// Needs mDataList to exist, so it must be called after Load and before Delete. A second
		// call starts again from an empty table.
		mDataList.Clear();

		BaseAPI.AddQueue(() =>
		{
			WebAPI.Board.get_login_bonus_master(() =>
			{
				if (BaseAPI.Length > 0)
				{
					for (int i = 0; i < BaseAPI.Length; i++)
					{
						int key = BaseAPI.getInt(i, BaseAPI.DATA.STAMP_NUM);
						// When several rows share a stamp number, only the first is kept.
						if ( !mDataList.ContainsKey(key) ){
							mDataList.Add(key, SetServerData(BaseAPI.MethodData[i]));
						}
					}
				}
				cb();
			}, null);
		});
	}
	
	public override bool Ready { get; protected set; }

    public override void Load()
    {
        if (mDataList != null) return;

        Ready = false;
		mDataList = new Dictionary<int, DataLoginBonus>();
		ServerRead(() =>
		{
			Ready = true;
		});
    }

    public override void Delete()
    {
        if (mDataList != null )
        {
            mDataList.Clear();
            mDataList = null;
        }
        Ready = false;
    }
}

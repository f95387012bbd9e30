/*
 * Keeps an unlock state for each recipe id in OriginData.Arms.List: whether it is enabled, its
 * NEW_FLAG and its IsCCCLog flag. The dictionary is filled once from the master list. Later loads,
 * server reads and Get only update entries that already exist, so ids outside the master list are
 * never added. LoadVer0001 and SaveVer0001 share one binary layout. ServerRead and ServerCheckFlag
 * queue web calls whose success callbacks copy response data into the same entries, and
 * NewFlagRead and NewFlagOff move enabled recipes between NEW_FLAG states.
 */
using UnityEngine;
using UnityDebug = UnityEngine;

using System;
using System.Collections.Generic;

public class ArmsRecipeData
{
	public class ArmsRecipe
	{
		public ArmsRecipe()
		{
			Enable		= false;
			NewState	= UserData.NEW_FLAG.NEW;
			IsCCCLog	= false;
		}

		public bool Enable { get; set; }
		public UserData.NEW_FLAG NewState { get; set; }

		public bool IsNew
		{
			// IsNew is true for both NEW and READ; only NONE counts as not new.
			get { return !(NewState == UserData.NEW_FLAG.NONE); }
		}

		public bool IsCCCLog { get; set; }
	}
	
	public Dictionary<string, ArmsRecipe>	Data;

    public ArmsRecipeData()
    {
		Data	= new Dictionary<string, ArmsRecipe>();
		foreach( string id in OriginData.Arms.List.Keys )
		{
			Data.Add( id, new ArmsRecipe() );
		}
    }

	public int DATA_MAX
	{
		get	{ return Data.Count; }
	}

    public void LoadVer0001( Garrimex.BinaryReader reader )
    {
        int length = reader.GetInt();
		// A count mismatch is only logged; the loop still reads length records, so the reader
		// stays in step with what was written.
		if( DATA_MAX != length )
		{
			UnityDebug.Debug.LogError( " データ数が違います" );
		}

        for( int i = 0; i < length; i++ )
        {
            string	sId			= reader.GetString();
			bool	bEnable		= reader.GetInt()==1 ? true : false;
			UserData.NEW_FLAG	newstate	= (UserData.NEW_FLAG)reader.GetInt();
			bool	bIsCCCLog	= reader.GetInt()==1 ? true : false;

			// This record's fields have already been read, so skipping an unknown id does not
			// throw the reader off the next record.
			if( Data.ContainsKey( sId ) )
			{
				Data[sId].Enable	= bEnable;
				Data[sId].NewState	= newstate;
				Data[sId].IsCCCLog	= bIsCCCLog;
			}
			else
			{
				UnityDebug.Debug.LogError( "レシピが見つからないので無視します" +  sId );
			}
        }
    }

    public void SaveVer0001( Garrimex.BinaryBuilder writer )
    {
        writer.Add( DATA_MAX );

        // Records are written in dictionary order; the loader matches by id, so the order does not
        // matter.
        foreach( string sId in Data.Keys )
        {
			writer.Add( sId );
            writer.Add( Data[sId].Enable ? 1 :0 );
            writer.Add( (int)Data[sId].NewState );
            writer.Add( Data[sId].IsCCCLog ? 1 :0 );
		}
    }

    
	public Dictionary<string, ArmsRecipe> List
	{
		get { return Data; }
	}
	
	public ArmsRecipe this[string key]
	{
		get { return Data[ key ]; }
	}
	
	/// <summary>
	/// Marks a recipe as obtained; the indexer throws for an id that is not in Data.
	/// </summary>
	public void Get( string receip )
	{
		Data[receip].Enable = true;
	}
	
    public void OnDestroy()
    {
		if( null != Data )
		{
			Data.Clear();
			Data = null;
		}
    }


	public void NewFlagOff()
	{
		foreach( ArmsRecipe recipe in List.Values )
		{
			if( null == recipe )
			{
				continue;
			}
				
			// Only READ becomes NONE. Entries still at NEW are left alone both here and in
			// NewFlagRead.
			if( recipe.NewState == UserData.NEW_FLAG.READ )
			{
				recipe.NewState = UserData.NEW_FLAG.NONE;
			}
		}
	}

	public void NewFlagRead()
	{
		foreach( ArmsRecipe recipe in List.Values )
		{
			if( recipe.Enable && recipe.NewState==UserData.NEW_FLAG.NONE )		// 見てないなら未読に	
			{
				recipe.NewState = UserData.NEW_FLAG.READ;
			}
		}
	}

	public void ServerRead( Action cb = null )
	{
		BaseAPI.AddQueue( () =>
			{
				WebAPI.Armsrecipe.get_list(	// 取得
					() =>
					{
						string sData = BaseAPI.getString( BaseAPI.DATA.RECIPE );

						if( !string.IsNullOrEmpty( sData ) )
						{
							string[] aData		= sData.Split(',');
							// Statuses are matched by position, so the i-th status belongs to the
							// i-th comma-separated id. A status of 1 sets both Enable and
							// IsCCCLog; any other value clears both.
							int[] aDataStatus	= BaseAPI.getIntArray( BaseAPI.DATA.STATUS );

							for( int i = 0; i < aData.Length; i++ )
							{
								if( Data.ContainsKey( aData[i] ) )
								{
									Data[ aData[i] ].Enable		= aDataStatus[i]==1?true:false;
									Data[ aData[i] ].IsCCCLog	= aDataStatus[i]==1?true:false;
								}
							}
						}

						if( null != cb )
						{
							cb();
						}
					},null
				);
			}
		);
	}

	public void ServerCheckFlag( Action cb = null )
	{
		BaseAPI.AddQueue( () =>
			{
				WebAPI.Armsrecipe.check_flag(	// データチェック
					() =>
					{
						string sData = BaseAPI.getString( BaseAPI.DATA.RECIPE );

						if( !string.IsNullOrEmpty( sData ) )
						{
							string[] aData = sData.Split(',');
							
							for( int i = 0; i < aData.Length; i++ )
							{
								// Ids missing from the master list are skipped, since Get throws for them.
								if( UserData.ArmsRecipe.List.ContainsKey( aData[i] ) )
								{
									UserData.ArmsRecipe.Get( aData[i] );
								}
							}
						}
						
						if( null != cb )
						{
							cb();
						}
					},null
				);
			}
		);
	}
}

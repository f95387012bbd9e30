/*
 * Loads weapon definitions from the Param/DataArms binary into a dictionary keyed by ID, using the
 * same Load, coroutine and Ready pattern as the other tables. ReadData reads each record as a
 * fixed sequence of ints and strings. Integer fields become enums, and flags are true only when
 * the stored int is 1. GetKeys returns all IDs or only those whose record passes a predicate, and
 * List exposes the dictionary itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

public class DataArms : BaseOrigin
{
    Dictionary<string, DataArm> mDataList;

    public DataArms()
    {
        Ready = false; 
    }

    private DataArm ReadData( BinaryReader reader )
    {
        DataArm data = default(DataArm);
        // Read order must match the record layout exactly; one misplaced read shifts every later
        // field and every following record.
        data.ID = reader.GetString();
        data.Name = reader.GetString();
        data.RobotType = reader.GetInt();
        data.Rank =  reader.GetInt();
        data.RankMin = reader.GetInt();
        data.RankMax = reader.GetInt();
        data.ResourceType =  (RESOURCE_TYPE)reader.GetInt();
        data.ResourceUse = reader.GetInt();
        data.Hit = reader.GetInt();
        data.Power = reader.GetInt();
        data.Bullets = reader.GetInt();
        data.Delay = reader.GetInt();
        data.Knockback = reader.GetInt();
        data.Attack_type = (ATTACK_TYPE)reader.GetInt();
        data.Icon = (WEAPON_ICON)reader.GetInt();
        data.Element =  (ELEMENT_TYPE)reader.GetInt();
        data.Range_min = reader.GetInt();
        data.Range_max = reader.GetInt();
        data.Range_crt = reader.GetInt();
        data.ArmsEffect = reader.GetString();
        data.ExplosionScale = reader.GetInt();
        data.FireAngle = reader.GetInt();
        data.BulletSpd = reader.GetInt();
        data.Homing = reader.GetInt();
        data.SortId = reader.GetInt();
        data.NameSortId = reader.GetInt();
        data.AttackMotion = reader.GetString();
        data.UserCanMake = reader.GetInt() == 1;
        data.BaseWeapon = reader.GetString();
        data.KeyMaterial = reader.GetString();
        data.BuildRecipe = reader.GetString();
        data.RankUpRecipe = reader.GetString();
        data.VersionMax = reader.GetInt();

        // Eight version-up recipe IDs are stored back to back.
        data.VersionUpRecipe = new string[ 8 ];
        for(int i = 0; i < 8; ++i )
        {
            data.VersionUpRecipe[ i ] = reader.GetString();
        }
        data.System = reader.GetString();

        data.MakeCost = new int[ 4 ];

        // The file stores the four costs in slot order 0, 2, 3, 1, so each read goes into its
        // matching array slot rather than filling the array in sequence.
        data.MakeCost[ 0 ] = reader.GetInt();
        data.MakeCost[ 2 ] = reader.GetInt();
        data.MakeCost[ 3 ] = reader.GetInt();
        data.MakeCost[ 1 ] = reader.GetInt();
        data.WeaponType =  (WEAPON_TYPE)reader.GetInt();
        data.Maker =  (GG_MAKER)reader.GetInt();
        data.Text = reader.GetString();

        data.Skill = new string[ 3 ];
        data.SkillOpt = new int[ 3 ];
        // Each skill ID is followed by its option int. The three skill texts come afterwards as a
        // separate block, hence the second loop.
        for( int i = 0; i < data.Skill.Length; ++i )
        {
            data.Skill[ i ] = reader.GetString();
            data.SkillOpt[ i ] = reader.GetInt();
        }
        data.SkillText = new string[ 3 ];
        for( int i = 0; i < data.Skill.Length; ++i )
        {
            data.SkillText[ i ] = reader.GetString();
        }
        data.Dictionary = reader.GetInt() == 1;
        data.ReMaterial = reader.GetString();
        data.ReMaterialNum = reader.GetInt();
        data.DictionaryID = reader.GetInt();
        return data;
    }

    public DataArm this[string key]
    {
        get{ return mDataList[key]; }
    }

    public int Length{ get{ return mDataList.Count; } }

	public Dictionary<string, DataArm> List{ get{ return mDataList; } }

	public string[] GetKeys()
	{
		var ret = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(ret, 0);
		return ret;
	}

	public string[] GetKeys(Predicate<DataArm> match)
	{
		var ret = new List<string>();
		foreach(var d in mDataList.Values)
		{
			if(match(d))
			{
				ret.Add(d.ID);
			}
		}
		return ret.ToArray();
	}

    public override bool Ready { get; protected set; }

    public override void Load()
    {
        // An already loaded table is kept; call Delete first to reload.
        if( mDataList != null ) return;
        Ready = false;
        Sys.Instance.StartCoroutine( ReadData() );
    }

    public override void Delete()
    {
        if( mDataList != null )
        {
            mDataList.Clear();
            mDataList = null;
        }
        Ready = false;
    }

    IEnumerator ReadData()
    {
        string fileName = "Param/DataArms";

        byte[] binary = null;
        Loader.Param.CreateAsync(fileName, (data)=>
        {
            binary = data;
        }, true);

        while( binary == null ) 
        {
            yield return null;
        }

        var reader = new BinaryReader( binary );
        mDataList = new Dictionary<string, DataArm>();
        while( reader.Pos < reader.Size )
        {
            var data = ReadData( reader );
            // A repeated ID makes Dictionary.Add throw ArgumentException.
            mDataList.Add( data.ID, data );
        }
        binary = null;
        Ready = true;
    }
}

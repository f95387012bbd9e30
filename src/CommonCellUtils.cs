/*
 * Fills the named layers of an AE player that make up one list cell, for girls, robots (the GG
 * cells), weapons and materials, from held items, master data in OriginData and player state in
 * UserData such as credit, materials, teams and the reserve slot. Each Setup method writes
 * visibility, text, colour and atlas images by layer name. Several public overloads unpack a held
 * object or build preview values, then call a private method that takes every field as an
 * argument. Grey-out checks compare credit and material counts with rank-up, evolution or recipe
 * needs, then tint the name red or show Inactive layers. Robot, weapon and material images load
 * through Loader.Atlas.CreateAsync and are placed by callbacks.
 */
using UnityEngine;

/// <summary>
/// Has only static methods and keeps no state of its own; every call reads the shared OriginData
/// and UserData tables and writes into the AE player passed in.
/// </summary>
public class CommonCellUtils {
	/// <summary>
	/// ソート区分によって、表示を切り替えるのは従来通り
	/// </summary>
	/// <param name="_sort"></param>
	/// <param name="_ae"></param>
	/// <param name="_atlas"></param>
	public static void GirlCell_Setup(HoldGirl _girl, Garrimex.AePlayer _ae, Garrimex.Atlas _atlas, SortInfo.CATEGORY _sort = SortInfo.CATEGORY.LEVEL, bool _grayOutRank = false, bool _grayOutEvo = false) {
		if (_grayOutRank)
		{
			// The rank-up entry is picked by the girl's current rank, RankUpData[_girl.Rank - 1],
			// so a rank 1 girl uses entry 0.
			bool isPossibleRankUp = true;
			
			//ランクアップに必要なものをそろえているかチェックする
			GirlRankUpData dataGirlRankUp = OriginData.Girls[_girl.GID].RankUpData[_girl.Rank - 1];
			//クレジットチェック
			isPossibleRankUp = (UserData.Root.Credit >= dataGirlRankUp.Price);
			// Materials are checked only when the credit check passed; a credit shortfall already
			// decides the result.
			if(isPossibleRankUp)
			{
				//素材アイテムチェック
				HoldMaterial[] holdMaterial = new HoldMaterial[3];
				string[] MIDArray = new string[3];
				int[] itemNumArray = new int[3];
				holdMaterial[0] = UserData.Materials.FindSameMaterial(dataGirlRankUp.Item1);
				holdMaterial[1] = UserData.Materials.FindSameMaterial(dataGirlRankUp.Item2);
				holdMaterial[2] = UserData.Materials.FindSameMaterial(dataGirlRankUp.Item3);
				MIDArray[0] = dataGirlRankUp.Item1;
				MIDArray[1] = dataGirlRankUp.Item2;
				MIDArray[2] = dataGirlRankUp.Item3;
				itemNumArray[0] = dataGirlRankUp.ItemNum1;
				itemNumArray[1] = dataGirlRankUp.ItemNum2;
				itemNumArray[2] = dataGirlRankUp.ItemNum3;
				for(int i=0;i<3;++i)
				{
					// A slot whose ID is "NONE" requires nothing and is skipped, so data with one
					// material still passes on the other two slots.
					if(MIDArray[i]!="NONE")
					{
						// A null lookup counts as not holding the material at all; otherwise the
						// held Count must reach the required number, so holding 4 against ItemNum
						// 5 fails. The first failing slot ends the loop.
						if(holdMaterial[i]==null)
						{
							isPossibleRankUp = false;
							break;
						}
						else if(holdMaterial[i].Count<itemNumArray[i])
						{
							isPossibleRankUp = false;
							break;
						}
					}
				}
			}
			// The Inactive overlay is the inverse of the result: it shows when any check failed.
			_ae["Inactive"].Visible = !isPossibleRankUp;
		}
		else if(_grayOutEvo)
		{
			// The evolution check reads only the first EvoData entry and adds a level test between
			// the credit and material checks; each stage runs only if the ones before it passed.
			bool isPossibleEvolution = true;
			
			//進化に必要なものをそろえているかチェックする
			GirlEvoData dataGirlRankUp = OriginData.Girls[_girl.GID].EvoData[0];
			//クレジットチェック
			isPossibleEvolution = (UserData.Root.Credit >= dataGirlRankUp.Price);
			// Example: with EvolutionLv 30, a level 29 girl fails here even with enough credit,
			// and the material loop is skipped.
			if(isPossibleEvolution)
			{
				//レベルチェック
				isPossibleEvolution = (_girl.Level >= dataGirlRankUp.EvolutionLv);
			}
			if(isPossibleEvolution)
			{
				//素材アイテムチェック
				HoldMaterial[] holdMaterial = new HoldMaterial[3];
				string[] MIDArray = new string[3];
				int[] itemNumArray = new int[3];
				holdMaterial[0] = UserData.Materials.FindSameMaterial(dataGirlRankUp.Item1);
				holdMaterial[1] = UserData.Materials.FindSameMaterial(dataGirlRankUp.Item2);
				holdMaterial[2] = UserData.Materials.FindSameMaterial(dataGirlRankUp.Item3);
				MIDArray[0] = dataGirlRankUp.Item1;
				MIDArray[1] = dataGirlRankUp.Item2;
				MIDArray[2] = dataGirlRankUp.Item3;
				itemNumArray[0] = dataGirlRankUp.ItemNum1;
				itemNumArray[1] = dataGirlRankUp.ItemNum2;
				itemNumArray[2] = dataGirlRankUp.ItemNum3;
				for(int i=0;i<3;++i)
				{
					if(MIDArray[i]!="NONE")
					{
						if(holdMaterial[i]==null)
						{
							isPossibleEvolution = false;
							break;
						}
						else if(holdMaterial[i].Count<itemNumArray[i])
						{
							isPossibleEvolution = false;
							break;
						}
					}
				}
			}
			_ae["Inactive"].Visible = !isPossibleEvolution;
		}
		else
		{
			_ae["Inactive"].Visible = false;
		}
		// SelectMaterial, SelectFrame, DraftNum and DraftCrown are hidden here whatever the girl;
		// New and TeamSelected follow her flags.
		_ae["SelectMaterial"].Visible = false;
		_ae["SelectFrame"].Visible = false;
		_ae["New"].Visible = _girl.IsNew;
		_ae["TeamSelected"].Visible = _girl.IsTeam;

		// A girl in the reserve slot, matched by DUID, gets the TeamSelected mark with the
		// TeamSelected5 image even when she is in no team.
		if(UserData.Reserve!=null)
		{
			if(UserData.Reserve.Girl!=null)
			{
				HoldGirl holdReserveGirl = UserData.Reserve.Girl;
				if(_girl.DUID==holdReserveGirl.DUID)
				{
					_ae["TeamSelected"].Visible = true;
					_ae["TeamSelected"] = _atlas["TeamSelected5"];
				}
			}
		}

		// This runs after the reserve check, so a girl who is in a team and also in reserve ends
		// with her team image. TeamNo is zero-based: team 0 uses TeamSelected1.
		if(_girl.IsTeam)
		{
			_ae["TeamSelected"] = _atlas["TeamSelected"+(_girl.TeamNo+1)];
		}

		_ae["DraftNum"].Visible = false;
		_ae["DraftCrown"].Visible = false;

		// The leader mark goes only to the girl at position 0 of team 0.
		_ae["LeaderMark"].Visible = (_girl.TeamNo==0 && _girl.TeamPos==0);

		_ae["LockMark"].Visible = _girl.Lock;

		// The type icon and member frame images are looked up in the atlas under the key
		// RobotTypeToReplaceName returns for a prefix and the girl's RobotType.
		_ae["AttackType_Icon"].Visible = true;
		_ae["AttackType_Icon"] = _atlas[OriginData.RobotTypeToReplaceName("ClassIcon",_girl.RobotType)];
		_ae["ParameterBase"].Visible = true;
		_ae["AttackType_GirlsFrame"].Visible = true;
		_ae["AttackType_GirlsFrame"] = _atlas[OriginData.RobotTypeToReplaceName("MemberFrame",_girl.RobotType)];

		// A Find count of zero or less shows no number and no mark; a count of 3 shows "3" beside
		// FindMark.
		_ae["FindNum"].String = _girl.Find>0 ? _girl.Find.ToString() : string.Empty;
		_ae["FindMark"].Visible = _girl.Find>0;

		// The parameter block shows one of four views. ID shows the dictionary number; NAME, LEVEL
		// and TYPE show the level; RANK shows rank stars; any other category falls through to the
		// stamina chips. Each branch hides the layers of the other views.
		if(_sort==SortInfo.CATEGORY.ID)
		{
			_ae["ParameterNO"].Visible = true;
			DataGirl dataGirlFile = OriginData.Girls[_girl.GID];
			// The number shown is the master data DictionaryID, not the held GID.
			_ae["NoText"].String = dataGirlFile.DictionaryID.ToString();
			_ae["ParameterLV"].Visible = false;
			_ae["LvText"].String = string.Empty;
			_ae["LvMax"].Visible = false;
			_ae["ParameterRank"].Visible = false;
			// The cell has eight rank slots and five stamina chips; in this view all of them are
			// hidden.
			for(int i=1;i<=8;++i)
			{
				_ae["Rank"+i].Visible = false;
			}
			_ae["ParameterSE"].Visible = false;
			_ae["StaHole"].Visible = false;
			for(int i=1;i<=5;++i)
			{
				_ae["StaChip"+i].Visible = false;
			}
		}
		else if(_sort==SortInfo.CATEGORY.NAME ||
			_sort==SortInfo.CATEGORY.LEVEL ||
			_sort==SortInfo.CATEGORY.TYPE)
		{
			_ae["ParameterNO"].Visible = false;
			_ae["NoText"].String = string.Empty;
			// At the level cap the girl is marked three ways: the ParameterLV2 frame art instead
			// of ParameterLV1, red level text, and the LvMax layer.
			_ae["ParameterLV"] = _girl.IsLevelMax ? _atlas["ParameterLV2"] : _atlas["ParameterLV1"];
			_ae["ParameterLV"].Visible = true;
			_ae["LvText"].String = _girl.Level.ToString();
			_ae["LvText"].Color = _girl.IsLevelMax ? Color.red : Color.white;
			_ae["LvMax"].Visible = _girl.IsLevelMax;
			_ae["ParameterRank"].Visible = false;
			for(int i=1;i<=8;++i)
			{
				_ae["Rank"+i].Visible = false;
			}
			_ae["ParameterSE"].Visible = false;
			_ae["StaHole"].Visible = false;
			for(int i=1;i<=5;++i)
			{
				_ae["StaChip"+i].Visible = false;
			}
		}
		else if(_sort==SortInfo.CATEGORY.RANK)
		{
			_ae["ParameterNO"].Visible = false;
			_ae["NoText"].String = string.Empty;
			_ae["ParameterLV"].Visible = false;
			_ae["LvText"].String = string.Empty;
			_ae["LvMax"].Visible = false;
			_ae["ParameterRank"].Visible = true;
			for(int i=1;i<=8;++i)
			{
				// Stars fill from the left: rank 3 shows Rank1 to Rank3 and hides Rank4 to Rank8.
				_ae["Rank"+i].Visible = _girl.Rank>=i;
			}
			_ae["ParameterSE"].Visible = false;
			_ae["StaHole"].Visible = false;
			for(int i=1;i<=5;++i)
			{
				_ae["StaChip"+i].Visible = false;
			}
		}
		else
		{
			// Reached by every category not named above; this view shows the stamina chips
			// instead.
			_ae["ParameterNO"].Visible = false;
			_ae["NoText"].String = string.Empty;
			_ae["ParameterLV"].Visible = false;
			_ae["LvText"].String = string.Empty;
			_ae["LvMax"].Visible = false;
			_ae["ParameterRank"].Visible = false;
			for(int i=1;i<=8;++i)
			{
				_ae["Rank"+i].Visible = false;
			}
			_ae["ParameterSE"].Visible = true;
			_ae["StaHole"].Visible = true;
			for(int i=1;i<=5;++i)
			{
				// Stamina 2 lights StaChip1 and StaChip2; stamina 0 leaves all five off behind the
				// visible StaHole.
				_ae["StaChip"+i].Visible = _girl.Stamina>=i;
			}
		}

		// ParameterMax starts hidden and is shown only when all ten bonus stats have reached the
		// upper limits in the girl's master data.
		_ae["ParameterMax"].Visible = false;
		// Each DicBonusStatus entry is a function, called here to get the current bonus. The
		// nested ifs stop at the first stat below its limit, so later stats are not evaluated:
		// Physical at its upper value but Energy below leaves the mark hidden.
		if(OriginData.Girls[_girl.GID].PhysicalUpper <= _girl.DicBonusStatus["Physical"]())
		{
			if(OriginData.Girls[_girl.GID].EnergyUpper <= _girl.DicBonusStatus["Energy"]())
			{
				if(OriginData.Girls[_girl.GID].GravityUpper <= _girl.DicBonusStatus["Gravity"]())
				{
					if(OriginData.Girls[_girl.GID].ShootUpper <= _girl.DicBonusStatus["Shoot"]())
					{
						if(OriginData.Girls[_girl.GID].MeleeUpper <= _girl.DicBonusStatus["Melee"]())
						{
							if(OriginData.Girls[_girl.GID].DefenseUpper <= _girl.DicBonusStatus["Defense"]())
							{
								if(OriginData.Girls[_girl.GID].SearchUpper <= _girl.DicBonusStatus["Search"]())
								{
									if(OriginData.Girls[_girl.GID].ElectUpper <= _girl.DicBonusStatus["Elect"]())
									{
										if(OriginData.Girls[_girl.GID].DexterityUpper <= _girl.DicBonusStatus["Dexterity"]())
										{
											if(OriginData.Girls[_girl.GID].LuckyUpper <= _girl.DicBonusStatus["Lucky"]())
											{
												_ae["ParameterMax"].Visible = true;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears a girl cell slot that holds no girl. Every status mark, parameter layer, rank star,
	/// stamina chip, the girl icon and the find mark are hidden or emptied.
	/// </summary>
	public static void EmptyGirlCell_Setup(Garrimex.AePlayer _ae, Garrimex.Atlas _atlas)
	{
		_ae["Inactive"].Visible = false;
		_ae["SelectMaterial"].Visible = false;
		_ae["SelectFrame"].Visible = false;
		_ae["New"].Visible = false;
		_ae["TeamSelected"].Visible = false;
		_ae["ParameterMax"].Visible = false;
		_ae["DraftNum"].Visible = false;
		_ae["DraftCrown"].Visible = false;
		_ae["LeaderMark"].Visible = false;
		_ae["LockMark"].Visible = false;

		_ae["AttackType_Icon"].Visible = false;
		_ae["ParameterBase"].Visible = false;
		// The frame stays visible with the MemberFrame5 image while the type icon and parameter
		// base are hidden.
		_ae["AttackType_GirlsFrame"] = _atlas["MemberFrame5"];

		_ae["ParameterNO"].Visible = false;
		_ae["NoText"].String = string.Empty;
		_ae["ParameterLV"].Visible = false;
		_ae["LvText"].String = string.Empty;
		_ae["LvMax"].Visible = false;
		_ae["ParameterRank"].Visible = false;
		for(int i=1;i<=8;++i)
		{
			_ae["Rank"+i].Visible = false;
		}
		_ae["ParameterSE"].Visible = false;
		_ae["StaHole"].Visible = false;
		for(int i=1;i<=5;++i)
		{
			_ae["StaChip"+i].Visible = false;
		}
		_ae["GirlsIcon"].Visible = false;

		_ae["FindNum"].String = string.Empty;
		_ae["FindMark"].Visible = false;
	}

	/// <summary>
	/// Fills the event-list girl cell from plain values so both public overloads share one path.
	/// Name, dictionary number and type come from the master data for _gid; level, team, rank and
	/// stamina come from the caller.
	/// </summary>
	private static void EventGirlCell_Setup(Garrimex.AePlayer _ae, Garrimex.Atlas _atlas, string _gid, bool _isNew, int _level, bool _isLevelMax, bool _isTeam, int _teamNo, int _rank, int _stamina)
	{
		DataGirl dataGirlFile = OriginData.Girls[_gid];
		_ae["Name"].String = dataGirlFile.Name;
		_ae["RobotType_Icon"] = _atlas[OriginData.RobotTypeToReplaceName("ClassIcon",dataGirlFile.RobotType)];
		_ae["NewMark"].Visible = _isNew;
		_ae["No"].String = dataGirlFile.DictionaryID.ToString();
		// At the level cap the level label switches to the GGCellLv2 image, the number turns red
		// and LvMax shows.
		_ae["LvFont"] = _isLevelMax ? _atlas["GGCellLv2"] : _atlas["GGCellLv1"];
		_ae["Lv"].String = _level.ToString();
		_ae["Lv"].Color = _isLevelMax ? Color.red : Color.white;
		_ae["LvMax"].Visible = _isLevelMax;

		if(_isTeam)
		{
			// The team label is the COMMON_LIST_TEAM system text formatted with the one-based team
			// number, so team 0 prints as team 1.
			_ae["GirlsTeam"].String = string.Format(OriginData.SysTexts["COMMON_LIST_TEAM"],(_teamNo+1));
		}
		else
		{
			_ae["GirlsTeam"].String = string.Empty;
		}

		// Each of the eight slots is first made visible, then hidden if above _rank or else given
		// the ListRarityStar2 image; rank 3 shows three stars and hides five.
		for(int i=1;i<=8;++i)
		{
			_ae["Rank"+i].Visible = true;
			if(_rank<i)
				_ae["Rank"+i].Visible = false;
			else
				_ae["Rank"+i] = _atlas["ListRarityStar2"];
		}
		for(int i=1;i<=5;++i)
		{
			_ae["StaChip"+i].Visible = _stamina>=i;
		}
		// The frame image name adds one to the numeric RobotType, so type 0 uses MemberFrame1.
		_ae["AttackType_GirlsFrame"] = _atlas["MemberFrame"+((int)dataGirlFile.RobotType+1)];
	}

    /// <summary>
    /// Unpacks a held girl into the shared event cell setup.
    /// </summary>
    public static void EventGirlCell_Setup(HoldGirl _girl , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas) {

		EventGirlCell_Setup(_ae,_atlas,_girl.GID,_girl.IsNew,_girl.Level,_girl.IsLevelMax,_girl.IsTeam,_girl.TeamNo,_girl.Rank,_girl.Stamina);
    }

	/// <summary>
	/// Preview of a girl who is not held: not new, no level cap mark, no team (teamNo -1), one rank
	/// star and all five stamina chips, shown at the given level.
	/// </summary>
	public static void EventGirlCell_Setup(string _gid , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas, int _level)
	{
		EventGirlCell_Setup(_ae,_atlas,_gid,false,_level,false,false,-1,1,5);
	}

	/// <summary>
	/// Fills an opponent girl cell that shows only the type frame, the type icon and the level
	/// text; all status, rank, stamina and selection layers are hidden.
	/// </summary>
	public static void OpponentGirlCell_Setup(string _gid , int _level , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas) {

		_ae["SelectMaterial"].Visible = false;
		_ae["LeaderMark"].Visible = false;
		_ae["TeamSelected"].Visible = false;
		_ae["New"].Visible = false;
		_ae["ParameterMax"].Visible = false;
		_ae["FindMark"].Visible = false;
		_ae["DraftCrown"].Visible = false;
		_ae["LockMark"].Visible = false;

		for(int i=1;i<=8;++i)
		{
			_ae["Rank"+i].Visible = false;
		}
		_ae["ParameterRank"].Visible = false;
		_ae["ParameterNO"].Visible = false;
		_ae["LvMax"].Visible = false;
		for(int i=1;i<=5;++i)
		{
			_ae["StaChip"+i].Visible = false;
		}
		_ae["StaHole"].Visible = false;
		_ae["ParameterSE"].Visible = false;
		_ae["SelectFrame"].Visible = false;
		_ae["Inactive"].Visible = false;

		DataGirl dataGirlFile = OriginData.Girls[_gid];
		
		// Here the atlas images go to the layers' Texture property instead of being assigned
		// through the player's indexer as in the other methods.
		_ae["AttackType_GirlsFrame"].Texture = _atlas[OriginData.RobotTypeToReplaceName("MemberFrame",dataGirlFile.RobotType)];
		_ae["AttackType_Icon"].Texture = _atlas[OriginData.RobotTypeToReplaceName("ClassIcon",dataGirlFile.RobotType)];
		_ae["LvText"].String = _level.ToString();
    }

	/// <summary>
	/// Fills a robot cell: type icon, new mark, robot art loaded by callback, rank stars, name,
	/// model, user name with its gauge background, and level. The dictionary number and skill
	/// layers are hidden.
	/// </summary>
	public static void GGCell_Setup(HoldRobot _robot , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas)
	{
		// The icon key is built from the type's Number in RobotTypeData; Number 2 gives
		// "RobotType2_2".
		_ae["RobotType_Icon"] = _atlas["RobotType"+OriginData.RobotTypeData.Dic[_robot.RobotType].Number+"_2"];
		_ae["NewMark"].Visible = _robot.IsNew;

		// The robot art atlas is requested by RID under Atlas/GGList; GGPos gets its first entry
		// inside the callback, not in the method's own steps.
		Loader.Atlas.CreateAsync("Atlas/GGList/" + _robot.RID , (_gg_atlas) => {

			_ae["GGPos"] = _gg_atlas[0];
		}, true, true);

		// Three star images are used. Slots above RankMax are hidden, slots above the current rank
		// get ListRarityStar1, slots up to the rank but above RankMin get ListRarityStar3, and
		// slots up to RankMin get ListRarityStar2. Example: RankMin 2, Rank 4, RankMax 6 gives
		// slots 1-2 Star2, 3-4 Star3, 5-6 Star1 and 7-8 hidden.
		for(int i=1;i<=8;++i)
		{
			_ae["Rank"+i].Visible = true;
			if(OriginData.Robots[_robot.RID].RankMax<i)
				_ae["Rank"+i].Visible = false;
			else if(_robot.Rank<i)
				_ae["Rank"+i] = _atlas["ListRarityStar1"];
			else if(OriginData.Robots[_robot.RID].RankMin<i)
				_ae["Rank"+i] = _atlas["ListRarityStar3"];
			else
				_ae["Rank"+i] = _atlas["ListRarityStar2"];
		}

		// A User of "NONE" means the robot has no user name. The text and its background are then
		// hidden, and the name counts as length 0.
		string userName = _robot.User!="NONE" ? _robot.User : string.Empty;
		
		_ae["Name"].String = _robot.Name;
		_ae["ModelNo"].String = _robot.ModelNo;
		_ae["OnlyName"].String = userName;
		_ae["Lv"].String = _robot.Level.ToString();
		_ae["LvMax"].Visible = _robot.IsLevelMax;
		
		_ae["NoFont"].Visible = false;
		_ae["No"].String = string.Empty;
		// The SozaiOnlyName atlas layer is replaced by a mirrored gauge on its texture, whose Rate
		// grows with the user name length as 0.04 + length/20*0.96. An empty name gives 0.04, 10
		// characters give 0.52 and 20 give 1.0.
		_ae["SozaiOnlyName"] = new AeLayerGaugeMirror( (_ae["SozaiOnlyName"] as Garrimex.AeLayerAtlas).Tex );
		(_ae["SozaiOnlyName"] as AeLayerGaugeMirror).Rate = 0.04f + userName.Length / 20.0f * 0.96f ;
		_ae["OnlyName"].Visible = (_robot.User!="NONE");
		_ae["SozaiOnlyName"].Visible = (_robot.User!="NONE");

		_ae["SkillDetail"].Visible = false;
		_ae["SkillBase"].Visible = false;
	}

	/// <summary>
	/// Fills the robot cell for the check list with the same steps as GGCell_Setup, except that the
	/// skill layers are left alone.
	/// </summary>
	public static void GGCheckCell_Setup(HoldRobot _robot , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas)
	{
		_ae["RobotType_Icon"] = _atlas["RobotType"+OriginData.RobotTypeData.Dic[_robot.RobotType].Number+"_2"];
		_ae["NewMark"].Visible = _robot.IsNew;

		Loader.Atlas.CreateAsync("Atlas/GGList/" + _robot.RID , (_gg_atlas) => {

			_ae["GGPos"] = _gg_atlas[0];
		}, true, true);

		for(int i=1;i<=8;++i)
		{
			_ae["Rank"+i].Visible = true;
			if(OriginData.Robots[_robot.RID].RankMax<i)
				_ae["Rank"+i].Visible = false;
			else if(_robot.Rank<i)
				_ae["Rank"+i] = _atlas["ListRarityStar1"];
			else if(OriginData.Robots[_robot.RID].RankMin<i)
				_ae["Rank"+i] = _atlas["ListRarityStar3"];
			else
				_ae["Rank"+i] = _atlas["ListRarityStar2"];
		}

		string userName = _robot.User!="NONE" ? _robot.User : string.Empty;
		
		_ae["Name"].String = _robot.Name;
		_ae["ModelNo"].String = _robot.ModelNo;
		_ae["OnlyName"].String = userName;
		_ae["Lv"].String = _robot.Level.ToString();
		_ae["LvMax"].Visible = _robot.IsLevelMax;
		
		_ae["NoFont"].Visible = false; 
		_ae["No"].String = string.Empty;
		_ae["SozaiOnlyName"] = new AeLayerGaugeMirror( (_ae["SozaiOnlyName"] as Garrimex.AeLayerAtlas).Tex );
		(_ae["SozaiOnlyName"] as AeLayerGaugeMirror).Rate = 0.04f + userName.Length / 20.0f * 0.96f ;
		_ae["OnlyName"].Visible = (_robot.User!="NONE");
		_ae["SozaiOnlyName"].Visible = (_robot.User!="NONE");
	}

	/// <summary>
	/// Shared robot cell setup that takes every value as an argument; the preview overload for
	/// robots that are not held calls it. It runs the rank-up grey-out check, the team and status
	/// labels, the rank stars, the HP bar, the name, level or number chosen by sort, and the fuel
	/// cost.
	/// </summary>
	private static void GGHPCell_Setup(Garrimex.AePlayer _ae , Garrimex.Atlas _atlas , string _rid , int _rank , bool _isTeam , int _teamNo , bool _isRepair , bool _isBroken , bool _isNew , int _hpNow , int _hpMax , int _level, SortInfo.CATEGORY _sort = SortInfo.CATEGORY.ID, bool _grayOut = false)	
	{
		DataRobot robotFile = OriginData.Robots[_rid];

		// With _grayOut set, the cell is dimmed when the robot cannot rank up now.
		if(_grayOut)
		{
			bool isPossibleRankUp = true;
			// A robot already at RankMax cannot rank up, so it is greyed out without any look at
			// credit or materials.
			if(_rank >= robotFile.RankMax)
			{
				isPossibleRankUp = false;
			}
			else
			{
				//ランクアップに必要なものをそろえているかチェックする
				RobotRankUpData data = robotFile.RankUpData[_rank-1];
				//クレジットチェック
				isPossibleRankUp = (UserData.Root.Credit >= data.Price);
				// As for girls, RankUpData is indexed by the current rank minus one, and credit
				// must reach Price before materials are checked.
				if(isPossibleRankUp)
				{
					//素材アイテムチェック
					HoldMaterial[] holdMaterial = new HoldMaterial[3];
					string[] MIDArray = new string[3];
					int[] itemNumArray = new int[3];
					holdMaterial[0] = UserData.Materials.FindSameMaterial(data.Item1);
					holdMaterial[1] = UserData.Materials.FindSameMaterial(data.Item2);
					holdMaterial[2] = UserData.Materials.FindSameMaterial(data.Item3);
					MIDArray[0] = data.Item1;
					MIDArray[1] = data.Item2;
					MIDArray[2] = data.Item3;
					itemNumArray[0] = data.ItemNum1;
					itemNumArray[1] = data.ItemNum2;
					itemNumArray[2] = data.ItemNum3;
					for(int i=0;i<3;++i)
					{
						if(MIDArray[i]!="NONE")
						{
							if(holdMaterial[i]==null)
							{
								isPossibleRankUp = false;
								break;
							}
							else if(holdMaterial[i].Count<itemNumArray[i])
							{
								isPossibleRankUp = false;
								break;
							}
						}
					}
				}
			}
			// All five Inactive layers share the result, and the name turns red when the rank-up
			// is not possible.
			_ae["Inactive1"].Visible = !isPossibleRankUp;
			_ae["Inactive2"].Visible = !isPossibleRankUp;
			_ae["Inactive3"].Visible = !isPossibleRankUp;
			_ae["Inactive4"].Visible = !isPossibleRankUp;
			_ae["Inactive5"].Visible = !isPossibleRankUp;
			_ae["Name"].Color = isPossibleRankUp ? Color.white : Color.red;
		}
		else
		{
			_ae["Inactive1"].Visible = false;
			_ae["Inactive2"].Visible = false;
			_ae["Inactive3"].Visible = false;
			_ae["Inactive4"].Visible = false;
			_ae["Inactive5"].Visible = false;
			_ae["Name"].Color = Color.white;
		}
		_ae["RobotType_Icon"] = _atlas["RobotType"+OriginData.RobotTypeData.Dic[robotFile.RobotType].Number+"_2"];
		
		// For a robot outside any team the team text is cleared and GirlsIcon is hidden.
		if(_isTeam)
		{
			_ae["GirlsTeam"].String = string.Format(OriginData.SysTexts["COMMON_LIST_TEAM"],(_teamNo+1));
		}
		else
		{
			_ae["GirlsTeam"].String = string.Empty;
			_ae["GirlsIcon"].Visible = false;
		}

		// The status label takes the first case that applies: repair, broken, then probe or team
		// for team members, else empty. A broken robot in a probe team therefore shows the broken
		// text.
		if(_isRepair)
		{
			_ae["Use"].String = OriginData.SysTexts["LIST_GG_STATUS_REPAIR"];
		}
		else if(_isBroken)
		{
			_ae["Use"].String = OriginData.SysTexts["LIST_GG_STATUS_BROKEN"];
		}
		else
		{
			if(_isTeam)
			{
				if(UserData.Teams[_teamNo].IsProbe)
				{
					_ae["Use"].String = OriginData.SysTexts["LIST_STATUS_PROBE"];
				}
				else
				{
					_ae["Use"].String = OriginData.SysTexts["LIST_GG_STATUS_TEAM"];
				}
			}
			else
			{
				_ae["Use"].String = string.Empty;
			}
		}

		_ae["NewMark"].Visible = _isNew;

		for(int i=1;i<=8;++i)
		{
			_ae["Rank"+i].Visible = true;
			if(robotFile.RankMax<i)
				_ae["Rank"+i].Visible = false;
			else if(_rank<i)
				_ae["Rank"+i] = _atlas["ListRarityStar1"];
			else if(robotFile.RankMin<i)
				_ae["Rank"+i] = _atlas["ListRarityStar3"];
			else
				_ae["Rank"+i] = _atlas["ListRarityStar2"];
		}

		// HP fraction for the bar: 45 of 100 gives 0.45. With _hpMax 0 this float division yields
		// Infinity or NaN rather than throwing.
		float hprate = (float)_hpNow/(float)_hpMax;
		// All three frames and bars are hidden first, so only the one chosen below ends up
		// visible.
		for(int i=0;i<3;++i)
		{
			_ae["HpFrame" + (i + 1)].Visible = false;
			_ae["HpBar" + (i + 1)].Visible = false;
		}
		
		_ae["HP_Num"].String = _hpNow.ToString();
		_ae["HP_MaxNum"].String = _hpMax.ToString();
		
		// Picks one of three bars by the threshold (2-i)*0.3, which is 0.6 for bar 1, 0.3 for bar
		// 2 and 0 for bar 3. At 0.45, i=0 fails and i=1 passes, so HpFrame2 and HpBar2 show and
		// the numbers take GetHpColor[1]. A NaN rate passes none and leaves every bar hidden.
		for(int i=0;i<3;++i)
		{
			if(hprate >= (2-i) * 0.3f)
			{
				_ae["HP_Num"].Color = OriginData.GetHpColor[i];
				_ae["HP_MaxNum"].Color = OriginData.GetHpColor[i];
				_ae["HpFrame" + (i + 1)].Visible = true;
				_ae["HpBar" + (i + 1)].Visible = true;
				// The bar's atlas layer is swapped for a gauge on the same texture, so that Rate
				// sets its fill to the HP fraction.
				_ae["HpBar" + (i + 1)] = new AeLayerGauge( (_ae["HpBar" + (i + 1)] as Garrimex.AeLayerAtlas).Tex );
				(_ae["HpBar" + (i + 1)] as AeLayerGauge).Rate = hprate;
				break;
			}
		}

		string userName = robotFile.User!="NONE" ? robotFile.User : string.Empty;

		_ae["Name"].String = robotFile.Name;
		_ae["ModelNo"].String = robotFile.ModelNo;
		_ae["OnlyName"].String = userName;
		// An ID sort shows the dictionary number in place of the level. Other sorts show the
		// level, with LvMax decided by CheckLevelMax from level and rank.
		if(_sort==SortInfo.CATEGORY.ID)
		{
			_ae["LvFont"].Visible = false;
			_ae["Lv"].String = string.Empty;
			_ae["LvMax"].Visible = false;
			
			_ae["NoFont"].Visible = true;
			_ae["No"].String = robotFile.DictionaryID.ToString();
		}
		else
		{
			_ae["LvFont"].Visible = true;
			_ae["Lv"].String = _level.ToString();
			_ae["LvMax"].Visible = HoldRobot.CheckLevelMax(_level,_rank);
			
			_ae["NoFont"].Visible = false;
			_ae["No"].String = string.Empty;
		}
		
		_ae["CostNum"].String = robotFile.Fuel_consumption.ToString();
		_ae["SozaiOnlyName"] = new AeLayerGaugeMirror( (_ae["SozaiOnlyName"] as Garrimex.AeLayerAtlas).Tex );
		(_ae["SozaiOnlyName"] as AeLayerGaugeMirror).Rate = 0.04f + userName.Length / 20.0f * 0.96f ;
		_ae["OnlyName"].Visible = (robotFile.User!="NONE");
		_ae["SozaiOnlyName"].Visible = (robotFile.User!="NONE");
	}

	/// <summary>
	/// Same steps as the value-based version but read from a held robot. It adds a reserve label: a
	/// robot outside any team whose DUID matches the reserve robot shows COMMON_LIST_RESERVE in the
	/// team text.
	/// </summary>
	private static void GGHPCell_Setup(Garrimex.AePlayer ae , Garrimex.Atlas atlas , HoldRobot robot , SortInfo.CATEGORY sort = SortInfo.CATEGORY.ID, bool grayout = false)	
	{
		DataRobot robotFile = OriginData.Robots[robot.RID];

		if(grayout)
		{
			bool isPossibleRankUp = true;
			if(robot.Rank >= robotFile.RankMax)
			{
				isPossibleRankUp = false;
			}
			else
			{
				//ランクアップに必要なものをそろえているかチェックする
				RobotRankUpData data = robotFile.RankUpData[robot.Rank-1];
				//クレジットチェック
				isPossibleRankUp = (UserData.Root.Credit >= data.Price);
				if(isPossibleRankUp)
				{
					//素材アイテムチェック
					HoldMaterial[] holdMaterial = new HoldMaterial[3];
					string[] MIDArray = new string[3];
					int[] itemNumArray = new int[3];
					holdMaterial[0] = UserData.Materials.FindSameMaterial(data.Item1);
					holdMaterial[1] = UserData.Materials.FindSameMaterial(data.Item2);
					holdMaterial[2] = UserData.Materials.FindSameMaterial(data.Item3);
					MIDArray[0] = data.Item1;
					MIDArray[1] = data.Item2;
					MIDArray[2] = data.Item3;
					itemNumArray[0] = data.ItemNum1;
					itemNumArray[1] = data.ItemNum2;
					itemNumArray[2] = data.ItemNum3;
					for(int i=0;i<3;++i)
					{
						if(MIDArray[i]!="NONE")
						{
							if(holdMaterial[i]==null)
							{
								isPossibleRankUp = false;
								break;
							}
							else if(holdMaterial[i].Count<itemNumArray[i])
							{
								isPossibleRankUp = false;
								break;
							}
						}
					}
				}
			}
			ae["Inactive1"].Visible = !isPossibleRankUp;
			ae["Inactive2"].Visible = !isPossibleRankUp;
			ae["Inactive3"].Visible = !isPossibleRankUp;
			ae["Inactive4"].Visible = !isPossibleRankUp; 
			ae["Inactive5"].Visible = !isPossibleRankUp;
			ae["Name"].Color = isPossibleRankUp ? Color.white : Color.red;
		}
		else
		{
			ae["Inactive1"].Visible = false;
			ae["Inactive2"].Visible = false;
			ae["Inactive3"].Visible = false;
			ae["Inactive4"].Visible = false; 
			ae["Inactive5"].Visible = false;
			ae["Name"].Color = Color.white;
		}
		ae["RobotType_Icon"] = atlas["RobotType"+OriginData.RobotTypeData.Dic[robotFile.RobotType].Number+"_2"];
		
		if(robot.IsTeam)
		{
			ae["GirlsTeam"].String = string.Format(OriginData.SysTexts["COMMON_LIST_TEAM"],(robot.TeamNo+1));
		}
		else
		{
			ae["GirlsTeam"].String = string.Empty;
			ae["GirlsIcon"].Visible = false;

			if(UserData.Reserve!=null)
			{
				if(UserData.Reserve.Robot!=null)
				{
					HoldRobot holdReserveRobot = UserData.Reserve.Robot;
					if(robot.DUID==holdReserveRobot.DUID)
					{
						ae["GirlsTeam"].String = OriginData.SysTexts["COMMON_LIST_RESERVE"];
					}
				}
			}
		}
		
		if(robot.IsRepair)
		{
			ae["Use"].String = OriginData.SysTexts["LIST_GG_STATUS_REPAIR"];
		}
		else if(robot.IsBroken)
		{
			ae["Use"].String = OriginData.SysTexts["LIST_GG_STATUS_BROKEN"];
		}
		else
		{
			if(robot.IsTeam)
			{
				if(UserData.Teams[robot.TeamNo].IsProbe)
				{
					ae["Use"].String = OriginData.SysTexts["LIST_STATUS_PROBE"];
				}
				else
				{
					ae["Use"].String = OriginData.SysTexts["LIST_GG_STATUS_TEAM"];
				}
			}
			else
			{
				ae["Use"].String = string.Empty;
			}
		}
		
		ae["NewMark"].Visible = robot.IsNew;
		
		for(int i=1;i<=8;++i)
		{
			ae["Rank"+i].Visible = true;
			if(robotFile.RankMax<i)
				ae["Rank"+i].Visible = false;
			else if(robot.Rank<i)
				ae["Rank"+i] = atlas["ListRarityStar1"];
			else if(robotFile.RankMin<i)
				ae["Rank"+i] = atlas["ListRarityStar3"];
			else
				ae["Rank"+i] = atlas["ListRarityStar2"];
		}
		
		// Example: 20 of 80 gives 0.25, below 0.3, so bar 3 is used.
		float hprate = (float)robot.HpNow/(float)robot.HpMax;
		for(int i=0;i<3;++i)
		{
			ae["HpFrame" + (i + 1)].Visible = false;
			ae["HpBar" + (i + 1)].Visible = false;
		}
		
		ae["HP_Num"].String = robot.HpNow.ToString();
		ae["HP_MaxNum"].String = robot.HpMax.ToString();
		
		for(int i=0;i<3;++i)
		{
			if(hprate >= (2-i) * 0.3f)
			{
				ae["HP_Num"].Color = OriginData.GetHpColor[i];
				ae["HP_MaxNum"].Color = OriginData.GetHpColor[i];
				ae["HpFrame" + (i + 1)].Visible = true;
				ae["HpBar" + (i + 1)].Visible = true;
				ae["HpBar" + (i + 1)] = new AeLayerGauge( (ae["HpBar" + (i + 1)] as Garrimex.AeLayerAtlas).Tex );
				(ae["HpBar" + (i + 1)] as AeLayerGauge).Rate = hprate;
				break;
			}
		}
		
		string userName = robotFile.User!="NONE" ? robotFile.User : string.Empty;
		
		ae["Name"].String = robotFile.Name;
		ae["ModelNo"].String = robotFile.ModelNo;
		ae["OnlyName"].String = userName;
		if(sort==SortInfo.CATEGORY.ID)
		{
			ae["LvFont"].Visible = false;
			ae["Lv"].String = string.Empty;
			ae["LvMax"].Visible = false;
			
			ae["NoFont"].Visible = true;
			ae["No"].String = robotFile.DictionaryID.ToString();
		}
		else
		{
			ae["LvFont"].Visible = true;
			ae["Lv"].String = robot.Level.ToString();
			ae["LvMax"].Visible = HoldRobot.CheckLevelMax(robot.Level,robot.Rank);
			
			ae["NoFont"].Visible = false;
			ae["No"].String = string.Empty;
		}
		
		// The fuel cost comes from the master data Fuel_consumption, not from the held robot.
		ae["CostNum"].String = robotFile.Fuel_consumption.ToString();
		ae["SozaiOnlyName"] = new AeLayerGaugeMirror( (ae["SozaiOnlyName"] as Garrimex.AeLayerAtlas).Tex );
		(ae["SozaiOnlyName"] as AeLayerGaugeMirror).Rate = 0.04f + userName.Length / 20.0f * 0.96f ;
		ae["OnlyName"].Visible = (robotFile.User!="NONE");
		ae["SozaiOnlyName"].Visible = (robotFile.User!="NONE");
	}

	/// <summary>
	/// Public entry for held robots; it only reorders the arguments.
	/// </summary>
	public static void GGHPCell_Setup(HoldRobot _robot , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas , SortInfo.CATEGORY _sort = SortInfo.CATEGORY.ID, bool _grayOut = false)
	{
		GGHPCell_Setup(_ae,_atlas,_robot,_sort,_grayOut);
	}

	/// <summary>
	/// Preview of a robot that is not held: minimum rank, level 1, full HP, no team, not repaired,
	/// broken or new, sorted by ID and not greyed out.
	/// </summary>
	public static void GGHPCell_Setup(string _rid , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas)
	{
		int rank = OriginData.Robots[_rid].RankMin;
		int level = 1;
		// Maximum HP at level 1 comes from HoldRobot.LvPer with the level-99 and level-1 HP.
		// Current HP equals maximum HP, so the rate is 1 and bar 1 is chosen.
		int hpMax = HoldRobot.LvPer(OriginData.Robots[_rid].Hp_lv99,OriginData.Robots[_rid].Hp_lv1,level);

		GGHPCell_Setup(_ae,_atlas,_rid,rank,false,-1,false,false,false,hpMax,hpMax,level);
	}

	/// <summary>
	/// Fills the robot cell for the check list. Labels, stars, HP bar and name match the held-robot
	/// cell, but there is no grey-out check and the selection layers are hidden.
	/// </summary>
	public static void GGHPCheckCell_Setup(HoldRobot _robot , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas , SortInfo.CATEGORY _sort = SortInfo.CATEGORY.ID)
	{
		_ae["RobotType_Icon"] = _atlas["RobotType"+OriginData.RobotTypeData.Dic[_robot.RobotType].Number+"_2"];
		
		if(_robot.IsTeam)
		{
			_ae["GirlsTeam"].String = string.Format(OriginData.SysTexts["COMMON_LIST_TEAM"],(_robot.TeamNo+1));
		}
		else
		{
			_ae["GirlsTeam"].String = string.Empty;
			// Here GirlsIcon is replaced by a fresh empty AeLayer, where the other robot cells
			// only hide it.
			_ae["GirlsIcon"] = new Garrimex.AeLayer();

			if(UserData.Reserve!=null)
			{
				if(UserData.Reserve.Robot!=null)
				{
					HoldRobot holdReserveRobot = UserData.Reserve.Robot;
					if(_robot.DUID==holdReserveRobot.DUID)
					{
						_ae["GirlsTeam"].String = OriginData.SysTexts["COMMON_LIST_RESERVE"];
					}
				}
			}
		}
		
		if(_robot.IsRepair)
		{
			_ae["Use"].String = OriginData.SysTexts["LIST_GG_STATUS_REPAIR"];
		}
		else if(_robot.IsBroken)
		{
			_ae["Use"].String = OriginData.SysTexts["LIST_GG_STATUS_BROKEN"];
		}
		else
		{
			if(_robot.IsTeam)
			{
				if(UserData.Teams[_robot.TeamNo].IsProbe)
				{
					_ae["Use"].String = OriginData.SysTexts["LIST_STATUS_PROBE"];
				}
				else
				{
					_ae["Use"].String = OriginData.SysTexts["LIST_GG_STATUS_TEAM"];
				}
			}
			else
			{
				_ae["Use"].String = string.Empty;
			}
		}
		
		_ae["NewMark"].Visible = _robot.IsNew;
		// The selection highlight and its five frame parts are reset to hidden.
		_ae["SelectMaterial"].Visible = false;
		_ae["SelectFrame1"].Visible = false;
		_ae["SelectFrame2"].Visible = false;
		_ae["SelectFrame3"].Visible = false;
		_ae["SelectFrame4"].Visible = false;
		_ae["SelectFrame5"].Visible = false;
		
		for(int i=1;i<=8;++i)
		{
			_ae["Rank"+i].Visible = true;
			if(OriginData.Robots[_robot.RID].RankMax<i)
				_ae["Rank"+i].Visible = false;
			else if(_robot.Rank<i)
				_ae["Rank"+i] = _atlas["ListRarityStar1"];
			else if(OriginData.Robots[_robot.RID].RankMin<i)
				_ae["Rank"+i] = _atlas["ListRarityStar3"];
			else
				_ae["Rank"+i] = _atlas["ListRarityStar2"];
		}
		
		float hprate = (float)_robot.HpNow/(float)_robot.HpMax;
		for(int i=0;i<3;++i)
		{
			_ae["HpFrame" + (i + 1)].Visible = false;
			_ae["HpBar" + (i + 1)].Visible = false;
		}
		
		_ae["HP_Num"].String = _robot.HpNow.ToString();
		_ae["HP_MaxNum"].String = _robot.HpMax.ToString();
		
		for(int i=0;i<3;++i)
		{
			if(hprate >= (2-i) * 0.3f)
			{
				_ae["HP_Num"].Color = OriginData.GetHpColor[i];
				_ae["HP_MaxNum"].Color = OriginData.GetHpColor[i];
				_ae["HpFrame" + (i + 1)].Visible = true;
				_ae["HpBar" + (i + 1)].Visible = true;
				_ae["HpBar" + (i + 1)] = new AeLayerGauge( (_ae["HpBar" + (i + 1)] as Garrimex.AeLayerAtlas).Tex );
				(_ae["HpBar" + (i + 1)] as AeLayerGauge).Rate = hprate;
				break;
			}
		}
		
		string userName = _robot.User!="NONE" ? _robot.User : string.Empty;
		
		_ae["Name"].String = _robot.Name;
		_ae["ModelNo"].String = _robot.ModelNo;
		_ae["OnlyName"].String = userName;
		if(_sort==SortInfo.CATEGORY.ID)
		{
			_ae["LvFont"].Visible = false;
			_ae["Lv"].String = string.Empty;
			_ae["LvMax"].Visible = false;
			
			_ae["NoFont"].Visible = true;
			DataRobot dataRobotFile = OriginData.Robots[_robot.RID];
			_ae["No"].String = dataRobotFile.DictionaryID.ToString();
		}
		else
		{
			_ae["LvFont"].Visible = true;
			_ae["Lv"].String = _robot.Level.ToString();
			// The level cap here comes from the held robot's IsLevelMax rather than from
			// CheckLevelMax.
			_ae["LvMax"].Visible = _robot.IsLevelMax;
			
			_ae["NoFont"].Visible = false;
			_ae["No"].String = string.Empty;
		}
		
		// The cost is the held robot's Consumption, while the other robot cells show the master
		// data fuel value.
		_ae["CostNum"].String = _robot.Consumption.ToString();
		_ae["SozaiOnlyName"] = new AeLayerGaugeMirror( (_ae["SozaiOnlyName"] as Garrimex.AeLayerAtlas).Tex );
		(_ae["SozaiOnlyName"] as AeLayerGaugeMirror).Rate = 0.04f + userName.Length / 20.0f * 0.96f ;
		_ae["OnlyName"].Visible = (_robot.User!="NONE");
		_ae["SozaiOnlyName"].Visible = (_robot.User!="NONE");
	}

	/// <summary>
	/// Fills a weapon recipe cell from master data: icon, usable robot types, resource cost, a
	/// buildability check, weapon slot kind, rank stars, element and range icons, and one stat
	/// chosen by sort. If the check fails, the name turns red and eight Inactive layers dim the
	/// cell.
	/// </summary>
	public static void ArmsRecipeCell_Setup(string _aid , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas,SortInfo.CATEGORY _sort = SortInfo.CATEGORY.RANK)
	{
		DataArm dataArms = OriginData.Arms[_aid];
		_ae["WeaponIcon"] = _atlas[OriginData.WeaponIconPath[dataArms.Icon]];
		// RobotType is a bit mask over four types. A set bit i picks the _2 image for slot i+1 and
		// a clear bit the _1 image, so a mask of 5 (bits 0 and 2) gives _2 on RobotType1 and
		// RobotType3 and _1 on the others.
		for(int i=0;i<=3;++i)
		{
			if((dataArms.RobotType&(1<<i))==0)
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_1"];
			else
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_2"];
		}
		// The new mark comes from the user's recipe record for this AID, not from the weapon data.
		_ae["NewMark"].Visible = UserData.ArmsRecipe[_aid].IsNew;
		
		_ae["Name"].String = dataArms.Name;
		_ae["SubName"].String = string.Empty;
		_ae["SubNameR"].String = string.Empty;
		_ae["GirlsTeam"].String = string.Empty;
		_ae["GirlsIcon"] = new Garrimex.AeLayer();

		// There is one layer per resource type name. Only the one whose TYPE matches the weapon's
		// ResourceType is shown, and CostNum shows the amount.
		foreach(string resName in UserData.Resource.Types)
		{
			_ae[resName].Visible = (UserData.Resource[resName].TYPE == dataArms.ResourceType);
		}
		_ae["CostNum"].String = dataArms.ResourceUse.ToString();

		// A recipe is buildable with enough credit, every non-NONE material in its required
		// quantity, and a held base weapon when one is named. A failed credit check does not stop
		// the later checks, but any failure leaves the result false.
		bool isResources = true;
		//製造可能条件チェック
		DataArmsRecipe recipe = OriginData.ArmsRecipes[dataArms.BuildRecipe];
		if(UserData.Root.Credit < recipe.Credit)
		{
			isResources = false;
		}
		// Materials and Quantitys are read as parallel arrays by index. The lookup runs for every
		// slot, "NONE" ones included, and their result is then ignored.
		for(int i=0;i<recipe.Materials.Length;++i)
		{
			HoldMaterial holdMaterial = UserData.Materials.FindSameMaterial(recipe.Materials[i]);
			if(recipe.Materials[i] != "NONE")
			{
				if(holdMaterial==null || holdMaterial.Count<recipe.Quantitys[i])
				{
					isResources = false;
					break;
				}
			}
		}
		
		//基盤武器が無い場合は製造不可とする
		if(dataArms.BaseWeapon!="NONE" && UserData.Arms.GetHoldArms(arms=>arms!=null&&arms.AID==dataArms.BaseWeapon && !(arms.IsTeam&&UserData.Teams[arms.TeamNo].IsProbe)).Count == 0)
		{
			// Reached when a base weapon is required and no held weapon with that AID is found,
			// not counting copies in a team that is on a probe.
			isResources = false;
		}

		// A red name and the eight Inactive layers mark a recipe that cannot be built now.
		_ae["Name"].Color = isResources ? Color.white : Color.red;
		_ae["Inactive1"].Visible = !isResources;
		_ae["Inactive2"].Visible = !isResources;
		_ae["Inactive3"].Visible = !isResources;
		_ae["Inactive4"].Visible = !isResources;
		_ae["Inactive5"].Visible = !isResources;
		_ae["Inactive6"].Visible = !isResources;
		_ae["Inactive7"].Visible = !isResources;
		_ae["Inactive8"].Visible = !isResources;

		// DOUBLE shows both slot marks; a WeaponType other than these three leaves both layers as
		// they were.
		switch(dataArms.WeaponType)
		{
		case WEAPON_TYPE.MAIN:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = false;
			break;
		case WEAPON_TYPE.SUB:
			_ae["Arms_Main"].Visible = false;
			_ae["Arms_Sub"].Visible = true;
			break;
		case WEAPON_TYPE.DOUBLE:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = true;
			break;
		}
		
		// The stars use the weapon's master data Rank with the same three-image rule as robots:
		// hidden above RankMax, Star1 above Rank, Star3 above RankMin, Star2 otherwise.
		for(int i = 1; i <= 8; ++i)
		{
			_ae["Rank" + i].Visible = true;
			if(dataArms.RankMax < i)
			{
				_ae["Rank" + i].Visible = false;
			}
			else if(dataArms.Rank < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar1"];
			}
			else if(dataArms.RankMin < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar3"];
			}
			else
			{
				_ae["Rank" + i] = _atlas["ListRarityStar2"];
			}
		}
		
		// Exactly one element icon shows when Element is one of these four values.
		_ae["ElementType_Icon_1"].Visible = (dataArms.Element == ELEMENT_TYPE.PHYSICAL);
		_ae["ElementType_Icon_2"].Visible = (dataArms.Element == ELEMENT_TYPE.ENERGY);
		_ae["ElementType_Icon_3"].Visible = (dataArms.Element == ELEMENT_TYPE.GRAVITON);
		_ae["ElementType_Icon_4"].Visible = (dataArms.Element == ELEMENT_TYPE.OTHER);
		
		// GameCalc.GetArmsRangeType turns Range_crt into NEAR, MIDDLE or FAR, and the matching
		// icon shows.
		_ae["Range_Icon_1"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.NEAR);
		_ae["Range_Icon_2"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.MIDDLE);
		_ae["Range_Icon_3"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.FAR);
		
		// StatesText shows the dictionary number for ID, the DPS for NAME, DPS and RANK, and
		// Range_max for RANGE, each with its own frame. Any other category leaves the text and
		// frames unchanged.
		if(_sort==SortInfo.CATEGORY.ID)
		{
			_ae["StatesText"].String = dataArms.DictionaryID.ToString();
			_ae["NoFrame"].Visible = true;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
		}
		else if(_sort==SortInfo.CATEGORY.NAME ||
			_sort==SortInfo.CATEGORY.DPS ||
			_sort==SortInfo.CATEGORY.RANK)
		{
			// A recipe shows the DPS at version 1. Shields use ShieldFrame, devices and
			// interruption weapons use ElectronFrame, and all others use DPSFrame, though the
			// number comes from the same DPS call.
			_ae["StatesText"].String = GameCalc.GetArmsDps(dataArms,1).ToString();
			_ae["NoFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
			if(dataArms.Icon == WEAPON_ICON.SHIELD)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = true;
				_ae["ElectronFrame"].Visible = false;
			}
			else if(dataArms.Icon == WEAPON_ICON.DEVICE ||
				dataArms.Icon == WEAPON_ICON.INTERRUPTION)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = true;
			}
			else
			{
				_ae["DPSFrame"].Visible = true;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = false;
			}
		}
		else if(_sort==SortInfo.CATEGORY.RANGE)
		{
			_ae["StatesText"].String = dataArms.Range_max.ToString();
			_ae["NoFrame"].Visible = false;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = true;
		}
	}

	/// <summary>
	/// Recipe cell for the check list, like ArmsRecipeCell_Setup. It also hides the selection
	/// layers, loads the weapon art, and calls _cb once the art is placed.
	/// </summary>
	public static void ArmsRecipeCheckCell_Setup(string _aid , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas, SortInfo.CATEGORY _sort = SortInfo.CATEGORY.RANK, System.Action _cb = null)
	{
		DataArm dataArms = OriginData.Arms[_aid];
		_ae["WeaponIcon"] = _atlas[OriginData.WeaponIconPath[dataArms.Icon]];
		for(int i=0;i<=3;++i)
		{
			if((dataArms.RobotType&(1<<i))==0)
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_1"];
			else
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_2"];
		}
		_ae["NewMark"].Visible = UserData.ArmsRecipe[_aid].IsNew;
		_ae["SelectMaterial"].Visible = false;
		_ae["SelectFrame1"].Visible = false;
		_ae["SelectFrame2"].Visible = false;
		_ae["SelectFrame3"].Visible = false;
		_ae["SelectFrame4"].Visible = false;
		_ae["SelectFrame5"].Visible = false;
		
		_ae["Name"].String = dataArms.Name;
		_ae["SubName"].String = string.Empty;
		_ae["SubNameR"].String = string.Empty;
		_ae["GirlsTeam"].String = string.Empty;
		_ae["GirlsIcon"] = new Garrimex.AeLayer();

		bool isResources = true;
		//製造可能条件チェック
		DataArmsRecipe recipe = OriginData.ArmsRecipes[dataArms.BuildRecipe];
		if(UserData.Root.Credit < recipe.Credit)
		{
			isResources = false;
		}
		// Every material slot not marked "NONE" is looked up and compared with its quantity. Any
		// missing or short slot fails the recipe.
		for(int i=0;i<recipe.Materials.Length;++i)
		{
			HoldMaterial holdMaterial = UserData.Materials.FindSameMaterial(recipe.Materials[i]);
			if(recipe.Materials[i] != "NONE" && (holdMaterial==null || holdMaterial.Count<recipe.Quantitys[i]))
			{
				isResources = false;
				break;
			}
		}
		
		//基盤武器が無い場合は製造不可とする
		if(dataArms.BaseWeapon!="NONE" && UserData.Arms.GetHoldArms(arms=>arms!=null&&arms.AID==dataArms.BaseWeapon).Count == 0)
		{
			// Unlike the plain recipe cell, any held copy of the base weapon counts here,
			// including one in a probe team.
			isResources = false;
		}

		_ae["Name"].Color = isResources ? Color.white : Color.red;
		_ae["Inactive1"].Visible = !isResources;
		_ae["Inactive2"].Visible = !isResources;
		_ae["Inactive3"].Visible = !isResources;
		_ae["Inactive4"].Visible = !isResources;
		_ae["Inactive5"].Visible = !isResources;
		_ae["Inactive6"].Visible = !isResources;
		_ae["Inactive7"].Visible = !isResources;
		_ae["Inactive8"].Visible = !isResources;
		
		foreach(string resName in UserData.Resource.Types)
		{
			_ae[resName].Visible = (UserData.Resource[resName].TYPE == dataArms.ResourceType);
		}
		_ae["CostNum"].String = dataArms.ResourceUse.ToString();
		
		switch(dataArms.WeaponType)
		{
		case WEAPON_TYPE.MAIN:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = false;
			break;
		case WEAPON_TYPE.SUB:
			_ae["Arms_Main"].Visible = false;
			_ae["Arms_Sub"].Visible = true;
			break;
		case WEAPON_TYPE.DOUBLE:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = true;
			break;
		}
		
		for(int i = 1; i <= 8; ++i)
		{
			_ae["Rank" + i].Visible = true;
			if(dataArms.RankMax < i)
			{
				_ae["Rank" + i].Visible = false;
			}
			else if(dataArms.Rank < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar1"];
			}
			else if(dataArms.RankMin < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar3"];
			}
			else
			{
				_ae["Rank" + i] = _atlas["ListRarityStar2"];
			}
		}
		
		_ae["ElementType_Icon_1"].Visible = (dataArms.Element == ELEMENT_TYPE.PHYSICAL);
		_ae["ElementType_Icon_2"].Visible = (dataArms.Element == ELEMENT_TYPE.ENERGY);
		_ae["ElementType_Icon_3"].Visible = (dataArms.Element == ELEMENT_TYPE.GRAVITON);
		_ae["ElementType_Icon_4"].Visible = (dataArms.Element == ELEMENT_TYPE.OTHER);
		
		_ae["Range_Icon_1"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.NEAR);
		_ae["Range_Icon_2"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.MIDDLE);
		_ae["Range_Icon_3"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.FAR);
		
		if(_sort==SortInfo.CATEGORY.ID)
		{
			_ae["StatesText"].String = dataArms.DictionaryID.ToString();
			_ae["NoFrame"].Visible = true;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
		}
		else if(_sort==SortInfo.CATEGORY.NAME ||
			_sort==SortInfo.CATEGORY.DPS ||
			_sort==SortInfo.CATEGORY.RANK)
		{
			_ae["StatesText"].String = GameCalc.GetArmsDps(dataArms,1).ToString();
			_ae["NoFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
			if(dataArms.Icon == WEAPON_ICON.SHIELD)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = true;
				_ae["ElectronFrame"].Visible = false;
			}
			else if(dataArms.Icon == WEAPON_ICON.DEVICE ||
				dataArms.Icon == WEAPON_ICON.INTERRUPTION)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = true;
			}
			else
			{
				_ae["DPSFrame"].Visible = true;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = false;
			}
		}
		else if(_sort==SortInfo.CATEGORY.RANGE)
		{
			_ae["StatesText"].String = dataArms.Range_max.ToString();
			_ae["NoFrame"].Visible = false;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = true;
		}
		// The weapon art atlas is requested by AID under Atlas/ArmsList. The callback puts the
		// first entry into ArmsPos and then calls _cb if one was given, so _cb sees the art in
		// place.
		Loader.Atlas.CreateAsync("Atlas/ArmsList/" + _aid,_single=>{
			_ae["ArmsPos"] = _single[0];
			if(_cb!=null)
				_cb();
		}, true, true);
	}

	//---------------------------------------------------------

	public static void HoldArmsCell_Setup(Garrimex.AePlayer _ae , Garrimex.Atlas _atlas , string _aid , bool _isTeam , int _teamNo , bool _isNew, int _version, SortInfo.CATEGORY _sort = SortInfo.CATEGORY.RANK, bool _grayOut = false)
	{
		// Fills a held-weapon cell from plain values. Team members get a probe or team status in
		// SubNameR plus the team label. The name is HoldArms.GetVersionName for the AID and
		// version, and the DPS uses _version. Only _grayOut decides the dimming; no requirement is
		// checked.
		DataArm dataArms = OriginData.Arms[_aid];
		_ae["WeaponIcon"] = _atlas[OriginData.WeaponIconPath[dataArms.Icon]];
		for(int i=0;i<=3;++i)
		{
			if((dataArms.RobotType&(1<<i))==0)
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_1"];
			else
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_2"];
		}
		
		// For team members SubNameR reads the probe status when that team is on a probe, otherwise
		// the team status.
		if(_isTeam)
		{
			//プローブ編成なら
			if(UserData.Teams[_teamNo].IsProbe)
			{
				_ae["SubNameR"].String = OriginData.SysTexts["LIST_STATUS_PROBE"];
			}
			else
			{
				_ae["SubNameR"].String = OriginData.SysTexts["LIST_ARMS_STATUS_TEAM"];
			}
			_ae["GirlsTeam"].String = string.Format(OriginData.SysTexts["COMMON_LIST_TEAM"],(_teamNo+1));
		}
		else
		{
			_ae["SubNameR"].String = string.Empty;
			_ae["GirlsTeam"].String = string.Empty;
			_ae["GirlsIcon"].Visible = false;
		}
		
		_ae["NewMark"].Visible = _isNew;
		
		_ae["Name"].String = HoldArms.GetVersionName( _aid , _version );
		_ae["SubName"].String = string.Empty;

		// With _grayOut the name turns red and all eight Inactive layers show; without it they are
		// all cleared and the name is white.
		if(_grayOut)
		{
			_ae["Name"].Color = Color.red;
			_ae["Inactive1"].Visible = true;
			_ae["Inactive2"].Visible = true;
			_ae["Inactive3"].Visible = true;
			_ae["Inactive4"].Visible = true;
			_ae["Inactive5"].Visible = true;
			_ae["Inactive6"].Visible = true;
			_ae["Inactive7"].Visible = true;
			_ae["Inactive8"].Visible = true;
		}
		else
		{
			_ae["Name"].Color = Color.white;
			_ae["Inactive1"].Visible = false;
			_ae["Inactive2"].Visible = false;
			_ae["Inactive3"].Visible = false;
			_ae["Inactive4"].Visible = false;
			_ae["Inactive5"].Visible = false;
			_ae["Inactive6"].Visible = false;
			_ae["Inactive7"].Visible = false;
			_ae["Inactive8"].Visible = false;
		}

		foreach(string resName in UserData.Resource.Types)
		{
			_ae[resName].Visible = (UserData.Resource[resName].TYPE == dataArms.ResourceType);
		}
		_ae["CostNum"].String = dataArms.ResourceUse.ToString();
		
		switch(dataArms.WeaponType)
		{
		case WEAPON_TYPE.MAIN:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = false;
			break;
		case WEAPON_TYPE.SUB:
			_ae["Arms_Main"].Visible = false;
			_ae["Arms_Sub"].Visible = true;
			break;
		case WEAPON_TYPE.DOUBLE:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = true;
			break;
		}
		
		for(int i = 1; i <= 8; ++i)
		{
			_ae["Rank" + i].Visible = true;
			if(dataArms.RankMax < i)
			{
				_ae["Rank" + i].Visible = false;
			}
			else if(dataArms.Rank < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar1"];
			}
			else if(dataArms.RankMin < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar3"];
			}
			else
			{
				_ae["Rank" + i] = _atlas["ListRarityStar2"];
			}
		}
		
		_ae["ElementType_Icon_1"].Visible = (dataArms.Element == ELEMENT_TYPE.PHYSICAL);
		_ae["ElementType_Icon_2"].Visible = (dataArms.Element == ELEMENT_TYPE.ENERGY);
		_ae["ElementType_Icon_3"].Visible = (dataArms.Element == ELEMENT_TYPE.GRAVITON);
		_ae["ElementType_Icon_4"].Visible = (dataArms.Element == ELEMENT_TYPE.OTHER);
		
		_ae["Range_Icon_1"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.NEAR);
		_ae["Range_Icon_2"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.MIDDLE);
		_ae["Range_Icon_3"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.FAR);
		
		if(_sort==SortInfo.CATEGORY.ID)
		{
			_ae["StatesText"].String = dataArms.DictionaryID.ToString();
			_ae["NoFrame"].Visible = true;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
		}
		else if(_sort==SortInfo.CATEGORY.NAME ||
			_sort==SortInfo.CATEGORY.DPS ||
			_sort==SortInfo.CATEGORY.RANK)
		{
			// The DPS is computed for the given version, so two copies of one weapon at different
			// versions can show different numbers.
			_ae["StatesText"].String = GameCalc.GetArmsDps(dataArms,_version).ToString();
			_ae["NoFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
			if(dataArms.Icon == WEAPON_ICON.SHIELD)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = true;
				_ae["ElectronFrame"].Visible = false;
			}
			else if(dataArms.Icon == WEAPON_ICON.DEVICE ||
				dataArms.Icon == WEAPON_ICON.INTERRUPTION)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = true;
			}
			else
			{
				_ae["DPSFrame"].Visible = true;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = false;
			}
		}
		else if(_sort==SortInfo.CATEGORY.RANGE)
		{
			_ae["StatesText"].String = dataArms.Range_max.ToString();
			_ae["NoFrame"].Visible = false;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = true;
		}
	}

	/// <summary>
	/// Held-weapon cell read from a HoldArms. It runs the same steps as the value version and adds
	/// a reserve label for weapons outside any team.
	/// </summary>
	public static void HoldArmsCell_Setup(Garrimex.AePlayer _ae , Garrimex.Atlas _atlas , HoldArms arms, SortInfo.CATEGORY _sort = SortInfo.CATEGORY.RANK, bool _grayOut = false)
	{
		DataArm dataArms = OriginData.Arms[arms.AID];
		_ae["WeaponIcon"] = _atlas[OriginData.WeaponIconPath[dataArms.Icon]];
		for(int i=0;i<=3;++i)
		{
			if((dataArms.RobotType&(1<<i))==0)
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_1"];
			else
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_2"];
		}
		
		if(arms.IsTeam)
		{
			//プローブ編成なら
			if(UserData.Teams[arms.TeamNo].IsProbe)
			{
				_ae["SubNameR"].String = OriginData.SysTexts["LIST_STATUS_PROBE"];
			}
			else
			{
				_ae["SubNameR"].String = OriginData.SysTexts["LIST_ARMS_STATUS_TEAM"];
			}
			_ae["GirlsTeam"].String = string.Format(OriginData.SysTexts["COMMON_LIST_TEAM"],(arms.TeamNo+1));
		}
		else
		{
			_ae["SubNameR"].String = string.Empty;
			_ae["GirlsTeam"].String = string.Empty;
			_ae["GirlsIcon"].Visible = false;

			//選択中の武器が交換武器と同一の場合は、交換欄に表記する
			if(UserData.Reserve!=null)
			{
				// The reserve holds two weapon slots. A null slot is skipped, and the first DUID
				// match sets the reserve label and ends the loop.
				for(int i=0;i<2;++i)
				{
					HoldArms holdArms = UserData.Reserve.Arms[i];
					if(holdArms!=null)
					{
						if(holdArms.DUID==arms.DUID)
						{
							_ae["GirlsTeam"].String = OriginData.SysTexts["COMMON_LIST_RESERVE"];
							break;
						}
					}
				}
			}
		}
		
		_ae["NewMark"].Visible = arms.IsNew;
		
		_ae["Name"].String = HoldArms.GetVersionName( arms.AID , arms.Version );
		_ae["SubName"].String = string.Empty;

		if(_grayOut)
		{
			_ae["Name"].Color = Color.red;
			_ae["Inactive1"].Visible = true;
			_ae["Inactive2"].Visible = true;
			_ae["Inactive3"].Visible = true;
			_ae["Inactive4"].Visible = true;
			_ae["Inactive5"].Visible = true;
			_ae["Inactive6"].Visible = true;
			_ae["Inactive7"].Visible = true;
			_ae["Inactive8"].Visible = true;
		}
		else
		{
			_ae["Name"].Color = Color.white;
			_ae["Inactive1"].Visible = false;
			_ae["Inactive2"].Visible = false;
			_ae["Inactive3"].Visible = false;
			_ae["Inactive4"].Visible = false;
			_ae["Inactive5"].Visible = false;
			_ae["Inactive6"].Visible = false;
			_ae["Inactive7"].Visible = false;
			_ae["Inactive8"].Visible = false;
		}
		
		foreach(string resName in UserData.Resource.Types)
		{
			_ae[resName].Visible = (UserData.Resource[resName].TYPE == dataArms.ResourceType);
		}
		_ae["CostNum"].String = dataArms.ResourceUse.ToString();
		
		switch(dataArms.WeaponType)
		{
		case WEAPON_TYPE.MAIN:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = false;
			break;
		case WEAPON_TYPE.SUB:
			_ae["Arms_Main"].Visible = false;
			_ae["Arms_Sub"].Visible = true;
			break;
		case WEAPON_TYPE.DOUBLE:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = true;
			break;
		}
		
		for(int i = 1; i <= 8; ++i)
		{
			_ae["Rank" + i].Visible = true;
			if(dataArms.RankMax < i)
			{
				_ae["Rank" + i].Visible = false;
			}
			else if(dataArms.Rank < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar1"];
			}
			else if(dataArms.RankMin < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar3"];
			}
			else
			{
				_ae["Rank" + i] = _atlas["ListRarityStar2"];
			}
		}
		
		_ae["ElementType_Icon_1"].Visible = (dataArms.Element == ELEMENT_TYPE.PHYSICAL);
		_ae["ElementType_Icon_2"].Visible = (dataArms.Element == ELEMENT_TYPE.ENERGY);
		_ae["ElementType_Icon_3"].Visible = (dataArms.Element == ELEMENT_TYPE.GRAVITON);
		_ae["ElementType_Icon_4"].Visible = (dataArms.Element == ELEMENT_TYPE.OTHER);
		
		_ae["Range_Icon_1"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.NEAR);
		_ae["Range_Icon_2"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.MIDDLE);
		_ae["Range_Icon_3"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.FAR);
		
		if(_sort==SortInfo.CATEGORY.ID)
		{
			_ae["StatesText"].String = dataArms.DictionaryID.ToString();
			_ae["NoFrame"].Visible = true;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
		}
		else if(_sort==SortInfo.CATEGORY.NAME ||
			_sort==SortInfo.CATEGORY.DPS ||
			_sort==SortInfo.CATEGORY.RANK)
		{
			_ae["StatesText"].String = GameCalc.GetArmsDps(dataArms,arms.Version).ToString();
			_ae["NoFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
			if(dataArms.Icon == WEAPON_ICON.SHIELD)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = true;
				_ae["ElectronFrame"].Visible = false;
			}
			else if(dataArms.Icon == WEAPON_ICON.DEVICE ||
				dataArms.Icon == WEAPON_ICON.INTERRUPTION)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = true;
			}
			else
			{
				_ae["DPSFrame"].Visible = true;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = false;
			}
		}
		else if(_sort==SortInfo.CATEGORY.RANGE)
		{
			_ae["StatesText"].String = dataArms.Range_max.ToString();
			_ae["NoFrame"].Visible = false;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = true;
		}
	}

	/// <summary>
	/// Public entry for the HoldArms version; it only reorders the arguments.
	/// </summary>
	public static void HoldArmsCell_Setup(HoldArms _arms , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas , SortInfo.CATEGORY _sort = SortInfo.CATEGORY.RANK, bool _grayOut = false)
	{
		HoldArmsCell_Setup(_ae,_atlas,_arms,_sort,_grayOut);
	}

	/// <summary>
	/// Preview of a weapon that is not held: version 1, no team (teamNo -1), not new, RANK sort and
	/// not greyed out.
	/// </summary>
	public static void HoldArmsCell_Setup(string _aid , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas)
	{
		int version = 1;

		HoldArmsCell_Setup(_ae,_atlas,_aid,false,-1,false,version);
	}

	//---------------------------------------------------------
	//武器チェック用

	public static void HoldArmsCheckCell_Setup(HoldArms _arms , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas, SortInfo.CATEGORY _sort = SortInfo.CATEGORY.RANK)
	{
		// Weapon cell for the check list, with the held-weapon cell's layout and no grey-out. It
		// also hides the selection layers and replaces GirlsIcon with an empty layer. The name is
		// the held weapon's Name rather than the version name.
		DataArm dataArms = OriginData.Arms[_arms.AID];
		_ae["WeaponIcon"] = _atlas[OriginData.WeaponIconPath[dataArms.Icon]];
		for(int i=0;i<=3;++i)
		{
			if((dataArms.RobotType&(1<<i))==0)
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_1"];
			else
				_ae["RobotType"+(i+1)] = _atlas["RobotType"+(i+1)+"_2"];
		}
		
		if(_arms.IsTeam)
		{
			//プローブ編成なら
			if(UserData.Teams[_arms.TeamNo].IsProbe)
			{
				_ae["SubNameR"].String = OriginData.SysTexts["LIST_STATUS_PROBE"];
			}
			else
			{
				_ae["SubNameR"].String = OriginData.SysTexts["LIST_ARMS_STATUS_TEAM"];
			}
			_ae["GirlsTeam"].String = string.Format(OriginData.SysTexts["COMMON_LIST_TEAM"],(_arms.TeamNo+1));
		}
		else
		{
			_ae["SubNameR"].String = string.Empty;
			_ae["GirlsTeam"].String = string.Empty;
			_ae["GirlsIcon"] = new Garrimex.AeLayer();

			//選択中の武器が交換武器と同一の場合は、交換欄に表記する
			if(UserData.Reserve!=null)
			{
				for(int i=0;i<2;++i)
				{
					HoldArms holdArms = UserData.Reserve.Arms[i];
					if(holdArms!=null)
					{
						if(holdArms.DUID==_arms.DUID)
						{
							_ae["GirlsTeam"].String = OriginData.SysTexts["COMMON_LIST_RESERVE"];
							break;
						}
					}
				}
			}
		}
		
		_ae["NewMark"].Visible = _arms.IsNew;
		_ae["SelectMaterial"].Visible = false;
		_ae["SelectFrame1"].Visible = false;
		_ae["SelectFrame2"].Visible = false;
		_ae["SelectFrame3"].Visible = false;
		_ae["SelectFrame4"].Visible = false;
		_ae["SelectFrame5"].Visible = false;

		_ae["Name"].String = _arms.Name;
		_ae["SubName"].String = string.Empty;
		
		foreach(string resName in UserData.Resource.Types)
		{
			_ae[resName].Visible = (UserData.Resource[resName].TYPE == dataArms.ResourceType);
		}
		_ae["CostNum"].String = dataArms.ResourceUse.ToString();
		
		switch(dataArms.WeaponType)
		{
		case WEAPON_TYPE.MAIN:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = false;
			break;
		case WEAPON_TYPE.SUB:
			_ae["Arms_Main"].Visible = false;
			_ae["Arms_Sub"].Visible = true;
			break;
		case WEAPON_TYPE.DOUBLE:
			_ae["Arms_Main"].Visible = true;
			_ae["Arms_Sub"].Visible = true;
			break;
		}
		
		for(int i = 1; i <= 8; ++i)
		{
			_ae["Rank" + i].Visible = true;
			if(dataArms.RankMax < i)
			{
				_ae["Rank" + i].Visible = false;
			}
			else if(dataArms.Rank < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar1"];
			}
			else if(dataArms.RankMin < i)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar3"];
			}
			else
			{
				_ae["Rank" + i] = _atlas["ListRarityStar2"];
			}
		}
		
		_ae["ElementType_Icon_1"].Visible = (dataArms.Element == ELEMENT_TYPE.PHYSICAL);
		_ae["ElementType_Icon_2"].Visible = (dataArms.Element == ELEMENT_TYPE.ENERGY);
		_ae["ElementType_Icon_3"].Visible = (dataArms.Element == ELEMENT_TYPE.GRAVITON);
		_ae["ElementType_Icon_4"].Visible = (dataArms.Element == ELEMENT_TYPE.OTHER);
		
		_ae["Range_Icon_1"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.NEAR);
		_ae["Range_Icon_2"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.MIDDLE);
		_ae["Range_Icon_3"].Visible = (GameCalc.GetArmsRangeType(dataArms.Range_crt)==MOVE_TYPE.FAR);

		if(_sort==SortInfo.CATEGORY.ID)
		{
			_ae["StatesText"].String = dataArms.DictionaryID.ToString();
			_ae["NoFrame"].Visible = true;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
		}
		else if(_sort==SortInfo.CATEGORY.NAME ||
			_sort==SortInfo.CATEGORY.DPS ||
			_sort==SortInfo.CATEGORY.RANK)
		{
			_ae["StatesText"].String = GameCalc.GetArmsDps(dataArms,_arms.Version).ToString();
			_ae["NoFrame"].Visible = false;
			_ae["RangeFrame"].Visible = false;
			if(dataArms.Icon == WEAPON_ICON.SHIELD)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = true;
				_ae["ElectronFrame"].Visible = false;
			}
			else if(dataArms.Icon == WEAPON_ICON.DEVICE ||
				dataArms.Icon == WEAPON_ICON.INTERRUPTION)
			{
				_ae["DPSFrame"].Visible = false;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = true;
			}
			else
			{
				_ae["DPSFrame"].Visible = true;
				_ae["ShieldFrame"].Visible = false;
				_ae["ElectronFrame"].Visible = false;
			}
		}
		else if(_sort==SortInfo.CATEGORY.RANGE)
		{
			_ae["StatesText"].String = dataArms.Range_max.ToString();
			_ae["NoFrame"].Visible = false;
			_ae["DPSFrame"].Visible = false;
			_ae["ShieldFrame"].Visible = false;
			_ae["ElectronFrame"].Visible = false;
			_ae["RangeFrame"].Visible = true;
		}
	}

	/// <summary>
	/// Fills a material cell. The name comes from master data, the given count goes into SubName,
	/// and the icon loads from the path OriginData.MaterialToIconPath gives for the MID.
	/// </summary>
	public static void MatCell_Setup(HoldMaterial _mat , int _count , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas)
	{
		DataMaterial dataMaterialFile = OriginData.Materials[_mat.MID];
		
		// Material_Icon is set to the first atlas entry inside the load callback.
		Loader.Atlas.CreateAsync(OriginData.MaterialToIconPath(_mat.MID),_icon=>{
			
			_ae["Material_Icon"]=_icon[0];
		}, true, true);
		_ae["Name"].String = dataMaterialFile.Name;
		_ae["SubName"].String = _count.ToString();
	}

	/// <summary>
	/// Material cell for the check list: name and count, new mark, hidden selection layers and rank
	/// stars; no icon is loaded.
	/// </summary>
	public static void MatCheckCell_Setup(HoldMaterial _mat , int _count , Garrimex.AePlayer _ae , Garrimex.Atlas _atlas)
	{
		DataMaterial dataMaterialFile = OriginData.Materials[_mat.MID];
		
		_ae["SelectMaterial"].Visible = false;
		_ae["SelectFrame1"].Visible = false;
		_ae["SelectFrame2"].Visible = false;
		_ae["SelectFrame3"].Visible = false;
		_ae["Name"].String = dataMaterialFile.Name;
		_ae["SubName"].String = _count.ToString();
		
		_ae["NewMark"].Visible = _mat.IsNew;
		// Stars up to the material's Rank get the ListRarityStar2 image and show, and the rest of
		// the eight are hidden; rank 3 shows Rank1 to Rank3.
		for(int i = 1;i <= 8;++i)
		{
			if(i <= (int)dataMaterialFile.Rank)
			{
				_ae["Rank" + i] = _atlas["ListRarityStar2"];
				_ae["Rank" + i].Visible = true;
			}
			else
			{
				_ae["Rank" + i].Visible = false;
			}
		}
	}
}

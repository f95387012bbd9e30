/*
 * Holds one opponent's profile for the VR mission lists and battle setup, normalizing rank, rating
 * and combat power when constructed and caching the rating text. The copy constructor takes a
 * snapshot for the result screen, CreateDummyData builds randomized entries, and UserOpponentData
 * describes the local player from UserData.Root, letting SetTeam recompute combat power from a
 * team.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class OpponentData
{
	public OpponentData (int _user_id,string _hash ,string  _name  , 
	                     int    _level , int    _rank  , int     _rating, int _combat,
	                     bool   _win   , string _gid   , int     _girllevel)
	{
		UserID      = _user_id;
		UserHash    = _hash;
		Name        = _name ;
		Level       = _level;
		// A rank of 0 or below becomes 1000000, which lands in the ordinary rank display (rank
		// above 10) used by the opponent list rather than the top-rank artwork.
		Rank        = (_rank < 1) ? 1000000 : _rank;
		// The rating is clamped to 0..99999999 before RatingText is built, so the text always
		// matches the stored value; for example -5 becomes 0.
		Rating      = Mathf.Clamp(_rating, 0, 99999999);
		RatingText  = Dalrenex.Utility.ToRatingText(Rating);
		// Combat power is clamped to 0..99999, so 123456 is stored as 99999.
		CombatPower = Mathf.Clamp(_combat, 0, 99999);
		Win         = _win  ;
		GID         = _gid  ;
		GirlLevel   = _girllevel;
	}

	/// <summary>
	/// Copies the listed values into a new instance, so later changes to the source through the
	/// protected setters do not reach the copy.
	/// </summary>
	public OpponentData (OpponentData obj)
	{
		UserID      = obj.UserID     ;
		Name        = obj.Name       ;
		Level       = obj.Level      ;
		Rank        = obj.Rank       ;
		Rating      = obj.Rating     ;
		RatingText  = obj.RatingText ;
		CombatPower = obj.CombatPower;
		Win         = obj.Win        ;
		GID         = obj.GID        ;
		GirlLevel   = obj.GirlLevel  ;
	}
	
	/// <summary>
	/// Setters are protected so only this class and subclasses can change values, as
	/// UserOpponentData.SetTeam does with CombatPower.
	/// </summary>
	public int    UserID      { get; protected set; }
	public string UserHash    { get; protected set; }
	public string Name        { get; protected set; }
	public int    Level       { get; protected set; }
	public int    Rank        { get; protected set; }
	public int    Rating      { get; protected set; }
	public string RatingText  { get; protected set; }
	public int    CombatPower { get; protected set; }
	public bool   Win         { get; protected set; }
	public string GID         { get; protected set; }
	public int    GirlLevel   { get; protected set; }

	/// <summary>
	/// UnityEngine.Random.Range with ints excludes the maximum, so level and girl level fall in
	/// 1..99, rating in 0..99999999, combat in 0..99999, and win is true half the time. The entry
	/// has user id 0, an empty hash and a name made from a fixed prefix plus the rank.
	/// </summary>
	public static OpponentData CreateDummyData(int rank)
	{
		string[] tripList = {"SIRIUS", "VEGA", "TERRA", "SARGAS"};
		int tripNo = UnityEngine.Random.Range(0, tripList.Length);
		string name = "ユーザー" + rank;
		int level = UnityEngine.Random.Range(1, 100);
		int rating = UnityEngine.Random.Range(0, 100000000);
		int combat = UnityEngine.Random.Range(0, 100000);
		bool win = UnityEngine.Random.Range(0, 2) == 0;
		int girlLevel = UnityEngine.Random.Range(1, 100);
		return new OpponentData(0, string.Empty ,name, level, rank, rating, combat, win, tripList[tripNo], girlLevel);
	}
}

public class UserOpponentData : OpponentData
{
	/// <summary>
	/// The root user's UserID goes into the hash slot and 0 into the id slot; combat power starts
	/// at 0 and win at false until SetTeam or other setters change them.
	/// </summary>
	public UserOpponentData(int rank, int rating, int total_rating) :
		base(0, UserData.Root.UserID, UserData.Root.UserName, UserData.Root.UserLevel, rank, rating, 0, false, "", 1)
	{
		TotalRating     = total_rating;
		TotalRatingText = Dalrenex.Utility.ToRatingText(TotalRating);
	}
	
	public UserOpponentData(UserOpponentData obj) : base((OpponentData)obj)
	{
		TeamNo = obj.TeamNo;
	}
	
	public int           TeamNo          { get; private set;}
	public int           TotalRating     { get; private set;}
	public string        TotalRatingText { get; private set;}
	public List<int>     TeamHp          { get; private set;}
	
	/// <summary>
	/// Drops the TeamHp list; does nothing when it is already null.
	/// </summary>
	public void Clear()
	{
		if(TeamHp != null)
		{
			TeamHp.Clear();
			TeamHp = null;
		}
	}
	
	/// <summary>
	/// Clears TeamHp first, then takes combat power from GameCalc for the given team; unlike the
	/// constructor this value is stored without clamping.
	/// </summary>
	public void SetTeam(TeamData team)
	{
		Clear();
		CombatPower = GameCalc.GetCombatPower(team);
		TeamNo = team.TNO;
	}
}

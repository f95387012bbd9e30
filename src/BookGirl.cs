/*
 * Stores one girl's flag byte and four long counters under her id, with a copy constructor and a
 * shared binary layout: Flag, MaximumDamage, MvpTimes, UseTimes, VoteTimes. Order is a comparison
 * on units.
 */
using UnityEngine;

public class BookGirl
{
    public BookGirl( string gid )
    {
		GID				= gid;
		Flag			= 0;
		MaximumDamage	= 0;
		MvpTimes		= 0;
		UseTimes		= 0;
		VoteTimes		= 0;
    }

	public BookGirl( BookGirl original)
    {
		GID				= original.GID;
		Flag			= original.Flag;
		MaximumDamage	= original.MaximumDamage;
		MvpTimes		= original.MvpTimes;
		UseTimes		= original.UseTimes;
		VoteTimes		= original.VoteTimes;
    }

    public string GID { get; private set; }
	public byte Flag {  get; set; }
	public long MaximumDamage { get; set; }
	public long MvpTimes { get; set; }
	public long UseTimes {  get; set; }
	public long VoteTimes { get; set; }

	/// <summary>
	/// Puts dead units after living ones, then non-allies after allies, then lower UnitNo first.
	/// 0x100 outweighs 2+1, so being dead decides first. Example: a is a living ally with UnitNo 3
	/// and b is a dead ally with UnitNo 1, so ai=1, bi=256, the result is -255 and a comes first.
	/// </summary>
	public static int Order(GirlsUnit a, GirlsUnit b)
	{
		int ai = 0, bi = 0;
		if (a.IsDead)
		{
			ai += 0x100;
		}
		if (b.IsDead)
		{
			bi += 0x100;
		}
		if (a.Force != FORCE.ALLY)
		{
			ai += 2;
		}
		if (b.Force != FORCE.ALLY)
		{
			bi += 2;
		}
		if (a.UnitNo > b.UnitNo)
		{
			ai += 1;
		}
		if (b.UnitNo > a.UnitNo)
		{
			bi += 1;
		}
		return ai - bi;
	}

	public static void LoadVer0001( Garrimex.BinaryReader reader, BookGirl value )
	{
		if( null != value )
		{
			value.Flag				= reader.GetByte();
			value.MaximumDamage		= reader.GetLong();
			value.MvpTimes			= reader.GetLong();
			value.UseTimes			= reader.GetLong();
			value.VoteTimes			= reader.GetLong();
		}
		else
		{
			// The fields are still consumed when value is null, so the reader stays aligned for
			// the next record.
			reader.GetByte();
			reader.GetLong();
			reader.GetLong();
			reader.GetLong();
			reader.GetLong();
		}
	}

	public static void SaveVer0001( Garrimex.BinaryBuilder writer, BookGirl value )
	{
		writer.Add( value.Flag );
		writer.Add( value.MaximumDamage );
		writer.Add( value.MvpTimes );
		writer.Add( value.UseTimes );
		writer.Add( value.VoteTimes );
	}

}

using Garrimex;
using Xunit;

namespace Game.Tests
{
	// save.dat is a run of records that each part writes with BinaryBuilder and reads back with
	// BinaryReader in the same order; one field out of step shifts every later record.
	public class SaveRecordTests
	{
		[Fact]
		public void TeamRecordReadsBackAndAnEmptyTeamKeepsTheStreamAligned()
		{
			var w = new BinaryBuilder();
			w.Add(2);
			w.Add("第３小隊 Ä");
			for (int i = 0; i < 24; i++) w.Add(i * 1000 - 1);
			byte[] saved = w.GetArray();

			var r = new BinaryReader(saved);
			TeamData team = TeamData.LoadVer0001(r);
			Assert.Equal(r.Size, r.Pos);
			Assert.Equal(2, team.TNO);
			Assert.Equal("第３小隊 Ä", team.TNAME);
			Assert.Equal(22999, team.ArmsDUID[5][1]);

			var again = new BinaryBuilder();
			TeamData.SaveVer0001(team, again);
			TeamData.SaveVer0001(null, again);
			TeamData.SaveVer0001(team, again);
			r = new BinaryReader(again.GetArray());
			Assert.Equal(saved, r.Data[..saved.Length]);
			Assert.NotNull(TeamData.LoadVer0001(r));
			Assert.Null(TeamData.LoadVer0001(r));
			Assert.Equal("第３小隊 Ä", TeamData.LoadVer0001(r).TNAME);
			Assert.Equal(r.Size, r.Pos);
		}

		[Fact]
		public void FloatLongAndByteFieldsReadBack()
		{
			var map = new UserData.UNIVERSEMAP_DATA { AllwaysShow = true, AngleY = -123.456f };
			map.FavoriteMission[9] = "M_01";
			var food = new BookFood("F1") { Flag = 0xA5, UseTimes = 0x123456789ABCL, GetTimes = -2L };
			var w = new BinaryBuilder();
			map.SaveVer0001(w);
			BookFood.SaveVer0001(w, food);
			BookFood.SaveVer0001(w, food);

			var r = new BinaryReader(w.GetArray());
			var map2 = new UserData.UNIVERSEMAP_DATA();
			map2.LoadVer0001(r);
			var food2 = new BookFood("F1");
			BookFood.LoadVer0001(r, food2);
			BookFood.LoadVer0001(r, null);
			Assert.Equal(r.Size, r.Pos);
			Assert.True(map2.AllwaysShow);
			Assert.Equal(-123.456f, map2.AngleY);
			Assert.Equal("M_01", map2.FavoriteMission[9]);
			Assert.Equal(string.Empty, map2.FavoriteMission[0]);
			Assert.Equal((byte)0xA5, food2.Flag);
			Assert.Equal(0x123456789ABCL, food2.UseTimes);
			Assert.Equal(-2L, food2.GetTimes);
		}
	}
}

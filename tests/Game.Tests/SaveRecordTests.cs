/*
 * Checks that save records written with BinaryBuilder read back with BinaryReader field for field,
 * and that each load reads exactly its own record's bytes so the records after it still line up.
 */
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
			// With i = 23 the value is 23 * 1000 - 1 = 22999, which the load puts at
			// ArmsDUID[5][1].
			for (int i = 0; i < 24; i++) w.Add(i * 1000 - 1);
			byte[] saved = w.GetArray();

			var r = new BinaryReader(saved);
			TeamData team = TeamData.LoadVer0001(r);
			// Pos equal to Size means the load read every written byte and no more.
			Assert.Equal(r.Size, r.Pos);
			Assert.Equal(2, team.TNO);
			Assert.Equal("第３小隊 Ä", team.TNAME);
			Assert.Equal(22999, team.ArmsDUID[5][1]);

			var again = new BinaryBuilder();
			TeamData.SaveVer0001(team, again);
			// A null team sits between two full ones. Loading must return null for it and still
			// leave the third record readable.
			TeamData.SaveVer0001(null, again);
			TeamData.SaveVer0001(team, again);
			r = new BinaryReader(again.GetArray());
			// Saving the loaded team again reproduces the bytes that were first written.
			Assert.Equal(saved, r.Data[..saved.Length]);
			Assert.NotNull(TeamData.LoadVer0001(r));
			Assert.Null(TeamData.LoadVer0001(r));
			Assert.Equal("第３小隊 Ä", TeamData.LoadVer0001(r).TNAME);
			Assert.Equal(r.Size, r.Pos);
		}

		[Fact]
		public void AMailWithoutThreeRewardsKeepsTheStreamAligned()
		{
			var mail = new HoldMail();
			// reward_num is 0 and reward is empty. The second copy behind it would lose its Title
			// if the first load misread its length.
			mail.SetServerData(LitJson.JsonMapper.ToObject(@"{""read"":0,""id"":7,""mail_id"":3,""title"":""Welcome"",""heading"":""h"",""text"":""t"",""delivery_at"":""2026-12-14 10:00:00"",""delete_at"":""1 02:03:04"",""reward_num"":0,""reward"":[]}"));
			var w = new BinaryBuilder();
			HoldMail.SaveVer0003(mail, w);
			HoldMail.SaveVer0003(mail, w);

			var r = new BinaryReader(w.GetArray());
			HoldMail.LoadVer0003(r);
			Assert.Equal("Welcome", HoldMail.LoadVer0003(r).Title);
			Assert.Equal(r.Size, r.Pos);
		}
	}
}

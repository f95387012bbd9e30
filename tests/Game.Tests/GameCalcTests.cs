using Xunit;

namespace Game.Tests
{
	// Battle and menus share GameCalc's bands: the HP state that raises the sortie warnings must match
	// the HP bar colour, and a range band must not change when the battle converts to its own units.
	public class GameCalcTests
	{
		[Fact]
		public void HpStateBandsMatchTheHpBarColours()
		{
			foreach (float rate in new[] { 1f, OriginData.Yellow + 0.01f, OriginData.Yellow, 0.45f, OriginData.Red, 0f })
			{
				Assert.Equal(OriginData.RateToHpColor(rate), OriginData.GetHpColor[(int)GameCalc.GetHpState(rate)]);
			}
			Assert.Equal(GameCalc.HP_STATE.YELLOW, GameCalc.GetHpState(OriginData.Yellow));
			Assert.Equal(GameCalc.HP_STATE.RED, GameCalc.GetHpState(OriginData.Red));
		}

		[Fact]
		public void RangeBandIsTheSameInMasterAndBattleUnits()
		{
			foreach (float range in new[] { 0f, 1f, 3.99f, 4f, 6f, 7f, 12f })
			{
				Assert.Equal(GameCalc.GetArmsRangeType(range), GameCalc.GetRangeType(GameCalc.RealToVirtual(range)));
			}
			Assert.Equal(MOVE_TYPE.NONE, GameCalc.GetArmsRangeType(0f));
			Assert.Equal(MOVE_TYPE.FAR, GameCalc.GetArmsRangeType(12f));
		}
	}
}

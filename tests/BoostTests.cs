/*
 * Checks the boost bookkeeping of one ball. It covers the step count, the next level and boosted
 * values for each target, and the per-target max and whole-ball completion flags. Two level sets
 * built from RBallInfo are used.
 */
using Xunit;
using T = BALL_BOOST_TARGET;

public class BoostTests : GameTest
{
	[Fact]
	public void StepLevelsValuesAndMax()
	{
		// Levels 2, 5 and 3 add up to the expected step of 10. DEFENCE and LUCK stay at 0, so
		// DEFENCE's next level is 1.
		var b = new BoostInfo(new RBallInfo { ball_id = 1, BoostLevel_HP = 2, BoostLevel_Attack = 5, BoostLevel_Tech = 3 });
		Assert.Equal(10, b.GetBoostStep());
		Assert.Equal(1, b.GetNextLevel(T.DEFENCE));
		Assert.Equal(3, b.GetNextLevel(T.HP));
		// ATTACK is already at 5 and its next level stays 5, which matches IsBoostMax below.
		Assert.Equal(5, b.GetNextLevel(T.ATTACK));
		Assert.Equal(0, b.GetBoostedValue(T.DEFENCE));
		Assert.Equal(30, b.GetBoostedValue(T.HP));
		Assert.Equal(6, b.GetBoostedValue(T.TECH));
		Assert.Equal(30, b.GetBoostedValue(T.ATTACK));
		Assert.Equal(30, b.GetNextBoostValue(T.HP));
		Assert.Equal(2, b.GetNextBoostValue(T.DEFENCE));
		Assert.Equal(10, b.GetNextBoostValue(T.ATTACK));
		Assert.True(b.IsBoostMax(T.ATTACK));
		Assert.False(b.IsBoostMax(T.HP));
		Assert.False(b.IsBoostComplete());

		var full = new BoostInfo(new RBallInfo { ball_id = 2, BoostLevel_HP = 3, BoostLevel_Defence = 2, BoostLevel_Tech = 1, BoostLevel_Luck = 4 });
		Assert.Equal(1, full.GetNextLevel(T.ATTACK));
		// Levels 3, 2, 1 and 4 count as complete even with ATTACK at 0, while the first ball,
		// whose levels also add up to 10, does not. Lowering LUCK to 3 clears the flag.
		Assert.True(full.IsBoostComplete());
		full.SetLevel(T.LUCK, 3);
		Assert.False(full.IsBoostComplete());
	}
}

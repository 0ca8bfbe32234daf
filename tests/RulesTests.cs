/*
 * Checks each category on a matching hand and on a near miss, and checks the bonus threshold at
 * 63.
 */
using NiceDice.Logic;
using Xunit;

public class RulesTests
{
	/// <summary>
	/// Sets are counted from six down. As two pairs, 2,2,5,5,5 takes 5+5 and 2+2 for 14, while
	/// 4,4,4,4,1 has a pair on only one face, so it scores 0. A small straight must be exactly 1 to
	/// 5, so 2 to 6 scores 0.
	/// </summary>
	[Theory]
	[InlineData(Category.Ones, new int[] { 1, 1, 2, 3, 1 }, 3)]
	[InlineData(Category.Sixes, new int[] { 6, 2, 6, 3, 4 }, 12)]
	[InlineData(Category.Twos, new int[] { 1, 3, 4, 5, 6 }, 0)]
	[InlineData(Category.OnePair, new int[] { 3, 3, 5, 5, 1 }, 10)]
	[InlineData(Category.OnePair, new int[] { 1, 2, 3, 4, 6 }, 0)]
	[InlineData(Category.TwoPairs, new int[] { 2, 2, 5, 5, 5 }, 14)]
	[InlineData(Category.TwoPairs, new int[] { 4, 4, 4, 4, 1 }, 0)]
	[InlineData(Category.ThreeOfAKind, new int[] { 4, 4, 4, 4, 2 }, 12)]
	[InlineData(Category.ThreeOfAKind, new int[] { 1, 1, 2, 2, 3 }, 0)]
	[InlineData(Category.FourOfAKind, new int[] { 5, 5, 5, 5, 5 }, 20)]
	[InlineData(Category.FourOfAKind, new int[] { 5, 5, 5, 1, 1 }, 0)]
	[InlineData(Category.SmallStraight, new int[] { 5, 3, 1, 2, 4 }, 15)]
	[InlineData(Category.SmallStraight, new int[] { 2, 3, 4, 5, 6 }, 0)]
	[InlineData(Category.LargeStraight, new int[] { 6, 2, 3, 5, 4 }, 20)]
	[InlineData(Category.LargeStraight, new int[] { 1, 2, 3, 4, 5 }, 0)]
	[InlineData(Category.FullHouse, new int[] { 2, 2, 6, 6, 6 }, 22)]
	[InlineData(Category.FullHouse, new int[] { 3, 3, 3, 3, 3 }, 0)]
	[InlineData(Category.Chance, new int[] { 1, 2, 3, 4, 6 }, 16)]
	[InlineData(Category.Yatzy, new int[] { 4, 4, 4, 4, 4 }, 50)]
	[InlineData(Category.Yatzy, new int[] { 4, 4, 4, 4, 3 }, 0)]
	public void CategoryScoresItsPatternOrZero(Category category, int[] faces, int points)
	{
		Assert.Equal(points, YatzyRules.GetScore(category, faces));
	}

	[Fact]
	public void BonusFromSixtyThree()
	{
		// 63 is the lowest upper sum that earns the bonus.
		Assert.Equal(50, YatzyRules.GetBonus(63));
		Assert.Equal(0, YatzyRules.GetBonus(62));
	}
}

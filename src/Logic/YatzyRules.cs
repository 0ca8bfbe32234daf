namespace NiceDice.Logic
{
	public enum Category
	{
		Ones, Twos, Threes, Fours, Fives, Sixes,
		OnePair, TwoPairs, ThreeOfAKind, FourOfAKind,
		SmallStraight, LargeStraight, FullHouse, Chance, Yatzy
	}

	// Scandinavian Yatzy with five dice
	public static class YatzyRules
	{
		#region Methods
		// The points the faces give in the category: 0 when they don't make its pattern
		public static int GetScore(Category category, int[] faces)
		{
			int[] counts = new int[7];
			int sum = 0;
			foreach (int face in faces)
			{
				counts[face]++;
				sum += face;
			}

			switch (category)
			{
				case Category.OnePair:
					return GetSets(counts, 2, 1);
				case Category.TwoPairs:
					return GetSets(counts, 2, 2);
				case Category.ThreeOfAKind:
					return GetSets(counts, 3, 1);
				case Category.FourOfAKind:
					return GetSets(counts, 4, 1);
				case Category.SmallStraight:
					return IsStraight(counts, 1) ? 15 : 0;
				case Category.LargeStraight:
					return IsStraight(counts, 2) ? 20 : 0;
				case Category.FullHouse:
					return System.Array.IndexOf(counts, 3) > 0 && System.Array.IndexOf(counts, 2) > 0 ? sum : 0;
				case Category.Chance:
					return sum;
				case Category.Yatzy:
					return System.Array.IndexOf(counts, 5) > 0 ? 50 : 0;
				default:
					// Ones..Sixes
					int value = (int)category + 1;
					return counts[value] * value;
			}
		}

		// 50 when Ones..Sixes add up to 63 or more
		public static int GetBonus(int upperSum)
		{
			return upperSum >= 63 ? 50 : 0;
		}

		// The sum of the highest sets of dice alike, or 0 when there are fewer sets than asked
		static int GetSets(int[] counts, int size, int number)
		{
			int points = 0;
			for (int face = 6; face >= 1 && number > 0; face--)
			{
				if (counts[face] >= size)
				{
					points += face * size;
					number--;
				}
			}
			return number == 0 ? points : 0;
		}

		// Five faces in a row from the first one
		static bool IsStraight(int[] counts, int first)
		{
			for (int face = first; face < first + 5; face++)
			{
				if (counts[face] != 1)
					return false;
			}
			return true;
		}
		#endregion
	}
}
